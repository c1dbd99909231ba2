using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AlvoVex.GoldenPortal.Web.UI;

namespace AlvoVex.Apps.Web.GoldenDoc.Web.UI
{
	public class GoldenDocControl : System.Web.UI.UserControl
	{
		protected Control objGDControl;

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

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Assumes the user control sits directly inside a GenericRegion; any other parent
			// throws an InvalidCastException.
			GenericRegion objGenericRegion = (GenericRegion) Parent;

			string sAppName = objGenericRegion.ControlParams["appname"];
			if ((sAppName == null) || (sAppName == ""))
			{
				throw new Exception("Informe a aplicação do GoldenDoc.");
			}

			objGDControl.ApplicationName = sAppName;

			string sURL = objGenericRegion.ControlURL;
			// Takes everything after the first "?"; with no "?" IndexOf gives -1, so the whole URL
			// is kept.
			sURL = sURL.Substring(sURL.IndexOf("?") + 1);
			objGDControl.URLParameters = sURL;
		}
	}
}
