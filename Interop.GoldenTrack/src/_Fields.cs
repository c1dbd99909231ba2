/*
 * Exposes a COM collection of Field objects to .NET through runtime-generated interop, so every
 * call is forwarded to the COM object. Callers can enumerate it, add or remove fields, find one by
 * name, load, reset or clear values, exchange values with a request object in either direction,
 * and clone the collection into a new Fields.
 */
namespace GoldenTrack
{
    using GalmeNex;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid binds the interface to the COM interface with that identifier.
    /// Member order here must follow its vtable, so reordering or inserting members shifts every
    /// later call onto the wrong slot.
    /// </summary>
    [Guid("54194BA4-852D-4BDF-8917-F5C27A351743"), ComImport, TypeLibType((short) 0x10d0)]
    public interface _Fields : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM new-enumerator member. The custom marshaler wraps the
        /// returned IEnumVARIANT as an IEnumerator, which is what lets foreach walk the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030002)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] Field b_objField);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030003)]
        void Remove([In, Out, MarshalAs(UnmanagedType.BStr)] ref string r_sFieldName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030004)]
        short IndexOf([In, Out, MarshalAs(UnmanagedType.BStr)] ref string r_sFieldName);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030005)]
        void LoadValues();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030006)]
        void ResetAll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030007)]
        void ClearAll();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030008)]
        void SetValueFromRequest([In, Out, MarshalAs(UnmanagedType.Interface)] ref request LBRequest);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030009)]
        void InitializeValueFromRequest([In, Out, MarshalAs(UnmanagedType.Interface)] ref request LBRequest);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000a)]
        void AddToRequest([In, Out, MarshalAs(UnmanagedType.Interface)] ref request LBRequest, [In, Out] ref bool r_bCanReplace);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003000b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Fields Clone();
    }
}
