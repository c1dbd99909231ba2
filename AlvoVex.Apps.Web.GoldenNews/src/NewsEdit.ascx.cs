namespace AlvoVex.Apps.Web.GoldenNews
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using AlvoVex.GoldenPortal.Web.UI;
	using AlvoVex.GoldenNews;

	using AlvoVex.GoldenControls.Web.UI;

	/// <summary>
	///		Descrição resumida de NewsEdit.
	/// </summary>
	public class NewsEdit: NewsUserControl
	{
		#region Definitions
		protected NewsEditGeneral objNewsEditGeneral;
		protected NewsEditImages objNewsEditImages;
		protected NewsEditContexts objNewsEditContexts;
		protected NewsEditPreview objNewsEditPreview;
		protected HyperLink hlBack;
		protected ImageButton btnSubmit;
		protected TabControl objTabControl;
		protected HtmlTableCell tdPreviewCell;

		//Subcontrol index constants
		private const int TABCONTROL_GENERAL_TAB_INDEX = 1;
		private const int TABCONTROL_IMAGES_TAB_INDEX = 2;
		private const int TABCONTROL_PREVIEW_TAB_INDEX = 4;

		//Constants
		private const int NEW_NEWS_ID = -1;


		/// <summary>
		///		Chave do ViewState que guarda o Id da notícia em edição.
		/// </summary>
		private const string EDITING_NEWS_ID = "editingNewsId";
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
			this.objTabControl.TabClicked += new TabControl.TabClickedEventHandler(objTabControl_TabClicked);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#region Events Handling
		
		private WebUtil webUtil;

		//Definição do evento Finish.
		public event FinishEventHandler Finish;

		protected virtual void OnFinish(FinishEventArgs e)
		{
			if(Finish != null)
				Finish(this, e);
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			webUtil = new WebUtil(this, this.Application.Name, Context);
		}
		

	
		#region Methods

		/// <summary>
		/// Prepara as interfaces a fim de poder editar uma Notícia, já preenchend seus valores.
		/// </summary>
		public void EditNews(long lNewsId)
		{
			Reset();
			EditingNewsId = lNewsId;
			PrepareEdition();
		}

		/// <summary>
		/// Prepara a operação de cadastro de novas Notícias, ou seja, reseta e exibe os objetos corretos.
		/// </summary>
		public void CreateNews()
		{
			Reset();
			EditingNewsId = NEW_NEWS_ID;			
			PrepareEdition();
		}
		#endregion

		#region Properties
			private long EditingNewsId
		{
			get
			{
				if(this.ViewState[EDITING_NEWS_ID] is long)
					return Convert.ToInt64(this.ViewState[EDITING_NEWS_ID]);
				else
					throw new Exception("Não foi possível carregar do ViewState o valor do Id da Notícia.");
			}
			set
			{
				ViewState[EDITING_NEWS_ID] = value;		
			}
		}

		#endregion
		#region Private Methods

		/// <summary>
		/// Reverte as alterações efetuadas pelo usuário, e retorna as variáveis ao valor default.
		/// </summary>
		private void Reset()
		{
			objNewsEditGeneral.Reset();	

			this.objNewsEditContexts.PopulateContextCBList(this.Application.GetContexts());

			objTabControl.SelectedTabIndex = TABCONTROL_GENERAL_TAB_INDEX; //ativa sempre a tab Geral na carga
		}

	
		/// <summary>
		/// Prepara as interfaces a fim de poder editar uma Notícia, já preenchend seus valores.
		/// </summary>
		private void PrepareEdition()
		{
			objNewsEditGeneral.Edit(webUtil.GetEditingNews(this.EditingNewsId, this.Application));
			objNewsEditContexts.RefreshContextsCBList(webUtil.GetEditingNews(this.EditingNewsId, this.Application));

		}

		/// <summary>
		/// Atualiza as informações da Notícia sendo nova ou nao.
		/// </summary>
		/// <returns></returns>
		private void UpdateNews()
		{
			AlvoVex.GoldenNews.News updatedNews = null;
			AlvoVex.GoldenNews.News tempNews = null;
			updatedNews = this.TransferDataToNews();

			this.Application.SaveNews(updatedNews);

			if(this.EditingNewsId!=NEW_NEWS_ID)
				return;
			
			tempNews = this.Application.GetNews(updatedNews.Id);		
			tempNews.Text = tempNews.Text.Replace("newsid=" + NEW_NEWS_ID, string.Format("newsid={0}", updatedNews.Id));
			this.Application.SaveNews(tempNews);
		}


		/// <summary>
		/// Transfere os dados setados na interface da notícia para um objeto News.
		/// </summary>
		/// <returns></returns>
		private AlvoVex.GoldenNews.News TransferDataToNews()
		{
			AlvoVex.GoldenNews.News news = this.webUtil.GetEditingNews(this.EditingNewsId, this.Application);
			objNewsEditGeneral.UpdateNews(news);
			objNewsEditContexts.UpdateNewsContexts(news);

			return news;
		}

		private void RaiseFinishEvent()
		{
			FinishEventArgs evt = new FinishEventArgs();
			OnFinish(evt);
		}


		#endregion

		private void btnSubmit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				if(!this.objNewsEditGeneral.Validate())
					return;
				
				this.UpdateNews();

				this.RaiseMessage("Operação realizada com sucesso!", MessageControl.MessageType.Success);

				RaiseFinishEvent();
			}
			catch(Exception q)
			{
				HandleException(q, "Houve um erro na operação de cadastro/edição da Notícia.");
			}
		}

		private void objTabControl_TabClicked(object sender, TabControl.TabClickedEventArgs e)
		{
			try
			{
				long lEditingNewsId = Convert.ToInt64(this.ViewState[EDITING_NEWS_ID]);

				switch(e.TabIndex)
				{
					case TABCONTROL_GENERAL_TAB_INDEX:
						AlvoVex.GoldenNews.News refreshedNews = webUtil.GetEditingNews(this.EditingNewsId,this.Application);
						objNewsEditGeneral.Refresh(refreshedNews);
						break;

					case TABCONTROL_PREVIEW_TAB_INDEX:
						AlvoVex.GoldenNews.News news = TransferDataToNews();
						objNewsEditPreview.ShowPreview(news);
						break;

					case TABCONTROL_IMAGES_TAB_INDEX:
						objNewsEditImages.EditImages(lEditingNewsId);
						break;
				}

				objTabControl.SelectedTabIndex = e.TabIndex;
			}
			catch(Exception q)
			{
				HandleException(q, "Houve um erro na edição de Notícia, ao acessar Tab especificada. ");
			}
		}

		#endregion

	}
}
