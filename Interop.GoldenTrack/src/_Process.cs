/*
 * Declares the managed view of a COM interface, imported by its GUID, so that .NET code can read
 * and set properties and call methods on a COM object. None of the members has a body, because the
 * runtime forwards each call to the underlying COM object. Each get and set method pair that
 * shares a DispId forms one COM property. The members take or return other imported types, such as
 * route, Stage, Fields, Application and ProcessCollection. The runtime maps members to COM table
 * slots by their position in the declaration, so their order here must match the type library.
 */
namespace GoldenTrack
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Runtime.InteropServices.ComTypes;
  
  
  /// <summary>
  /// The GUID below must equal the interface ID that the COM object answers to, otherwise casting a
  /// COM object to this interface throws an InvalidCastException.
  /// </summary>
  [TypeLibTypeAttribute(((short)4304))]
  [GuidAttribute("9A0D729F-AAE1-4CD3-BDAA-F57AB5E14D39")]
  [ComImport()]
  public interface _Process
  {
    
    // Methods
    [DispIdAttribute(1745027085)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    int get_Record();
    
    /// <summary>
    /// This method shares a DispId with get_Record, so the two form one property. The value is
    /// passed by reference as In and Out, so the callee may write back into the caller's variable.
    /// </summary>
    [DispIdAttribute(1745027085)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    void set_Record([In(), Out()] ref int p0);
    
    [DispIdAttribute(1745027083)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    void set_route([In(), Out()] [MarshalAs(UnmanagedType.Interface)] ref route p0);
    
    [DispIdAttribute(1745027083)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    [return: MarshalAs(UnmanagedType.Interface)]
    route get_route();
    
    [DispIdAttribute(1745027080)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    void set_Stage([In(), Out()] [MarshalAs(UnmanagedType.Interface)] ref Stage p0);
    
    [DispIdAttribute(1745027080)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    [return: MarshalAs(UnmanagedType.Interface)]
    Stage get_Stage();
    
    /// <summary>
    /// Strings are marshalled as COM BSTR values and converted to and from .NET strings on every
    /// call.
    /// </summary>
    [DispIdAttribute(1745027079)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_ScriptError();
    
    [DispIdAttribute(1745027079)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    void set_ScriptError([In(), Out()] [MarshalAs(UnmanagedType.BStr)] ref string p0);
    
    [DispIdAttribute(1745027076)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_CollectionName();
    
    [DispIdAttribute(1745027076)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    void set_CollectionName([In(), Out()] [MarshalAs(UnmanagedType.BStr)] ref string p0);
    
    [DispIdAttribute(1745027074)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    [return: MarshalAs(UnmanagedType.Interface)]
    Fields get_Fields();
    
    [DispIdAttribute(1745027074)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    void set_Fields([In(), Out()] [MarshalAs(UnmanagedType.Interface)] ref Fields p0);
    
    [DispIdAttribute(1745027073)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    void set_Application([In(), Out()] [MarshalAs(UnmanagedType.Interface)] ref Application p0);
    
    /// <summary>
    /// Unlike set_Application, which takes an Application interface, this getter returns a VARIANT
    /// marshalled as object, so callers have to cast the result before using it as an Application.
    /// </summary>
    [DispIdAttribute(1745027073)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [SpecialName()]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_Application();
    
    /// <summary>
    /// All three arguments are passed by reference with In and Out, so the COM side may write new
    /// values into the caller's Application, Fields and flag variables. The method also returns a
    /// Process interface.
    /// </summary>
    [DispIdAttribute(1610809361)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Process Load([In(), Out()] [MarshalAs(UnmanagedType.Interface)] ref Application r_objApp, [In(), Out()] [MarshalAs(UnmanagedType.Interface)] ref Fields r_objFields, [In(), Out()] ref bool r_bLoadFields);
    
    [DispIdAttribute(1610809362)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void ChangeRoute([In(), Out()] [MarshalAs(UnmanagedType.Interface)] ref route r_objRoute);
    
    /// <summary>
    /// The request type comes from the GalmeNex namespace, not GoldenTrack, so callers need that
    /// interop assembly as well.
    /// </summary>
    [DispIdAttribute(1610809366)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Save([In(), Out()] [MarshalAs(UnmanagedType.Interface)] ref GalmeNex.request LBRequest);
    
    /// <summary>
    /// The history, the destination Stage and the request are each passed by reference, so any of
    /// them may come back changed.
    /// </summary>
    [DispIdAttribute(1610809367)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void NextStage([In(), Out()] [MarshalAs(UnmanagedType.Interface)] ref History r_objHistory, [In(), Out()] [MarshalAs(UnmanagedType.Interface)] ref Stage clStageDest, [In(), Out()] [MarshalAs(UnmanagedType.Interface)] ref GalmeNex.request LBRequest);
    
    [DispIdAttribute(1610809368)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetValue([In(), Out()] [MarshalAs(UnmanagedType.BStr)] ref string var);
    
    /// <summary>
    /// Unlike most members here, the Stage is passed In only and not by reference, so no
    /// replacement of it by the callee reaches the caller.
    /// </summary>
    [DispIdAttribute(1610809369)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SendEmail([In()] [MarshalAs(UnmanagedType.Interface)] Stage r_objStage);
    
    /// <summary>
    /// This and the other bool-returning members receive a COM VARIANT_BOOL, which the marshaller
    /// turns into a .NET bool.
    /// </summary>
    [DispIdAttribute(1610809371)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanChangeRoute();
    
    [DispIdAttribute(1610809372)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanDelegate();
    
    [DispIdAttribute(1610809373)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanDelete();
    
    [DispIdAttribute(1610809374)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanCopy();
    
    [DispIdAttribute(1610809375)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string PrintReport([In(), Out()] [MarshalAs(UnmanagedType.BStr)] ref string r_sReportName);
    
    [DispIdAttribute(1610809376)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string DrawMultiUserSelector([In(), Out()] ref bool r_bIncludeGroup);
    
    [DispIdAttribute(1610809377)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool Read();
    
    [DispIdAttribute(1610809378)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool CanInformDocReceived();
    
    [DispIdAttribute(1610809379)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool HasMultipleOwners();
    
    /// <summary>
    /// These two methods take no arguments and return nothing, so any effect they have stays on the
    /// COM object's side.
    /// </summary>
    [DispIdAttribute(1610809380)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetPermissionForSupervisor();
    
    [DispIdAttribute(1610809381)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetPermissionForOwner();
    
    [DispIdAttribute(1610809382)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsOwner();
    
    [DispIdAttribute(1610809383)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string DrawOwners();
    
    [DispIdAttribute(1610809384)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsFilled();
    
    [DispIdAttribute(1610809385)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Reset();
    
    [DispIdAttribute(1610809386)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetResume();
    
    [DispIdAttribute(1610809387)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void BulkLoadStage();
    
    /// <summary>
    /// The returned ProcessCollection is wrapped in a runtime callable wrapper, which holds a COM
    /// reference until it is released or collected.
    /// </summary>
    [DispIdAttribute(1610809388)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ProcessCollection GetCollection();
  }
}
