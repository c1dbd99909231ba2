/*
 * Managed wrapper for a COM report object that exposes string and Boolean properties as get_/set_
 * method pairs, plus a read-only key. It also implements Golden._GenericElement, so a report can
 * be passed wherever that interface is expected. The managed class stores nothing: each extern
 * call goes to the COM object that the runtime created from the Guid, so every value is read and
 * written on the COM side.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("2EEE99E1-A634-4A2B-AD0E-740F76AFFCC0")]
    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ReportClass : _Report, Report, Golden._GenericElement
    {
        /// <summary>
        /// A getter and its setter share one DispId, which ties them to a single COM property.
        /// Strings cross as BSTRs, so text is copied into and out of COM-allocated memory on each
        /// call.
        /// </summary>
        [DispId(1745027075)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_IconURL();

        /// <summary>
        /// The value goes by ref with In and Out, so after the call the caller's variable holds
        /// whatever the COM side left in it. Callers must pass a variable, not a literal.
        /// </summary>
        [DispId(1745027075)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_IconURL([In()] [MarshalAs(UnmanagedType.BStr)] [Out()] ref string p0);

        [DispId(1745027077)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Name();

        [DispId(1745027077)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Name([In()] [MarshalAs(UnmanagedType.BStr)] [Out()] ref string p0);

        [DispId(1745027074)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Printer();

        [DispId(1745027074)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Printer([In()] [MarshalAs(UnmanagedType.BStr)] [Out()] ref string p0);

        /// <summary>
        /// COM interop marshals bool as VARIANT_BOOL by default, and the COM side sees it that way
        /// here.
        /// </summary>
        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_PrintToFile();

        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_PrintToFile([In()] [Out()] ref bool p0);

        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_Visible();

        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Visible([In()] [Out()] ref bool p0);

        [DispId(1745027076)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_user();

        [DispId(1745027076)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_user([In()] [MarshalAs(UnmanagedType.BStr)] [Out()] ref string p0);

        /// <summary>
        /// Unlike the other accessors in this class, this has no DispId and no setter, so the key
        /// can only be read through this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();
    }
}
