/*
 * Declares a COM coclass whose calls all go to the object registered under its Guid: fields are
 * added and looked up by name, Load reads a node passed as a VARIANT, and Compare takes another
 * Condition.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("2181499A-8BBA-4DC0-AF27-C8FC889313FB"), ClassInterface((short) 0), ComImport]
    public class ConditionClass : _Condition, Condition
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030002)]
        public virtual extern void AddField([Out, MarshalAs(UnmanagedType.Interface), In] ref Field r_objField);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Field GetField([In, Out, MarshalAs(UnmanagedType.BStr)] ref string r_sName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030004)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Load([Out, MarshalAs(UnmanagedType.Struct), In] ref object r_objNode);
        [DispId(0x60030005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Compare([MarshalAs(UnmanagedType.Interface), Out, In] ref Condition r_objCon);
    }
}
