/*
 * COM collection of document settings. Create returns a new DocumentSettings and Add passes one in
 * by reference. Swap and Remove work on 16-bit positions, and GetEnumerator, DispId -4, lets
 * foreach walk the items through the custom marshaler.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace GoldenDoc
{
    [Guid("04D2004C-3C50-4FC4-ABDA-D9CF95531631")]
    [TypeLibType((short)0x10d0)]
    [ComImport]
    public interface _DocumentsSettings : IEnumerable
    {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();

        [DispId(0x60020006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Swap([In] short v_iPos1, [In] short v_iPos2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DocumentSettings Create();

        [DispId(0x60020008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref DocumentSettings r_objDocumentSettings);

        [DispId(0x60020009)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] short indice);
    }
}
