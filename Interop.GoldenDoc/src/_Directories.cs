/*
 * COM collection of directories. Add takes any value marshaled as a VARIANT and passes it by
 * reference, so the COM side may replace it. GetEnumerator lets foreach walk the entries through
 * the custom marshaler.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace GoldenDoc
{
    [Guid("2F7DBB54-65FE-4BEA-BDCC-59A6B5766C2F")]
    [ComImport]
    [TypeLibType((short)0x10d0)]
    public interface _Directories : IEnumerable
    {
        [DispId(0x60020002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, Out, MarshalAs(UnmanagedType.Struct)] ref object obj);

        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        [TypeLibFunc((short)0x40)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();
    }
}
