/*
 * Declares .NET wrappers for a COM component's classes plus one helper that receives its events.
 * The ComImport classes hold no logic: each extern member forwards to the COM object named by the
 * class Guid. Strings travel as BSTR and collections as enumerable COM objects. Several settings
 * collections hand out element objects through Create or CreateAppInfo and take them back through
 * Add by reference. The sink helper is the only type with managed code: it routes incoming Value
 * and IsValid calls to whichever delegates are stored in its fields.
 */
namespace GoldenDoc {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Implements the __Base source interface in managed code, so the COM side can call Value and
    /// IsValid on it. ClassInterfaceType.None means no extra class interface is exposed, so callers
    /// reach it only through __Base.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class __Base_SinkHelper : __Base {
        
        /// <summary>
        /// Receives Value calls. It stays null until a handler is stored, and while it is null
        /// those calls are ignored.
        /// </summary>
        public __Base_ValueEventHandler m_ValueDelegate;
        
        /// <summary>
        /// Same role as m_ValueDelegate, but for IsValid calls.
        /// </summary>
        public __Base_IsValidEventHandler m_IsValidDelegate;
        
        /// <summary>
        /// Starts at zero in the constructor. Nothing in this class reads or changes it afterwards.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The null check makes an unhandled event a no-op rather than a NullReferenceException.
        /// Because b is passed by ref, a handler can write a reply that reaches the caller; with no
        /// handler, b keeps the value the caller sent.
        /// </summary>
        public void Value(string a, ref string b) {
            if ((this.m_ValueDelegate != null)) {
                this.m_ValueDelegate(a, ref b);
            }
        }
        
        /// <summary>
        /// Works like Value. For example, if the caller passes b as false and no IsValid handler is
        /// set, b comes back still false.
        /// </summary>
        public void IsValid(string a, ref bool b) {
            if ((this.m_IsValidDelegate != null)) {
                this.m_IsValidDelegate(a, ref b);
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create sinks. All three fields start empty:
        /// cookie zero and no delegates.
        /// </summary>
        internal __Base_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ValueDelegate = null;
            this.m_IsValidDelegate = null;
        }
    }
    
    /// <summary>
    /// Every extern member here runs in the COM object identified by the Guid. FCanCreate marks the
    /// type library class as creatable.
    /// </summary>
    [ComImport()]
    [Guid("EEBC63AA-AD7D-40EC-9FDA-7E8199C81831")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class AppInfoClass : _AppInfo, AppInfo, Golden._GenericElement {
        
        /// <summary>
        /// Reserves vtable slots by name so the members after it line up with the native interface
        /// layout. It is not meant to be called.
        /// </summary>
        public virtual extern void _VtblGap7_3();
        public virtual extern string Name { get; }
        public virtual extern string Source { get; }
        
        /// <summary>
        /// Declared as a plain method rather than a property. The returned key arrives as a BSTR
        /// and is surfaced as a .NET string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();
    }
    
    /// <summary>
    /// Loads and saves application settings through the COM object. Bases links to the
    /// BasesSettings collection wrapped by BasesSettingsClass.
    /// </summary>
    [ComImport()]
    [Guid("946B94C0-21DA-471E-B260-2EE4789A19F4")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ApplicationSettingsClass : _ApplicationSettings, ApplicationSettings {
        
        /// <summary>
        /// Takes no arguments. The source and destination of the data are decided inside the COM
        /// object, and ConfigFile is the only settable string exposed alongside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809366)]
        public virtual extern void Load();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809367)]
        public virtual extern void Save();
        
        /// <summary>
        /// The only settable property in this class. UserBase and Bases are read-only.
        /// </summary>
        public virtual extern string ConfigFile { get; set; }
        public virtual extern string UserBase { get; }
        /// <summary>
        /// Returns the collection interface that BasesSettingsClass implements, so its Add, Create,
        /// Swap and Remove members apply to the result.
        /// </summary>
        public virtual extern BasesSettings Bases { get; }
    }
    
