/*
 * Managed wrapper for a COM class that holds an ordered collection of report settings. Create
 * returns a new ReportSettings, Add passes one in, Swap and Remove act on 16-bit positions, and
 * GetEnumerator lets foreach walk the items. Every method is extern, so each call goes straight to
 * the COM object and no logic runs in managed code.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace GoldenDoc
{
    [ComImport]
    [Guid("0F61B703-6B12-4CEE-B335-B4C3D24B03B7")]
    [TypeLibType((short)2)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ReportsSettingsClass : _ReportsSettings, ReportsSettings, IEnumerable
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60020006)]
        public virtual extern ReportSettings Create();
        
        [DispId(0x60020007)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface), Out] ref ReportSettings r_objReportSettings);
       
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020008)]
        public virtual extern void Swap([In] short v_iIndex1, [In] short v_iIndex2);
        
        /// <summary>
        /// DispId -4 marks the COM enumeration member, and the custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020009)]
        public virtual extern void Remove([In] short v_iIndex);
    }
}
