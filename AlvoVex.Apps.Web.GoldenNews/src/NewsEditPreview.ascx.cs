namespace AlvoVex.Apps.Web.GoldenNews
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;

	using AlvoVex.GoldenNews;
	using AlvoVex.GoldenPortal.Web.UI;

	/// <summary>
	///		Summary description for NewsEditPreview.
	/// </summary>
	public class NewsEditPreview : NewsUserControl
	{
		protected UserControlLoader objPreviewLoader;
		protected System.Web.UI.HtmlControls.HtmlTableCell tdPreviewCell;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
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

		#region Métodos e propriedades públicos.
		/// <summary>
		/// Prepara o preview da notícia informada...
		/// </summary>
		/// <param name="objNews">Notícia que deverá ter o preview preparado</param>
		public void ShowPreview(News objNews){
			// An empty URL setting means no preview control is loaded and nothing is shown.
			if (this.NewsEditPreviewControlURL != ""){
				this.objPreviewLoader.ControlURL = this.NewsEditPreviewControlURL;
				// EnsureControls must run before Controls[0] is read, as the control is created
				// from ControlURL.
				this.objPreviewLoader.EnsureControls();
				NewsPreviewBase objControl 
					= this.objPreviewLoader.Controls[0] as NewsPreviewBase;
				objControl.News = objNews;
				objControl.DataBind();
			}
		}
		#endregion
	}
}
