/*
 * Managed wrapper for a COM stage object, the largest wrapper in this set. It exposes short,
 * string and object-valued properties as get_/set_ pairs, plus methods that take strings, shorts
 * and other wrapper interfaces such as Condition, Stage, Users, Actions and Field. The managed
 * class stores nothing: every extern call is forwarded to the COM object, so any order of calls
 * that a stage requires is enforced on the COM side. It also implements _GenericElement from the
 * Golden namespace, and unlike the other classes here it carries no TypeLibType attribute.
 */
namespace GoldenTrack
{
    using Golden;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("7CC79D10-CDEB-40EF-AEB9-2E04D3F57408")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class StageClass : _Stage, Stage, _GenericElement
    {
        /// <summary>
        /// Short properties map to 16-bit COM integers, so only values from -32768 to 32767 can be
        /// passed. Get and set share a DispId.
        /// </summary>
        [DispId(1745027077)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short get_MinOwners();

        [DispId(1745027077)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_MinOwners([In()] [Out()] ref short p0);

        [DispId(1745027078)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short get_MaxOwners();

        [DispId(1745027078)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_MaxOwners([In()] [Out()] ref short p0);

        [DispId(1745027079)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short get_HowDefUsers();

        [DispId(1745027079)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_HowDefUsers([In()] [Out()] ref short p0);

        /// <summary>
        /// This property is typed as short rather than bool, so it carries a 16-bit number, not a
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(1745027090)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short get_NeedConfirmDocReceive();

        [DispId(1745027090)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_NeedConfirmDocReceive([In()] [Out()] ref short p0);

        [DispId(1745027091)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DefaultAction();

        [DispId(1745027091)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_DefaultAction([In()] [MarshalAs(UnmanagedType.BStr)] [Out()] ref string p0);

        [DispId(1745027092)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short get_UserConfirmDocType();

        [DispId(1745027092)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_UserConfirmDocType([In()] [Out()] ref short p0);

        /// <summary>
        /// ScriptError here is a BSTR property, not the ScriptError interface declared in this
        /// namespace.
        /// </summary>
        [DispId(1745027087)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ScriptError();

        [DispId(1745027087)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_ScriptError([In()] [MarshalAs(UnmanagedType.BStr)] [Out()] ref string p0);

        [DispId(1745027086)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Description();

        [DispId(1745027086)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Description([In()] [MarshalAs(UnmanagedType.BStr)] [Out()] ref string p0);

        /// <summary>
        /// The setter is declared before the getter. Their shared DispId, not the order of
        /// declaration, pairs them as one COM property.
        /// </summary>
        [DispId(1745027076)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Point([In()] [Out()] ref short p0);

        [DispId(1745027076)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short get_Point();

        /// <summary>
        /// Object-valued properties pass an interface pointer by ref, so the setter may leave a
        /// different Condition object in the caller's variable.
        /// </summary>
        [DispId(1745027085)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Condition([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref Condition p0);

        [DispId(1745027085)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Condition get_Condition();

        [DispId(1745027084)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Permission([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref PermissionStage p0);

        [DispId(1745027084)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PermissionStage get_Permission();

        /// <summary>
        /// This accessor has no DispId and no setter, so the key is read-only through this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();

        /// <summary>
        /// Compare returns nothing. Any effect shows only through the by-ref Condition or through
        /// state held by the COM object.
        /// </summary>
        [DispId(1610809379)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Compare([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref Condition r_objCondition);

        /// <summary>
        /// The Actions object comes back as an interface pointer, which the managed side holds
        /// through a runtime callable wrapper.
        /// </summary>
        [DispId(1610809380)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Actions GetActions();

        /// <summary>
        /// The result is marshaled as VARIANT_BOOL. The destination stage goes by ref as an
        /// interface pointer, so the caller's variable can be replaced.
        /// </summary>
        [DispId(1610809381)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ValidDestination([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref Stage r_objDestination);

        /// <summary>
        /// The Field is looked up by a BSTR name passed by ref, so the caller's string may be
        /// changed on return.
        /// </summary>
        [DispId(1610809382)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Field GetField([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string r_sName);

        /// <summary>
        /// The destination is a short passed by ref, so the COM side can write back into it as well
        /// as return the bool.
        /// </summary>
        [DispId(1610809383)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool NeedSendEmail([In()] [Out()] ref short r_iDestination);

        /// <summary>
        /// GetUsers and GetSelectionUsers both return a Users interface. Which users each one
        /// yields is decided by the COM object.
        /// </summary>
        [DispId(1610809386)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Users GetUsers();

        /// <summary>
        /// CheckUsers, UpdateRoute, DefineUsers and SetNotifiedUsers each take one user string by
        /// ref and return nothing. Any result comes back only through that string or through state
        /// on the COM side.
        /// </summary>
        [DispId(1610809387)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CheckUsers([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string r_sUsers);

        [DispId(1610809388)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateRoute([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string r_sUsers);

        [DispId(1610809389)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DefineUsers([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string r_sUsers);

        /// <summary>
        /// ReloadFieldsValues, ClearFieldsValues and Reset take no arguments and return nothing, so
        /// they act only on state held by the COM object.
        /// </summary>
        [DispId(1610809393)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ReloadFieldsValues();

        [DispId(1610809394)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearFieldsValues();

        [DispId(1610809395)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Reset();

        [DispId(1610809396)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Users GetSelectionUsers();

        /// <summary>
        /// BulkLoad is the only method here with two by-ref arguments, a route string and a short
        /// index, and the call may rewrite either of them.
        /// </summary>
        [DispId(1610809397)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void BulkLoad([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string r_sRoute, [In()] [Out()] ref short r_iIndex);

        /// <summary>
        /// The report name goes by ref as a BSTR, and the method returns nothing.
        /// </summary>
        [DispId(1610809399)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PrintReport([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string r_sReportName);

        [DispId(1610809400)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetNotifiedUsers([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string r_sUsers);
    }
}
