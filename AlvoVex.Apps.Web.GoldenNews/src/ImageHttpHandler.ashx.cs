/*
 * Streams one news image as the HTTP response. It needs the imagekey and newsid query parameters
 * and writes nothing when either is missing. With edit=1 the image comes from the news that
 * WebUtil holds for editing; otherwise it comes from the saved news through the application. The
 * content type is looked up from the image's upper-cased extension. The bytes come from GetData
 * with the requested width and height.
 */
using System;
using System.Web;
using System.Web.SessionState;
using AlvoVex.Common;
using AlvoVex.GoldenNews;
using AlvoVex.GoldenPortal.Util;
using Util = AlvoVex.GoldenPortal.Util.Util;
using AlvoVex.GoldenPortal.Connected;

namespace AlvoVex.Apps.Web.GoldenNews
{
	/// <summary>
	/// Descrição resumida de ImageHttpHandler.
	/// </summary>
	public class ImageHttpHandler : System.Web.IHttpHandler, IReadOnlySessionState, IRequiresSessionState
	{
		public void ProcessRequest(HttpContext context) 
		{

			AlvoVex.GoldenNews.Image img = null;
			
			// The application is found through the connected application manager kept in session,
			// so the handler needs session access.
			ConnectedApplicationManager appMgr = (ConnectedApplicationManager) context.Session[ConnectedApplicationManager.SESSION_KEY]; 
			AlvoVex.Apps.Web.GoldenNews.Application app = (AlvoVex.Apps.Web.GoldenNews.Application) Util.GetApplication(typeof(AlvoVex.Apps.Web.GoldenNews.Application), appMgr);
			if(context.Request.Params["imagekey"] != null && context.Request.Params["newsid"] != null)
			{
				string imageKey = context.Request.Params["imagekey"];
				string newsIdStr = context.Request.Params["newsid"];
				long newsId = long.Parse(newsIdStr);

				// The editing path lets images of news that is not yet saved be served, using the
				// same news id the edit form works with.
				if(IsNewsEdition(context))
				{
					WebUtil util = new WebUtil(new System.Web.UI.Control(), app.Name, context);
					AlvoVex.GoldenNews.News news = util.GetEditingNews(newsId, app);
					img = news.GetImageByKey(imageKey);
				}
				else
				{
					img = app.GetImage(newsId, imageKey);
				}
				string extension = img.Extension.ToUpper();
				ContentTypeLoader loader = ContentTypeLoader.Instance;
				string contentType = loader.GetContentType(extension);
				context.Response.ContentType = contentType;

				// A missing width or height becomes 0, and that value is passed to GetData as is.
				int width = context.Request.Params["width"] != null ?Convert.ToInt32(context.Request.Params["width"]) : 0;
				int height = context.Request.Params["height"] != null ? Convert.ToInt32(context.Request.Params["height"]) : 0;

				context.Response.BinaryWrite(img.GetData(width, height));
			}
		}

		private bool IsNewsEdition(HttpContext context)
		{
			return context.Request.Params["edit"] == "1";
		}

		public bool IsReusable
		{
			get
			{
				return true;
			}
		}
	}
}
