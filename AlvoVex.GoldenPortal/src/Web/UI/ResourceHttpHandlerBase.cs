/*
 * Serves an embedded GIF or CSS resource named by the src request value, recolored with two
 * colors. Those colors come from color1 and color2 or, when either is missing or empty, from
 * GetFirstColor and GetLastColor. The extension picks the resource path and the content type, and
 * ResourceLoader does the loading and recoloring. The protected virtual methods let a subclass
 * change the assembly, the resource namespaces and the default colors.
 */
using System;
using System.Reflection;
using System.Web;


namespace AlvoVex.GoldenPortal.Web.UI {

	public class ResourceHttpHandlerBase:IHttpHandler {
		public ResourceHttpHandlerBase () {
      }

      public void ProcessRequest (HttpContext context) {
         string sResource = context.Request.Params["src"];
         string sColor1 = "";
         if ((context.Request.Params["color1"]!=null)
            &&(context.Request.Params["color1"]!="")) {
            sColor1 = context.Request.Params["color1"];
         } else {
            sColor1 = GetFirstColor();
         }
         string sColor2 = "";
         if ((context.Request.Params["color2"]!=null)
            &&(context.Request.Params["color2"]!="")) {
            sColor2 = context.Request.Params["color2"];
         } else {
            sColor2 = GetLastColor();
         }
         // The extension is the text after the last dot, and a name with no dot or with only a
         // leading dot writes nothing. Example: src logo.GIF gives extension gif and resource
         // AlvoVex.GoldenPortal.resources.images.logo.GIF.
         int nPos = sResource.LastIndexOf(".");
         if (nPos>0) {
            Assembly   objConnectedApp = GetApplicationAssembly();

            string sExtension = sResource.Substring(nPos+1).ToLower();
            string sPath="";
            ResourceLoader objLoader = new ResourceLoader(objConnectedApp, sColor1, sColor2);
    		switch (sExtension) {
   			case "gif" :
					sPath = GetApplicationImageResourcePath();
          		   byte[] objGifContent =  objLoader.RetrieveGifResource(sPath+sResource);
					context.Response.ContentType = "image/gif";
					context.Response.BinaryWrite(objGifContent);
               break;
   			case "css" :
					sPath = GetApplicationTextResourcePath();
	      		   string sCssContent = objLoader.RetrieveStylesheetResource(sPath+sResource);
					context.Response.ContentType = "text/css";
					context.Response.Write(sCssContent);
               break;
      		// Any other extension produces an empty response.
      		default:
       			break;
				}
			}
      }

		#region IHttpHandler Members

		public bool IsReusable {
			get {
				// The handler keeps no per-request state in fields, so one instance can serve many
				// requests.
				return true;
			}
		}
		#endregion

		protected virtual Assembly GetApplicationAssembly() {
			return Assembly.GetExecutingAssembly();
		}

		protected virtual string GetApplicationImageResourcePath() {
			return "AlvoVex.GoldenPortal.resources.images.";
		}

		protected virtual string GetApplicationTextResourcePath() {
			return "AlvoVex.GoldenPortal.resources.";
		}
	
		protected virtual string GetFirstColor() {
			return "#0000FF";
		}

		protected virtual string GetLastColor() {
			return "#FFFFFF";
		}
	}
}
