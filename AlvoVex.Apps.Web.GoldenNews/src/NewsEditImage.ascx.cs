namespace AlvoVex.Apps.Web.GoldenNews
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;

	using AlvoVex.GoldenPortal.Web.UI;
 
	/// <summary>
	///		Summary description for NewsEditImage.
	/// </summary>
	public class NewsEditImage : ApplicationUserControl
	{
		protected System.Web.UI.WebControls.TextBox txtImageLabel;
		protected System.Web.UI.WebControls.TextBox txtImageKey;
		protected System.Web.UI.HtmlControls.HtmlInputFile objImgFileAdd;

		public string Label{
			get{ return this.txtImageLabel.Text;}
			set{ this.txtImageLabel.Text = value;}
		}

		public string Key{
			get{ return this.txtImageKey.Text;}
			set{this.txtImageKey.Text = value;}
		}

		/// <summary>
		/// Reads the stream of the posted file directly; callers must read it before the request
		/// ends.
		/// Null when no file was chosen.
		/// </summary>
		public System.IO.Stream DataStream{
			get{ return this.objImgFileAdd.PostedFile == null || this.objImgFileAdd.PostedFile.ContentLength == 0 ? null : this.objImgFileAdd.PostedFile.InputStream;}
		}

		public string Extension{
			get{
				// Takes everything after the last dot of the posted file name, e.g.
				// "photo.big.jpg" gives "jpg"; with no dot, LastIndexOf is -1 so the whole name is
				// returned.
				return this.objImgFileAdd.PostedFile.FileName.Substring(this.objImgFileAdd.PostedFile.FileName.LastIndexOf('.')+1);
			}
		}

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

		/// <summary>
		/// Clears only the text fields; the file input is not touched here.
		/// </summary>
		public void Reset(){
			this.txtImageKey.Text = "";
			this.txtImageLabel.Text = "";
		}
	}
}
