/*
 * Declares GoldenDoc's COM types for .NET. Coclass interfaces let code create a component with new
 * on the interface name. IApplication and its class drive one application, and the Base event
 * source comes with delegates and an add/remove interface that link .NET handlers to it.
 * IApplication holds a portal login, a Run that takes a Golden request and response by reference,
 * a layout getter and Logout. Calls on IApplicationClass members have no managed body and are
 * carried out by the COM object.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace GoldenDoc
{
    // Coclass interfaces: each one carries the Guid of its default interface.
    [ComImport, Guid("C20CC4CC-F7ED-4D40-83D0-788538CEC2D5"), CoClass(typeof(AppInfoClass))]
    public interface AppInfo : _AppInfo { }

    [ComImport, Guid("F074F707-54E7-475F-A67B-1F27113475EA"), CoClass(typeof(ApplicationSettingsClass))]
    public interface ApplicationSettings : _ApplicationSettings { }

    [ComImport, Guid("9E95AB63-1606-41A8-9D8B-62BA94BD2378"), CoClass(typeof(ApplicationsClass))]
    public interface Applications : _Applications { }

    [ComImport, Guid("9B11C768-3156-40E2-9AC9-CFCF4C07452D"), CoClass(typeof(ApplicationsSettingsClass))]
    public interface ApplicationsSettings : _ApplicationsSettings { }

    /// <summary>
    /// Base also extends __Base_Event, so one reference gives both its methods and the add and
    /// remove calls for its events.
    /// </summary>
    [ComImport, Guid("D1E7C71D-EC6B-4D33-8DD7-2299BB7DBF04"), CoClass(typeof(BaseClass))]
    public interface Base : _Base, __Base_Event { }

    [ComImport, Guid("DCC52775-67CD-4CEF-B58D-50B5CC65C639"), CoClass(typeof(BaseSettingsClass))]
    public interface BaseSettings : _BaseSettings { }

    [ComImport, Guid("388B61EE-23F9-4CF0-953A-B3CBBC78350B"), CoClass(typeof(BasesSettingsClass))]
    public interface BasesSettings : _BasesSettings { }

    [ComImport, Guid("2F7DBB54-65FE-4BEA-BDCC-59A6B5766C2F"), CoClass(typeof(DirectoriesClass))]
    public interface Directories : _Directories { }

    [ComImport, Guid("35279F84-B131-4ECD-808C-0FFB37705C23"), CoClass(typeof(DirectoryBrowserClass))]
    public interface DirectoryBrowser : _DirectoryBrowser { }

    [ComImport, Guid("6793BFFF-D554-4BAD-9493-26BE004F4601"), CoClass(typeof(DirectoryManagerClass))]
    public interface DirectoryManager : _DirectoryManager { }

    [ComImport, Guid("B38FC4D0-F5CF-45BE-876C-9B8F0A091D99"), CoClass(typeof(DocumentSettingsClass))]
    public interface DocumentSettings : _DocumentSettings { }

    [ComImport, Guid("D265260E-A4DD-4C0C-BC1A-FC1202753181"), CoClass(typeof(DocumentsClass))]
    public interface Documents : _Documents { }

    [ComImport, Guid("04D2004C-3C50-4FC4-ABDA-D9CF95531631"), CoClass(typeof(DocumentsSettingsClass))]
    public interface DocumentsSettings : _DocumentsSettings { }

    [ComImport, Guid("F419EAD7-D367-4470-A93C-0892B59BDB15"), CoClass(typeof(FieldSettingsClass))]
    public interface FieldSettings : _FieldSettings { }

    /// <summary>
    /// Extending IEnumerable lets foreach walk this settings collection through the COM enumerator.
    /// </summary>
    [ComImport, Guid("0BAD2DA6-FA51-43A6-AD15-B9854A3C4366"), TypeLibType((short)0x10d0)]
    public interface _FieldsSettings : IEnumerable { }

    /// <summary>
    /// Uses the same Guid as _FieldsSettings, so both names reach one COM interface; the CoClass
    /// attribute adds creation with new.
    /// </summary>
    [ComImport, Guid("0BAD2DA6-FA51-43A6-AD15-B9854A3C4366"), CoClass(typeof(FieldsSettingsClass))]
    public interface FieldsSettings : _FieldsSettings { }

    [ComImport, Guid("71363394-E5E7-4801-9B50-187822177653"), TypeLibType((short)0x10d0)]
    public interface _ReportsSettings : IEnumerable { }

    [ComImport, Guid("71363394-E5E7-4801-9B50-187822177653"), CoClass(typeof(ReportsSettingsClass))]
    public interface ReportsSettings : _ReportsSettings { }

    /// <summary>
    /// Declares no members here and, unlike the settings collections around it, does not extend
    /// IEnumerable.
    /// </summary>
    [ComImport, Guid("7D3C2E3E-2E14-4AA6-AFD8-7CEE13F2B1ED"), TypeLibType((short)0x10d0)]
    public interface _ReportSettings { }

    /// <summary>
    /// Has no CoClass attribute, so unlike its neighbours it cannot be created with new on the
    /// interface name.
    /// </summary>
    [ComImport, Guid("7D3C2E3E-2E14-4AA6-AFD8-7CEE13F2B1ED")]
    public interface ReportSettings : _ReportSettings { }

    [ComImport, Guid("0F0BCA60-F6D9-4A58-9593-E9C64E439EB3"), TypeLibType((short)0x10d0)]
    public interface _UserPermission { }

    [ComImport, Guid("0F0BCA60-F6D9-4A58-9593-E9C64E439EB3"), CoClass(typeof(UserPermissionClass))]
    public interface UserPermission : _UserPermission { }

    [ComImport, Guid("51ACC2D0-0130-4B8F-934B-9A79D18FC769"), TypeLibType((short)0x10d0)]
    public interface _UserPermissions : IEnumerable { }

    [ComImport, Guid("51ACC2D0-0130-4B8F-934B-9A79D18FC769"), CoClass(typeof(UserPermissionsClass))]
    public interface UserPermissions : _UserPermissions { }

    /// <summary>
    /// A GoldenDoc application, loaded by name through Applications.Load.
    /// </summary>
    [ComImport, Guid("3C41DD90-4B86-4461-BB5A-4FF48DF55E90"), CoClass(typeof(IApplicationClass))]
    public interface IApplication
    {
        string Name { get; }
        string ImagePage { get; set; }
        string IndexPage { get; set; }
        bool LogoutOption { get; set; }
        bool ChangePasswordOption { get; set; }
        string ClientJavaScript { get; }
        /// <summary>
        /// The user is passed by reference as an interface, so the component may hand back a
        /// different user object. The client IP travels as a BSTR.
        /// </summary>
        void PortalLogin([In, Out, MarshalAs(UnmanagedType.Interface)] ref GoldenAccess.User r_objUser, [In, MarshalAs(UnmanagedType.BStr)] string v_sClientIP);
        void Run([In, Out, MarshalAs(UnmanagedType.Interface)] ref Golden.Request r_objRequest, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Golden.Response r_objResponse);
        /// <summary>
        /// The layout comes back as an IDispatch pointer, so the caller gets a late-bound object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetLayout([In, Out, MarshalAs(UnmanagedType.Interface)] ref Golden.Request r_objRequest);
        void Logout();
    }

    /// <summary>
    /// This Guid is the class id used when new on IApplication creates the object.
    /// ClassInterfaceType.None means no class interface is made, so callers go through
    /// IApplication.
    /// </summary>
    [ComImport, Guid("55195031-E088-4A71-B115-4686E768EC7C"), ClassInterface(ClassInterfaceType.None)]
    public class IApplicationClass : IApplication
    {
        /// <summary>
        /// Extern members have no body; the runtime sends each call to the COM object behind this
        /// class.
        /// </summary>
        public virtual extern string Name { get; }
        public virtual extern string ImagePage { get; set; }
        public virtual extern string IndexPage { get; set; }
        public virtual extern bool LogoutOption { get; set; }
        public virtual extern bool ChangePasswordOption { get; set; }
        public virtual extern string ClientJavaScript { get; }
        public virtual extern void PortalLogin(ref GoldenAccess.User r_objUser, string v_sClientIP);
        public virtual extern void Run(ref Golden.Request r_objRequest, ref Golden.Response r_objResponse);
        public virtual extern object GetLayout(ref Golden.Request r_objRequest);
        public virtual extern void Logout();
    }

    /// <summary>
    /// The event source interface of Base; its Guid is the one __Base_EventProvider looks up.
    /// </summary>
    [ComImport, Guid("47EC08D7-9CA2-473B-9DF2-DAFF911DEDE1"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __Base
    {
        /// <summary>
        /// The component raises each event through IDispatch by these numbers, so the sink must
        /// answer to 1 for Value and 2 for IsValid.
        /// </summary>
        [DispId(1)]
        void Value([In, MarshalAs(UnmanagedType.BStr)] string a, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string b);
        [DispId(2)]
        void IsValid([In, MarshalAs(UnmanagedType.BStr)] string a, [In, Out] ref bool b);
    }

    /// <summary>
    /// These delegates match the __Base methods, so handlers get the same arguments, including the
    /// by-ref result.
    /// </summary>
    public delegate void __Base_ValueEventHandler(string a, ref string b);

    public delegate void __Base_IsValidEventHandler(string a, ref bool b);

    /// <summary>
    /// ComEventInterface ties this add/remove interface to the source interface __Base and to
    /// __Base_EventProvider. On a Base object, add_Value or add_IsValid attaches a handler and the
    /// matching remove call takes it off.
    /// </summary>
    [ComEventInterface(typeof(__Base), typeof(__Base_EventProvider))]
    public interface __Base_Event
    {
        void add_Value(__Base_ValueEventHandler value);
        void remove_Value(__Base_ValueEventHandler value);
        void add_IsValid(__Base_IsValidEventHandler value);
        void remove_IsValid(__Base_IsValidEventHandler value);
    }
}
