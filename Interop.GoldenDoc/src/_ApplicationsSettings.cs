/*
 * COM collection of application entries. CreateAppInfo and CreateApp return new objects from the
 * COM side, Add passes an AppInfo in, and Swap, Remove and Rename edit the collection. Load and
 * Save run with no arguments. Items can be reached through the default indexer, counted with
 * Count, or walked with foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace GoldenDoc
{
    [Guid("9B11C768-3156-40E2-9AC9-CFCF4C07452D")]
    [ComImport]
    [TypeLibType((short)0x10d0)]
    public interface _ApplicationsSettings : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020004)]
        void Add([In, Out, MarshalAs(UnmanagedType.Interface)] ref AppInfo r_objAppInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020005)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AppInfo CreateAppInfo();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60020006)]
        ApplicationSettings CreateApp();

        /// <summary>
        /// Declared new so that this marshaled COM enumerator, DispId -4, replaces the inherited
        /// IEnumerable member for callers of this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        [DispId(-4)]
        new IEnumerator GetEnumerator();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020007)]
        void Swap([In] short pos1, [In] short pos2);

        [DispId(0x60020008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] short indice);

        [DispId(0x60020009)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Rename([In, MarshalAs(UnmanagedType.BStr)] string AppName, [In, MarshalAs(UnmanagedType.BStr)] string newappname);

        [DispId(0x6002000a)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Load();

        [DispId(0x6002000b)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save();

        int Count { get; }

        /// <summary>
        /// Takes a 1-based position or an application name.
        /// </summary>
        [DispId(0)]
        AppInfo this[[In, MarshalAs(UnmanagedType.Struct)] object index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
