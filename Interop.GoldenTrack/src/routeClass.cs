/*
 * Declares a COM coclass wrapper, identified by its Guid, that exposes three string properties and
 * two methods through _route, route and Golden._GenericElement. No member has a managed body. The
 * runtime forwards each call to the underlying COM object and marshals strings as BSTRs in both
 * directions.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport, constructing routeClass creates the COM object registered under this Guid.
    /// ClassInterfaceType.None stops a class interface being generated, so members are reached
    /// through the implemented interfaces.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("F99C6843-0EE5-4699-9DFA-76D0E9C4AEF5"), ComImport]
    public class routeClass : _route, route, Golden._GenericElement
    {
        /// <summary>
        /// A setter and getter that share one DispId form a single COM property. The setter takes
        /// its value by ref with In and Out, so the COM side may write back into the caller's
        /// variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030005), SpecialName]
        public virtual extern void set_route([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [DispId(0x68030005), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_route();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(0x68030002)]
        public virtual extern void set_Description([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [SpecialName, DispId(0x68030002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Description();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030001), SpecialName]
        public virtual extern void set_TypeProcess([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [DispId(0x68030001), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_TypeProcess();
        /// <summary>
        /// The stage index is passed by ref and may be changed by the call. The result comes back
        /// as an interface pointer.
        /// </summary>
        [DispId(0x6003000b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Stage GetStage([In, Out] ref short r_iStageIndex);
        /// <summary>
        /// Both logins travel by ref as BSTRs, so either may be rewritten by the COM side. The bool
        /// result comes from the COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000f)]
        public virtual extern bool ChangeUser([In, Out, MarshalAs(UnmanagedType.BStr)] ref string r_sUserLogin, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string r_sNewUserLogin);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();
    }
}
