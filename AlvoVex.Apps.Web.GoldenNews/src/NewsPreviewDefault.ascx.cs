/*
 * Renders one news item for preview. DataBind copies the News fields into labels, formats the body
 * with NewsTextFormatter, sets the print and send-mail links and binds the news context ids to
 * dgRelatedNews. Each context row asks the Application for related news and binds a nested
 * repeater, or hides itself when the list is empty. The Back link forwards to the base OnBack.
 */
namespace AlvoVex.Apps.Web.GoldenNews
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;

	using AlvoVex.GoldenNews;

	public class NewsPreviewDefault : NewsPreviewBase
	{
		#region Declaração dos controles.
		protected System.Web.UI.WebControls.Label lblNewsHeadline;
		protected System.Web.UI.WebControls.Label lblNewsSummary;
		protected System.Web.UI.WebControls.Literal ltrNewsText; 
		protected System.Web.UI.WebControls.Label lblSource;
		protected System.Web.UI.WebControls.Label lblAuthor;
		protected System.Web.UI.WebControls.Label lblNewsDate;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.DataGrid dgRelatedNews;
		protected System.Web.UI.WebControls.HyperLink lnkPrint;
		protected System.Web.UI.WebControls.LinkButton lbtBack;
		protected System.Web.UI.WebControls.Panel pnlSendEmailInfo;
		protected System.Web.UI.WebControls.TextBox txtSendEmailTo;
		protected System.Web.UI.WebControls.TextBox txtSendEMailFrom;
		protected System.Web.UI.WebControls.HyperLink lnkShowSendEmail;
		#endregion

		private WebUtil util;

		private void Page_Load(object sender, System.EventArgs e)
		{	
			// DataBind uses util, so DataBind must run after Load has created it.
			this.util = new WebUtil(this, this.AppName, this.Context);
		}

      #region Métodos e propriedades privados

      /// <summary>
      /// Id da notícia que está sendo exibida.
      /// </summary>
      public long NewsId
      {
         // With no value stored, Convert.ToInt64(null) yields 0.
         get { return Convert.ToInt64(ViewState["NewsId"]); }
         set { ViewState["NewsId"] = value; }
      }
      #endregion

      #region Métodos e propriedades públicos.
		/// <summary>
		/// Exibe o o preview da notícia.
		/// </summary>
		public override void DataBind(){
			try
			{
            // Stored first because dgRelatedNews_ItemDataBound, which the grid binding below
            // triggers, reads NewsId.
            this.NewsId = this.News.Id;
				lblNewsHeadline.Text = News.Headline;
				lblNewsSummary.Text = News.Summary;
				
				// The body comes from NewsTextFormatter with WebUtil's preview image formatter and
				// goes into a Literal, so its output is rendered without further encoding.
				NewsTextFormatter objFormatter = new NewsTextFormatter(News, util.GetNewsPreviewImageFormatter());
				ltrNewsText.Text = objFormatter.Format();
				
				lblSource.Text = News.Source;
				lblAuthor.Text = News.Author;
				lblNewsDate.Text = News.NewsDate.ToShortDateString();
				
				// Each context entry must be a boxed long, because row binding unboxes DataItem as
				// long.
				dgRelatedNews.DataSource = News.Contexts;
				dgRelatedNews.DataBind();
					
				this.lnkPrint.NavigateUrl = this.util.CreateNewsPrintVersionQueryString(News.Id);
				this.lnkShowSendEmail.NavigateUrl = this.util.CreateSendMailQueryString(News.Id);
			}
			catch(Exception ex) { HandleException(ex,"Ocorreu um erro ao preparar a notícia para exibição."); }
		}
		#endregion

		#region Métodos de controle de evento.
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
			this.lbtBack.Click += new EventHandler(this.lbtBack_Click);
			this.dgRelatedNews.ItemDataBound += new DataGridItemEventHandler(this.dgRelatedNews_ItemDataBound);

			// Controles do Infra-código
			this.Load += new EventHandler(this.Page_Load);
		}
		#endregion

		private void lbtBack_Click(object sender, EventArgs e)
		{
			BackEventArgs objEventArgs = new BackEventArgs();
			// Sends empty args; the base OnBack adds the listing page index from the request when
			// one is present.
			this.OnBack(objEventArgs);
		}

		private void dgRelatedNews_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if ((e.Item.ItemType == ListItemType.Item)||(e.Item.ItemType == ListItemType.AlternatingItem))
			{
				try
				{
					long lContextId = (long)e.Item.DataItem;
					// Passes the displayed news id along with the context id; an empty result
					// hides the row.
					System.Collections.ICollection objRelatedCollection = this.Application.GetRelatedNews(lContextId, this.NewsId);
					
					if (objRelatedCollection.Count > 0){
						Repeater objRepeater = (Repeater)e.Item.FindControl("rptRelatedNews");
						// Attached before the repeater's DataBind so the handler fires for each
						// related item.
						objRepeater.ItemDataBound +=new RepeaterItemEventHandler(rptRelatedNews_ItemDataBound);

						Label objlblDescription = (Label)e.Item.FindControl("lblContextDescription");
						// The context description is HTML-encoded before display.
						objlblDescription.Text = HttpUtility.HtmlEncode(this.Application.GetContext(lContextId).Description);

						objRepeater.DataSource = objRelatedCollection;
						objRepeater.DataBind();
					} else {
						e.Item.Visible = false;
					}
				}
				catch(Exception ex) {this.HandleException(ex, "Erro preparar a lista de notícias relacionadas para exibição");}
			}
		}

		private void rptRelatedNews_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if ((e.Item.ItemType == ListItemType.Item)||(e.Item.ItemType == ListItemType.AlternatingItem))
			{
				News objNews =(News)e.Item.DataItem;
				HyperLink objHyperLink = (HyperLink)e.Item.FindControl("lnkRelatedNews");
				objHyperLink.Text = objNews.Headline + " - " + objNews.NewsDate.ToShortDateString();
				// Example: AppName news and id 7 give the current path followed by
				// ?appname=news&op=gotonews&id=7.
				objHyperLink.NavigateUrl = this.Request.CurrentExecutionFilePath + "?" + "appname=" + this.AppName + "&op=gotonews&id=" + objNews.Id;
			}
		}
	   #endregion
	}
}
