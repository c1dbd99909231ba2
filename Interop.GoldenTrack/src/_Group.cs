/*
 * Gives .NET code access to a COM object with a Name string and a short Id. It holds fields that
 * can each be marked editable or not, and it can be reset.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("1DA805C2-88E3-4955-990D-7C0000F7D7B1"), TypeLibType((short) 0x10d0), ComImport]
    public interface _Group
    {
        /// <summary>
        /// This placeholder reserves vtable slots ahead of the object's own members, so each later
        /// declaration lands on the slot the COM object expects. It is not meant to be called, and
        /// removing it would misroute every call below.
        /// </summary>
        [SpecialName]
        void _VtblGap7_3();
        /// <summary>
        /// Name and Id are exposed as get_/set_ method pairs that share one DispId. The setter
        /// takes its value by ref with In, Out, so it needs a variable rather than a literal, and
        /// the COM side may write a value back into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030004)]
        void set_Name([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030004)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Name();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030002)]
        void set_Id([In, Out] ref short p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030002)]
        short get_Id();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030008)]
        void AddField([In, Out, MarshalAs(UnmanagedType.Interface)] ref Field r_objField, [In, Out] ref bool r_bEditable);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030009)]
        void RemoveField([In, Out, MarshalAs(UnmanagedType.BStr)] ref string r_sFieldName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000a)]
        void SetAsEditable([In, Out, MarshalAs(UnmanagedType.BStr)] ref string r_sFieldName, [In, Out] ref bool r_bValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000b)]
        void Reset();
    }
}
