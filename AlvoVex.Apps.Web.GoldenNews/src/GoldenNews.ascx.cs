using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using AlvoVex.GoldenControls.Web.UI;

using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenNews;
using AlvoVex.GoldenPortal.Util;
using Util = AlvoVex.GoldenPortal.Util.Util;
using AlvoVex.Apps.Web.GoldenNews;

namespace AlvoVex.Apps.Web.GoldenNews
{
	/// <summary>
	///		Descrição resumida de GoldenNews.
	/// </summary>
	public class GoldenNews : ApplicationUserControl
	{
		private const int NEWS_TAB_INDEX = 1;
		private const int CONTEXTS_TAB_INDEX = 2;
		
		//Subcontrols
		protected Contexts objContexts;
		protected System.Web.UI.HtmlControls.HtmlGenericControl objStyleSheet;
		protected NewsControl objNews;
		protected MessageControl objMessage;
		protected TabControl objTabControl;
		
		// Floating Table Controls
        protected System.Web.UI.HtmlControls.HtmlTable tblGroup;
        protected System.Web.UI.WebControls.HyperLink lnkHelp;
		protected Panel pnlTabControlPanel;

		private WebUtil util;

		//Properties
		private string sNewsEditPreviewControlURL;
		public string NewsEditPreviewControlURL
		{
			get { return sNewsEditPreviewControlURL; }
			set { sNewsEditPreviewControlURL = value; }
		}
		private string sPreviewControlURL;
		public string PreviewControlURL
		{
			get { return sPreviewControlURL; }
			set { sPreviewControlURL = value; }
		}
		private int iThumbnailSize = 100;
		public int ThumbnailSize
		{
			get { return iThumbnailSize; }
			set { iThumbnailSize = value; }
		}
		private string sApplicationName;
		public string ApplicationName
		{
			get { return sApplicationName; }
			set { sApplicationName = value; }
		}

		protected Panel pnlTabControlPane;
		protected AlvoVex.Apps.Web.GoldenNews.Application objNewsApp;


		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				InitializeGoldenNews();
				if (IsCreate && Page.IsPostBack)
				{
					SetNewsVisible();
					objNews.ShowNewsListing();
				}
			}
			catch(Exception q)
			{
				HandleException(q, "Ocorreu um erro ao inicializar o UserControl principal.");
			}
			
			if (objNewsApp != null)
				util = new WebUtil(this, objNewsApp.Name, Context);

