/*
 * Exposes a COM object holding a sender of type user, a Users recipient list, strings for
 * received-by and read-by, short Origin, Destination and Order values, a Commentary, and a date
 * and an hour both stored as strings. Columns can also be read or written as VARIANTs through a
 * hcHistoryColumns identifier. Load fills the object on the COM side from a short value, an
 * LBSession and an Application.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("9F0823BF-D92A-4D4A-958D-1A5F7D1B43FD"), TypeLibType((short) 0x10d0), ComImport]
    public interface _History
    {
        /// <summary>
        /// Reserves the vtable slots ahead of the properties; without it, every later call would
        /// reach the wrong COM method.
        /// </summary>
        [SpecialName]
        void _VtblGap7_3();
        /// <summary>
        /// uFrom holds a single user, while uTo further down holds a Users collection; both cross
        /// the boundary as COM interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030009)]
        void set_uFrom([In, Out, MarshalAs(UnmanagedType.Interface)] ref user p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030009)]
        [return: MarshalAs(UnmanagedType.Interface)]
        user get_uFrom();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030008)]
        void set_UsersReceived([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030008)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UsersReceived();
        /// <summary>
        /// Here the getter comes before the setter, unlike the neighbouring pairs. The order
        /// mirrors the vtable and must be kept as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030007)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_UsersRead();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030007)]
        void set_UsersRead([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030006)]
        void set_uTo([In, Out, MarshalAs(UnmanagedType.Interface)] ref Users p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030006)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Users get_uTo();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030005)]
        void set_Origin([In, Out] ref short p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030005)]
        short get_Origin();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030004)]
        void set_Destination([In, Out] ref short p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030004)]
        short get_Destination();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030003)]
        void set_Commentary([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030003)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Commentary();
        /// <summary>
        /// Date and hour travel as BSTR strings rather than DateTime, so any parsing or formatting
        /// is left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030002)]
        void set_hDate([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030002)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_hDate();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030001)]
        void set_Hour([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030001)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Hour();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030000)]
        void set_Order([In, Out] ref short p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030000)]
        short get_Order();
        /// <summary>
        /// Writes the column selected by eId and returns a VARIANT whose content is decided by the
        /// COM object. eId is passed by ref, so it can come back changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000d)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object SetColumnText([In, Out] ref hcHistoryColumns eId, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string r_sValue);
        /// <summary>
        /// Reads the column selected by eId as a VARIANT, which interop surfaces as object. Callers
        /// must test its actual type before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000e)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetColumnText([In, Out] ref hcHistoryColumns eId);
        /// <summary>
        /// All three arguments are In, Out by ref, so the short value and the session and
        /// application references may be replaced by the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000f)]
        void Load([In, Out] ref short r_iRep, [In, Out, MarshalAs(UnmanagedType.Interface)] ref LBSession r_objLBSession, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Application r_objApp);
    }
}
