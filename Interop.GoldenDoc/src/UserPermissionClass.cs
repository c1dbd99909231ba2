/*
 * Managed wrapper for a COM class that holds permission data tied to directories. Add records a
 * directory with a set of boolean flags, and MergePermissions folds more flags into the current
 * object. The lookup methods return further UserPermission objects or a Directories collection, so
 * callers navigate by chaining calls. GetPermissionQuery and PermissionQuery return strings built
 * on the COM side from a numeric permission code and a field name. Every member is extern and
 * carries no managed logic.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoldenDoc
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("35C655E4-E222-4B23-9548-C7003831AF92")]
    public class UserPermissionClass : _UserPermission, UserPermission
    {        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6002000a)]
        public virtual extern string GetPermissionQuery([In] int perm, [In, MarshalAs(UnmanagedType.BStr)] string v_sField);

        /// <summary>
        /// Takes the same first two inputs as GetPermissionQuery, plus a flag and a second string;
        /// all strings cross the boundary as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6002000b)]
        public virtual extern string PermissionQuery([In] int perm, [In, MarshalAs(UnmanagedType.BStr)] string v_sField, [In] bool permPai, [In, MarshalAs(UnmanagedType.BStr)] string pai);

        [DispId(0x6002000c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern UserPermission GetDeepDir([In, MarshalAs(UnmanagedType.BStr)] string RootDir);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x6002000d)]
        public virtual extern UserPermission GetPermissionDir([In, MarshalAs(UnmanagedType.BStr)] string dir);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6002000e)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Directories GetSubDirs();

        /// <summary>
        /// The seven flags after dir appear in the same order as the parameters of
        /// MergePermissions. Because all of them are plain bools, swapping two arguments compiles
        /// and silently changes their meaning. The last flag has no counterpart in
        /// MergePermissions, and the COM object decides its effect.
        /// </summary>
        [DispId(0x6002000f)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.BStr)] string dir, [In] bool ler, [In] bool editar, [In] bool inserir, [In] bool excluir, [In] bool consultar, [In] bool removerdir, [In] bool inserirdir, [In] bool v_bCanMergePermissions);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020010)]
        public virtual extern UserPermission getExplicit([In, MarshalAs(UnmanagedType.BStr)] string dir);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020011)]
        public virtual extern bool notSpecified();
        
        /// <summary>
        /// Takes the same seven flags, in the same order, as the first seven flags of Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60020015)]
        public virtual extern void MergePermissions([In] bool ler, [In] bool editar, [In] bool inserir, [In] bool excluir, [In] bool consultar, [In] bool removerdir, [In] bool inserirdir);

        [DispId(0x60020016)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool getSpecificPermission([In] short permissionfilter);
        
        [DispId(0x60020017)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanDoSomething();
    }
}
