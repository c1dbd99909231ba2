/*
 * Declares the managed face of a COM coclass: creating an ApplicationClass asks COM for the object
 * registered under its Guid, and the runtime forwards each extern member to that object, so no
 * logic runs in .NET. The members are property get/set pairs that share one DispId each, and
 * methods that take strings, VARIANTs and interface pointers. Strings cross as BSTRs, object
 * values as VARIANTs and object references as COM interface pointers. A failed HRESULT from the
 * COM side reaches the caller as an exception mapped by the runtime.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterface value 0 means no class interface is generated, so each call goes through the
    /// implemented _Application and Application interfaces. TypeLibType value 2 marks the coclass
    /// as creatable, and ComImport with the Guid lets new ApplicationClass() create the COM object.
    /// </summary>
    [ClassInterface((short) 0), ComImport, Guid("E8230CFD-9185-4C2B-A7E0-E001126EF9DA"), TypeLibType((short) 2)]
    public class ApplicationClass : _Application, Application
    {
        /// <summary>
        /// The getter and setter of one COM property carry the same DispId, here and for every pair
        /// below. InternalCall with the Runtime code type means the body comes from the runtime's
        /// COM call path, not from managed code.
        /// </summary>
        [DispId(0x6803002a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool get_InvalidateGUI();
        /// <summary>
        /// The new value goes by ref as In/Out, so the COM side may write a different value back
        /// into the caller's variable after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803002a)]
        public virtual extern void set_InvalidateGUI([In, Out] ref bool p0);
        [DispId(0x6803001a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_MainPageURL();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803001a)]
        public virtual extern void set_MainPageURL([Out, In, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030019)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_SessionID();
        [DispId(0x68030019), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_SessionID([Out, In, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030012)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern AppInfo get_Settings();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030012)]
        public virtual extern void set_Settings([In, Out, MarshalAs(UnmanagedType.Interface)] ref AppInfo p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern GalmeNex.request get_lbWebRequest();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000f)]
        public virtual extern void set_lbWebRequest([In, Out, MarshalAs(UnmanagedType.Interface)] ref GalmeNex.request p0);
        /// <summary>
        /// The setter is declared before its getter here; declaration order inside the class does
        /// not matter, because the implemented interfaces fix the call layout.
        /// </summary>
        [DispId(0x6803000d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Name([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [DispId(0x6803000d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Name();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_DefaultPrinterName();
        [DispId(0x6803000a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_DefaultPrinterName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [DispId(0x68030009), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_user([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030009)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_user();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030008)]
        public virtual extern void set_Password([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [DispId(0x68030008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Password();
        [DispId(0x68030007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_Server([Out, In, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [DispId(0x68030007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Server();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UserDatabase();
        [DispId(0x68030006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_UserDatabase([MarshalAs(UnmanagedType.BStr), In, Out] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030005)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_RouteBase();
        [DispId(0x68030005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_RouteBase([Out, In, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [DispId(0x68030003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ActiveProcessName();
        [DispId(0x68030003), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void set_ActiveProcessName([MarshalAs(UnmanagedType.BStr), Out, In] ref string p0);
        /// <summary>
        /// Takes nothing and returns nothing; the managed wrapper has no fields, so any state this
        /// changes lives in the COM object.
        /// </summary>
        [DispId(0x60030033), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadSettings();
        [DispId(0x60030034), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Initialize();
        [DispId(0x60030036), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object isRelative([MarshalAs(UnmanagedType.BStr), In] string Path);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030037)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFile([MarshalAs(UnmanagedType.BStr), In] string reffile, [MarshalAs(UnmanagedType.BStr), In] string F);
        [DispId(0x60030038), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPathName([In, MarshalAs(UnmanagedType.BStr)] string v_sFilePathName);
        [DispId(0x60030039), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetRelativePath([MarshalAs(UnmanagedType.BStr), In] string PathMain, [MarshalAs(UnmanagedType.BStr), In] string PathRelative);
        /// <summary>
        /// The three strings go In/Out, so the call may rewrite the caller's variables.
        /// r_bLoadAllRoutes is optional with DefaultParameterValue true, so a caller that omits it
        /// sends true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003003a)]
        public virtual extern void login([In, Out, MarshalAs(UnmanagedType.BStr)] ref string r_sUsr, [MarshalAs(UnmanagedType.BStr), Out, In] ref string r_sPassword, [Out, In, MarshalAs(UnmanagedType.BStr)] ref string r_sIP, [Optional, In, DefaultParameterValue(true), Out] ref bool r_bLoadAllRoutes);
        /// <summary>
        /// r_objUser is a VARIANT by ref, so a managed value or a COM object can be passed and may
        /// be replaced. The optional flags default to true for r_bLoadAllRoutes and false for
        /// r_bUsePortal.
        /// </summary>
        [DispId(0x6003003b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void PortalLogin([MarshalAs(UnmanagedType.Struct), Out, In] ref object r_objUser, [Out, In, MarshalAs(UnmanagedType.BStr)] ref string r_sIP, [Optional, DefaultParameterValue(true), Out, In] ref bool r_bLoadAllRoutes, [DefaultParameterValue(false), Optional, In, Out] ref bool r_bUsePortal);
        /// <summary>
        /// These parameterless calls from here to EnableTrashState carry no data across; any effect
        /// is held in the COM object, since the managed wrapper keeps no state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003003d)]
        public virtual extern void EnableFirstValidCollection();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003003e)]
        public virtual extern void EnableSearchState();
        [DispId(0x6003003f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableLastSearchState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030040)]
        public virtual extern void EnablePendantsState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030041)]
        public virtual extern void EnableProcessInFile();
        [DispId(0x60030042), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DisableAllProcess();
        [DispId(0x60030043), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableTrashState();
        /// <summary>
        /// Both strings round-trip as In/Out BSTRs, so the call may change either caller variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030044)]
        public virtual extern void dumbPassword([In, MarshalAs(UnmanagedType.BStr), Out] ref string r_sOld, [In, MarshalAs(UnmanagedType.BStr), Out] ref string r_sNew);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030045)]
        public virtual extern void Logout();
        [DispId(0x60030046), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ProcessCollection GetBase([MarshalAs(UnmanagedType.BStr), In, Out] ref string r_sName);
        [DispId(0x60030047), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern user GetUser();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030048)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern VBA.Collection GetUsers();
        /// <summary>
        /// The bool result is converted from the COM return value; a failure on the COM side raises
        /// an exception instead of returning false.
        /// </summary>
        [DispId(0x6003004a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool ExistsBasesForUser();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003004b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DrawProcessSelectioBar([MarshalAs(UnmanagedType.Struct), Out, In] ref object r_vIndexSelect, [In, Out] ref bool r_bOnlyPendants);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003004c)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetHelpPage();
        [DispId(0x6003004e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern user LoadUser([In, Out, MarshalAs(UnmanagedType.BStr)] ref string r_sValue);
        [DispId(0x60030050), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool SendEmail([MarshalAs(UnmanagedType.BStr), In] string r_sFrom, [MarshalAs(UnmanagedType.BStr), In] string r_sTo, [MarshalAs(UnmanagedType.BStr), In] string r_sSubject, [MarshalAs(UnmanagedType.BStr), In] string r_sBody);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030053)]
        public virtual extern void CheckForReportContext([Out, MarshalAs(UnmanagedType.Interface), In] ref GoldenWebForms.Form r_objForm);
        /// <summary>
        /// Request and response go by ref as interface pointers from the Golden namespace; the COM
        /// side can replace either reference the caller holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030054)]
        public virtual extern void Run([In, Out, MarshalAs(UnmanagedType.Interface)] ref Golden.Request r_objRequest, [Out, In, MarshalAs(UnmanagedType.Interface)] ref Golden.Response r_objResponse);
        /// <summary>
        /// The values after the operation name go by ref as one array; each element is marshaled as
        /// a VARIANT.
        /// </summary>
        [DispId(0x60030056), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddToUsageLog([In, MarshalAs(UnmanagedType.BStr)] string v_sLogOp, [In, Out] ref object[] r_avntParameters);
    }
}
