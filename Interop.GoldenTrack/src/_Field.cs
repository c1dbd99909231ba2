/*
 * Declares the managed view of a native COM object that describes one field. Through it a caller
 * can read and write the field's current and previous value, its size and row/column texts, its
 * true, false and blank texts, three named draw-function strings and several linkage strings. It
 * also exposes operations that initialize, clone, compare, clear, reset, load and render the
 * field. Every member is implemented by the runtime's COM interop layer, so each call goes
 * straight to the native object and no managed logic runs in between. Property accessors are
 * paired by shared dispatch ids, strings cross as BSTRs, and the setters pass their argument by
 * reference.
 */
namespace GoldenTrack;


/// <summary>
/// ComImport with this GUID tells the runtime that the interface already exists in COM under that
/// IID. When a COM object is cast to this type, the runtime calls QueryInterface for this GUID, and
/// a refusal surfaces as InvalidCastException. No InterfaceType attribute is given, so the
/// interface is treated as dual: its own slots come after the IUnknown and IDispatch methods in the
/// vtable. The TypeLibType flags only describe the interface to type-library tools and do not
/// change how calls are made.
/// </summary>
[global::System.Runtime.InteropServices.ComImport()]
[global::System.Runtime.InteropServices.GuidAttribute("6ED14192-CF2D-4C84-AC55-B01A4E7D7114")]
[global::System.Runtime.InteropServices.TypeLibTypeAttribute((short)4304)]
public interface _Field
{
    // Methods:
    // Three slots hidden from the type library.
    void ReservedSlot1();

    /// <summary>
    /// Calls through this interface bind by vtable position, not by name. These placeholders hold
    /// the three slots ahead of the first accessor so that every later member lands at the offset
    /// the native object expects. Deleting, adding or reordering any declaration in this interface
    /// would shift every later call onto a different native function.
    /// </summary>
    void ReservedSlot2();

    /// <summary>
    /// Only the count and order of the three placeholders matter, and their names play no part in
    /// binding. Unlike every member below, they carry no dispatch id.
    /// </summary>
    void ReservedSlot3();

