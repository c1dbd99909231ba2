using System;
using System.ComponentModel;
using AlvoVex.GoldenAccess;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	/// <summary>
	/// Points the stylesheet link at the module's colour sheet, served through Resource.ashx.
	/// </summary>
	public class Colors : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl objStyles;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// ResolveUrl makes the path relative to this control, so the link works from any page
			// that hosts it.
			this.objStyles.Attributes["HREF"] = this.ResolveUrl("Resource.ashx?src=colors.css");
		}

		#region Web Form Designer generated code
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
	}
}
