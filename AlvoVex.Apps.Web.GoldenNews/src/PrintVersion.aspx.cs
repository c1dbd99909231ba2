/*
 * Renders one news item as a printable page. OnInit calls LoadPortal, which builds the portal
 * component and attaches Page_Load to the Load event. Page_Load acts only when the request has
 * op=printversion and a non-empty appname. It then loads the news item by the id taken from the
 * request and hands it to FillControls, which copies its fields into the page's controls.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AlvoVex.GoldenPortal;
using AlvoVex.GoldenControls;
using AlvoVex.Common;

namespace AlvoVex.Apps.Web.GoldenNews
{
    public class PrintVersion : System.Web.UI.Page
    {
		protected AlvoVex.GoldenPortal.Portal portal;
		protected System.Web.UI.WebControls.Label lblHeadline;
		protected System.Web.UI.WebControls.Literal ltrText;
		protected System.Web.UI.WebControls.Label lblSource;
		protected System.Web.UI.WebControls.Label lblAuthor;
		protected System.Web.UI.WebControls.Label lblNewsDate;
		protected System.Web.UI.WebControls.Label lblSummary;
		protected System.Web.UI.WebControls.DataGrid dgRelatedNews;
		private System.ComponentModel.IContainer components;

        private WebUtil util;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // For any other op value, or none, the controls keep their markup defaults.
            if (Request["op"] == "printversion")
            {
                string appName = Request.Params["appname"];
                if (appName == null || appName == "")
                    return;

                // util must be set before FillControls runs, because FillControls reads it to get
                // the preview image formatter.
                util = new WebUtil(this, appName, Context);
                // The news item is read as the portal's connected user, so this relies on
                // LoadPortal having created the portal during OnInit.
                AlvoVex.GoldenNews.GoldenNews objGoldenNews = new AlvoVex.GoldenNews.GoldenNews(this.portal.ConnectedApplicationManager.User);
                long newsId = util.RetrieveNewsIdFromRequestParam();
                AlvoVex.GoldenNews.News news = objGoldenNews.GetNews(newsId);

                this.FillControls(news);                
            }
        }

        private void FillControls(AlvoVex.GoldenNews.News news)
        {
            this.lblHeadline.Text = news.Headline;
            // The formatted body goes into a Literal, so the formatter's output is written out as
            // markup.
            NewsTextFormatter formatter = new NewsTextFormatter(news, util.GetNewsPreviewImageFormatter());
            this.ltrText.Text = formatter.Format();
            this.lblSource.Text = news.Source;
            this.lblAuthor.Text = news.Author;
            // ToShortDateString follows the current thread culture.
            this.lblNewsDate.Text = news.NewsDate.ToShortDateString();
            this.lblSummary.Text = news.Summary;
        }

        #region Web Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //

            LoadPortal();
            base.OnInit(e);
        }

        /// <summary>
        /// Inicializa o componente Portal da página.
        /// </summary>
        private void LoadPortal()
        {
            this.components = new System.ComponentModel.Container();
            this.portal = new AlvoVex.GoldenPortal.Portal(this.components);
            this.portal.AllowAnonymousUser = false;
            this.portal.ApplicationRegion = "";
            this.portal.Description = "Portal para Carga da Notícia Impressa";
            this.portal.PortalName = "Portal";
            // Binds the portal to this page instance.
            this.portal.WebForm = ((System.Web.UI.Page)(this));

            // Page_Load runs only because it is subscribed to the Load event here.
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
