/*
 * Builds query-string URLs for the news portal's detail, print and e-mail pages, reads the news id
 * back from the request, supplies preconfigured image formatters, and caches the news item being
 * edited in the session. Each URL begins with the appname parameter, then op and id.
 */
using System;
using System.Web;
using System.Web.UI;

using System.Web.SessionState;
using AlvoVex.GoldenNews;

namespace AlvoVex.Apps.Web.GoldenNews
{
	public class WebUtil
	{
		private const string IMAGE_DOWNLOAD_URL = "~/goldennews/Image.ashx";
		public const string OP_REQUEST_PARAM_NAME = "op";
		public const string GOTO_NEWS_OPERATION = "gotonews";
		public const string GOTO_PAGE_OPERATION = "gotopage";
		public const string PRINTVERSION_OPERATION = "printversion";
		public const string SENDMAIL_OPERATION = "sendmail";
		
		public const string ID_REQUEST_PARAM_NAME = "id";
		public const string PAGE_REQUEST_PARAM_NAME = "page";
		public const string LISTING_PAGE_INDEX_ARG_NAME = "ListingPageIndex";
		
		public const int DEFAULT_THUMBNAIL_SIZE = 100;
		private const string EDITING_NEWS_SESSION_KEY = "EditingNews";

		private string newsPortalAppName;
		private Control control;
		private HttpContext context;
		

		public WebUtil(Control control, string newsPortalAppName, HttpContext context)
		{
			this.newsPortalAppName = newsPortalAppName;
			this.control= control;
			this.context = context;
			
		}

		
		public string CreateNewsPrintVersionQueryString( long newsId)
		{
			// E.g. newsId 7 gives <template dir>/PrintVersion.aspx?appname=X&op=printversion&id=7;
			// the page is expected beside the control.
			return control.TemplateSourceDirectory + "/PrintVersion.aspx?" + GetAppNameRequestParamString() + "&op=" + PRINTVERSION_OPERATION + "&" + ID_REQUEST_PARAM_NAME +"=" + newsId;
		}
		public string CreateSendMailQueryString( long newsId)
		{
			return control.TemplateSourceDirectory + "/SendEmail.aspx?" + GetAppNameRequestParamString() + "&op=" + SENDMAIL_OPERATION + "&" + ID_REQUEST_PARAM_NAME +"=" + newsId;
		}
		public string GetAppNameRequestParamString()
		{
		
			return "appname="  + newsPortalAppName;
		}
		
		
		public string CreateNewsDetailQueryString(long iNewsId, int iCurrentPageIndex)
		{
			// Targets the currently executing page rather than the template directory, and adds
			// the listing page index.
			return control.Page.Request.CurrentExecutionFilePath + "?" + GetAppNameRequestParamString() + "&op=" + GOTO_NEWS_OPERATION + "&" + ID_REQUEST_PARAM_NAME +"=" + iNewsId + "&" + PAGE_REQUEST_PARAM_NAME + "=" + iCurrentPageIndex ;
		}
		public long RetrieveNewsIdFromRequestParam()
		{
			// Throws if id is missing or not numeric; Params also searches form, cookies and
			// server variables.
			return long.Parse(control.Page.Request.Params[ID_REQUEST_PARAM_NAME]);
		}
		
		
		public INewsImageFormatter GetNewsPreviewImageFormatter()
		{
			// Preview images point at the image handler, resolved against this page.
			DefaultNewsImageFormatter imageFormatter = new DefaultNewsImageFormatter((control.Page).ResolveUrl(IMAGE_DOWNLOAD_URL));
			imageFormatter.ImageLabelCssClass = "gn_preview_image_label";
			imageFormatter.ImageCssClass = "gn_preview_image";
			imageFormatter.ImageMargin = 15;
			return imageFormatter;	
			
		}
		public INewsImageFormatter GetEmailImageFormatter()
		{
			// Takes no download URL, but the same CSS classes and margin as previews.
			EmailNewsImageFormatter imageFormatter = new EmailNewsImageFormatter();
			imageFormatter.ImageLabelCssClass = "gn_preview_image_label";
			imageFormatter.ImageCssClass = "gn_preview_image";
			imageFormatter.ImageMargin = 15;
			return imageFormatter;	

		}
		public News GetEditingNews(long iNewsId, Application application)  
		{
			// Only fills an empty slot: -1 creates a new news item, other ids load one; later
			// calls ignore iNewsId until ResetEditingNews.
			if(context.Session[EDITING_NEWS_SESSION_KEY] == null)
			{
				if(iNewsId == -1)
				{
					context.Session[EDITING_NEWS_SESSION_KEY] = application.CreateNews();
				}
				else
				{
					context.Session[EDITING_NEWS_SESSION_KEY] = application.GetNews(iNewsId);
				}
			}
			return (News)context.Session[EDITING_NEWS_SESSION_KEY];
		}
		public void ResetEditingNews() 
		{
			// Disposes the cached news when possible, then clears the slot so the next
			// GetEditingNews reloads.
			if(context.Session[EDITING_NEWS_SESSION_KEY] is IDisposable)
			{
				((IDisposable)context.Session[EDITING_NEWS_SESSION_KEY]).Dispose();
			}
			context.Session[EDITING_NEWS_SESSION_KEY] = null;

		}
	
		
	}
}
