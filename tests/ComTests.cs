/*
 * Tests the document and workflow web fronts without a web server. Request feeds the ASP.NET
 * runtime a page, query, optional body and content type, and collects what the response writes.
 * Context wraps a Request in an HttpContext with an in-process session, optionally holding a
 * ConnectedApplicationManager under "PORTAL", and makes it current; Dispose clears it again. The
 * region-control tests subclass the controls to reach their protected init and load steps. The
 * other tests run the Index pages through Process, and ConnectedApplicationManager's request and
 * response translation through GoldenRequest and Flush.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using AlvoVex.GoldenPortal.Connected;
using AlvoVex.GoldenPortal.Web.UI;
using Xunit;
using GD = AlvoVex.Apps.Web.GoldenDoc.Web.UI;
using GT = AlvoVex.Apps.Web.GoldenTrack.Web.UI;

namespace AlvoVex.Tests
{
    /// <summary>
    /// The document (007) and workflow (009) fronts: their region controls, their Index pages and the
    /// portal's translation between HTTP and Golden requests and responses.
    /// </summary>
    [Collection("HttpContext")]
    public class ComTests : IDisposable
    {
        /// <summary>A request to this site, with an optional body; the response body is written to Output.</summary>
        private class Request : SimpleWorkerRequest
        {
            /// <summary>
            /// The same writer passed to the base constructor, so the response body lands here.
            /// </summary>
            public readonly StringWriter Output;
            private readonly string sContentType;
            private readonly byte[] btBody;

            /// <summary>
            /// Chains to the private constructor so a single StringWriter can be both handed to the
            /// base and kept in Output.
            /// </summary>
            public Request(string sPage, string sQuery, string sContentType = null, byte[] btBody = null) : this(sPage, sQuery, sContentType, btBody, new StringWriter()) { }

            private Request(string sPage, string sQuery, string sContentType, byte[] btBody, StringWriter objOutput)
                : base("/", AppDomain.CurrentDomain.BaseDirectory, sPage, sQuery, objOutput)
            {
                Output = objOutput;
                this.sContentType = sContentType;
                this.btBody = btBody;
            }

            /// <summary>
            /// Maps a virtual path under the application root: "/goldendoc/x" becomes
            /// BaseDirectory/goldendoc/x.
            /// </summary>
            public override string MapPath(string sPath) { return Path.Combine(GetAppPathTranslated(), sPath.TrimStart('/')); }
            /// <summary>
            /// Any body, even an empty array, makes the request a POST.
            /// </summary>
            public override string GetHttpVerbName() { return btBody == null ? "GET" : "POST"; }
            public override byte[] GetPreloadedEntityBody() { return btBody; }
            /// <summary>
            /// The whole body comes from GetPreloadedEntityBody, so the runtime reads nothing more
            /// from the request.
            /// </summary>
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }

            public override string GetKnownRequestHeader(int index)
            {
                // Content type and length come from the test. A GET has neither.
                if (index == HeaderContentType) return sContentType;
                if (index == HeaderContentLength) return btBody == null ? null : btBody.Length.ToString();
                return base.GetKnownRequestHeader(index);
            }
        }

        static ComTests()
        {
            // What a host sets up: the site's virtual and physical roots.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // The static constructor runs before any test builds an HttpContext, so the runtime
            // already has these roots when it needs them.
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>The request's context, current, with a session that holds a portal when bPortal is set.</summary>
        private static HttpContext Context(Request objRequest, bool bPortal)
        {
            HttpContext objContext = new HttpContext(objRequest);
            // A new, writable, in-process session with id "s" and a 20-minute timeout, so pages
            // that read Session work.
            SessionStateUtility.AddHttpSessionStateToContext(objContext, new HttpSessionStateContainer("s", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // The Index pages look for the portal under this key. Without it they report an
            // expired session.
            if (bPortal) objContext.Session["PORTAL"] = new ConnectedApplicationManager();
            // Code that reads HttpContext.Current sees this request until Dispose resets it.
            HttpContext.Current = objContext;
            return objContext;
        }

        public void Dispose()
        {
            HttpContext.Current = null;
        }

        private static string Process(Type objPageType, bool bPortal)
        {
            // Runs the page as a request for app/Index.aspx?appname=Docs. Flush pushes the
            // buffered output into the request's writer before it is read.
            Page objPage = (Page) Activator.CreateInstance(objPageType);
            Request objRequest = new Request("app/Index.aspx", "appname=Docs");
            HttpContext objContext = Context(objRequest, bPortal);
            objPage.ProcessRequest(objContext);
            objContext.Response.Flush();
            return objRequest.Output.ToString();
        }

        /// <summary>The control that a region control (GoldenDocControl, GoldenTrackControl) fills in.</summary>
        public interface IFrame
        {
            /// <summary>
            /// Exposes the frame's application name and its protected load step to the tests.
            /// </summary>
            string ApplicationName { get; }
            void Load();
        }

        public interface IRegionControl
        {
            IFrame Load(string sControlURL);
        }

        private class GDFrame : GD.Control, IFrame
        {
            /// <summary>
            /// Raises the protected load step from outside the control.
            /// </summary>
            public void Load() { OnLoad(EventArgs.Empty); }
        }

        private class GTFrame : GT.Control, IFrame
        {
            public void Load() { OnLoad(EventArgs.Empty); }
        }

        /// <summary>Puts the region control, holding its frame, in a region of a page, then loads it.</summary>
        private static void PutInRegion(UserControl objControl, System.Web.UI.Control objFrame, string sControlURL)
        {
            // The region carries the control URL, and the new Page gives the region control a page
            // to live in before its init and load run.
            GenericRegion objRegion = new GenericRegion();
            objRegion.ControlURL = sControlURL;
            new Page().Controls.Add(objRegion);
            objRegion.Controls.Add(objControl);
            // Strips the query: "~/goldendoc/GoldenDocControl.ascx?appname=Docs&op=list" becomes
            // "~/goldendoc/GoldenDocControl.ascx". The URL must contain '?', or Substring is given
            // -1 and throws.
            objControl.AppRelativeVirtualPath = sControlURL.Substring(0, sControlURL.IndexOf('?'));
            objControl.Controls.Add(objFrame);
        }

        private class GDControl : GD.GoldenDocControl, IRegionControl
        {
            public IFrame Load(string sControlURL)
            {
                // Assigned before init and load, so the region control fills in this frame rather
                // than one of its own.
                objGDControl = new GDFrame();
                PutInRegion(this, objGDControl, sControlURL);
                OnInit(EventArgs.Empty);
                OnLoad(EventArgs.Empty);
                return (IFrame) objGDControl;
            }
        }

        private class GTControl : GT.GoldenTrackControl, IRegionControl
        {
            public IFrame Load(string sControlURL)
            {
                objGTControl = new GTFrame();
                PutInRegion(this, objGTControl, sControlURL);
                // Init comes before load, in the order the page life cycle would run them.
                OnInit(EventArgs.Empty);
                OnLoad(EventArgs.Empty);
                return (IFrame) objGTControl;
            }
        }

        [Theory]
        [InlineData(typeof(GDControl), "goldendoc/GoldenDocControl.ascx", "GoldenDoc")]
        [InlineData(typeof(GTControl), "goldentrack/GoldenTrackControl.ascx", "GoldenTrack")]
        public void RegionControlFramesIndexWithTheRegionParametersAndWantsAnApplication(Type objType, string sControl, string sName)
        {
            // A current context without a portal is enough for the region controls.
            Context(new Request("Index.aspx", ""), false);
            // The appname and op parameters of the region URL are expected to pass to the frame.
            IFrame objFrame = ((IRegionControl) Activator.CreateInstance(objType)).Load("~/" + sControl + "?appname=Docs&op=list");
            Assert.Equal("Docs", objFrame.ApplicationName);
            objFrame.Load();
            StringWriter objOutput = new StringWriter();
            ((System.Web.UI.Control) objFrame).RenderControl(new HtmlTextWriter(objOutput));
            // The frame renders an iframe onto the front's own Index.aspx with the region's query,
            // with & encoded as &amp; in the attribute.
            Assert.Equal("<iframe frameborder=0 width=100% height=100% src=\"/" + sControl.Split('/')[0] + "/Index.aspx?appname=Docs&amp;op=list\"></iframe>", objOutput.ToString());

            // Without appname, loading fails with a plain Exception naming the front.
            Exception objError = Assert.Throws<Exception>(() => ((IRegionControl) Activator.CreateInstance(objType)).Load("~/" + sControl + "?op=list"));
            Assert.Equal("Informe a aplicação do " + sName + ".", objError.Message);
        }

        [Theory]
        [InlineData(typeof(GD.gdindex), "GoldenDoc")]
        [InlineData(typeof(GT.gtindex), "GoldenTrack")]
        public void IndexSendsThePortalTheExpiredSessionOrTheApplicationsError(Type objPageType, string sName)
        {
            // Without a portal in the session, the page answers with a script that sends the
            // parent window to the portal's Index.aspx, passing a URL-encoded message.
            Assert.StartsWith("<html><body><script language=\"Javascript\"> window.parent.location = '/Index.aspx?exception_message=A+sess%e3o+expirou",
                Process(objPageType, false));
            // With a portal, the application is created: here that stops at its COM class.
            Assert.Contains("/Index.aspx?exception_message=Exce%e7%e3o+do+" + sName + "%3a+", Process(objPageType, true));
        }

        private static global::Golden.Request GoldenRequest(string sContentType, string sBody)
        {
            // Every request carries the query appname=Docs&op=list. A null body makes a GET, and
            // any other body is sent as UTF-8.
            Request objRequest = new Request("goldendoc/Index.aspx", "appname=Docs&op=list", sContentType, sBody == null ? null : Encoding.UTF8.GetBytes(sBody));
            return new ConnectedApplicationManager().GetGoldenRequest(Context(objRequest, false).Request);
        }

        [Fact]
        public void GetGoldenRequestTakesTheQueryAndTheFormOrMultipartBody()
        {
            global::Golden.Request objGet = GoldenRequest(null, null);
            Assert.Equal("GET", objGet.LBRequest.Method);
            Assert.Equal("list", objGet["op"]);

            global::Golden.Request objForm = GoldenRequest("application/x-www-form-urlencoded", "nome=Jo%C3%A3o+Silva&op=save");
            Assert.Equal("POST", objForm.LBRequest.Method);
            Assert.Equal("Docs", objForm["appname"]);
            Assert.Equal("João Silva", objForm["nome"]);
            // A name found in both the query and the form gets both values, query first, joined by
            // ", ".
            Assert.Equal("list, save", objForm["op"]);
            // A charset parameter on the content type still lets the form be read.
            Assert.Equal("João Silva", GoldenRequest("application/x-www-form-urlencoded; charset=UTF-8", "nome=Jo%C3%A3o+Silva")["nome"]);

            global::Golden.Request objMultipart = GoldenRequest("multipart/form-data; boundary=XX",
                "--XX\r\nContent-Disposition: form-data; name=\"titulo\"\r\n\r\nAta\r\n" +
                "--XX\r\nContent-Disposition: form-data; name=\"arquivo\"; filename=\"ata.txt\"\r\nContent-Type: text/plain\r\n\r\nabc\r\n--XX--\r\n");
            // A plain multipart field gives its text, a file field gives its file name, and the
            // query values remain.
            Assert.Equal("Ata", objMultipart["titulo"]);
            Assert.Equal("ata.txt", objMultipart["arquivo"]);
            Assert.Equal("Docs", objMultipart["appname"]);
        }

        private static string Flush(global::Golden.Response objResponse, out HttpResponse objHTTPResponse)
        {
            Request objRequest = new Request("goldendoc/Index.aspx", "");
            objHTTPResponse = Context(objRequest, false).Response;
            // Written first, so each case shows whether the Golden response replaces or follows
            // earlier output.
            objHTTPResponse.Write("before");
            new ConnectedApplicationManager().FlushGoldenResponse(objResponse, objHTTPResponse);
            objHTTPResponse.Flush();
            return objRequest.Output.ToString();
        }

        [Fact]
        public void FlushGoldenResponseSendsBinaryContentARedirectOrTheHtml()
        {
            HttpResponse objHTTPResponse;
            global::Golden.Response objBinary = new global::Golden.ResponseClass();
            objBinary.BinaryBuffer = Encoding.ASCII.GetBytes("GIF89a");
            objBinary.ContentType = "image/gif";
            // Binary content replaces the earlier output entirely and carries its content type
            // over.
            Assert.Equal("GIF89a", Flush(objBinary, out objHTTPResponse));
            Assert.Equal("image/gif", objHTTPResponse.ContentType);

            global::Golden.Response objRedirect = new global::Golden.ResponseClass();
            objRedirect.RedirectUrl = "/goldendoc/Index.aspx?op=list";
            Flush(objRedirect, out objHTTPResponse);
            // A redirect becomes a 302 with the given location.
            Assert.Equal(302, objHTTPResponse.StatusCode);
            Assert.Equal("/goldendoc/Index.aspx?op=list", objHTTPResponse.RedirectLocation);

            global::Golden.Response objHtml = new global::Golden.ResponseClass();
            objHtml.WriteLine("<b>ok</b>");
            // HTML is appended after the earlier output, ending with the \r\n that WriteLine adds.
            Assert.Equal("before<b>ok</b>\r\n", Flush(objHtml, out objHTTPResponse));
        }
    }
}
