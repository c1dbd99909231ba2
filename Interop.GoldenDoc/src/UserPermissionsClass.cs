/*
 * Managed wrapper for a COM collection of user permissions that exposes only its enumerator.
 * DispId -4 marks it as the COM enumeration member, and the custom marshaler turns the returned
 * IEnumVARIANT into an IEnumerator so foreach works.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace GoldenDoc
{
    [ComImport]
    [Guid("C8148A62-ECC4-45FE-8D6A-001A70310016")]
    [ClassInterface(ClassInterfaceType.None)]
    public class UserPermissionsClass : _UserPermissions, UserPermissions, IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();
    }
}
