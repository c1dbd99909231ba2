/*
 * Wraps a creatable COM collection: Load turns a name into an Application interface pointer, and
 * GetEnumerator lets foreach walk the COM object's items through the runtime.
 */
namespace GoldenTrack
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface((short) 0), Guid("BE892D26-D21D-46F3-BB17-C58256ED64CE"), TypeLibType((short) 2), ComImport]
    public class ApplicationsClass : _Applications, Applications, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard enumerator id, and flag 0x40 hides it; the custom marshaler
        /// wraps the returned IEnumVARIANT as an IEnumerator, each item arriving as an object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Application Load([MarshalAs(UnmanagedType.BStr), In] string b_sAppName);
    }
}
