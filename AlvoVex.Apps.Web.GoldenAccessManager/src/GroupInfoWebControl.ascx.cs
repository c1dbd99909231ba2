using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using AlvoVex.GoldenAccess;
using AlvoVex.GoldenControls.Web.UI;
using AlvoVex.GoldenPortal.Web.UI;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	/// <summary>
	///		Summary description for GroupInfoWebControl.
	/// </summary>
	public class GroupInfoWebControl : ApplicationUserControl
	{
		protected AlvoVex.GoldenControls.Web.UI.TabControl TabControl1;
		protected EditGroupWebControl objEditGroupWebControl;
		protected PermissionsWebControl objPermissionsWebControl;
		protected MemberIdWebControl objMemberIdWebControl;
		protected MemberFieldsWebControl objMemberFieldsWebControl;

		#region Controls Code

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}

		/// <summary>
		/// Every child control is filled from the same group. The tab index is set last, so the
		/// form always opens on tab 1 whatever tab was shown before.
		/// </summary>
		public void InitControl(GroupInfo objGroup)
		{
			objMemberIdWebControl.Member	= objGroup;
			objEditGroupWebControl.InitControl(objGroup);
			objPermissionsWebControl.InitControl(objGroup.Login);
			objMemberFieldsWebControl.InitControl(objGroup);
			objEditGroupWebControl.Visible	= true;
			TabControl1.SelectedTabIndex	= 1;
		}
		#endregion
	}
}
