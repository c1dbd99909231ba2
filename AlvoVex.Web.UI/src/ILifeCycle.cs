/*
 * Declares a hook that UserControlLoader calls on a user control it has just loaded from
 * ControlURL, if that control implements this interface.
 */
namespace AlvoVex.Web.UI 
{
    #region namespaces

    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Design;
    using System.Security.Principal;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
	using System.Web.UI.Design;
	using System.Web.UI.Design.WebControls;

    #endregion

    public interface ILifeCycle
    {
        /// <summary>
        /// Called only after a ControlURL change, once the new control is added to Controls;
        /// controls rebuilt from view state on postback are not called.
        /// </summary>
        void DoAfterFirstLoad();
    }
}
