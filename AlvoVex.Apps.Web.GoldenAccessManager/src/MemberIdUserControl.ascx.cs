using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using AlvoVex.GoldenAccess;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	/// <summary>
	///		Summary description for MemberIdUserControl.
	/// </summary>
	public class MemberIdUserControl : System.Web.UI.UserControl
	{
		#region Controls Code
		/// <summary>
		/// This control has no fields or logic of its own apart from the designer wiring.
		/// </summary>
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
	}
}
