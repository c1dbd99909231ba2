namespace AlvoVex.Apps.Web.GoldenTrack.Web.UI
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using AlvoVex.GoldenPortal;
	using AlvoVex.GoldenPortal.Util;
	using AlvoVex.GoldenPortal.Web.UI;

	/// <summary>
	///		Summary description for GoldenTrackControl.
	/// </summary>
	public class GoldenTrackControl : System.Web.UI.UserControl
	{

		protected Control objGTControl;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The parent must be a GenericRegion, or this cast throws and the page fails to load.
			GenericRegion objRegion = (GenericRegion)this.Parent;
			
			String sAppName = objRegion.ControlParams[ "appname" ];
			// A null or empty application name aborts the load, since nothing could be signed in
			// or embedded.
			if ((sAppName == null) || (sAppName == "")) {
				throw new Exception("Informe a aplicação do GoldenTrack.");
			}
			
			this.objGTControl.ApplicationName = sAppName;

			String sParams = objRegion.ControlURL;
			// With no "?" in the URL, IndexOf returns -1, so the whole URL is kept as the
			// parameters.
			sParams = sParams.Substring( sParams.IndexOf("?")+1 );
			
			// These parameters are appended to Index.aspx when the frame is rendered.
			this.objGTControl.URLParameters = sParams;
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
