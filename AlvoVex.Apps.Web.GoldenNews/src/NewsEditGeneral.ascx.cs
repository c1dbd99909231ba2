using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenNews;

using AlvoVex.Web.UI;

namespace AlvoVex.Apps.Web.GoldenNews
{
	/// <summary>
	///		Descrição resumida de NewsEditGeneral.
	/// </summary>
	public class NewsEditGeneral : NewsUserControl
	{
		//Subcontrols
		protected TextBox txtAuthor;
		protected TextBox txtSource;
		protected TextBox txtHeadline;
		protected TextBox txtobjectte;
		protected Panel pnlDateInterval;
		protected TextBox txtSummary;
		protected RadioButtonList rblPublish;
		protected PopupCalendar cldBeginDate;
		protected PopupCalendar cldEndDate;
		protected CheckBox chkIsHeadline;
		protected FreeTextBoxControls.FreeTextBox txtText;
		protected PopupCalendar cldDate;


		private void Page_Load(object sender, System.EventArgs e)
		{
		}



		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: Esta chamada é exigida pelo Designer do ASP.NET.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Método necessário para suporte ao Designer - não modifique 
		///		o conteúdo deste método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		#region Methods

		/// <summary>
		/// Reverte as alterações efetuadas pelo usuário, e retorna as variáveis ao valor default.
		/// </summary>
		public void Reset()
		{

			//---	Datas
			cldDate.Date = DateTime.Today;
		}

		/// <summary>
		/// Refresca as informações na interface e na notícia.
		/// </summary>
		/// <param name="objNews">Objeto com as informações de Notícia a serem exibidas. Este objeto é atualizado e passado.</param>
		public void Edit(AlvoVex.GoldenNews.News objNews)
		{
			txtHeadline.Text = objNews.Headline;
			chkIsHeadline.Checked = objNews.IsHeadline;
			txtSummary.Text = objNews.Summary;
			txtText.Text = objNews.Text;
			txtSource.Text = objNews.Source;
			txtAuthor.Text = objNews.Author;
			cldDate.Date = objNews.NewsDate;
			//also sets the validity period control
			cldBeginDate.Date = objNews.BeginDate;
			cldEndDate.Date = objNews.EndDate;
			rblPublish.SelectedValue = objNews.IsPublished.ToString().ToLower();

			Refresh(objNews);
		}

		public void Refresh(AlvoVex.GoldenNews.News objNews)
		{
			ImagesScript = CreateImagesScript(objNews);
		}


		private string ImagesScript
		{
			get
			{
				return ViewState["ImagesScript"] as string;
			}
			set
			{
				ViewState["ImagesScript"] = value;
			}
		}

		private string CreateImagesScript(AlvoVex.GoldenNews.News news)
		{
			System.Text.StringBuilder script = new System.Text.StringBuilder();
			script.Append("<script language=\"Javascript\">");
			script.Append("var GN_availableImages = new Array(");
			foreach(AlvoVex.GoldenNews.Image img in news.Images)
			{
				script.Append("'");
				script.Append(ResolveUrl("Image.ashx"));
				script.Append("?imagekey=");
				script.Append(HttpUtility.UrlEncode(img.Key).Replace("'", "%27"));
				script.Append("&newsid=");
				script.Append(news.Id);
				script.Append("',");
			}
			if(script[script.Length - 1] == ',')
				script.Remove(script.Length - 1, 1);
			script.Append(");");
			script.Append("</script>");
			return script.ToString();
		}

		/// <summary>
		/// Atualiza as informações da Notícia passada com os dados setados nesta interface.
		/// </summary>
		/// <param name="objNews">Objeto News a ser atualizado.</param>
		public void UpdateNews(AlvoVex.GoldenNews.News objNews)
		{
			
			objNews.Headline = txtHeadline.Text;
			objNews.IsHeadline = chkIsHeadline.Checked;
			objNews.Summary = txtSummary.Text;
			objNews.Text = txtText.Text.Replace("&amp;edit=1","");
			objNews.EndDate = cldEndDate.Date;
			objNews.BeginDate = cldBeginDate.Date;
			objNews.Source = txtSource.Text;
			objNews.Author = txtAuthor.Text;
			objNews.NewsDate = cldDate.Date;
			objNews.IsPublished = bool.Parse(rblPublish.SelectedValue);
		}

		/// <summary>
		/// Valida se os campos necessários estão preenchidos corretamente.
		/// </summary>
		/// <returns>TRUE se os campos estão válidos. FALSE se os campos estão inválidos.</returns>
		public bool Validate()
		{
			return true;
		}
		#endregion

		protected override void OnPreRender(EventArgs e)
		{
			this.Page.RegisterClientScriptBlock("imagesScript", ImagesScript);
			pnlDateInterval.Visible = false;
			base.OnPreRender (e);
		}
	}
}
