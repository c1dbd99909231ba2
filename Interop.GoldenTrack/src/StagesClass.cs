/*
 * Managed wrapper for a COM collection of Stage objects. Stages are added as interface pointers,
 * found by name, and walked with foreach through the hidden new-enum member. NeedSelectUsers
 * returns a yes/no answer computed by the COM object, and every call runs on that object.
 */
namespace GoldenTrack
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("BD0E51D9-20A9-4422-B923-4E8175610D5D")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    [TypeLibType(((short)(2)))]
    public class StagesClass : _Stages, Stages, IEnumerable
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
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] Stage b_objStage);

        /// <summary>
        /// The bool result is marshaled as VARIANT_BOOL, and no argument is passed, so the answer
        /// depends only on state held by the COM object.
        /// </summary>
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool NeedSelectUsers();

        /// <summary>
        /// The stage name goes by ref as a BSTR, so the caller's string may change. The stage comes
        /// back as an interface pointer.
        /// </summary>
        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Stage GetByName([In()] [MarshalAs(UnmanagedType.BStr)] [Out()] ref string r_sStageName);
    }
}
