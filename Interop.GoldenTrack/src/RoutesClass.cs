/*
 * Managed wrapper for a COM collection of route objects. Routes are added one at a time, looked up
 * by name, and enumerated with foreach through the hidden new-enum member, while ResetAll acts on
 * the whole set. Each extern call runs on the COM object, and nothing is stored on the managed
 * side.
 */
namespace GoldenTrack
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("3858165F-B467-4C69-BA93-1EC9CF2DBAD4")]
    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    public class RoutesClass : _Routes, Routes, IEnumerable
    {
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(((short)(64)))]
        public virtual extern IEnumerator GetEnumerator();

        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] route b_objRoute);

        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResetAll();

        /// <summary>
        /// The name goes by ref as a BSTR, so the caller's variable may be changed on return. The
        /// route comes back as an interface pointer, and the COM object decides what is returned
        /// for a name it does not hold.
        /// </summary>
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern route GetByName([In()] [MarshalAs(UnmanagedType.BStr)] [Out()] ref string r_sName);
    }
}
