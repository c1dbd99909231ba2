/*
 * Managed wrapper for a COM collection class that accepts ProcessCollection objects. Because of
 * ComImport, constructing it makes the runtime create the COM object named by the Guid, and each
 * extern call is forwarded to that object, so no method here has a managed body. Implementing
 * IEnumerable lets callers walk the collection with foreach.
 */
namespace GoldenTrack
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [Guid("0EB94C18-7EFE-4F8B-9F55-144C327F965B")]
    [ComImport()]
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    public class ProcessCollectionsClass : _ProcessCollections, ProcessCollections, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enum dispatch ID, and TypeLibFunc 64 marks the function
        /// hidden. The custom marshaler turns the COM object's IEnumVARIANT into a .NET
        /// IEnumerator.
        /// </summary>
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d5" +
            "0a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [TypeLibFunc(((short)(64)))]
        public virtual extern IEnumerator GetEnumerator();
        
        /// <summary>
        /// The item crosses as a COM interface pointer and is passed in only, so Add cannot replace
        /// the caller's reference.
        /// </summary>
        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] ProcessCollection b_objMyBase);
        
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Reset();
        
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CloseAll();
        
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern short ValidForUserCount();
    }
}
