using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Web.UI;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	/// <summary>
	///		Summary description for DirectoryPermissionsWebControl.
	/// </summary>
	public class DirectoryPermissionsWebControl : GAUserControl
	{
		protected System.Web.UI.WebControls.Image imgReadPerm;
		protected System.Web.UI.WebControls.Image imgEditPerm;
		protected System.Web.UI.WebControls.Image imgInsertPerm;
		protected System.Web.UI.WebControls.Image imgDeletePerm;
		protected System.Web.UI.WebControls.Image imgListDirPerm;
		protected System.Web.UI.WebControls.Image imgInsertDirPerm;
		protected System.Web.UI.WebControls.Image imgDeleteDirPerm;

		#region Controls Code

		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Each flag in PermissionInfo maps one to one to an icon. A permission is shown only by
		/// the icon being visible, so a false flag hides its icon and leaves no other mark.
		/// </summary>
		public void SetPermissions(PermissionInfo objPermissionInfo)
		{
			imgReadPerm.Visible			= objPermissionInfo.Read;
			imgEditPerm.Visible			= objPermissionInfo.Edit;
			imgInsertPerm.Visible		= objPermissionInfo.Insert;
			imgDeletePerm.Visible		= objPermissionInfo.Delete;
			imgListDirPerm.Visible		= objPermissionInfo.ListDir;
			imgInsertDirPerm.Visible	= objPermissionInfo.InsertDir;
			imgDeleteDirPerm.Visible	= objPermissionInfo.DeleteDir;
		}
	}
}
