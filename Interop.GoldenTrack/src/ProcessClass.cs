/*
 * Wraps a COM class, found by its GUID, so managed code can call it. Creating a ProcessClass makes
 * the runtime create the COM object. Every member is an extern stub whose body the runtime
 * supplies by forwarding the call to that object, and a failing HRESULT comes back as an
 * exception. Properties appear as get_/set_ method pairs that share one DispId. Most setters and
 * parameters are passed by ref with In and Out, so the COM side may write back into the caller's
 * variable. The class declares no fields, so all state lives in the COM object, with strings
 * crossing as BSTRs and object references as COM interfaces.
 */
namespace GoldenTrack
{
    /// <summary>
    /// ComImport with ClassInterfaceType.None means the runtime builds no class interface of its
    /// own, so callers reach these members through Process and _Process. The Guid attribute gives
    /// the CLSID that the runtime passes to COM when new is used on this class.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.GuidAttribute("6987DFE0-F9CB-459E-B58F-EFC82EDA5D86")]
    public class ProcessClass : Process, _Process
    {
        
        /// <summary>
        /// Read half of the Record property; set_Record below carries the same DispId 1745027085,
        /// and that shared id is what ties the two methods into one property on the COM side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027085)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual int get_Record();
        
        /// <summary>
        /// The new value goes in by ref with both In and Out, so after the call the caller's int
        /// holds whatever the COM side left there, which need not equal what was passed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027085)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void set_Record(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        ref int value);
        
        /// <summary>
        /// The route crosses as a COM interface pointer, and because it is ref with In and Out, the
        /// caller's variable may afterwards refer to a different route than the one passed in.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027083)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void set_route(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
        ref route value);
        
        /// <summary>
        /// Returns the route as a runtime wrapper around the COM interface; the shared DispId
        /// 1745027083 pairs it with set_route above.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027083)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual route get_route();
        
