/*
 * COM collection of documents. Init takes a DocumentsSettings by reference, so the COM side may
 * replace the caller's variable. GetEnumerator lets foreach walk the documents through the custom
 * marshaler, and Remove drops a document by 16-bit position.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace GoldenDoc
{
    [TypeLibType((short)0x10d0)]
    [Guid("D265260E-A4DD-4C0C-BC1A-FC1202753181")]
    [ComImport]
    public interface _Documents : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020004)]
        void Init([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref DocumentsSettings r_objSettings);

        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)0x40)]
        new IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020006)]
        void Remove([In] short v_iIndex);
    }
}
