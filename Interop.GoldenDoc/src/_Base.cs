/*
 * COM interface with two string operations. PrintReport takes a report name and a list flag,
 * OrderBy takes a sort key and a template, and each returns a BSTR produced on the COM side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoldenDoc
{
    [Guid("D1E7C71D-EC6B-4D33-8DD7-2299BB7DBF04")]
    [ComImport]
    [TypeLibType((short)0x10d0)]
    public interface _Base
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020047)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string PrintReport([In, MarshalAs(UnmanagedType.BStr)] string v_sReportName, [In] bool v_bPrintList);
        [DispId(0x60020048)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string OrderBy([In, MarshalAs(UnmanagedType.BStr)] string v_sSortKey, [In, MarshalAs(UnmanagedType.BStr)] string v_sTemplate);
    }
}
