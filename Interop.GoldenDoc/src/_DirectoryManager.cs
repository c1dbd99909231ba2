/*
 * COM interface that holds a UserPermission and turns a logical directory name into a string
 * through DocLogicalToPhysical.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoldenDoc
{
    [Guid("6793BFFF-D554-4BAD-9493-26BE004F4601")]
    [ComImport]
    [TypeLibType((short)0x10d0)]
    public interface _DirectoryManager
    {
        /// <summary>
        /// set_UserPermission and get_UserPermission share one DispId, so COM sees them as the
        /// setter and getter of a single UserPermission property. The setter passes its argument by
        /// reference.
        /// </summary>
        [DispId(0x68030003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void set_UserPermission([In] [MarshalAs(UnmanagedType.Interface)] [Out] ref UserPermission p0);
        [DispId(0x68030003)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        UserPermission get_UserPermission();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DocLogicalToPhysical([In, MarshalAs(UnmanagedType.BStr)] string v_sLogicalDir);
    }
}
