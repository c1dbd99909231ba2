/*
 * COM interface with one method: it takes an application name as a BSTR and returns an
 * IApplication interface reference produced on the COM side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoldenDoc
{
    [Guid("9E95AB63-1606-41A8-9D8B-62BA94BD2378")]
    [ComImport]
    [TypeLibType((short)0x10d0)]
    public interface _Applications
    {
        [DispId(0x60020004)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IApplication Load([In, MarshalAs(UnmanagedType.BStr)] string v_sAppName);
    }
}
