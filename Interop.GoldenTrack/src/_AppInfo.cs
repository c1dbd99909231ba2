/*
 * Declares the COM-created AppInfo object. Its only member of its own, get_key, returns a BStr
 * that the runtime converts to a managed string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoldenTrack
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("37B77BDA-3CFC-4E72-9419-1972A65E55F6")]
    [ComImport]
    public class AppInfoClass : _AppInfo, AppInfo, Golden._GenericElement
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();
    }
}
