/*
 * Binds managed code to a COM coclass identified by the Guid attribute: constructing
 * ProcessCollectionClass asks COM to create that object. Every member is extern, so the CLR
 * forwards each call through COM interop instead of running managed code. Init takes a path, a
 * session object and an Application. The other members cover processes, routes, paging, search,
 * reports and events, and most of them take ref parameters that the COM side may rewrite. The
 * active process, its index, the active count and the sort key live inside the COM object and are
 * reached through the four properties. Nothing declared here enforces an order of calls.
 */
namespace GoldenTrack {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with this Guid makes new ProcessCollectionClass() create the COM object by that
    /// class id, so changing the Guid points every construction at a different component.
    /// ClassInterfaceType.None exposes no class interface, so COM clients reach the object only
    /// through the interfaces listed on the class line.
    /// </summary>
    [ComImport()]
    [Guid("59CEC6F9-338D-42C5-ABFB-B54E8EC155BE")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProcessCollectionClass : _ProcessCollection, ProcessCollection, Golden._GenericElement {
        
        /// <summary>
        /// Three parameterless extern placeholders named as vtable gaps. Unlike the members below,
        /// they carry no DispId and no runtime-call attribute, so no dispatch id maps to them.
        /// </summary>
        public virtual extern void _VtblGap7_3_Slot1();
        public virtual extern void _VtblGap7_3_Slot2();
        public virtual extern void _VtblGap7_3_Slot3();
        
        // The interfaces name the accessor methods; they reach the same COM members as the properties below.
        extern int _ProcessCollection.get_ActiveProcessCount();
        /// <summary>
        /// The interface setters take their value by ref, so the COM side can write back into the
        /// caller's variable.
        /// </summary>
        extern void _ProcessCollection.set_ActiveProcessCount(ref int r_iValue);
        extern short _ProcessCollection.get_index();
        extern void _ProcessCollection.set_index(ref short r_iValue);
        extern Process _ProcessCollection.get_ActiveProcess();
        extern void _ProcessCollection.set_ActiveProcess(ref Process r_objValue);
        extern string _ProcessCollection.get_SortKey();
        extern void _ProcessCollection.set_SortKey(ref string r_sValue);
        /// <summary>
        /// Golden._GenericElement contributes only a getter, which is why the key property at the
        /// end of the class has no setter.
        /// </summary>
        extern string Golden._GenericElement.get_key();
        
        /// <summary>
        /// Get and set share one DispId, so late-bound callers reach both accessors of
        /// ActiveProcessCount through the same dispatch id. The count is a 32-bit int, while index
        /// below is a 16-bit short.
        /// </summary>
        [DispId(1745027096)]
        public virtual extern int ActiveProcessCount {
            // InternalCall with MethodCodeType.Runtime tells the CLR that the body is supplied at
            // run time by the COM interop layer. The same pair appears on every callable member
            // below.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1745027096)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1745027096)]
            [param: In()]
            [param: Out()]
            set;
        }
        
        /// <summary>
        /// index is a short, so it holds only values from -32768 to 32767, and an int value must be
        /// narrowed by the caller before it is assigned.
        /// </summary>
        [DispId(1745027090)]
        public virtual extern short index {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1745027090)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1745027090)]
            [param: In()]
            [param: Out()]
            set;
        }
        
        /// <summary>
        /// ActiveProcess crosses as a COM interface pointer in both directions. Reading it returns
        /// a runtime-callable wrapper over whatever object the COM side holds, and assigning it
        /// hands the COM side a new object.
        /// </summary>
        [DispId(1745027087)]
        public virtual extern Process ActiveProcess {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1745027087)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1745027087)]
            [param: In()]
            [param: Out()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// SortKey marshals as a BSTR each way, so a managed string is converted to a COM string on
        /// set and a new managed string is built from the BSTR on get.
        /// </summary>
        [DispId(1745027080)]
        public virtual extern string SortKey {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1745027080)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1745027080)]
            [param: In()]
            [param: Out()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Init passes a path string, an LBCOMLib session and an Application object. All three are
        /// ref with In and Out, so after the call the caller's variables hold whatever the COM side
        /// left in them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809374)]
        public virtual extern void Init(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sPathGtb, 
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.Interface)]
                        ref LBCOMLib.LBCOM_Session r_vLBComSession, 
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.Interface)]
                        ref Application r_objApp);
        
        /// <summary>
        /// CloseSession takes no argument, so whatever it closes is state held inside the COM
        /// object. As with every member here not marked PreserveSig, a failing HRESULT from COM
        /// surfaces as an exception instead of a return code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809377)]
        public virtual extern void CloseSession();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809382)]
        public virtual extern void NewProcess();
        
        /// <summary>
        /// The result is a VARIANT mapped to object, so the managed value may be a string, a
        /// number, null or another boxed type, depending on the field. r_iMultivalueIndex is
        /// optional, and a caller that omits it passes 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809383)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetFieldValue(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sFieldName, 
                        [In()]
                        [Out()]
                        [Optional()]
                        [DefaultParameterValue(((short)(0)))]
                        ref short r_iMultivalueIndex);
        
        /// <summary>
        /// Unlike GetFieldValue, the field name here crosses as a VARIANT (object) rather than a
        /// BSTR, so any value a VARIANT can hold may be passed. The result is also a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809384)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetFieldDimension(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.Struct)]
                        ref object r_sFieldName);
        
        /// <summary>
        /// The group name and the row are both BSTRs, so the row is named by a string here.
        /// RaiseDeleteRepetitionEvent below takes the same pair but returns a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809386)]
        public virtual extern void DeleteRepetition(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sGroupName, 
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sRow);
        
        /// <summary>
        /// r_bCheckFieldAccess defaults to true when omitted, as in SaveRepetition and Save. A
        /// caller must pass false explicitly to get the other behavior.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809387)]
        public virtual extern void AddNewRepetition(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sGroupName, 
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sRow, 
                        [In()]
                        [Out()]
                        [Optional()]
                        [DefaultParameterValue(true)]
                        ref bool r_bCheckFieldAccess);
        
        /// <summary>
        /// Same shape as AddNewRepetition: a group name, a row string and the optional access flag
        /// that defaults to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809388)]
        public virtual extern void SaveRepetition(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sGroupName, 
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sRow, 
                        [In()]
                        [Out()]
                        [Optional()]
                        [DefaultParameterValue(true)]
                        ref bool r_bCheckFieldAccess);
        
        /// <summary>
        /// Save names no process, so what it saves is state inside the COM object. Its only
        /// argument is the access flag, which defaults to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809389)]
        public virtual extern void Save(
                        [In()]
                        [Out()]
                        [Optional()]
                        [DefaultParameterValue(true)]
                        ref bool r_bCheckFieldAccess);
        
        /// <summary>
        /// DeleteProcess takes no argument and returns nothing. Like CloseSession, it acts on state
        /// inside the COM object, and any failure arrives as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809390)]
        public virtual extern void DeleteProcess();
        
        /// <summary>
        /// Returns the loaded Process as an interface pointer wrapped for managed use. r_bIsSearch
        /// defaults to false when omitted, the opposite of the access flags above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809391)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Process LoadProcess(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sKey, 
                        [In()]
                        [Out()]
                        [Optional()]
                        [DefaultParameterValue(false)]
                        ref bool r_bIsSearch);
        
        /// <summary>
        /// GetProcess and goToRecord below both take a single BSTR r_sReg. GetProcess returns a
        /// Process, while goToRecord returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809392)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Process GetProcess(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sReg);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809393)]
        public virtual extern void goToRecord(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sReg);
        
        /// <summary>
        /// GetProcessPendants, GetProcessInTrash and GetProcessInFile take no arguments. Each
        /// returns a COM boolean that is marshaled to a managed bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809394)]
        public virtual extern bool GetProcessPendants();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809395)]
        public virtual extern bool GetProcessInTrash();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809396)]
        public virtual extern bool GetProcessInFile();
        
        /// <summary>
        /// UnTrash takes no argument, so whatever it restores is chosen by state inside the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809397)]
        public virtual extern void UnTrash();
        
        /// <summary>
        /// The users are passed as one BSTR, so several users must be packed by the caller into
        /// that single string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809398)]
        public virtual extern void Delegate(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sUsers);
        
        /// <summary>
        /// r_objRequest is optional. IDispatchConstant means an omitted argument is passed as a
        /// dispatch wrapper around null, so the call still receives a value for the request.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809399)]
        public virtual extern bool Search(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sType, 
                        [In()]
                        [Out()]
                        [Optional()]
                        [MarshalAs(UnmanagedType.Interface)]
                        [IDispatchConstant()]
                        ref GalmeNex.request r_objRequest);
        
        /// <summary>
        /// RefreshLastSearch takes no arguments, so whatever search it repeats must already be held
        /// inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809400)]
        public virtual extern bool RefreshLastSearch();
        
        /// <summary>
        /// LoadProcessByKey, LoadProcessBySentence and LoadProcess each return a Process, and only
        /// LoadProcess has the optional search flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809401)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Process LoadProcessByKey(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sProcessNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809402)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Process LoadProcessBySentence(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sSentence);
        
        /// <summary>
        /// NewProcessInstance returns a Process, whereas NewProcess above returns nothing, so only
        /// this member hands the caller an object directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809403)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Process NewProcessInstance();
        
        /// <summary>
        /// NextStage takes no argument and returns nothing, so the process it advances is held
        /// inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809404)]
        public virtual extern void NextStage();
        
        /// <summary>
        /// Page and the four paging members after it share one shape: a BSTR passed by ref and a
        /// BSTR result. Each of them returns a string and may also rewrite the caller's r_sPage.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809406)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Page(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sPage);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809407)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string firstPage(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sPage);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809408)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string previousPage(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sPage);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809409)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string nextPage(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sPage);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809410)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string lastPage(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sPage);
        
        /// <summary>
        /// LoadRoutes takes no arguments. GetRoute and GetRouteByName below each take an
        /// r_bLoadStages flag that defaults to true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809411)]
        public virtual extern void LoadRoutes();
        
        /// <summary>
        /// A route is picked here by a 16-bit short index, or by name in GetRouteByName. Both
        /// return a route interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809412)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern route GetRoute(
                        [In()]
                        [Out()]
                        ref short r_iIndex, 
                        [In()]
                        [Out()]
                        [Optional()]
                        [DefaultParameterValue(true)]
                        ref bool r_bLoadStages);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809413)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern route GetRouteByName(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sName, 
                        [In()]
                        [Out()]
                        [Optional()]
                        [DefaultParameterValue(true)]
                        ref bool r_bLoadStages);
        
        /// <summary>
        /// Both flags are required here, unlike the optional access flags elsewhere, and both are
        /// In and Out, so the COM side may change them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809415)]
        public virtual extern void TreatRequest(
                        [In()]
                        [Out()]
                        ref bool r_bIsNew, 
                        [In()]
                        [Out()]
                        ref bool r_bCheckFieldAccess);
        
        /// <summary>
        /// Only b_objResponse is by ref. The file name and mode are In-only BSTRs, so changes the
        /// COM side makes to them never reach the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809421)]
        public virtual extern bool Download(
                        [In()]
                        [MarshalAs(UnmanagedType.BStr)]
                        string b_sFilename, 
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.Interface)]
                        ref Golden.Response b_objResponse, 
                        [In()]
                        [MarshalAs(UnmanagedType.BStr)]
                        string b_sMode);
        
        /// <summary>
        /// Takes two login strings, the old one first and then the new one. Both are In and Out
        /// BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809422)]
        public virtual extern void ChangeUserInRoutes(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sUserLogin, 
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sNewUserLogin);
        
        /// <summary>
        /// Returns a BSTR. The flag and the short index are both In and Out, so either may come
        /// back changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809423)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DrawSelector(
                        [In()]
                        [Out()]
                        ref bool m_bActiveState, 
                        [In()]
                        [Out()]
                        ref short r_iIndex);
        
        /// <summary>
        /// DrawReportSelector takes nothing and returns a BSTR, unlike DrawSelector, which needs a
        /// flag and an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809424)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DrawReportSelector();
        
        /// <summary>
        /// The report name is an In and Out BSTR, and the result is a separate BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809426)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string PrintReport(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sReportName);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809427)]
        public virtual extern void Reset();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809430)]
        public virtual extern void ReceiveDoc();
        
        /// <summary>
        /// r_bValue is In and Out, so after the call the caller's bool holds what the COM side left
        /// in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809431)]
        public virtual extern void SetProcessRead(
                        [In()]
                        [Out()]
                        ref bool r_bValue);
        
        /// <summary>
        /// The name, value and row are In and Out BSTRs, while r_bDetails is passed by value, so
        /// only the three strings can come back changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809433)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string OnDrawFieldValueEvent(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sName, 
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sValue, 
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sRow, 
                        [In()]
                        bool r_bDetails);
        
        /// <summary>
        /// RaiseDeleteRepetitionEvent and RaiseDeleteProcessEvent return bool. The load event
        /// raisers below return nothing, so only the delete pair reports a result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809434)]
        public virtual extern bool RaiseDeleteRepetitionEvent(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sGroupName, 
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sRow);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809435)]
        public virtual extern bool RaiseDeleteProcessEvent();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809436)]
        public virtual extern void RaiseLoadProcessEvent();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809437)]
        public virtual extern void RaiseBeforeLoadProcessEvent();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809438)]
        public virtual extern void RaiseBeforeBulkLoadProcessEvent();
        
        /// <summary>
        /// r_bDefault, the short row and the group name are all In and Out. The row is a short here
        /// but a string in DeleteRepetition.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809439)]
        public virtual extern bool RaiseIsRowEditableEvent(
                        [In()]
                        [Out()]
                        ref bool r_bDefault, 
                        [In()]
                        [Out()]
                        ref short r_iRow, 
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sGroupName);
        
        /// <summary>
        /// The before and after form events take the same parameters, and both return a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809440)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string RaiseBeforeDrawFormEvent(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sFormName, 
                        [In()]
                        [Out()]
                        ref bool r_bAsNew);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809441)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string RaiseAfterDrawFormEvent(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sFormName, 
                        [In()]
                        [Out()]
                        ref bool r_bAsNew);
        
        /// <summary>
        /// Returns only the key string for a sentence, whereas LoadProcessBySentence takes the same
        /// kind of argument and returns the Process itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809442)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetProcessKeyBySentence(
                        [In()]
                        [Out()]
                        [MarshalAs(UnmanagedType.BStr)]
                        ref string r_sSentence);
        
        /// <summary>
        /// Order takes no arguments and returns a VARIANT as object, so the managed type of the
        /// result depends on what the COM side places in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809443)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Order();
        
        /// <summary>
        /// Unlike the other properties, key has no DispId, and it has only a getter, matching the
        /// read-only get_key of Golden._GenericElement.
        /// </summary>
        public virtual extern string key {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }
}