    /// <summary>
    /// Holds a single member that opens an application by name and returns it as IApplication.
    /// </summary>
    [ComImport()]
    [Guid("4F667D4B-60EC-4EF5-9C06-47F69DB80816")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ApplicationsClass : _Applications, Applications {
        
        /// <summary>
        /// The name is sent as a BSTR, and the result is marshaled back as a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610809348)]
        public virtual extern IApplication Load([In()] [MarshalAs(UnmanagedType.BStr)] string v_sAppName);
    }
    
    /// <summary>
    /// A collection of AppInfo entries that also creates entries and settings objects. It
    /// implements IEnumerable, so foreach works over it.
    /// </summary>
    [ComImport()]
    [Guid("1E5C9197-6AB6-4E8F-B4EA-20FE2EE91CD0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ApplicationsSettingsClass : _ApplicationsSettings, ApplicationsSettings, System.Collections.IEnumerable {
        
        /// <summary>
        /// The reference is marshaled in and out, so after the call the caller's variable may point
        /// to a different object than the one passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809348)]
        public virtual extern void Add([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref AppInfo r_objAppInfo);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610809349)]
        public virtual extern AppInfo CreateAppInfo();
        
        /// <summary>
        /// Returns an ApplicationSettings object, the interface wrapped by
        /// ApplicationSettingsClass.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610809350)]
        public virtual extern ApplicationSettings CreateApp();
        
        /// <summary>
        /// DispId -4 is the standard COM new-enumerator member. The custom marshaler wraps the
        /// returned IEnumVARIANT as an IEnumerator, which is what lets foreach iterate the
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        [DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Positions are 16-bit, so a larger int must be cast to short first; values above 32767
        /// wrap around when cast unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809351)]
        public virtual extern void Swap([In()] short pos1, [In()] short pos2);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809352)]
        public virtual extern void Remove([In()] short indice);
        
        /// <summary>
        /// Both the old and the new name are passed as BSTRs. How a name that is not found is
        /// handled is decided by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809353)]
        public virtual extern void Rename([In()] [MarshalAs(UnmanagedType.BStr)] string AppName, [In()] [MarshalAs(UnmanagedType.BStr)] string newappname);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809354)]
        public virtual extern void Load();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809355)]
        public virtual extern void Save();
        
        public virtual extern int Count { get; }
        /// <summary>
        /// DispId 0 marks this as the default member. The index is marshaled as a VARIANT, so which
        /// index types are accepted is decided by the COM object.
        /// </summary>
        [DispId(0)]
        public virtual extern AppInfo this[object index] { get; }
    }
    
    /// <summary>
    /// The ComSourceInterfaces string lists source interfaces separated by null characters, and
    /// here it names only __Base. That ties the add_ and remove_ members below to
    /// __Base_SinkHelper-style sinks. Unlike most classes here, it carries no FCanCreate flag.
    /// </summary>
    [ComImport()]
    [Guid("BAE84F31-C4D8-47DE-BDFF-9671181A85A5")]
    [ComSourceInterfaces("GoldenDoc.__Base\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class BaseClass : _Base, Base, __Base_Event {
        
        /// <summary>
        /// The add and remove pairs attach and detach managed handlers for the Value and IsValid
        /// events declared by __Base_Event.
        /// </summary>
        public virtual extern void add_Value(__Base_ValueEventHandler value);
        public virtual extern void remove_Value(__Base_ValueEventHandler value);
        public virtual extern void add_IsValid(__Base_IsValidEventHandler value);
        public virtual extern void remove_IsValid(__Base_IsValidEventHandler value);
        
        /// <summary>
        /// Takes a report name and a bool flag, and returns the result as a BSTR string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809415)]
        public virtual extern string PrintReport([In()] [MarshalAs(UnmanagedType.BStr)] string v_sReportName, [In()] bool v_bPrintList);
        
        /// <summary>
        /// Both the sort key and the template are passed as BSTRs, and the result comes back as a
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809416)]
        public virtual extern string OrderBy([In()] [MarshalAs(UnmanagedType.BStr)] string v_sSortKey, [In()] [MarshalAs(UnmanagedType.BStr)] string v_sTemplate);
    }
    
    /// <summary>
    /// Settings for one base. It follows the same element pattern as AppInfoClass: a vtable gap and
    /// a get_key method, plus Load, Save and read-only Name and ContentDirectory.
    /// </summary>
    [ComImport()]
    [Guid("BBBBD1CC-C885-437D-89F0-7F7EF8F319BF")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class BaseSettingsClass : _BaseSettings, BaseSettings, Golden._GenericElement {
        
        /// <summary>
        /// Keeps later members aligned with the native vtable. It is not a callable operation.
        /// </summary>
        public virtual extern void _VtblGap7_3();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809375)]
        public virtual extern void Load();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809376)]
        public virtual extern void Save();
        
        public virtual extern string Name { get; }
        public virtual extern string ContentDirectory { get; }
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();
    }
    
    /// <summary>
    /// Returned by ApplicationSettingsClass.Bases. It combines Create and Add with positional Swap
    /// and Remove, plus enumeration and a default indexer.
    /// </summary>
    [ComImport()]
    [Guid("A23395A1-1CF8-4181-869D-E50C05116361")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class BasesSettingsClass : _BasesSettings, BasesSettings, System.Collections.IEnumerable {
        
        /// <summary>
        /// In-out by reference, like ApplicationsSettingsClass.Add, so the caller's variable may be
        /// replaced after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809350)]
        public virtual extern void Add([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref BaseSettings r_objBaseSettings);
        
        /// <summary>
        /// Produces a BaseSettings object of the type that Add takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610809351)]
        public virtual extern BaseSettings Create();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809352)]
        public virtual extern void Swap([In()] short pos1, [In()] short pos2);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        [DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The position is a short, so it is limited to the 16-bit range like Swap's arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809353)]
        public virtual extern void Remove([In()] short indice);
        
        public virtual extern int Count { get; }
        /// <summary>
        /// Default member (DispId 0) with a VARIANT index. This is what lets bases[i] be read from
        /// C#.
        /// </summary>
        [DispId(0)]
        public virtual extern BaseSettings this[object index] { get; }
    }
    
    /// <summary>
    /// A minimal collection that exposes only Add and enumeration. It has no Count, indexer or
    /// Remove.
    /// </summary>
    [ComImport()]
    [Guid("6CFB5A42-FCBC-452F-8E36-8EE135E412E1")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DirectoriesClass : _Directories, Directories, System.Collections.IEnumerable {
        
        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT. Being in-out, the COM side may
        /// replace the caller's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809346)]
        public virtual extern void Add([In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object obj);
        
        /// <summary>
        /// DispId -4 with the enumerator marshaler makes foreach work. The TypeLibFunc flag is
        /// carried over from the type library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        [TypeLibFunc(((short)(64)))]
        [DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Wraps a browser object whose Run exchanges request and response values as VARIANTs.
    /// </summary>
    [ComImport()]
    [Guid("F743FABC-35FF-4CC5-A162-BFA39A162258")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DirectoryBrowserClass : _DirectoryBrowser, DirectoryBrowser {
        
        /// <summary>
        /// Reserves vtable slots ahead of Run so Run and HTMLInput land at the right positions in
        /// the native interface.
        /// </summary>
        public virtual extern void _VtblGap14();
        
        /// <summary>
        /// Both arguments are in-out VARIANTs, so the callee may rewrite either the request or the
        /// response object the caller holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809348)]
        public virtual extern void Run([In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object r_objRequest, [In()] [Out()] [MarshalAs(UnmanagedType.Struct)] ref object r_objResponse);
        
        /// <summary>
        /// Takes a directory string and returns generated HTML as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809350)]
        public virtual extern string HTMLInput([In()] [MarshalAs(UnmanagedType.BStr)] string v_sDir);
    }
    
    /// <summary>
    /// Exposes the UserPermission property as an explicit get and set pair, plus a
    /// logical-to-physical directory lookup.
    /// </summary>
    [ComImport()]
    [Guid("29DFADCD-C3C5-40B6-A068-D978B307DEA1")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DirectoryManagerClass : _DirectoryManager, DirectoryManager {
        
        /// <summary>
        /// Shares its DispId with get_UserPermission, which is how COM pairs the put and get halves
        /// of one property. The value is passed by reference in and out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1745027075)]
        public virtual extern void set_UserPermission([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref UserPermission p0);
        
        /// <summary>
        /// The getter half of the pair above, returning the interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1745027075)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern UserPermission get_UserPermission();
        
        /// <summary>
        /// Maps a logical directory string to a physical path string inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809350)]
        public virtual extern string DocLogicalToPhysical([In()] [MarshalAs(UnmanagedType.BStr)] string v_sLogicalDir);
    }
    
    /// <summary>
    /// Sequential layout with Pack=4. doccount sits at offset 0 and title at offset 4. On 32-bit
    /// that gives 8 bytes; on 64-bit the 8-byte pointer stays at offset 4 because packing caps its
    /// alignment at 4, giving 12 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    [Guid("7E8DFE18-0DE4-4B46-8357-F05F30FFD699")]
    public struct DocInfo {
        
        /// <summary>
        /// A 32-bit signed count.
        /// </summary>
        public int doccount;
        
        /// <summary>
        /// Marshaled as a BSTR pointer, so in native memory this field is a pointer rather than
        /// inline characters.
        /// </summary>
        [MarshalAs(UnmanagedType.BStr)]
        public string title;
    }
    
    /// <summary>
    /// A document element that carries only the shared vtable gap and get_key. Nothing is exposed
    /// beyond the implemented interfaces.
    /// </summary>
    [ComImport()]
    [Guid("F5DA4E28-2CCF-4A33-8A2D-9A35EF5487D9")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DocumentSettingsClass : _DocumentSettings, DocumentSettings, Golden._GenericElement {
        
        public virtual extern void _VtblGap7_3();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();
    }
    
    /// <summary>
    /// Unlike the other collections, this has no FCanCreate flag. Its Init takes the
    /// DocumentsSettings collection that DocumentsSettingsClass implements.
    /// </summary>
    [ComImport()]
    [Guid("73EF5B5D-C8A3-443D-9CAF-7A085CA06AF7")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DocumentsClass : _Documents, Documents, System.Collections.IEnumerable {
        
        /// <summary>
        /// Passed in-out by reference, so after the call the caller's settings variable may refer
        /// to an object the COM side substituted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809348)]
        public virtual extern void Init([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref DocumentsSettings r_objSettings);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        [TypeLibFunc(((short)(64)))]
        [DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Removes by a 16-bit index. No Count or indexer is exposed here to check the range first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809350)]
        public virtual extern void Remove([In()] short v_iIndex);
    }
    
    /// <summary>
    /// Same Create, Add, Swap and Remove pattern as BasesSettingsClass, but over DocumentSettings
    /// elements.
    /// </summary>
    [ComImport()]
    [Guid("94686551-86D1-4797-9D1F-F7EADB6340F7")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DocumentsSettingsClass : _DocumentsSettings, DocumentsSettings, System.Collections.IEnumerable {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        [DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Both positions are shorts, limiting them to -32768 through 32767.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809350)]
        public virtual extern void Swap([In()] short v_iPos1, [In()] short v_iPos2);
        
        /// <summary>
        /// Creates a DocumentSettings element of the type Add accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610809351)]
        public virtual extern DocumentSettings Create();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809352)]
        public virtual extern void Add([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref DocumentSettings r_objDocumentSettings);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809353)]
        public virtual extern void Remove([In()] short indice);
    }
    
    /// <summary>
    /// A field element with the same gap and get_key shape as DocumentSettingsClass.
    /// </summary>
    [ComImport()]
    [Guid("0226C935-4379-4CCD-B5B2-A5FF2161E34E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class FieldSettingsClass : _FieldSettings, FieldSettings, Golden._GenericElement {
        
        public virtual extern void _VtblGap7_3();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_key();
    }
    
    /// <summary>
    /// The field-level counterpart of DocumentsSettingsClass, with identical member order and
    /// DispIds, holding FieldSettings elements.
    /// </summary>
    [ComImport()]
    [Guid("E8D85989-0755-46BC-B628-2D8E4BFD690E")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class FieldsSettingsClass : _FieldsSettings, FieldsSettings, System.Collections.IEnumerable {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3" +
            "a")]
        [DispId(-4)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Exchanges two entries by 16-bit position. Which positions are valid is checked by the
        /// COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809350)]
        public virtual extern void Swap([In()] short v_iPos1, [In()] short v_iPos2);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610809351)]
        public virtual extern FieldSettings Create();
        
        /// <summary>
        /// In-out by reference, so the variable passed may be updated to a different FieldSettings
        /// after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809352)]
        public virtual extern void Add([In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref FieldSettings r_objFieldSettings);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1610809353)]
        public virtual extern void Remove([In()] short indice);
    }
}
