/*
 * COM interface with no callable members; its gap member only reserves vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoldenDoc
{
    [ComImport]
    [Guid("B38FC4D0-F5CF-45BE-876C-9B8F0A091D99")]
    [TypeLibType((short)0x10d0)]
    public interface _DocumentSettings
    {
        [SpecialName]
        void _VtblGap7_3();
    }
}
