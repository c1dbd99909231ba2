namespace AlvoVex.Apps.Web.GoldenNews {
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	
	/// <summary>
	///		Summary description for Colors.
	///	</summary>
	public class Colors : System.Web.UI.UserControl {		

		#region Components

		protected System.Web.UI.HtmlControls.HtmlGenericControl objStyles;

		private void Page_Load(object sender, System.EventArgs e) {
            // ResolveUrl resolves the handler path against this control's folder, so pages in
            // other folders still load the colour stylesheet.
            objStyles.Attributes["HREF"] = ResolveUrl("Resource.ashx?src=colors.css");
		}
		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e) {
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
	}
	
}
