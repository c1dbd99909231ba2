using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;

using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenNews;
using AlvoVex.GoldenControls.Web.UI;

using AlvoVex.Web.UI;
using MessageControl = AlvoVex.GoldenControls.Web.UI.MessageControl;

namespace AlvoVex.Apps.Web.GoldenNews
{
	/// <summary>
	///		Descrição resumida de NewsCreate.
	/// </summary>
	public class NewsCreate : NewsUserControl
	{
		//SubControls
		protected TextBox txtHeadline;
		protected TextBox txtAuthor;
		protected TextBox txtSource;
		protected FreeTextBoxControls.FreeTextBox txtText;
		protected TextBox txtSummary;
		protected ImageButton btnSubmit;
        protected PopupCalendar cldDate;
		protected CheckBox chkIsHeadline;
		protected NewsEditContexts objNewsEditContexts;

		public event FinishEventHandler Finish;

		protected virtual void OnFinish(FinishEventArgs e)
		{
			if(Finish != null)
				Finish(this, e);

		}

		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		
		/// <summary>
		/// Prepara a operação de cadastro de novas Notícias, ou seja, reseta e exibe os objetos corretos.
		/// </summary>
		public void CreateNews()
		{
			Reset();

			objNewsEditContexts.PopulateContextCBList(this.Application.GetContexts());
			this.ImagesScript = CreateImagesScript();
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

		private string CreateImagesScript()
		{
			System.Text.StringBuilder script = new System.Text.StringBuilder();
			script.Append("<script language=\"Javascript\">");
			script.Append("var GN_availableImages = new Array(");
			script.Append(");");
			script.Append("</script>");
			return script.ToString();
		}
		#region Methods

		/// <summary>
		/// Reverte as alterações efetuadas pelo usuário, e retorna as variáveis ao valor default.
		/// </summary>
		private void Reset()
		{
			objNewsEditContexts.PopulateContextCBList(this.Application.GetContexts());
			//---	Variables
			txtHeadline.Text = "";
			chkIsHeadline.Checked = false;
			txtAuthor.Text = "";
			txtSource.Text = "";
			txtText.Text = "";
			txtSummary.Text = "";

			//---	Datas
			cldDate.Date = DateTime.Today;
		}


		#endregion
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
			this.btnSubmit.Click += new System.Web.UI.ImageClickEventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnSubmit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				long lAddedNewsId = UpdateNews();
				
				this.RaiseMessage("Operação realizada com sucesso!", MessageControl.MessageType.Success);

				RaiseFinishEvent(lAddedNewsId);
			}
			catch(Exception q)
			{
				HandleException(q, "Houve um erro na operação de cadastro/edição da Notícia.");
			}
		}

		/// <summary>
		/// Atualiza as informações da Notícia sendo nova ou nao.
		/// </summary>
		/// <returns></returns>
		private long UpdateNews()
		{
			AlvoVex.GoldenNews.News updatedNews = this.TransferDataToNews();
	
			this.Application.SaveNews(updatedNews);

			return updatedNews.Id;
		}


		/// <summary>
		/// Transfere os dados setados na interface da notícia para um objeto News.
		/// </summary>
		/// <returns></returns>
		private AlvoVex.GoldenNews.News TransferDataToNews()
		{
			AlvoVex.GoldenNews.News news = this.Application.CreateNews();
			
			news.Headline = this.txtHeadline.Text;
			news.IsHeadline = this.chkIsHeadline.Checked;
			
			news.Source = this.txtSource.Text;
			news.Author = this.txtAuthor.Text;

			news.Text = this.txtText.Text;


			news.Summary = this.txtSummary.Text;
			news.NewsDate = this.cldDate.Date;

			objNewsEditContexts.UpdateNewsContexts(news);

			return news;
		}

		private void RaiseFinishEvent(long lAddedNewsId)
		{
			FinishEventArgs evt = new FinishEventArgs();
			evt.Argument = lAddedNewsId;
			OnFinish(evt);
		}

		protected override void OnPreRender(EventArgs e)
		{
			this.Page.RegisterClientScriptBlock("imagesScript", ImagesScript);
			base.OnPreRender (e);
		}
	}
}
