/*
 * Exposes a COM object with a Home call plus OnStartPage and OnEndPage. Classic ASP invokes these
 * two when a page creates the component and when the page finishes, passing the page's
 * ScriptingContext at the start.
 */
namespace GoldenTrack
{
    using ASPTypeLibrary;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("2E1C56B2-3E6F-4A8D-9443-C5AB8373CC86"), ComImport, TypeLibType((short) 0x10d0)]
    public interface _Home
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030000)]
        void Home();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030003)]
        void OnStartPage([In, Out, MarshalAs(UnmanagedType.Interface)] ref ScriptingContext r_objSC);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030004)]
        void OnEndPage();
    }
}
