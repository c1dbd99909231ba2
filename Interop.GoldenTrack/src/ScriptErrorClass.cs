/*
 * Managed wrapper for a COM error object with two calls, Clear and Raise, which takes a
 * description string; both run on the COM object.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("01C4D39C-8DBF-44B1-9959-B30370592ED6")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(((short)(2)))]
    public class ScriptErrorClass : _ScriptError, ScriptError
    {
        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();

        /// <summary>
        /// Unlike most string parameters in these wrappers, the description is passed by value and
        /// only into COM.
        /// </summary>
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Raise([MarshalAs(UnmanagedType.BStr)] [In()] string v_sDescError);
    }
}
