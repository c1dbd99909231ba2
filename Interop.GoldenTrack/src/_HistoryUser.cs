/*
 * Exposes a COM object that pairs a user with two flags, ReceiveDoc and Read, each accompanied by
 * a date-time value kept as a string.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("6AA6869C-50D4-4771-A43E-73C43BAF3BF6"), ComImport, TypeLibType((short) 0x10d0)]
    public interface _HistoryUser
    {
        /// <summary>
        /// Keeps the vtable offsets aligned with the COM object, so the properties that follow
        /// start after these reserved slots.
        /// </summary>
        [SpecialName]
        void _VtblGap7_3();
        /// <summary>
        /// Getters precede setters here, the reverse of some sibling interfaces. Keep this order,
        /// because it fixes the vtable slot of each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030004)]
        bool get_ReceiveDoc();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030004)]
        void set_ReceiveDoc([In, Out] ref bool p0);
        /// <summary>
        /// The timestamp stays a plain string across the boundary; this interface does no date
        /// parsing and does not tie the value to the flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030003)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ReceiveDocDateTime();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030003)]
        void set_ReceiveDocDateTime([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        user get_user();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030002)]
        void set_user([In, Out, MarshalAs(UnmanagedType.Interface)] ref user p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030001)]
        bool get_Read();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030001)]
        void set_Read([In, Out] ref bool p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030000)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ReadDateTime();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030000)]
        void set_ReadDateTime([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
    }
}
