/*
 * Exposes a COM-created object to .NET. Each member is extern with InternalCall, so the runtime
 * forwards the call to the COM object identified by the class Guid instead of running managed
 * code. Getter and setter pairs share a DispId, which makes each pair one COM property, and every
 * setter takes its argument by ref.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GoldenTrack
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B822725F-54E2-43DC-B19C-EB6719EB2D1D")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class ActionClass : _Action, Action, Golden._GenericElement
    {
        #region public virtual properties

        /// <summary>
        /// Marshaled as BStr, so the COM string comes back converted to a managed string.
        /// </summary>
        [DispId(1745027077)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Action();

        [DispId(1745027077)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_Action([In][Out][MarshalAs(UnmanagedType.BStr)] ref string pVal);

        [DispId(1745027074)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern short get_Destination();

        [DispId(1745027074)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_Destination([In][Out] ref short pVal);

        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Stage get_Stage();

        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void set_Stage([In][Out][MarshalAs(UnmanagedType.Interface)] ref Stage pVal);

        /// <summary>
        /// UnmanagedType.Struct on an object parameter passes it as a VARIANT, and In plus Out
        /// marshal it in both directions.
        /// </summary>
        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In][Out][MarshalAs(UnmanagedType.Struct)] ref object r_vNode);

        /// <summary>
        /// Unlike the other members, this one carries no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();
        #endregion public virtual properties
    }
}