			lnkHelp.Attributes["onClick"] = "window.open('" + ResolveUrl("help/default.htm") + "','','width=700,height=500,resizable=no,toolbar=no,location=no,directories=no,status=no,menubar=no,copyhistory=no');return false";    
		}

		protected override void OnPreRender(System.EventArgs e)
		{
			HandleGETRequest();
			base.OnPreRender (e);
		}
		
		private void HandleGETRequest()
		{
				try
				{
					if (!Page.IsPostBack) 
						//checks if the page loading is caused by a GET request
					{
						switch (Request["op"])
						{
							case "gotonews":
								if (Request["id"] != null)
								{
									//gets the editing NewsId and sets it to the Control
									long lClickedNewsId = util.RetrieveNewsIdFromRequestParam();
									this.objNews.ShowNews(lClickedNewsId);
									SetNewsVisible();
								}

								break;

							case "gotopage":
								if (Request["page"] != null)
								{
									//Sets the current page number indicated
									int iPageNumber = Int32.Parse(Request.Params["page"]);
									this.objNews.ShowNewsListing(iPageNumber);
									SetNewsVisible();
								}
								break;

							default: //takes to the news' Listing as default
								this.objNews.ShowNewsListing(0);
								SetNewsVisible();
								break;
						}	
						
						objTabControl.SelectedTabIndex = NEWS_TAB_INDEX; //ativa sempre a tab de Listing de Noticias como default.
					}

				}
				catch(Exception q)
				{
					HandleException(q, "Ocorreu um erro ao tentar atender à requisição GET.");
				}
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
			this.objTabControl.TabClicked += new TabControl.TabClickedEventHandler(objTabControl_TabClicked);
			this.Load += new EventHandler(this.Page_Load);
		}
		#endregion

		private void objTabControl_TabClicked(object sender, TabControl.TabClickedEventArgs e)
		{
			try
			{
				this.ExecuteTabFunction(e.TabIndex);
			}
			catch(Exception q)
			{
				HandleException(q, "Ocorreu um erro na mudança de Tab.");
			}
		}

		/// <summary>
		///		Inicializa o GoldenNews. A inicialização consiste em instanciar 
		///		corretamente todos os objetos necessários,buscando-os no GoldenPortal (caso este esteja presente, claro).
		///		Sem tais Objetos instânciados o Controle é invisibilizado.
		/// </summary>
		private void InitializeGoldenNews()
		{
			if(this.Portal == null)
			{
				this.Visible = false;
				return;
			}
			else
				this.Visible = true;

			this.EnsureApplication();

			//Define a visibilidade da Tab Control
			SetTabsVisibility();

			this.SetObject("NewsEditPreviewControlURL", NewsEditPreviewControlURL);	
			this.SetObject("PreviewControlURL", PreviewControlURL);
			this.SetObject("ThumbnailSize", ThumbnailSize);
			this.SetObject("IsAdmin", this.Portal.User.IsAdm);
			this.SetObject("Application", this.objNewsApp);
			this.SetObject("AppName", ApplicationName);
		}
		
		/// <summary>
		/// Ensures that the GoldenNews Control instance variable references the GoldenNews Application instance
		/// referenced by the application manager.
		/// </summary>
		private void EnsureApplication()
		{
			this.objNewsApp = (AlvoVex.Apps.Web.GoldenNews.Application) Util.GetApplication(typeof(AlvoVex.Apps.Web.GoldenNews.Application), this.Portal.ConnectedApplicationManager);
		}

		//Shows Context settings form ---------------------------------
		private void ShowContextAdminForm()
		{
			SetContextsVisible();
			try
			{
				objContexts.Refresh();
			}
			catch(Exception q)
			{
				HandleException(q, "Ocorreu um erro ao preparar a lista de contextos para ser exibida.");
			}
		}
		
		/// <summary>
		/// Executa tarefas com relação à Tabulação, segundo a TabIndex passada
		/// </summary>
		/// <param name="iClickedTabIndex">Indice da Tab clicada</param>
		private void ExecuteTabFunction(int iClickedTabIndex)
		{
			util.ResetEditingNews();

			switch(iClickedTabIndex) 
			{
				case NEWS_TAB_INDEX:
					SetNewsVisible();
					this.objNews.ShowNewsListing();
					this.objTabControl.SelectedTabIndex = NEWS_TAB_INDEX;
					break;

				case CONTEXTS_TAB_INDEX:
					ShowContextAdminForm();
					this.objTabControl.SelectedTabIndex = CONTEXTS_TAB_INDEX;

					break;
			}
		}

		private void SetTabsVisibility()
		{
			pnlTabControlPanel.Visible  = objNewsApp.CanCreateContext | objNewsApp.CanUpdateContext | objNewsApp.CanDeleteContext;
		}

		private void SetAllVisibility(bool bVisible)
		{
			objContexts.Visible = bVisible;
			objNews.Visible = bVisible;
		}

		private void SetNewsVisible()
		{
			SetAllVisibility(false);
			this.objNews.Visible = true;			
		}

		private void SetContextsVisible()
		{
			SetAllVisibility(false);
			this.objContexts.Visible = true;
		}

		/// <summary>
		/// Recebe a Mensagem da sub-control e a exibe corretamente.
		/// </summary>
		/// <param name="sender">objeto que gerou a mensagem - Sub-control.</param>
		/// <param name="sMessage">Mensagem passada.</param>
		/// <param name="udtMessageType">Tipo da Mensagem.</param>
		public override void HandleMessage(object sender, string sMessage, MessageControl.MessageType udtMessageType)
		{
			
			objMessage.Text = sMessage;
			this.objMessage.Type = udtMessageType;
			this.objMessage.DataBind();
		}
	}
}
