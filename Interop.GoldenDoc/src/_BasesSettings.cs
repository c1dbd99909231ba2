/*
 * COM collection of base settings. Create returns a new BaseSettings, Add passes one in, and Swap
 * and Remove work on 16-bit positions. Items are reached through Count, the default indexer or
 * foreach.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

namespace GoldenDoc
{
    [TypeLibType((short)0x10d0)]
    [Guid("388B61EE-23F9-4CF0-953A-B3CBBC78350B")]
    [ComImport]
    public interface _BasesSettings : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020006)]
        void Add([In, Out, MarshalAs(UnmanagedType.Interface)] ref BaseSettings r_objBaseSettings);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020007)]
        [return: MarshalAs(UnmanagedType.Interface)]
        BaseSettings Create();

        [DispId(0x60020008)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Swap([In] short pos1, [In] short pos2);

        
        /// <summary>
        /// DispId -4 marks the COM enumeration member, and new hides IEnumerable.GetEnumerator so
        /// foreach uses this marshaled enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();

        [DispId(0x60020009)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] short indice);

        int Count { get; }

        /// <summary>
        /// Takes a 1-based position or a base name.
        /// </summary>
        [DispId(0)]
        BaseSettings this[[In, MarshalAs(UnmanagedType.Struct)] object index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
