/*
 * Hosts a tabbed set of editors for one user: identity header, edit form, password change,
 * permissions and member fields. InitControl passes the user, or its login, to each child control
 * and then switches to the edit view.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using AlvoVex.GoldenControls.Web.UI;
using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenAccess;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	/// <summary>
	/// Summary description for UserInfoWebControl.
	/// </summary>
	public class UserInfoWebControl : AlvoVex.GoldenPortal.Web.UI.ApplicationUserControl
	{

		protected AlvoVex.GoldenControls.Web.UI.TabControl TabControl1;
		protected EditUserWebControl objEditUserWebControl;
		protected ChangePasswordWebControl objChangePasswordWebControl;
		protected PermissionsWebControl objPermissionsWebControl;
		protected MemberFieldsWebControl objMemberFieldsWebControl;
		protected AlvoVex.Apps.Web.GoldenAccessManager.MemberIdWebControl objMemberIdWebControl;


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN : cet appel est requis par le Concepteur Web Forms ASP.NET.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    

		}
		#endregion

		#region interfaces
		/// <summary>
		/// objUser must be non-null, because its Login is read for the password and permissions
		/// children.
		/// </summary>
		public void InitControl(UserInfo objUser)
		{
			this.objMemberIdWebControl.Member = objUser;
			this.objEditUserWebControl.InitControl(objUser);
			this.objChangePasswordWebControl.InitControl(objUser.Login);
			this.objPermissionsWebControl.InitControl(objUser.Login);
			this.objMemberFieldsWebControl.InitControl(objUser);

			// display edit data mode
			this.objEditUserWebControl.Visible = true;
			// Index 1 selects the second tab, together with making the edit control visible.
			this.TabControl1.SelectedTabIndex = 1;
		}
		#endregion
	}
}
