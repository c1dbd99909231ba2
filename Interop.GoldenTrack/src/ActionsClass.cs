/*
 * Wraps a COM collection of Action objects, and the runtime forwards each call to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace GoldenTrack
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("AC544A58-704D-45C5-B26E-774F09524801")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class ActionsClass : _Actions, Actions, System.Collections.IEnumerable
    {
        #region public virtual functions

        /// <summary>
        /// DispId -4 is the standard COM new-enumerator id. The custom marshaler turns the returned
        /// IEnumVARIANT into an IEnumerator, which lets foreach walk the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)][DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Takes the Action by interface, so it is marshaled as a COM interface pointer.
        /// </summary>
        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] Action b_objAction);
        #endregion public virtual functions
    }
}
