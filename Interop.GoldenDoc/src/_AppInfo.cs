/*
 * COM interface that exposes an application's name and source as read-only BSTR strings. The gap
 * member reserves vtable slots so both properties land at their COM positions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoldenDoc
{
    [Guid("C20CC4CC-F7ED-4D40-83D0-788538CEC2D5")]
    [TypeLibType((short)0x10d0)]
    [ComImport]
    public interface _AppInfo
    {
        [SpecialName]
        void _VtblGap7_3();

        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; }
        string Source { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
