/*
 * Declares a COM coclass wrapper exposing string and boolean properties plus IsInGroup, Load and
 * FillUser through _user, user and Golden._GenericElement. Every call goes straight to the COM
 * object, and strings cross as BSTRs. Each parameter is marked In and Out and passed by ref, so
 * arguments, including interface references, may come back changed after any call.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport ties construction to the COM class registered under this Guid. No class interface
    /// is generated, so callers use the listed interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("BC4B5871-1F0B-452B-94B1-1CDC8EB330E6"), ComImport]
    public class userClass : _user, user, Golden._GenericElement
    {
        /// <summary>
        /// Each get_/set_ pair below shares a DispId, which makes the pair one COM property.
        /// </summary>
        [SpecialName, DispId(0x68030006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Name([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [DispId(0x68030006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Name();
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030005)]
        public virtual extern void set_Email([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [SpecialName, DispId(0x68030005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Email();
        /// <summary>
        /// IsGroup, Adm and Disabled carry no MarshalAs, so their bools use the default interop
        /// conversion.
        /// </summary>
        [DispId(0x68030003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern bool get_IsGroup();
        [DispId(0x68030003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_IsGroup([In, Out] ref bool p0);
        [DispId(0x68030002), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_login([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [SpecialName, DispId(0x68030002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_login();
        [DispId(0x68030001), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        public virtual extern void set_Adm([In, Out] ref bool p0);
        [DispId(0x68030001), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_Adm();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030000), SpecialName]
        public virtual extern void set_Disabled([In, Out] ref bool p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030000)]
        public virtual extern bool get_Disabled();
        /// <summary>
        /// The group name is sent by ref as a BSTR and may be altered by the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000a)]
        public virtual extern bool IsInGroup([In, Out, MarshalAs(UnmanagedType.BStr)] ref string r_sGroup);
        /// <summary>
        /// r_bOnlyValid is optional with a default of false, so omitting it sends false. r_objApp
        /// goes as an interface pointer and, like the other ref arguments, may be replaced by the
        /// COM side before the bool result returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000b)]
        public virtual extern bool Load([In, Out, MarshalAs(UnmanagedType.BStr)] ref string r_sUser, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Application r_objApp, [Optional, In, DefaultParameterValue(false), Out] ref bool r_bOnlyValid);
        /// <summary>
        /// FillUser returns nothing, so any output reaches the caller only through the passed
        /// object or a replaced reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000c)]
        public virtual extern void FillUser([In, Out, MarshalAs(UnmanagedType.Interface)] ref GoldenAccess.User r_objUser);
        /// <summary>
        /// get_key, unlike the other members, carries no DispId attribute. It is a read-only
        /// accessor returning a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();
    }
}
