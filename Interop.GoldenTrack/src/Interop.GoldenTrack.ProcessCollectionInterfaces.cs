/*
 * Declares two COM-imported interfaces that managed code uses to call a native object.
 * _ProcessCollection passes strings as BSTRs, untyped values as VARIANTs, and Process, route and
 * other objects as interface pointers. _ProcessCollections adds enumeration through the standard
 * COM enumeration dispatch id. Calls go through a runtime wrapper to the native vtable entry that
 * matches each member's position, so declaration order is part of the contract. Most parameters
 * are ref with In and Out, so the native side can write back into the caller's variable. Each
 * get_/set_ pair shares one dispatch id.
 */
namespace GoldenTrack
{
    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Diagnostics;
    
    
    /// <summary>
    /// The Guid is the interface identifier the runtime asks for through QueryInterface when a COM
    /// object is cast to this type, so it must match the native component exactly. ComImport marks
    /// the interface as defined by COM rather than implemented in managed code.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4304)))]
    [System.Runtime.InteropServices.GuidAttribute("7BCE9D2C-A051-439F-A84B-899203F0C617")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _ProcessCollection
    {
        
        // Three reserved slots that precede the accessors in the type library's vtable.
        void _VtblGap7_3_Slot1();
        
        /// <summary>
        /// Each gap member takes up one vtable entry. Deleting any of the three shifts every later
        /// method down one slot, so each call would reach the wrong native function.
        /// </summary>
        void _VtblGap7_3_Slot2();
        
        void _VtblGap7_3_Slot3();
        
        /// <summary>
        /// get_ActiveProcessCount and set_ActiveProcessCount carry the same dispatch id because
        /// they are the read and write halves of one COM property. Late-bound callers choose
        /// between them by invoke kind, while calls through this interface use the two separate
        /// vtable slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027096)]
        int get_ActiveProcessCount();
        
        /// <summary>
        /// The setter takes its int by ref with In and Out, so the native side receives a pointer
        /// to the caller's variable and can change it during the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027096)]
        void set_ActiveProcessCount([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int r_iValue);
        
        /// <summary>
        /// index is a 16-bit value, like the index or row parameter of GetRoute, DrawSelector and
        /// RaiseIsRowEditableEvent, so values above 32767 cannot be passed or returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027090)]
        short get_index();
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027090)]
        void set_index([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short r_iValue);
        
        /// <summary>
        /// ActiveProcess is marshaled as a COM interface pointer, so the getter returns a runtime
        /// wrapper around the native object, and the setter hands the native side an interface
        /// pointer for the caller's object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027087)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Process get_ActiveProcess();
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027087)]
        void set_ActiveProcess([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Process r_objValue);
        
        /// <summary>
        /// The BStr marking makes the marshaler convert between a .NET string and a length-prefixed
        /// COM BSTR in both directions; a null string crosses as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_SortKey();
        
        [System.Runtime.InteropServices.DispIdAttribute(1745027080)]
        void set_SortKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string r_sValue);
        
