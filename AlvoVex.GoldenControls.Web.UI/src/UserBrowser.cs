using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AlvoVex.GoldenControls.Web.UI
{
    /// <summary>
    /// Summary description for UserBrowser.
    /// </summary>
    public class UserBrowser
    {
        private HttpBrowserCapabilities bc = null;
        private HttpContext MyHttpContext = null;

        /// <summary>
        /// Returns the IP address of your client
        /// </summary>
        public string IP
        {
            get
            {
                // The X-Forwarded-For value is returned as sent and may list several
                // comma-separated addresses. It falls back to REMOTE_ADDR only when the header is
                // absent.
                if ( MyHttpContext.Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null )
                {
                    return MyHttpContext.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
                }
                return MyHttpContext.Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
        }

        /// <summary>
        /// Returns the Proxy Forwards. When there's no FORWARDED header the remote address is used.
        /// </summary>
        public string Proxy
        {
            get
            {
                // Returns the FORWARDED server variable as received. Without it, this gives the
                // same connecting address as IP's fallback.
                if (MyHttpContext.Request.ServerVariables["FORWARDED"] != null)
                {
                    return MyHttpContext.Request.ServerVariables["FORWARDED"].ToString();
                }
                return MyHttpContext.Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
        }

        /// <summary>
        /// Returns the user agent ID of your client
        /// </summary>
        public string Agent
        {
            get
            {
                // A request with no User-Agent header makes the server variable null, and an empty
                // string is returned then.
                return MyHttpContext.Request.ServerVariables["HTTP_USER_AGENT"] ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets the platform the browser is running on
        /// </summary>
        public string SO
        {
            get
            {
                return bc.Platform;
            }
        }

        /// <summary>
        /// Returns wether the browser supports a frames or not
        /// Some portions may require frames so this lets you allow or disallow people from viewing
        /// portions of your site if they can't use frames.
        /// </summary>
        public bool Frames
        {
            get
            {
                return bc.Frames;
            }
        }

        /// <summary>
        /// Returns wether the browser supports cookies or not
        /// </summary>
        public bool Cookies
        {
            get
            {
                return bc.Cookies;
            }
        }

        /// <summary>
        /// Returns wether the browser supports VBScript or not
        /// </summary>
        public bool VBScript
        {
            get
            {
                return bc.VBScript;
            }
        }

        /// <summary>
        /// Returns wether the browser supports JavaScript or not
        /// </summary>
        public bool JavaScript
        {
            get
            {
                return bc.JavaScript;
            }
        }

        /// <summary>
        /// Returns wether the browser supports HTML Tables or not
        /// </summary>
        public bool Tables
        {
            get
            {
                return bc.Tables;
            }
        }

        /// <summary>
        /// Returns true if the browser supports Java Applets; otherwise, false.
        /// </summary>
        public bool Applets
        {
            get
            {
                return bc.JavaApplets;
            }
        }

        /// <summary>
        ///	Returns true if the browser supports ActiveX; otherwise, false.
        /// </summary>
        public bool ActiveX
        {
            get
            {
                return bc.ActiveXControls;
            }
        }


        /// <summary>
        /// Load the object, and get browser capabilities.
        /// </summary>
        public UserBrowser(
            System.Web.HttpContext HttpContext)
        {
            // Both values are captured once, so the instance describes only the request of the
            // context passed in. A null context throws here.
            bc = HttpContext.Request.Browser;
            MyHttpContext = HttpContext;
        }
    }
}
