/*
 * COM interface for application settings. Load and Save are parameterless calls whose work happens
 * on the COM side. ConfigFile is the only writable property, UserBase is read-only, and Bases
 * returns an interface reference to the base-settings collection.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoldenDoc
{
    [ComImport]
    [TypeLibType((short)0x10d0)]
    [Guid("F074F707-54E7-475F-A67B-1F27113475EA")]
    public interface _ApplicationSettings
    {
        
        [DispId(0x60020016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Load();
        
        [DispId(0x60020017)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Save();

        string ConfigFile { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        string UserBase { [return: MarshalAs(UnmanagedType.BStr)] get; }
        BasesSettings Bases { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
