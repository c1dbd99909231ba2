/*
 * Declares managed wrappers for COM coclasses so .NET code can create and call the field, group,
 * history, user and ASP page components of a COM library. Each class carries ComImport and a Guid,
 * so constructing it asks COM for the class with that identifier. Each extern method marked
 * InternalCall has no managed body; the runtime forwards the call to the matching member of the
 * COM interface. No data lives on the managed side, and all state stays in the COM object. The
 * collection classes expose DISPID_NEWENUM enumerators so foreach works. Most parameters are
 * passed by reference, so arguments must be variables whose values may come back changed.
 */
namespace GoldenTrack {

    using Golden;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FCanCreate marks the coclass as creatable in the type library. ClassInterfaceType.None means
    /// no class interface is generated, so members are reached through _Fields, Fields or
    /// IEnumerable. The Guid is the class identifier, and altering it binds the wrapper to a
    /// different or absent COM class.
    /// </summary>
    [ComImport()]
    [Guid("1BE0456B-D614-48A0-8636-37D7B301C3E8")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class FieldsClass : _Fields, Fields, IEnumerable {
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT that the COM
        /// object returns as an IEnumerator, which is what lets foreach walk the fields. FHidden
        /// keeps the member out of type library browsers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// Unlike most members, the field goes in by value ([In] only), so an expression can be
        /// passed and nothing is copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030002)]
        public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] Field b_objField);
        /// <summary>
        /// The name is a ByRef BSTR. With [In][Out] ref, the caller must pass a string variable,
        /// and any change the COM side makes to it is marshaled back into that variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030003)]
        public virtual extern void Remove([In][Out][MarshalAs(UnmanagedType.BStr)] ref string r_sFieldName);
        /// <summary>
        /// The position comes back as a 16-bit short, so it cannot represent values above 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030004)]
        public virtual extern short IndexOf([In][Out][MarshalAs(UnmanagedType.BStr)] ref string r_sFieldName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030005)]
        public virtual extern void LoadValues();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030006)]
        public virtual extern void ResetAll();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030007)]
        public virtual extern void ClearAll();
        /// <summary>
        /// The request is passed ByRef as an interface pointer, so the argument must be a variable
        /// of type GalmeNex.request, and the callee may replace the reference it holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030008)]
        public virtual extern void SetValueFromRequest([In][Out][MarshalAs(UnmanagedType.Interface)] ref GalmeNex.request LBRequest);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030009)]
        public virtual extern void InitializeValueFromRequest([In][Out][MarshalAs(UnmanagedType.Interface)] ref GalmeNex.request LBRequest);
        /// <summary>
        /// bool parameters on COM interop calls marshal as VARIANT_BOOL by default. Because
        /// r_bCanReplace is ByRef, even a constant flag must first be put in a bool variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003000a)]
        public virtual extern void AddToRequest([In][Out][MarshalAs(UnmanagedType.Interface)] ref GalmeNex.request LBRequest, [In][Out] ref bool r_bCanReplace);
        /// <summary>
        /// The result is typed as the Fields interface rather than FieldsClass, so code needing the
        /// class type must cast it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003000b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Fields Clone();
    }

    /// <summary>
    /// This class lacks FCanCreate, so the type library does not mark the coclass as creatable. It
    /// also implements _GenericElement alongside its own interfaces.
    /// </summary>
    [ComImport()]
    [Guid("97F0CB2B-7073-409E-8476-DA1CFD8CDD4A")]
    [ClassInterface(ClassInterfaceType.None)]
    public class GroupClass : _Group, Group, _GenericElement {
        public virtual extern void _VtblGap7_3();
        /// <summary>
        /// set_Name and get_Name share DispId 0x68030004 and SpecialName, which pairs them as the
        /// put and get of one COM property. The setter receives its value ByRef.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030004)]
        public virtual extern void set_Name([In][Out][MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030004)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Name();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030002)]
        public virtual extern void set_Id([In][Out] ref short p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030002)]
        public virtual extern short get_Id();
        /// <summary>
        /// Both the field and the editable flag are ByRef, so callers pass variables even when the
        /// flag is a fixed true or false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030008)]
        public virtual extern void AddField([In][Out][MarshalAs(UnmanagedType.Interface)] ref Field r_objField, [In][Out] ref bool r_bEditable);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030009)]
        public virtual extern void RemoveField([In][Out][MarshalAs(UnmanagedType.BStr)] ref string r_sFieldName);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003000a)]
        public virtual extern void SetAsEditable([In][Out][MarshalAs(UnmanagedType.BStr)] ref string r_sFieldName, [In][Out] ref bool r_bValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003000b)]
        public virtual extern void Reset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();
    }
    /// <summary>
    /// The wrapper exposes a single Init member. The other wrappers here likewise declare only
    /// their own members, while the interfaces they implement supply the full contract.
    /// </summary>
    [ComImport()]
    [Guid("7BF40104-64BB-4E30-8C65-8E5FD9043936")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GroupSettingsClass : _GroupSettings, GroupSettings {
        /// <summary>
        /// All three arguments are ByRef. The two object parameters marshal as VARIANTs
        /// (UnmanagedType.Struct), so any value a VARIANT can carry is accepted, and the callee may
        /// change it on return.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030000)]
        public virtual extern void Init([In][Out][MarshalAs(UnmanagedType.Interface)] ref LBCOMLib.LBCOM_Base r_objBase, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object r_vXmlGtb, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object r_vRootField);
    }
    [ComImport()]
    [Guid("CD7A5D6A-E61B-49D8-945A-933664DF4E81")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class HistoriesClass : _Histories, Histories, IEnumerable {
        /// <summary>
        /// Only enumeration is declared here. DispId -4 with the EnumVARIANT marshaler makes the
        /// history collection usable in foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Like GroupClass, this class implements _GenericElement and lacks FCanCreate.
    /// </summary>
    [ComImport()]
    [Guid("E5BF2A85-0CB9-48C8-9BB0-B37C967F27B9")]
    [ClassInterface(ClassInterfaceType.None)]
    public class HistoryClass : _History, History, _GenericElement {
        public virtual extern void _VtblGap7_3();
        /// <summary>
        /// uFrom holds a single user interface pointer, while uTo (DispId 0x68030006) holds a Users
        /// collection. Sender and receivers therefore have different types.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030009)]
        public virtual extern void set_uFrom([In][Out][MarshalAs(UnmanagedType.Interface)] ref user p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030009)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern user get_uFrom();
        /// <summary>
        /// UsersReceived and UsersRead are plain BSTR strings, not collections, so any structure in
        /// them is left to the caller to interpret.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030008)]
        public virtual extern void set_UsersReceived([In][Out][MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030008)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UsersReceived();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030007)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UsersRead();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030007)]
        public virtual extern void set_UsersRead([In][Out][MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030006)]
        public virtual extern void set_uTo([In][Out][MarshalAs(UnmanagedType.Interface)] ref Users p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030006)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Users get_uTo();
        /// <summary>
        /// Origin, Destination and Order are 16-bit shorts whose setters take ByRef short, so an
        /// int variable will not bind without conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030005)]
        public virtual extern void set_Origin([In][Out] ref short p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030005)]
        public virtual extern short get_Origin();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030004)]
        public virtual extern void set_Destination([In][Out] ref short p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030004)]
        public virtual extern short get_Destination();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030003)]
        public virtual extern void set_Commentary([In][Out][MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030003)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Commentary();
        /// <summary>
        /// The date and hour travel as BSTR strings rather than DateTime, so any parsing or
        /// formatting happens outside this wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030002)]
        public virtual extern void set_hDate([In][Out][MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030002)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_hDate();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030001)]
        public virtual extern void set_Hour([In][Out][MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030001)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Hour();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030000)]
        public virtual extern void set_Order([In][Out] ref short p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030000)]
        public virtual extern short get_Order();
        /// <summary>
        /// The column is chosen by an hcHistoryColumns value passed ByRef. The result comes back as
        /// a VARIANT unboxed into object, so callers must check or cast its runtime type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003000d)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object SetColumnText([In][Out] ref hcHistoryColumns eId, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string r_sValue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003000e)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetColumnText([In][Out] ref hcHistoryColumns eId);
        /// <summary>
        /// Every argument is ByRef, including the short r_iRep, so each must be a variable of
        /// exactly the declared type; a numeric literal or an int variable will not compile.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x6003000f)]
        public virtual extern void Load([In][Out] ref short r_iRep, [In][Out][MarshalAs(UnmanagedType.Interface)] ref LBSession r_objLBSession, [In][Out][MarshalAs(UnmanagedType.Interface)] ref Application r_objApp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();
    }

    [ComImport()]
    [Guid("59887AF3-F961-4D2F-9C39-42626ECBB02E")]
    [ClassInterface(ClassInterfaceType.None)]
    public class HistoryUserClass : _HistoryUser, HistoryUser, _GenericElement {
        public virtual extern void _VtblGap7_3();
        /// <summary>
        /// get_ReceiveDoc and set_ReceiveDoc share DispId 0x68030004 as one property, and their
        /// bool marshals as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030004)]
        public virtual extern bool get_ReceiveDoc();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030004)]
        public virtual extern void set_ReceiveDoc([In][Out] ref bool p0);
        /// <summary>
        /// Each date-time is a BSTR string and sits one DispId below its flag: ReceiveDocDateTime
        /// is 3 under ReceiveDoc at 4, and ReadDateTime is 0 under Read at 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030003)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ReceiveDocDateTime();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030003)]
        public virtual extern void set_ReceiveDocDateTime([In][Out][MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030002)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern user get_user();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030002)]
        public virtual extern void set_user([In][Out][MarshalAs(UnmanagedType.Interface)] ref user p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030001)]
        public virtual extern bool get_Read();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030001)]
        public virtual extern void set_Read([In][Out] ref bool p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030000)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ReadDateTime();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(0x68030000)]
        public virtual extern void set_ReadDateTime([In][Out][MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();
    }
    [ComImport()]
    [Guid("97C20D73-9E24-4AFB-92C9-D566E4BC8400")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class HistoryUsersClass : _HistoryUsers, HistoryUsers, IEnumerable {
        /// <summary>
        /// Unlike the other collections' enumerators, this one carries no FHidden flag, so it stays
        /// visible in type library browsers. It still maps DISPID_NEWENUM to an IEnumerator for
        /// foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        /// <summary>
        /// The user is passed by value ([In] only), as in FieldsClass.Add, so nothing is copied
        /// back into the caller's reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030003)]
        public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] HistoryUser b_objUser);
        /// <summary>
        /// The history and the application are both ByRef interface references, so each must be
        /// held in a variable of the declared interface type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030005)]
        public virtual extern void LoadDestinyUsers([In][Out][MarshalAs(UnmanagedType.Interface)] ref History r_objHistory, [In][Out][MarshalAs(UnmanagedType.Interface)] ref Application r_objApp);
    }

    [ComImport()]
    [Guid("1F6CEBF7-D27E-4A9D-952D-5B3D87765F3C")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class HomeClass : _Home, Home {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030000)]
        public virtual extern void Home();
        /// <summary>
        /// Classic ASP calls OnStartPage with the page's ScriptingContext when the component is
        /// created on a page, and calls OnEndPage when that page finishes. The pair therefore
        /// brackets one page request.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030003)]
        public virtual extern void OnStartPage([In][Out][MarshalAs(UnmanagedType.Interface)] ref ASPTypeLibrary.ScriptingContext r_objSC);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x60030004)]
        public virtual extern void OnEndPage();
    }
}
