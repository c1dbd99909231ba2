/*
 * COM interface with no callable members; its gap member only reserves vtable slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoldenDoc
{
    [TypeLibType((short)0x10d0)]
    [Guid("F419EAD7-D367-4470-A93C-0892B59BDB15")]
    [ComImport]
    public interface _FieldSettings
    {
        [SpecialName]
        void _VtblGap7_3();
    }
}
