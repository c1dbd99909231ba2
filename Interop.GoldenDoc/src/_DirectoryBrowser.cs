/*
 * COM interface whose Run takes a request object and a response object, each marshaled by
 * reference as a VARIANT. HTMLInput returns a string for a given directory. The gap member keeps
 * both methods at their COM vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoldenDoc
{
    [Guid("35279F84-B131-4ECD-808C-0FFB37705C23")]
    [ComImport]
    [TypeLibType((short)0x10d0)]
    public interface _DirectoryBrowser
    {
        [SpecialName]
        void _VtblGap14();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020004)]
        void Run([In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object r_objRequest, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object r_objResponse);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HTMLInput([In, MarshalAs(UnmanagedType.BStr)] string v_sDir);
    }
}
