/*
 * COM interface for one base's settings. Load and Save are parameterless calls, and Name and
 * ContentDirectory are read-only strings. The gap member reserves vtable slots so the later
 * members sit at their COM positions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoldenDoc
{
    [TypeLibType((short)0x10d0)]
    [Guid("DCC52775-67CD-4CEF-B58D-50B5CC65C639")]
    [ComImport]
    public interface _BaseSettings
    {
        [SpecialName]
        void _VtblGap7_3();

        [DispId(0x6002001f)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Load();
        [DispId(0x60020020)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save();
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        string ContentDirectory { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
