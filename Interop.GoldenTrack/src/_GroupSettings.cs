/*
 * Declares a COM interface with a single Init call. Init receives a base object and two VARIANT
 * values, all by reference, so the COM side may replace any of them.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("06D0347B-80A2-47A3-A4FE-5752F5CC88B2"), ComImport, TypeLibType((short) 0x10d0)]
    public interface _GroupSettings
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030000)]
        void Init([In, Out, MarshalAs(UnmanagedType.Interface)] ref LBCOMLib.LBCOM_Base r_objBase, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object r_vXmlGtb, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object r_vRootField);
    }
}
