/*
 * Exposes a COM collection of HistoryUser objects. It can be enumerated, appended to, and filled
 * by LoadDestinyUsers from a History and an Application.
 */
namespace GoldenTrack
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("5A1CEF3D-C9AB-47FB-B8F0-BCE218D00BD3"), TypeLibType((short) 0x10d0), ComImport]
    public interface _HistoryUsers : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// The item goes in by value with In only, so the caller's reference is never rebound.
        /// LoadDestinyUsers, by contrast, takes its arguments In, Out by ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030003)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] HistoryUser b_objUser);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030005)]
        void LoadDestinyUsers([In, Out, MarshalAs(UnmanagedType.Interface)] ref History r_objHistory, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Application r_objApp);
    }
}
