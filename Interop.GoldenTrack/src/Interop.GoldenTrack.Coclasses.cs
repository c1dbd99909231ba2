/*
 * Declares the managed view of the GoldenTrack COM type library for C# callers. Each coclass
 * interface inherits its underscore-prefixed default interface and carries that interface's Guid.
 * It also names a creatable class through CoClass, so `new Application()` and similar expressions
 * compile to creating that class. A cast to one of these interfaces asks the COM object for the
 * shared Guid. __UserManager and the two delegates describe the IDispatch events of the user
 * manager, whose second argument goes back to the source by reference.
 */
namespace GoldenTrack
{
    using System.Collections;
    using System.Runtime.InteropServices;

    // Coclass interfaces: each one carries the Guid of its default interface.
    [ComImport, Guid("4AC7C37F-6A8E-45B5-856D-ED855911DB7A"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application { }

    /// <summary>
    /// A cast to any of these coclass interfaces asks the COM object for the attribute's Guid, so
    /// that Guid has to name an interface the object implements, or the cast throws
    /// InvalidCastException.
    /// </summary>
    [ComImport, Guid("F3027C71-176B-4464-AF5D-3C10C201E2F2"), CoClass(typeof(ApplicationsClass))]
    public interface Applications : _Applications { }

    [ComImport, Guid("04AF40ED-90C2-4F87-AC61-C10FD9D4F5AF"), CoClass(typeof(ConditionClass))]
    public interface Condition : _Condition { }

    [ComImport, Guid("6ED14192-CF2D-4C84-AC55-B01A4E7D7114"), CoClass(typeof(FieldClass))]
    public interface Field : _Field { }

    [ComImport, Guid("54194BA4-852D-4BDF-8917-F5C27A351743"), CoClass(typeof(FieldsClass))]
    public interface Fields : _Fields { }

    [ComImport, Guid("1DA805C2-88E3-4955-990D-7C0000F7D7B1"), CoClass(typeof(GroupClass))]
    public interface Group : _Group { }

    [ComImport, Guid("06D0347B-80A2-47A3-A4FE-5752F5CC88B2"), CoClass(typeof(GroupSettingsClass))]
    public interface GroupSettings : _GroupSettings { }

    [ComImport, Guid("4EE42CC9-9E26-497E-8079-F54E16D1D7D9"), CoClass(typeof(HistoriesClass))]
    public interface Histories : _Histories { }

    [ComImport, Guid("9F0823BF-D92A-4D4A-958D-1A5F7D1B43FD"), CoClass(typeof(HistoryClass))]
    public interface History : _History { }

    [ComImport, Guid("6AA6869C-50D4-4771-A43E-73C43BAF3BF6"), CoClass(typeof(HistoryUserClass))]
    public interface HistoryUser : _HistoryUser { }

    [ComImport, Guid("5A1CEF3D-C9AB-47FB-B8F0-BCE218D00BD3"), CoClass(typeof(HistoryUsersClass))]
    public interface HistoryUsers : _HistoryUsers { }

    [ComImport, Guid("2E1C56B2-3E6F-4A8D-9443-C5AB8373CC86"), CoClass(typeof(HomeClass))]
    public interface Home : _Home { }

    [ComImport, Guid("9A0D729F-AAE1-4CD3-BDAA-F57AB5E14D39"), CoClass(typeof(ProcessClass))]
    public interface Process : _Process { }

    [ComImport, Guid("7BCE9D2C-A051-439F-A84B-899203F0C617"), CoClass(typeof(ProcessCollectionClass))]
    public interface ProcessCollection : _ProcessCollection { }

    [ComImport, Guid("E8D55723-F547-4636-AA03-226FB5CFF096"), CoClass(typeof(ProcessCollectionsClass))]
    public interface ProcessCollections : _ProcessCollections { }

    // Default interfaces that no file declared; they list no member, since nothing calls one through them.
    [ComImport, Guid("D61B26AF-9910-4C0C-B6D8-F4B4EC62005B"), TypeLibType((short) 0x10d0)]
    public interface _Action { }

    /// <summary>
    /// Action keeps _Action's Guid, so both names query the same interface; Action adds only the
    /// CoClass link that `new` uses.
    /// </summary>
    [ComImport, Guid("D61B26AF-9910-4C0C-B6D8-F4B4EC62005B"), CoClass(typeof(ActionClass))]
    public interface Action : _Action { }

    /// <summary>
    /// Deriving from IEnumerable lets callers write foreach over an Actions reference; Routes and
    /// Stages below do the same.
    /// </summary>
    [ComImport, Guid("FA52D810-5100-4937-B399-1FA66A1F2926"), TypeLibType((short) 0x10d0)]
    public interface _Actions : IEnumerable { }

    [ComImport, Guid("FA52D810-5100-4937-B399-1FA66A1F2926"), CoClass(typeof(ActionsClass))]
    public interface Actions : _Actions { }

    /// <summary>
    /// The 0x10d0 on these default interfaces is the TypeLibTypeFlags sum FDispatchable (0x1000) +
    /// FNonExtensible (0x80) + FDual (0x40) + FHidden (0x10) = 0x10d0.
    /// </summary>
    [ComImport, Guid("50A25780-6198-4979-BA4B-2E55882E03F7"), TypeLibType((short) 0x10d0)]
    public interface _AppInfo { }

    [ComImport, Guid("50A25780-6198-4979-BA4B-2E55882E03F7"), CoClass(typeof(AppInfoClass))]
    public interface AppInfo : _AppInfo { }

    [ComImport, Guid("DB022B96-9E73-4283-AF8F-6DBE1B657862"), TypeLibType((short) 0x10d0)]
    public interface _Report { }

    [ComImport, Guid("DB022B96-9E73-4283-AF8F-6DBE1B657862"), CoClass(typeof(ReportClass))]
    public interface Report : _Report { }

    [ComImport, Guid("B6039499-BA8A-483D-A805-2DDA2C0EAFA0"), TypeLibType((short) 0x10d0)]
    public interface _Routes : IEnumerable { }

    [ComImport, Guid("B6039499-BA8A-483D-A805-2DDA2C0EAFA0"), CoClass(typeof(RoutesClass))]
    public interface Routes : _Routes { }

    [ComImport, Guid("8BE48C36-79BA-4BA2-8908-114CB432A0F2"), TypeLibType((short) 0x10d0)]
    public interface _ScriptError { }

    [ComImport, Guid("8BE48C36-79BA-4BA2-8908-114CB432A0F2"), CoClass(typeof(ScriptErrorClass))]
    public interface ScriptError : _ScriptError { }

    [ComImport, Guid("9312D37B-A5CB-43AC-A32B-A503788BA997"), TypeLibType((short) 0x10d0)]
    public interface _Stage { }

    [ComImport, Guid("9312D37B-A5CB-43AC-A32B-A503788BA997"), CoClass(typeof(StageClass))]
    public interface Stage : _Stage { }

    [ComImport, Guid("FCEC8B09-5448-471D-9E6A-BA66B2E70672"), TypeLibType((short) 0x10d0)]
    public interface _Stages : IEnumerable { }

    [ComImport, Guid("FCEC8B09-5448-471D-9E6A-BA66B2E70672"), CoClass(typeof(StagesClass))]
    public interface Stages : _Stages { }

    [ComImport, Guid("E33671F3-A365-4E60-874D-9D639C2ED6DD"), TypeLibType((short) 0x10d0)]
    public interface _route { }

    [ComImport, Guid("E33671F3-A365-4E60-874D-9D639C2ED6DD"), CoClass(typeof(routeClass))]
    public interface route : _route { }

    [ComImport, Guid("AE0385E5-1067-4A97-B1F9-994500C9AD10"), TypeLibType((short) 0x10d0)]
    public interface _user { }

    [ComImport, Guid("AE0385E5-1067-4A97-B1F9-994500C9AD10"), CoClass(typeof(userClass))]
    public interface user : _user { }

    /// <summary>
    /// Users, PermissionStage and LBSession carry no CoClass, so `new` cannot be applied to them; a
    /// reference of these types comes only from a call result or a cast.
    /// </summary>
    [ComImport, Guid("69881BF7-5393-4C3C-8078-2B765813EEE2"), TypeLibType((short) 0x10d0)]
    public interface Users { }

    [ComImport, Guid("93609A1B-0D8F-4C50-976A-AD89C21F5765"), TypeLibType((short) 0x10d0)]
    public interface PermissionStage { }

    [ComImport, Guid("7B3100F4-AC0A-47AC-BA98-D1AC6E1FE651"), TypeLibType((short) 0x10d0)]
    public interface LBSession { }

    /// <summary>
    /// An enum with no named values still accepts any int through a cast, such as
    /// (hcHistoryColumns) 3, and its default value is 0.
    /// </summary>
    public enum hcHistoryColumns { }

    /// <summary>
    /// The event source interface of the user manager; __UserManager_SinkHelper receives its calls.
    /// </summary>
    [ComImport, Guid("50C4FDC6-25C1-4033-BB7E-7D9C63C0F0AD"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface __UserManager
    {
        /// <summary>
        /// The source calls this through IDispatch with DISPID 1; a_sValue is marshaled in and out
        /// as a BSTR, so a string the receiver sets is copied back to the caller.
        /// </summary>
        [DispId(1)]
        void Value([In, MarshalAs(UnmanagedType.BStr)] string a_sName, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string a_sValue);
        /// <summary>
        /// DISPID 2: the receiver can set a_bValid, and because it is [In, Out] by reference the
        /// changed flag goes back to the source.
        /// </summary>
        [DispId(2)]
        void IsValid([In, MarshalAs(UnmanagedType.BStr)] string a_sName, [In, Out] ref bool a_bValid);
    }

    /// <summary>
    /// Matches __UserManager.Value argument for argument; a handler that assigns a_sValue changes
    /// the string the delegate's caller sees after the call.
    /// </summary>
    public delegate void __UserManager_ValueEventHandler(string a_sName, ref string a_sValue);

    /// <summary>
    /// Matches __UserManager.IsValid; a handler reports its verdict by setting a_bValid, and when
    /// several handlers share one event, the last assignment is the value left after the call.
    /// </summary>
    public delegate void __UserManager_IsValidEventHandler(string a_sName, ref bool a_bValid);
}
