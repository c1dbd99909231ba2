namespace AlvoVex.GoldenTasks.Web.UI
{
	using System;
	using AlvoVex.GoldenPortal;
	using AlvoVex.GoldenPortal.Connected;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using AlvoVex.GoldenTasks;

	public class IndexPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox tbLogin;
		protected System.Web.UI.WebControls.TextBox tbPassword;
		protected System.Web.UI.WebControls.TextBox tbForeColor;
		protected System.Web.UI.WebControls.TextBox tbBackColor;
		protected System.Web.UI.WebControls.LinkButton lbtLogout;

		protected TasksWebControl objTasksWebControl;  //Элемент управления

		private void Page_Load(object sender, System.EventArgs e)
		{

	}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
	}

		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		this.lbtLogout.Click += new System.EventHandler(this.lkbLogout_Click);
			this.Load += new System.EventHandler(this.Page_Load);

	}
		private void lkbLogout_Click(object sender, System.EventArgs e)
		{
			// Null when the user has no portal session, which the check below allows for. A value
			// of another type stored under this key would make the cast throw.
			ConnectedApplicationManager manager = (ConnectedApplicationManager)Session["PORTAL"];
			if(manager!=null){
				manager.Logout();
			}
			// Runs whether or not a portal session existed. This overload ends the response, so
			// nothing after it executes.
			Response.Redirect("Login.aspx");
	}
	}
}
