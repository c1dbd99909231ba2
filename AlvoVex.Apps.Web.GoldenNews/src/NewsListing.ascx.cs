/*
 * Shows a paged DataGrid of News items and turns edit and delete clicks on a row into
 * EditRecordClick and DeleteRecordClick events whose RecordKey is the news id as text. The host
 * sets NewsList, and optionally CurrentPageIndex, then calls DataBind. DataBind clamps the page
 * index, binds the grid and updates the pager and the result count. Row binding builds the detail
 * link and the published indicator, and it hides the edit and delete buttons that the Application
 * does not allow for that item. WebUtil is created lazily by Page_Load or DataBind, whichever runs
 * first.
 */
namespace AlvoVex.Apps.Web.GoldenNews
{
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI.WebControls;

	using AlvoVex.GoldenNews;

	public class NewsListing : NewsUserControl
	{
		#region Declarações..
		#region Declarações dos controles..
		protected System.Web.UI.WebControls.DataGrid dgNewsListing;
		protected AlvoVex.GoldenControls.Web.UI.Pager objPagerTop;
		protected System.Web.UI.WebControls.Label lblResultsCount;
		#endregion

		#region Declarações dos command names..
		/// <summary>
		/// Kept in lower case because ItemCommand lower-cases the incoming command name before
		/// comparing.
		/// </summary>
		private const string EDIT_COMMAND_NAME		= "edit";
		private const string DELETE_COMMAND_NAME	= "delete";
		#endregion

		#region Declarações dos eventos diponibilizados para o usuário..
		public event RecordEventHandler EditRecordClick;
		protected virtual void OnEditRecordClick(RecordEventArgs e){
			// Raised only when a handler is attached; with none, the click has no effect.
			if(EditRecordClick != null) EditRecordClick(this, e);
		}

		public event RecordEventHandler DetailRecordClick;
		protected virtual void OnDetailRecordClick(RecordEventArgs e){
			if(DetailRecordClick != null) DetailRecordClick(this, e);
		}

		public event RecordEventHandler DeleteRecordClick;
		protected virtual void OnDeleteRecordClick(RecordEventArgs e){
			if(DeleteRecordClick != null) DeleteRecordClick(this, e);
		}
		#endregion
		#endregion

		#region Métodos e eventos privados..
		private WebUtil util;
		public class RecordEventArgs : EventArgs{
			public RecordEventArgs(){}
			private string sRecordKey;

			public string RecordKey{
				get{ return this.sRecordKey;}
				set{this.sRecordKey = value;}
			}
		}

		public delegate void RecordEventHandler(object sender, RecordEventArgs e);

		/// <summary>
		/// Set by the host; DataBind reads its Count, so it must be assigned before DataBind is
		/// called.
		/// </summary>
		private ICollection objNewsList;

		#region Eventhandlers..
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
			this.dgNewsListing.ItemCommand += new DataGridCommandEventHandler(this.dgNewsListing_ItemCommand);
			this.dgNewsListing.ItemDataBound += new DataGridItemEventHandler(this.dgNewsListing_ItemDataBound);
			
			// Infra-código.
			this.Load += new EventHandler(this.Page_Load);
		}
		#endregion
		private void Page_Load(object sender, EventArgs e)
		{	
			this.InitializeWebUtil();
		}

		/// <summary>
		/// Inicializa o objeto WebUtil, caso este ainda não tenha sido inicializado.
		/// </summary>
		private void InitializeWebUtil(){
			// Guarded so that DataBind, which can run before Load, and Page_Load share one
			// instance.
			if (this.util == null)
				util = new WebUtil(this, this.AppName, this.Context);
		}	
		#endregion

		#region Métodos e propriedades públicos.
		/// <summary>
		/// Lista de Notícias que serão exibidas no controle..
		/// </summary>
		public ICollection NewsList{
			get{ return objNewsList; }
			set{ objNewsList = value; }
		}

		/// <summary>
		/// Indeice da página atual.
		/// </summary>
		public int CurrentPageIndex
		{
			get{ return this.dgNewsListing.CurrentPageIndex; }
			set{ this.dgNewsListing.CurrentPageIndex = value; }
		}

		public override void DataBind(){			
			this.InitializeWebUtil();
			this.objPagerTop.ScriptName = CreateGoToPageQueryString();
			
			// Clamps the page index to the page count from GetCurrentPageCount: a count of 0 sets
			// it to 0, and a count of 3 with index 5 sets it to 2, the last page.
			if(this.GetCurrentPageCount(NewsList, dgNewsListing.PageSize) == 0){ //Listagem não trouxe items. 
				this.CurrentPageIndex = 0;
			} else if (this.GetCurrentPageCount(NewsList, dgNewsListing.PageSize) <= this.CurrentPageIndex){ //Listagem  index da página corrente foi se tornando "inválido".
				this.CurrentPageIndex = this.GetCurrentPageCount(this.NewsList, this.dgNewsListing.PageSize) - 1;
			}
			
			this.dgNewsListing.DataSource = NewsList;
			// The pager number comes from the clamped index before binding, while Pages is set
			// afterwards because PageCount is computed by DataBind.
			this.objPagerTop.PageNumber = this.dgNewsListing.CurrentPageIndex;
			this.dgNewsListing.DataBind();
			this.objPagerTop.Pages = this.dgNewsListing.PageCount;
			// Counts the whole list, not only the current page.
			this.lblResultsCount.Text = NewsList.Count.ToString();
		}
		#endregion

