/*
 * Exposes a COM collection whose only member is its enumerator. .NET code can walk it with foreach
 * but cannot add, remove or look up items through this interface.
 */
namespace GoldenTrack
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("4EE42CC9-9E26-497E-8079-F54E16D1D7D9"), ComImport, TypeLibType((short) 0x10d0)]
    public interface _Histories : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
}
