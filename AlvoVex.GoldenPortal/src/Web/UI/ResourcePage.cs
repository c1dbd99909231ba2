/*
 * Serves embedded GIF and CSS resources much as ResourceHttpHandlerBase does, but calls the Golden
 * COM objects itself instead of going through ResourceLoader. The request values src, color1 and
 * color2 select the resource and its colors. The virtual methods supply the assembly, the resource
 * namespaces and the default colors. Both COM objects are released in the finally block however
 * the request ends.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Golden;
using Resources = AlvoVex.Common.ResourceRetriever;


namespace AlvoVex.GoldenPortal.Web.UI
{
	public class ResourcePage : System.Web.UI.Page {

		public ResourcePage() {
    	}

      private void Page_Load(object src, EventArgs e) {
          Golden.Gif objGif=null;
          Golden.Pallete objPallete=null;

          try {
             string sResource = Request.Params["src"];
             // Only a missing parameter counts as absent here; an empty value is passed on as it
             // is.
             string sColor1 = Request.Params["color1"];
             string sColor2 = Request.Params["color2"];
             int nPos = sResource.LastIndexOf(".");
    		   if (nPos>0) {
              Assembly   objConnectedApp = GetApplicationAssembly();

              string sExtension = sResource.Substring(nPos+1).ToLower();
              string sPath="";
    			switch (sExtension) {
    			case "gif" :
					sPath = GetApplicationImageResourcePath();
                  byte[] objGifContent =  Resources.GetBinaryResource(objConnectedApp, sPath+sResource);
    				Response.ContentType = "image/gif";

    				objGif = new GifClass ();
					System.Array objGifArray = objGifContent;
					// For GIFs, a missing color1 means both defaults are used, while color1
					// without color2 throws.
					if (sColor1==null) {
						objGifArray = objGif.RedefinePallete(ref objGifArray, GetFirstColor(), GetLastColor());
					} else {
						if (sColor2==null) {
							throw new Exception("A segunda cor não está definida. Está faltando o parâmetro de requisição \"color2\". ");
						}
						objGifArray = objGif.RedefinePallete(ref objGifArray, sColor1, sColor2);
					}
    				objGifContent = (byte[]) objGifArray;
    				Response.BinaryWrite(objGifContent);
                  break;
    			case "css" :
					sPath = GetApplicationTextResourcePath();
    				
              string sCssContent = Resources.GetTextResource(objConnectedApp, sPath+sResource);
    				objPallete = new PalleteClass ();
    				// Asks the palette for 16 items per color; the value is passed by ref, so the
    				// COM call may change it.
    				int nItemPerColor = 16;
					// For CSS, each missing color falls back to its own default independently.
					if (sColor1 == null) {
						sColor1 = GetFirstColor();
					}
					if (sColor2 == null) {
						sColor2 = GetLastColor();
					}
                  string sResult = objPallete.Build(ref nItemPerColor, sColor1, sColor2);
    				// Entry i of the semicolon-separated result replaces every <!colorN!>
    				// placeholder with N equal to i, prefixed with #; for example, if entry 2 is
    				// 336699, each <!color2!> becomes #336699.
    				string[] sResultArray = sResult.Split(';');
    				
    				// mapeando as cores da paleta
    				for (int i = sResultArray.GetLowerBound(0); i <= sResultArray.GetUpperBound(0); i++) {
    					string sColor = sResultArray[i];
    
    					sCssContent = sCssContent.Replace("<!color"+i+"!>", "#" + sColor);
    				}
    				Response.ContentType = "text/css";
    				Response.Write(sCssContent);
                  break;
         		default:
        				break;
          		}
          	}
         } finally {
         	// Releasing here frees the COM objects even when loading or recoloring throws.
         	if (objGif!=null) Marshal.ReleaseComObject(objGif);
         	if (objPallete!=null) Marshal.ReleaseComObject(objPallete);
    		}
      }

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
