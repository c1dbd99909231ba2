namespace AlvoVex.Web.UI {
    #region using

    using System.Web.UI.WebControls;
    using System.Web.UI;

    #endregion

    #region public enumerations

    /// <summary>
    /// Specifies the true/false state of 
    /// controls that do not natively support flag states.
    /// </summary>
    public enum CheckState
    {
        /// <summary>
        /// The object represented by a control is clear, or false.
        /// </summary>
        Unchecked,
        /// <summary>
        /// The object represented by a control has been selected, or 
        /// is true.
        /// </summary>
        Checked,
        /// <summary>
        /// The value is indeterminate. You typically use this value when 
        /// the state of the control has not been set, and that the 
        /// control does not define a default value.
        /// </summary>
        Indeterminate
    }

    #endregion
}