    /// <summary>
    /// InternalCall leaves the method without a managed body: the runtime marshals the arguments
    /// and calls the native slot. PreserveSig is not set, so a failing HRESULT is thrown as an
    /// exception. Under the COM property-put convention the assigned text is the last parameter,
    /// p1, and r_iIndex chooses the element. This setter is declared before its getter, and both
    /// carry a TypeLibFunc flag that no other accessor here has.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.TypeLibFuncAttribute((short)512)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027111)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_MultiValue(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute()] ref short r_iIndex, 
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p1);

    /// <summary>
    /// The getter shares dispatch id 1745027111 with set_MultiValue above, which is how COM pairs
    /// the two as one indexed property. The index is a 16-bit short, so it ranges from -32768 to
    /// 32767. An int cast to short wraps around: (short)40000 becomes -25536 and would select a
    /// different element. The index is also passed by reference, so the native side may rewrite the
    /// caller's variable.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.TypeLibFuncAttribute((short)512)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027111)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_MultiValue(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute()] ref short r_iIndex);

    /// <summary>
    /// Dimension is a plain short under dispatch id 1745027110. No string conversion is involved,
    /// so the number crosses unchanged in both directions.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027110)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    short get_Dimension();

    /// <summary>
    /// Like every setter in this interface, it takes its argument [In, Out] by reference. The
    /// caller must therefore pass a variable rather than a literal, and that variable may hold a
    /// changed value when the call returns.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027110)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_Dimension(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute()] ref short p0);

    /// <summary>
    /// Width crosses as text, not as a number. The BSTR from the native getter becomes a managed
    /// string, so a caller that needs a numeric size has to parse it and handle text that is not a
    /// number.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027109)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_Width();

    /// <summary>
    /// set_Width shares id 1745027109 with get_Width. Here the getter comes first, while several
    /// other pairs are declared setter-first. Each pair's order mirrors the native vtable and must
    /// stay exactly as declared.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027109)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_Width(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// Height is a string property like Width, with id 1745027108; its getter comes before its
    /// setter.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027108)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_Height();

    /// <summary>
    /// With ref and BStr together, the string is converted to a BSTR on the way in and back to a
    /// managed string on the way out. If the native side rewrites it, the caller's variable ends up
    /// referring to a different string.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027108)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_Height(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// set_Clonable is declared before its getter. By default COM interop carries a bool as a
    /// VARIANT_BOOL, in which true has all bits set, and the marshaler converts it in both
    /// directions.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027107)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_Clonable(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute()] ref bool p0);

    /// <summary>
    /// get_Clonable shares id 1745027107 with the setter just above, so together they form one
    /// boolean property.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027107)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    bool get_Clonable();

    /// <summary>
    /// TrueValue (1745027106) and FalseValue (1745027105) are separate string properties. Nothing
    /// in this interface ties either of them to Value or to the other.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027106)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_TrueValue();

    /// <summary>
    /// If the caller's own string variable must stay unchanged, pass a local copy: the native side
    /// is allowed to write the argument back.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027106)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_TrueValue(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// Id 1745027105 pairs this getter with set_FalseValue directly below it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027105)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_FalseValue();

    /// <summary>
    /// The setter's slot sits directly after its getter's, following the getter-first order of this
    /// pair.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027105)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_FalseValue(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// Rows (1745027104) and Cols (1745027103) are typed as strings, just as Width and Height are,
    /// rather than as numbers.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027104)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_Rows();

    /// <summary>
    /// Assigning Rows hands a BSTR to the native object. Any check on whether the text is a valid
    /// count happens there, if it happens at all, and not in this declaration.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027104)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_Rows(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// get_Cols is declared getter-first, like Rows, and its dispatch id is one below the id used
    /// by Rows.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027103)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_Cols();

    /// <summary>
    /// The setter for Cols completes the pair under id 1745027103.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027103)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_Cols(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// PreviousValue (1745027102) is a separate string slot from Value. Reading or writing it
    /// through this interface calls only its own accessor and does not touch Value.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027102)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_PreviousValue();

    /// <summary>
    /// Writing PreviousValue goes through the same by-reference BSTR path as the other string
    /// setters.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027102)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_PreviousValue(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// IsUnique is declared getter-first under id 1745027101, whereas ResumeAProcess below is
    /// declared setter-first.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027101)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    bool get_IsUnique();

    /// <summary>
    /// The flag crosses as a VARIANT_BOOL and the caller's variable is updated after the call.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027101)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_IsUnique(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute()] ref bool p0);

    /// <summary>
    /// set_ResumeAProcess precedes its getter under id 1745027100. Swapping the two declarations
    /// would exchange their vtable slots, so a call to one would run the other.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027100)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_ResumeAProcess(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute()] ref bool p0);

    /// <summary>
    /// The getter returns the boolean the native object reports for ResumeAProcess.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027100)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    bool get_ResumeAProcess();

    /// <summary>
    /// BlankValue is declared setter-first under id 1745027099, and its getter follows at the next
    /// slot.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027099)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_BlankValue(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// The returned BSTR becomes a managed string for BlankValue.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027099)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_BlankValue();

    /// <summary>
    /// ReusePreviousValue is a boolean under id 1745027098, declared getter-first.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027098)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    bool get_ReusePreviousValue();

    /// <summary>
    /// The setter passes the flag by reference, matching every other boolean setter in this
    /// interface.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027098)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_ReusePreviousValue(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute()] ref bool p0);

    /// <summary>
    /// BeforeDrawEditFunction (1745027097), AfterDrawEditFunction (1745027096) and
    /// DrawValueFunction (1745027095) are plain string properties. This interface only passes their
    /// text to and from the native object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027097)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_BeforeDrawEditFunction();

    /// <summary>
    /// The new text is passed by reference as a BSTR, and any interpretation of it is left to the
    /// native side.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027097)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_BeforeDrawEditFunction(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// AfterDrawEditFunction is read under id 1745027096.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027096)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_AfterDrawEditFunction();

    /// <summary>
    /// The setter for AfterDrawEditFunction shares that id.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027096)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_AfterDrawEditFunction(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// DrawValueFunction is read under id 1745027095.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027095)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_DrawValueFunction();

    /// <summary>
    /// The setter for DrawValueFunction shares that id.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027095)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_DrawValueFunction(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// Value (1745027094) is the field's current text. HTMLValue and ToHTMLValue further down take
    /// a value as an explicit argument instead of reading this property through the interface.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027094)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_Value();

    /// <summary>
    /// Assigning Value sends a BSTR by reference, so the caller's variable may come back changed.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027094)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_Value(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// Label is a string property under id 1745027093.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027093)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_Label();

    /// <summary>
    /// The setter for Label shares id 1745027093 with its getter.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027093)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_Label(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// System is a boolean under id 1745027092, declared getter-first.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027092)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    bool get_System();

    /// <summary>
    /// The setter for System passes the flag by reference.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027092)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_System(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute()] ref bool p0);

    /// <summary>
    /// The object is marshaled as an IDispatch pointer. Passing a managed object that cannot supply
    /// IDispatch fails during marshaling, before the native object is reached.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027091)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_GoldenDocBrowser(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] ref object p0);

    /// <summary>
    /// The getter returns the IDispatch the native object holds, wrapped as a managed object. It
    /// can be used only through late binding or by casting it to an interface it implements, and
    /// such a cast performs a QueryInterface.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027091)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    object get_GoldenDocBrowser();

    /// <summary>
    /// GDBase (1745027090) and GDApplication (1745027089) are string properties, each declared
    /// getter-first.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027090)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_GDBase();

    /// <summary>
    /// The setter for GDBase uses the same by-reference BSTR passing as the other string setters.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027090)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_GDBase(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// GDApplication is read under id 1745027089.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027089)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_GDApplication();

    /// <summary>
    /// The setter for GDApplication shares that id.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027089)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_GDApplication(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// The lower-case name source is kept as declared; it is read under id 1745027082.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027082)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_source();

    /// <summary>
    /// The setter for source shares id 1745027082.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027082)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_source(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// GroupName is declared setter-first under id 1745027081.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027081)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_GroupName(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// The getter for GroupName follows in the next slot.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027081)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_GroupName();

    /// <summary>
    /// CanRemoveFile is a boolean under id 1745027075, declared getter-first.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    bool get_CanRemoveFile();

    /// <summary>
    /// The setter for CanRemoveFile passes the flag by reference.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027075)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_CanRemoveFile(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute()] ref bool p0);

    /// <summary>
    /// FieldProtocol is a string property under id 1745027074.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    string get_FieldProtocol();

    /// <summary>
    /// The setter for FieldProtocol shares that id.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027074)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_FieldProtocol(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);

    /// <summary>
    /// HasValue is declared setter-first and is the last property pair before the operations.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    void set_HasValue(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute()] ref bool p0);

    /// <summary>
    /// get_HasValue returns the flag as the native object reports it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1745027073)]
    [global::System.Runtime.CompilerServices.SpecialName()]
    bool get_HasValue();

    /// <summary>
    /// From here on the members are ordinary methods with dispatch ids starting at 1610809388.
    /// Their inputs are [In] and passed by value, so unlike the setters the native side cannot
    /// change the caller's variables. UnmanagedType.Struct marshals the result as a VARIANT: a
    /// VT_BSTR arrives as a string, VT_EMPTY as null, so the caller must test or cast the returned
    /// object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1610809388)]
    object HTMLValue(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string v_sName, 
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string v_sValue, 
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string v_sRow, 
        [global::System.Runtime.InteropServices.InAttribute()] bool v_bDetails);

    /// <summary>
    /// ToHTMLValue takes the same inputs as HTMLValue minus the name, and in a different order: row
    /// comes before value here, while HTMLValue takes value before row. Positional arguments must
    /// follow each signature exactly, because both are strings and a swap would compile without
    /// error.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1610809389)]
    object ToHTMLValue(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string v_sRow, 
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string v_sValue, 
        [global::System.Runtime.InteropServices.InAttribute()] bool v_bDetails);

    /// <summary>
    /// All four arguments are passed by reference. The first two cross as interface pointers to a
    /// ProcessCollection and an LBCOMLib.LBCOM_Field, and the last two cross as VARIANTs. Because
    /// they are ref, the caller must pass variables, and after the call those variables may refer
    /// to different objects or values.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1610809390)]
    void Init(
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref ProcessCollection r_objBase, 
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref LBCOMLib.LBCOM_Field r_objField, 
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object r_vXmlGtb, 
        [global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] ref object r_vRootField);

    /// <summary>
    /// The result comes back as a GoldenTrack.Field interface pointer wrapped for managed use.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1610809391)]
    GoldenTrack.Field Clone();

    /// <summary>
    /// Compare returns nothing, so its only visible effects are changes to the native object or the
    /// passed reference, or an exception raised from a failing HRESULT. Since the argument is ref,
    /// the caller's Field variable may be replaced.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1610809392)]
    void Compare([global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref GoldenTrack.Field r_objField);

    /// <summary>
    /// Clear takes no arguments and returns nothing. Its outcome can only be observed by reading
    /// the accessors above afterwards.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1610809394)]
    void Clear();

    /// <summary>
    /// LoadValue likewise returns nothing, and a failure is reported as an exception.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1610809395)]
    void LoadValue();

    /// <summary>
    /// Reset is called the same way. Clear, LoadValue and Reset are separate slots, and this
    /// interface does not link one to another.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1610809396)]
    void Reset();

    /// <summary>
    /// The result is a VARIANT, so its managed type depends on what the native side returns. The
    /// row string is passed by reference and may be rewritten.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1610809397)]
    object GetLBWEBName([global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string r_sRow);

    /// <summary>
    /// The result is marshaled as a single BSTR and arrives as one managed string, not as an array
    /// object. As with GetLBWEBName, the row argument is passed by reference.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(1610809398)]
    string BuildSlavesArray([global::System.Runtime.InteropServices.InAttribute(), global::System.Runtime.InteropServices.OutAttribute(), global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] ref string r_sRow);
}
