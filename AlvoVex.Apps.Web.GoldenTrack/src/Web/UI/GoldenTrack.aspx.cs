/*
 * Runs an application hosted by the portal for each page request and writes its output back.
 * Page_Load takes the manager from Session["PORTAL"] and turns the HTTP request into a Golden
 * request. It initializes Util with the requested app name, runs the matching application and
 * flushes its response. If the session is missing or an error occurs, the output is replaced by a
 * script that sends the parent window to Index.aspx with a message. OnInit attaches Page_Load to
 * the Load event.
 */
namespace AlvoVex.Apps.Web.GoldenTrack.Web.UI {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Runtime.InteropServices;
    using System.Text;
    using AlvoVex.GoldenPortal.Connected;

    public class gtindex : Page {
        private void Page_Load (object sender, EventArgs e) {
            // Both encodings are set before anything is read or written, so form values and output
            // use the same single-byte charset.
            Response.ContentEncoding = Encoding.GetEncoding ("iso-8859-1");
            Request.ContentEncoding = Encoding.GetEncoding ("iso-8859-1");

            ConnectedApplicationManager manager = (ConnectedApplicationManager) Session ["PORTAL"];

            // With no manager in the session there is no application to run.
            if (manager == null) {
                Response.ClearContent ();
                Response.Write (ExceptionMessage ("A sessão expirou."));
                Response.End ();
                return;
            }

            Golden.Request request_in = manager.GetGoldenRequest (Request);
            Golden.Response response_out = new Golden.ResponseClass ();

            try {
                String appname = request_in ["appname"];

                // Util is initialized before Util.AppName resolves the name used to look up the
                // application.
                Util.Initialize (manager, appname);

                Application app = (Application) manager.GetApplication (Util.AppName (appname));
                app.Run (request_in, response_out, Page.Request.Path);

                manager.FlushGoldenResponse (response_out, Response);
            }
            catch (Exception exception) {
                // Response.End works by throwing ThreadAbortException, so returning here keeps a
                // normal end from being reported as an error.
                if (exception is System.Threading.ThreadAbortException) {
                    return;
                }

                Response.ClearContent ();
                Response.Write (ExceptionMessage ("Exceção do GoldenTrack: " + exception.Message));
                Response.End ();
            }
            finally {
                // The finally block releases both objects on every path after they are created,
                // including the error path.
                Marshal.ReleaseComObject (request_in);
                Marshal.ReleaseComObject (response_out);
            }
        }

        private String ExceptionMessage (String message) {
            StringBuilder output = new StringBuilder ();

            output.Append ("<html>");
            output.Append ("<body>");
            output.Append ("<script language=\"Javascript\">");

            // With ApplicationPath "/", this gives "/Index.aspx". With "/gt", it gives
            // "/gt/Index.aspx".
            String slashIfNeeded = Request.ApplicationPath.EndsWith ("/") ? "" : "/";
            output.Append (" window.parent.location = '");
            output.Append (Request.ApplicationPath);
            output.Append (slashIfNeeded);
            output.Append ("Index.aspx?exception_message=");
            // URL-encoding keeps spaces, accents and quotes in the message from breaking the query
            // string or the script literal.
            output.Append (Server.UrlEncode (message));
            output.Append ("';");

            output.Append ("</script>");
            output.Append ("</body>");
            output.Append ("</html>");

            return output.ToString ();
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the handler is attached before the page
        /// raises Load.
        /// </summary>
        override protected void OnInit (EventArgs e) {
            InitializeComponent ();
            base.OnInit (e);
        }

        private void InitializeComponent () {
            Load += new EventHandler (this.Page_Load);
        }
    }
}