        /// <summary>
        /// Init takes a path string, a session object from the LBCOMLib library and an Application,
        /// each by ref with In and Out. The native side can therefore replace any of them, and a
        /// caller passing its own fields will see them reassigned after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809374)]
        void Init([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sPathGtb, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref LBCOMLib.LBCOM_Session r_vLBComSession, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref Application r_objApp);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809377)]
        void CloseSession();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809382)]
        void NewProcess();
        
        /// <summary>
        /// The result is marshaled as a VARIANT, so the object received can hold whatever type the
        /// native side stored, and callers must check it before casting. r_iMultivalueIndex is
        /// optional; a call that omits it passes 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809383)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetFieldValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sFieldName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(((short)(0)))] ref short r_iMultivalueIndex);
        
        /// <summary>
        /// Unlike GetFieldValue, the field name here is an object marshaled as a VARIANT rather
        /// than a BSTR, so a string argument is wrapped as a string VARIANT. The result is likewise
        /// a VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809384)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetFieldDimension([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object r_sFieldName);
        
        /// <summary>
        /// Both the group name and the row are strings, so a numeric row must be turned into text
        /// before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809386)]
        void DeleteRepetition([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sGroupName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sRow);
        
        /// <summary>
        /// r_bCheckFieldAccess is optional and defaults to true. AddNewRepetition, SaveRepetition
        /// and Save share this parameter and default, so omitting it in any of the three passes
        /// true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809387)]
        void AddNewRepetition([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sGroupName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sRow, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] ref bool r_bCheckFieldAccess);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809388)]
        void SaveRepetition([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sGroupName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sRow, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] ref bool r_bCheckFieldAccess);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809389)]
        void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] ref bool r_bCheckFieldAccess);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809390)]
        void DeleteProcess();
        
        /// <summary>
        /// r_bIsSearch is optional and defaults to false. Like GetProcess, LoadProcessByKey,
        /// LoadProcessBySentence and NewProcessInstance, this method returns a Process interface
        /// pointer wrapped by the runtime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809391)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Process LoadProcess([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sKey, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] ref bool r_bIsSearch);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809392)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Process GetProcess([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sReg);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809393)]
        void goToRecord([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sReg);
        
        /// <summary>
        /// bool results and parameters in these interfaces use the default COM interop marshaling
        /// as a VARIANT_BOOL, so any nonzero value coming from native code reads as true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809394)]
        bool GetProcessPendants();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809395)]
        bool GetProcessInTrash();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809396)]
        bool GetProcessInFile();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809397)]
        void UnTrash();
        
        /// <summary>
        /// The @ prefix lets the member use the C# keyword delegate as its name. The native method
        /// is still reached by its slot and dispatch id, so the prefix has no effect at runtime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809398)]
        void @Delegate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sUsers);
        
        /// <summary>
        /// r_objRequest is optional and is marshaled as an interface pointer to a request from the
        /// GalmeNex library. Its IDispatchConstant marking makes the default a null dispatch
        /// pointer, so omitting it passes no request object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809399)]
        bool Search([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.CompilerServices.IDispatchConstantAttribute()] ref GalmeNex.request r_objRequest);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809400)]
        bool RefreshLastSearch();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809401)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Process LoadProcessByKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sProcessNumber);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809402)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Process LoadProcessBySentence([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sSentence);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809403)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Process NewProcessInstance();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809404)]
        void NextStage();
        
        /// <summary>
        /// Page, firstPage, previousPage, nextPage and lastPage share one shape: a page string goes
        /// in by ref and a BSTR string comes back. The native side can therefore both return a
        /// result and rewrite the caller's r_sPage.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809406)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string Page([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sPage);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809407)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string firstPage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sPage);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809408)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string previousPage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sPage);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809409)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string nextPage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sPage);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809410)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string lastPage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sPage);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809411)]
        void LoadRoutes();
        
        /// <summary>
        /// GetRoute selects by a 16-bit index and GetRouteByName by name. Both take r_bLoadStages,
        /// which is true when omitted, and both return a route interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809412)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        route GetRoute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short r_iIndex, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] ref bool r_bLoadStages);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809413)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        route GetRouteByName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] ref bool r_bLoadStages);
        
        /// <summary>
        /// Neither flag is optional. C# lets callers omit ref on calls to COM-imported interfaces;
        /// a literal passed that way goes into a temporary, and any value the native side writes
        /// back to it is lost.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809415)]
        void TreatRequest([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool r_bIsNew, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool r_bCheckFieldAccess);
        
        /// <summary>
        /// Download is the only member here whose string parameters are passed by value with only
        /// In. b_sFilename and b_sMode therefore travel one way, and changes made to them natively
        /// are not seen by the caller. Only b_objResponse, a Response from the Golden library, is
        /// ref.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809421)]
        bool Download([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string b_sFilename, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Golden.Response b_objResponse, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string b_sMode);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809422)]
        void ChangeUserInRoutes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sUserLogin, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sNewUserLogin);
        
        /// <summary>
        /// DrawSelector takes a bool and a 16-bit index, both by ref, and returns a BSTR string.
        /// DrawReportSelector and PrintReport likewise return BSTR strings.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809423)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DrawSelector([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool m_bActiveState, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short r_iIndex);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809424)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string DrawReportSelector();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809426)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string PrintReport([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sReportName);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809427)]
        void Reset();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809430)]
        void ReceiveDoc();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809431)]
        void SetProcessRead([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool r_bValue);
        
        /// <summary>
        /// r_bDetails is passed by value with only In, so it is copied to the native side and never
        /// written back, unlike the three ref strings before it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809433)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string OnDrawFieldValueEvent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sValue, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sRow, [System.Runtime.InteropServices.InAttribute()] bool r_bDetails);
        
        /// <summary>
        /// Takes the same pair of strings, group name and row, as DeleteRepetition, and returns a
        /// bool marshaled as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809434)]
        bool RaiseDeleteRepetitionEvent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sGroupName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sRow);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809435)]
        bool RaiseDeleteProcessEvent();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809436)]
        void RaiseLoadProcessEvent();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809437)]
        void RaiseBeforeLoadProcessEvent();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809438)]
        void RaiseBeforeBulkLoadProcessEvent();
        
        /// <summary>
        /// Here the row is a 16-bit number, while the repetition methods take the row as a string,
        /// so a caller moving between them must convert. r_bDefault and r_sGroupName also go in by
        /// ref.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809439)]
        bool RaiseIsRowEditableEvent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool r_bDefault, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short r_iRow, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sGroupName);
        
        /// <summary>
        /// RaiseBeforeDrawFormEvent and RaiseAfterDrawFormEvent take the same form name and bool by
        /// ref, and each returns a BSTR string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809440)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string RaiseBeforeDrawFormEvent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sFormName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool r_bAsNew);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809441)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string RaiseAfterDrawFormEvent([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sFormName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref bool r_bAsNew);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809442)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProcessKeyBySentence([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref string r_sSentence);
        
        /// <summary>
        /// Order takes no parameters and returns a VARIANT, so the runtime type of the object
        /// depends on what the native side stores, and it must be checked before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809443)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Order();
    }
    
    /// <summary>
    /// This second interface has its own Guid and derives from IEnumerable, so a wrapper cast to it
    /// can be used directly in foreach.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4304)))]
    [System.Runtime.InteropServices.GuidAttribute("E8D55723-F547-4636-AA03-226FB5CFF096")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _ProcessCollections : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Dispatch id -4 is the standard COM id for a new enumerator. The custom marshaler turns
        /// the native IEnumVARIANT into a managed IEnumerator, and new hides
        /// IEnumerable.GetEnumerator so that calls through this interface bind to this marshaled
        /// member. The marshaler name is split across concatenated literals but is read as one
        /// assembly-qualified type name, so any edit must keep it exact.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cu" +
            "stomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((System.Int16)(64)))]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Add takes a ProcessCollection as a single by-value interface pointer, so nothing is
        /// written back to the caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ProcessCollection b_objMyBase);
        
        /// <summary>
        /// Reset here has its own dispatch id and sits in this interface's vtable, so it is a
        /// separate native method from _ProcessCollection.Reset.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        void Reset();
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        void CloseAll();
        
        /// <summary>
        /// The count is a 16-bit value, so it cannot exceed 32767.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        short ValidForUserCount();
    }
}
