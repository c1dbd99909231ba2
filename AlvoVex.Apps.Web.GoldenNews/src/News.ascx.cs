/*
 * Hosts the news screens: the listing, the create and edit forms (both NewsEdit instances) and a
 * dynamically loaded preview. Only one of them is visible at a time, because every Show method
 * first hides all four through SetAllVisibility. Clicks on listing rows lead to the edit, detail
 * or delete paths. Finish events from both forms clear the edit state and return to the listing.
 * The add link is shown only on the listing screen, and only when the application's CanCreateNews
 * allows it.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenNews;

using AlvoVex.GoldenControls.Web.UI;

namespace AlvoVex.Apps.Web.GoldenNews
{
	/// <summary>
	///		Descrição resumida de News.
	/// </summary>
	public class NewsControl : NewsUserControl
	{
		//Sub-controls
		protected NewsEdit objNewsCreate;
		protected NewsEdit objNewsEdit;
		protected NewsListing objNewsListing;
		protected UserControlLoader objPreviewLoader;
		protected LinkButton lbtAdd;


		/// <summary>
		/// Created in Page_Load. Postback click handlers run after Load, so they can use it.
		/// </summary>
		private WebUtil webUtil;


		#region Events Handling
		private void Page_Load(object sender, System.EventArgs e)
		{
			webUtil = new WebUtil(this, this.Application.Name, Context);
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
			this.lbtAdd.Click += new System.EventHandler(this.lbtAdd_Click);
			this.objNewsListing.DeleteRecordClick += new NewsListing.RecordEventHandler(this.objNewsListing_DeleteRecordClick);
			this.objNewsListing.DetailRecordClick += new NewsListing.RecordEventHandler(this.objNewsListing_DetailRecordClick);
			this.objNewsListing.EditRecordClick += new NewsListing.RecordEventHandler(this.objNewsListing_EditRecordClick);
			this.objNewsEdit.Finish += new FinishEventHandler(this.objNewsEdit_Finish);
			this.objNewsCreate.Finish += new FinishEventHandler(this.objNewsCreate_Finish);
			this.objPreviewLoader.PostRestore+=new EventHandler(objPreviewLoader_PostRestore);
		}
		
		#endregion

		private void lbtAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Clears the news edit state kept by WebUtil before the add form asks for a news
				// item.
				webUtil.ResetEditingNews();
				ShowNewsAddingForm();
			}
			catch(Exception q)
			{
				RaiseMessage("Ocorreu um erro ao tentar criar uma nova notícia. Causa: " + q.Message, MessageControl.MessageType.Error);
			}
		}

		private void objNewsListing_DeleteRecordClick(object sender, NewsListing.RecordEventArgs e)
		{
			try
			{
				// RecordKey must be numeric; otherwise Convert throws and the catch reports the
				// error.
				long lDeleteNewsId = Convert.ToInt64(e.RecordKey);
				RemoveNews(lDeleteNewsId);
				RaiseMessage("Operação realizada com sucesso!", MessageControl.MessageType.Success);
			}
			catch(Exception q)
			{
				HandleException(q, "Houve um erro ao tentar remover a notícia especificada.");
			}
		}

		private void objNewsListing_EditRecordClick(object sender, NewsListing.RecordEventArgs e)
		{
			try
			{
				webUtil.ResetEditingNews();
				long lNewsId = Convert.ToInt64(e.RecordKey);
				this.ShowNewsEditingForm(lNewsId);
			}
			catch(Exception q)
			{
				HandleException(q, "Houve um erro ao tentar acessar uma notícia para edição especificada.");
				// ShowNewsEditingForm hides every subcontrol before EditNews runs, so the listing
				// is restored here at its current page.
				this.ShowNewsListing(this.objNewsListing.CurrentPageIndex);
			}
		}

		private void objNewsListing_DetailRecordClick(object sender, NewsListing.RecordEventArgs e)
		{
			try
			{
				long lNewsId = Convert.ToInt64(e.RecordKey);
				this.ShowNews(lNewsId);
			}
			catch(Exception q)
			{
				HandleException(q, "Houve um erro ao tentar visualizar uma notícia.");
			}
		}

		private void objLoadedNewsPreview_Back(object sender, BackEventArgs e)
		{
            
			
			// A Back carrying "ListingPageIndex" returns to that page, which must be an int. Any
			// other argument goes to page 0.
			if(e.ArgumentName == "ListingPageIndex")
			{
				this.ShowNewsListing((int)e.Argument);
			}
			else
			{

				this.ShowNewsListing(0);
			}
		}

		private void objNewsEdit_Finish(object sender, FinishEventArgs e)
		{
			webUtil.ResetEditingNews();
			this.ShowNewsListing();
		}
		private void objNewsCreate_Finish(object sender, FinishEventArgs e)
		{
			webUtil.ResetEditingNews();
			this.ShowNewsListing();
		}

		private void objPreviewLoader_PostRestore(object sender, EventArgs e)
		{
			// The preview control is loaded again when the loader restores its state, and its Back
			// subscription has to be attached again on each request.
			if(objPreviewLoader.HasControls())
			{
				NewsPreviewBase newsPreview = (NewsPreviewBase) objPreviewLoader.Controls[0];
				newsPreview.Back += new BackEventHandler(objLoadedNewsPreview_Back);
			}
		}
		#endregion



		#region Layout Definitions

		protected override void OnPreRender(System.EventArgs e)
		{
			base.OnPreRender (e);
			// Recomputed after the base pre-render from the application's CanCreateNews.
			SetAddNewsVisibility(Application.CanCreateNews);
		}

		/// <summary>
		/// Exibe o formulário de edição com os dados preenchidos.
		/// </summary>
		/// <param name="lNewsId">NewsId da notícia que deseja editar.</param>
		private void ShowNewsEditingForm(long lNewsId)
		{
			SetAllVisibility(false);

			this.objNewsEdit.Visible = true;
			this.objNewsEdit.EditNews(lNewsId);

			SetAddNewsVisibility(false);
		}
		
		/// <summary>
		/// Exibe o formulario de cadastro de novas Notícias.
		/// </summary>
		private void ShowNewsAddingForm()
		{
			SetAllVisibility(false);

			// objNewsCreate is a NewsEdit whose CreateNews uses the id -1 for the unsaved news.
			this.objNewsCreate.Visible = true;
			this.objNewsCreate.CreateNews();

			SetAddNewsVisibility(false);
		}

		private void SetAllVisibility(bool bIsVisible)
		{
			this.objNewsCreate.Visible = bIsVisible;
			this.objNewsEdit.Visible = bIsVisible;
			this.objNewsListing.Visible = bIsVisible;
			this.objPreviewLoader.Visible = bIsVisible;
		}

		private void SetAddNewsVisibility(bool bIsVisible)
		{
			this.lbtAdd.Visible = bIsVisible;
		}

		#endregion


		#region Interface members

		/// <summary>
		/// Exibe a Lista de Notícias.
		/// </summary>
		public void ShowNewsListing()
		{
			// A negative current page falls back to the first page. For example, -1 gives
			// ShowNewsListing(0).
			if(this.objNewsListing.CurrentPageIndex >= 0)
				this.ShowNewsListing(this.objNewsListing.CurrentPageIndex);
			else
				this.ShowNewsListing(0);
		}

		/// <summary>
		/// Exibe a Página Indicada na Lista de Notícias e as exibe.
		/// </summary>
		/// <param name="iPageIndex"></param>
		public void ShowNewsListing(int iPageIndex)
		{
			this.SetListingVisibility();

			// The list is fetched again on each call. The page index is set before DataBind so
			// that the binding shows that page.
			this.objNewsListing.NewsList = this.Application.GetNews();
			this.objNewsListing.CurrentPageIndex = iPageIndex;

			this.objNewsListing.DataBind();
		}

		/// <summary>
		/// Exibe a Lista de Notícias.
		/// </summary>
		private void SetListingVisibility()
		{
			SetAddNewsVisibility(this.Application.CanCreateNews);

			this.SetAllVisibility(false);
			this.objNewsListing.Visible = true;
		}

		/// <summary>
		/// Remove uma Notícia da persistência.
		/// </summary>
		/// <param name="lNewsId">Id da notícia que deseja remover.</param>
		private void RemoveNews(long lNewsId)
		{
			AlvoVex.GoldenNews.News newsToBeRemoved = this.Application.GetNews(lNewsId);
			this.Application.DeleteNews(newsToBeRemoved);
			// After deletion the listing is rebound at the page the user was on.
			this.ShowNewsListing(objNewsListing.CurrentPageIndex);
		}
		
		/// <summary>
		/// Exibe um formulário com os Detalhes da Notícia.
		/// </summary>
		/// <param name="lNewsId">Id da Notícia</param>
		public void ShowNews(long lNewsId)
		{
			this.SetAllVisibility(false);

			this.objPreviewLoader.Visible = true;
            
			// When PreviewControlURL is empty, the loader is made visible but no preview is loaded
			// or bound.
			if(this.PreviewControlURL!="")
			{
				this.objPreviewLoader.ControlURL = this.PreviewControlURL;
				// EnsureControls loads the control from ControlURL so that Controls[0] holds the
				// preview.
				this.objPreviewLoader.EnsureControls();
				NewsPreviewBase preview = this.objPreviewLoader.Controls[0] as NewsPreviewBase;
				AlvoVex.GoldenNews.News news = this.Application.GetNews(lNewsId);
				preview.News = news;
				preview.DataBind();
			}
		
			this.SetAddNewsVisibility(false);
		}
		#endregion

	}
}