        /// <summary>
        /// Same ref In/Out pattern as set_route: the Stage is passed as an interface, and the
        /// caller's reference may be swapped for another Stage when the call returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027080)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void set_Stage(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
        ref Stage value);
        
        /// <summary>
        /// Getter for the Stage property, paired with set_Stage through DispId 1745027080; the
        /// returned interface is wrapped by the runtime before the caller sees it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027080)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual Stage get_Stage();
        
        /// <summary>
        /// The result arrives as a BSTR, which the marshaler copies into a managed string and
        /// frees; a null BSTR becomes a null string, so callers should allow for null here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027079)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual string get_ScriptError();
        
        /// <summary>
        /// The string is copied into a new BSTR for the call and, being ref, copied back
        /// afterwards, so any change the COM side makes is visible in the caller's variable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027079)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void set_ScriptError(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        ref string value);
        
        /// <summary>
        /// Like get_ScriptError, returns a BSTR converted to a managed string; DispId 1745027076
        /// links it to set_CollectionName.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027076)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual string get_CollectionName();
        
        /// <summary>
        /// Passing by ref means even a setter can hand a modified string back through the caller's
        /// variable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027076)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void set_CollectionName(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        ref string value);
        
        /// <summary>
        /// Returns the Fields object as a wrapped COM interface; this is the same Fields type that
        /// Load accepts, and DispId 1745027074 pairs it with set_Fields.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027074)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual Fields get_Fields();
        
        /// <summary>
        /// Takes Fields by ref as an interface, so the reference the caller passed in may be
        /// replaced on return.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027074)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void set_Fields(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
        ref Fields value);
        
        /// <summary>
        /// The setter takes a typed Application interface, while its getter below returns object;
        /// code that round-trips the value needs a cast between the two.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027073)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void set_Application(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
        ref Application value);
        
        /// <summary>
        /// Marshaled as UnmanagedType.Struct, meaning a VARIANT, so the result surfaces as object
        /// and must be cast before use. It shares DispId 1745027073 with set_Application.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1745027073)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual object get_Application();
        
        /// <summary>
        /// Returns a Process interface and takes all three arguments by ref with In and Out. The
        /// application, fields object and flag the caller supplies may each be replaced when the
        /// call returns. The bool crosses in the COM default form for Boolean parameters, a
        /// VARIANT_BOOL, and is converted back to a managed bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809361)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual Process Load(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
        ref Application r_objApp, 
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
        ref Fields r_objFields, 
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        ref bool r_bLoadFields);
        
        /// <summary>
        /// The route is passed by ref as an interface, so after the call the caller's variable may
        /// point to a different route object than the one supplied.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809362)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void ChangeRoute(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
        ref route r_objRoute);
        
        /// <summary>
        /// The web request interface comes from GalmeNex and is passed in/out, so the component may
        /// replace the request object held in the caller's variable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809366)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Save(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
        ref GalmeNex.request LBRequest);
        
        /// <summary>
        /// Each of the three arguments (a History, a destination Stage and a request) is an
        /// interface passed by ref with In and Out. Any of the caller's three variables may
        /// therefore be reassigned by the COM side when the call completes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809367)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void NextStage(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
        ref History r_objHistory, 
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
        ref Stage clStageDest, 
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
        ref GalmeNex.request LBRequest);
        
        /// <summary>
        /// Both the argument and the result are BSTR strings. The argument is passed by ref, so the
        /// call can change the caller's string as well as return a separate value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809368)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual string GetValue(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        ref string var);
        
        /// <summary>
        /// Unlike most members here, the Stage is passed In only and not by ref, so this call
        /// cannot replace the caller's reference, whatever the COM side does with the object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809369)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void SendEmail(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] 
        Stage r_objStage);
        
        /// <summary>
        /// Returns the COM side's VARIANT_BOOL converted to a managed bool; like the other Can
        /// methods below, it takes no arguments and reads only the wrapped object's state.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809371)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool CanChangeRoute();
        
        /// <summary>
        /// Same shape as CanChangeRoute: a parameterless query answered by the COM object, with no
        /// managed-side caching, so each call crosses into COM again.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809372)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool CanDelegate();
        
        /// <summary>
        /// Another parameterless bool query forwarded to the COM object; repeated calls are not
        /// cached by this wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809373)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool CanDelete();
        
        /// <summary>
        /// Parameterless bool query; the answer comes straight from the COM object on every call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809374)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool CanCopy();
        
        /// <summary>
        /// The report name goes in by ref as a BSTR and may be changed on return; the result is a
        /// separate BSTR converted to a managed string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809375)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual string PrintReport(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] 
        ref string r_sReportName);
        
        /// <summary>
        /// The flag is passed by ref with In and Out, so the COM side can update the caller's bool
        /// while also returning a BSTR string as the result.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809376)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual string DrawMultiUserSelector(
        [global::System.Runtime.InteropServices.InAttribute()] 
        [global::System.Runtime.InteropServices.OutAttribute()] 
        ref bool r_bIncludeGroup);
        
        /// <summary>
        /// Takes nothing and returns a bool from the COM object; any data it affects stays inside
        /// that object, since this wrapper holds no fields.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809377)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool Read();
        
        /// <summary>
        /// Parameterless bool query forwarded to the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809378)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool CanInformDocReceived();
        
        /// <summary>
        /// Parameterless bool query; the wrapper adds no logic of its own around the COM call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809379)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool HasMultipleOwners();
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its only possible effect is on the COM
        /// object's own state; a failure shows up solely as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809380)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void SetPermissionForSupervisor();
        
        /// <summary>
        /// Same void, argument-free shape as SetPermissionForSupervisor; nothing is returned to
        /// confirm success beyond the absence of an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809381)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void SetPermissionForOwner();
        
        /// <summary>
        /// Returns the COM object's VARIANT_BOOL answer as a managed bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809382)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool IsOwner();
        
        /// <summary>
        /// Returns a BSTR built by the COM object, converted to a managed string and possibly null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809383)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual string DrawOwners();
        
        /// <summary>
        /// Parameterless bool query forwarded to the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809384)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual bool IsFilled();
        
        /// <summary>
        /// Void and argument-free, so any change it makes is to the COM object's internal state
        /// only.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809385)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void Reset();
        
        /// <summary>
        /// Returns a BSTR from the COM object as a managed string; as with the other BSTR results,
        /// a null BSTR yields null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809386)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual string GetResume();
        
        /// <summary>
        /// Takes and returns nothing; its effect, if any, is confined to the wrapped COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809387)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual void BulkLoadStage();
        
        /// <summary>
        /// Returns a ProcessCollection interface wrapped by the runtime; it is the only member here
        /// whose result is that collection type.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1610809388)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern virtual ProcessCollection GetCollection();
    }
}
