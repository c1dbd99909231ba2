namespace GoldenTasks
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.OleDb;
	using AlvoVex.GoldenPortal;
	using AlvoVex.GoldenPortal.Web.UI;

	public class Login : System.Web.UI.Page
	{
		protected AlvoVex.GoldenPortal.Portal portal1;
		protected AlvoVex.GoldenPortal.Web.UI.LoginControl lgcLogin;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The login control authenticates against this portal; portal1 exists here because
			// OnInit builds it first.
			lgcLogin.Portal = this.portal1;
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Running InitializeComponent before this subscribes Page_Load before the page raises
			// Init and Load.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.portal1 = new AlvoVex.GoldenPortal.Portal(this.components);
			// 
			// portal1
			// 
			this.portal1.AllowAnonymousUser = false;
			this.portal1.ApplicationRegion = "";
			this.portal1.Description = "Insira sua descrição";
			this.portal1.PortalName = "GoldenPortal";
			this.portal1.WebForm = this;
			this.Load += new System.EventHandler(this.Page_Load);
			this.lgcLogin.LoggedIn += new System.EventHandler(this.lgcLogin_LoggedIn);

		}

		private void lgcLogin_LoggedIn(object sender, System.EventArgs e)
		{
			// LoggedIn follows a plain login and a required password change alike.
			Response.Redirect("Index.aspx");
		}

		private System.ComponentModel.IContainer components = null;

	}
}