		#region Eventhandlers..
		private void dgNewsListing_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			
			try
			{
				if ((e.Item.ItemType == ListItemType.Item)||(e.Item.ItemType == ListItemType.AlternatingItem))
				{
					News objDataItem = (News)e.Item.DataItem;
					 
					//Detalhes da notícia.
					HyperLink objLnkDetail = (HyperLink)e.Item.FindControl("lnkDetail");
					if (objLnkDetail != null){
						// Puts the grid's current page index into the detail URL alongside the
						// news id.
						objLnkDetail.NavigateUrl = util.CreateNewsDetailQueryString(objDataItem.Id, this.dgNewsListing.CurrentPageIndex);
					}
					
					//Indicador de utilização;
					 System.Web.UI.HtmlControls.HtmlImage objImgUtilization = (System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("htmlIsPublished");
					 if (objImgUtilization != null){
                  objImgUtilization.Src = objDataItem.IsPublished ? "Resource.ashx?src=published.gif" : "Resource.ashx?src=notpublished.gif";
						objImgUtilization.Alt = objDataItem.IsPublished ? "Publicada" : "Não Publicada";
						// The indicator is hidden entirely when the application cannot publish
						// news, whatever the item's state.
						objImgUtilization.Visible = this.Application.CanPublishNews;
					 }

					LinkButton objLinkButtonEdit = (LinkButton)e.Item.FindControl("lbtEdit");
					if (objLinkButtonEdit != null)
					{
						objLinkButtonEdit.CommandName = NewsListing.EDIT_COMMAND_NAME;
						objLinkButtonEdit.CommandArgument = objDataItem.Id.ToString();

						#region Verifica se pode atualizar
						// Permission is checked per item, so the buttons can differ from row to
						// row.
						this.SetVisibility(objLinkButtonEdit, this.Application.CanUpdate(objDataItem));
						#endregion
					}

					LinkButton objLinkButtonDelete = (LinkButton)e.Item.FindControl("lbtDelete");
					if (objLinkButtonDelete != null)
					{
						objLinkButtonDelete.CommandName = NewsListing.DELETE_COMMAND_NAME;
						objLinkButtonDelete.CommandArgument = objDataItem.Id.ToString();
						// A confirm that returns false stops the postback, so ItemCommand never
						// sees the delete.
						objLinkButtonDelete.Attributes.Add("onclick", "return confirm('Deseja realmente remover?');");
						#region Verifica se pode excluir
						this.SetVisibility(objLinkButtonDelete, this.Application.CanDelete(objDataItem));
						#endregion
					}

					Label lblNewsDate = (Label)e.Item.FindControl("lblNewsDate");
					if (lblNewsDate != null){
						lblNewsDate.Text = objDataItem.NewsDate.ToShortDateString();
					}	
				}
			}
			catch(Exception ex) {HandleException(ex,"Ocorreu um erro ao tentar criar a lista de notícias.");}
		}

		/// <summary>
		/// Cria a QueryString usada para executar a "sub" página na troca de página do paginador.
		/// </summary>
		/// <returns>A QueryString para executar a outra página.</returns>
		private string CreateGoToPageQueryString(){
			// Pager target: the current path plus the app-name parameter from WebUtil and
			// op=gotopage.
			return this.Request.CurrentExecutionFilePath + "?" + util.GetAppNameRequestParamString() + "&op=gotopage";
		}

		/// <summary>
		/// Trata comandos executados no DataGrid.
		/// NOTA: (Esse código é quase um copy-paste do código que existe lá na classe WebCalendar no pacote GoldenControles)
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void dgNewsListing_ItemCommand(object source, DataGridCommandEventArgs e)
		{
			try
			{
				// Parsed before the switch, so a command from a source that is not a LinkButton,
				// or one with a non-numeric argument, throws and is reported through
				// HandleException.
				long lNewsId = long.Parse(((LinkButton)e.CommandSource).CommandArgument);
 
				// Lower-casing lets Edit or EDIT match; any other name falls through without
				// raising an event.
				switch(e.CommandName.ToLower()){
					case NewsListing.EDIT_COMMAND_NAME:
						this.RaiseOnEditRecordClick(lNewsId);
						break;
					case NewsListing.DELETE_COMMAND_NAME:
						this.RaiseOnDeleteRecordClick(lNewsId);
						break;
				}
			}
			catch(Exception ex) {this.HandleException(ex, "Não foi possível efetuar a operação '" + e.CommandName + "'.");}
		}
		#endregion

		private void SetVisibility(WebControl objControl, bool bVisible){
			objControl.Visible = bVisible;
		}
		#endregion

		#region Métodos de evento... 
		private void RaiseOnEditRecordClick(long lNewsId){
			RecordEventArgs objEventArgs = new RecordEventArgs();
			// The id is turned back into text because RecordKey is a string.
			objEventArgs.RecordKey = lNewsId.ToString();
			this.OnEditRecordClick(objEventArgs);
		}

		private void RaiseOnDeleteRecordClick(long lNewsId){
			RecordEventArgs objEventArgs = new RecordEventArgs();
			objEventArgs.RecordKey = lNewsId.ToString();
			this.OnDeleteRecordClick(objEventArgs);
		}
		#endregion
	}
}
