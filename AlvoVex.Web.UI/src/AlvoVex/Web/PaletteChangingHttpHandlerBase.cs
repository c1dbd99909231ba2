#region namespaces

using System;
using System.IO;
using System.Web;
using System.Reflection;

using AlvoVex.Drawing;
using AlvoVex.Common;

#endregion

namespace AlvoVex.Web
{
    /// <summary>
    /// Serves an embedded GIF or CSS resource named by the "src" query value, recoloured with a
    /// gradient from color1 and color2. The overridable defaults fill in whichever colour is
    /// missing.
    /// </summary>
    public class PaletteChangingHttpHandlerBase : IHttpHandler
    {

        #region ctor

        public PaletteChangingHttpHandlerBase()
        {

        }

        #endregion

        #region implementation

        public void ProcessRequest(HttpContext context)
        {

            Gif gif = null;
            Palette pal = null;

            try
            {

                // Grab the file name from the querystring
                string sFile = context.Request.Params["src"];
                string sFirstColor = context.Request.Params["color1"];
                string sLastColor = context.Request.Params["color2"];

                // Any failure, including a missing src, ends in the empty catch below. A name with
                // no dot or a leading dot also gets an empty response.
                int iIndex = sFile.LastIndexOf(".");
                if (iIndex > 0)
                {
                    // Get reference to the application assembly
                    Assembly objApplicationAssembly = GetApplicationAssembly();

                    string sExt = sFile.Substring(iIndex + 1).ToLower();
                    string sResourceBase = "";

                    // Change the palette of the image and store the stream in response,
                    // with correct content type.  Nb. only supports .gif images and .css
                    // template files no video cards!!!
                    if (sFirstColor == null)
                        sFirstColor = GetFirstColor();

                    if (sLastColor == null)
                        sLastColor = GetLastColor();

                    switch (sExt)
                    {
                        case "gif":

                            // The resource name is prefix plus src, e.g. "App.Images." +
                            // "logo.gif" gives "App.Images.logo.gif".
                            sResourceBase = GetApplicationImageResourcePath() + sFile;

                            using (Stream strmImage = ResourceRetriever.GetStreamResource(objApplicationAssembly, sResourceBase))
                            using (System.Drawing.Image imgSource = System.Drawing.Image.FromStream(strmImage))
                            {
                                context.Response.ContentType = "image/gif";
                                gif = new Gif(imgSource, sFirstColor, sLastColor, 16);
                                using (System.Drawing.Image img = gif.RedefinePalette())
                                {
                                    // The image is written back in its own raw format.
                                    img.Save(context.Response.OutputStream, img.RawFormat);
                                }
                                context.Response.Flush();
                            }

                            break;

                        case "css":

                            sResourceBase = GetApplicationTextResourcePath() + sFile;

                            string sCSS = ResourceRetriever.GetTextResource(objApplicationAssembly, sResourceBase);
                            pal = new Palette(16, sFirstColor, sLastColor);
                            string[] sColors = pal.Build();
                            for (int i = 0; i < sColors.Length; i++)
                            {
                                // You can replace colour placeholders with an identifier you choose
                                sCSS = sCSS.Replace("<!color" + i + "!>", "#" + sColors[i]);

                            }
                            context.Response.ContentType = "text/css";
                            context.Response.Write(sCSS);

                            break;
                    }
                }

            }
            catch (Exception)
            {
            }

        }

        #endregion

        #region properties

        /// <summary>
        /// One instance serves many requests, so ProcessRequest keeps its state in locals only.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region overrideable stuff

        /// <summary>
        /// Override to return a reference to the application assembly holding the resources
        /// </summary>
        /// <returns></returns>
        protected virtual Assembly GetApplicationAssembly()
        {
            // This returns the assembly holding this base class, not a derived handler's assembly,
            // so a handler whose resources live elsewhere must override it.
            return Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// Override to supply the path of image resources
        /// </summary>
        /// <returns></returns>
        protected virtual string GetApplicationImageResourcePath()
        {
            return "";
        }

        /// <summary>
        /// Override to supply the path of text resources - it will be base path in case multiple templates are available
        /// </summary>
        /// <returns></returns>
        protected virtual string GetApplicationTextResourcePath()
        {
            return "";
        }


        /// <summary>
        /// Returns the default colour of the palette
        /// </summary>
        /// <returns></returns>
        protected virtual string GetFirstColor()
        {
            return "0000FF";
        }

        /// <summary>
        /// Returns the default end colour for the palette
        /// </summary>
        /// <returns></returns>
        protected virtual string GetLastColor()
        {
            return "FFFFFF";
        }


        #endregion

    }
}
