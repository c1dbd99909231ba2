using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AlvoVex.Tests
{
    /// <summary>
    /// Runs controls through a whole page request in this process: the application settings that
    /// an ASP.NET host gives its domain, a request for the given query, and a page whose form holds
    /// what build adds; onLoad runs at the page's Load.
    /// </summary>
    public class WebPage : Page
    {
        Action<Control> build;
        Action<WebPage> onLoad;

        public WebPage()
        {
            AppRelativeVirtualPath = "~/examples/page.aspx";
            EnableEventValidation = false;
        }

        public static HttpContext Context(string query, TextWriter output = null)
        {
            AppDomain domain = AppDomain.CurrentDomain;
            if (domain.GetData(".appPath") == null)
            {
                domain.SetData(".appDomain", "*");
                domain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
                domain.SetData(".appVPath", "/");
                domain.SetData(".appId", "tests");
                domain.SetData(".domainId", "tests");
                domain.SetData(".hostingVirtualPath", "/");
                domain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
            }
            HttpContext.Current = new HttpContext(new PageRequest(query, output ?? new StringWriter()));
            return HttpContext.Current;
        }

        /// <summary>Gives the current request a session holding the portal's manager.</summary>
        public static void Session(object portal)
        {
            SessionStateItemCollection items = new SessionStateItemCollection();
            items["PORTAL"] = portal;
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("s1", items, new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        }

        public static string Run(Action<Control> build, Action<WebPage> onLoad = null, string query = "")
        {
            return Run(new WebPage { build = build, onLoad = onLoad }, query);
        }

        public static string Run(Page page, string query = "")
        {
            StringWriter output = new StringWriter();
            HttpContext context = Context(query, output);
            ((IHttpHandler)page).ProcessRequest(context);
            context.Response.Flush();
            return output.ToString();
        }

        public static string Render(Control control)
        {
            control.FindControl("-"); // builds the children, as a page does before rendering
            StringWriter output = new StringWriter();
            control.RenderControl(new HtmlTextWriter(output));
            return output.ToString();
        }

        public static void Click(Control button)
        {
            ((IPostBackEventHandler)button).RaisePostBackEvent(null);
        }

        /// <summary>Adds one panel per name, holding the text "[section name]"; gives back the names.</summary>
        public static string[] AddSections(Control form, params string[] names)
        {
            foreach (string name in names)
            {
                Panel section = new Panel { ID = name };
                section.Controls.Add(new LiteralControl("[section " + name + "]"));
                form.Controls.Add(section);
            }
            return names;
        }

        /// <summary>Those of texts that html holds.</summary>
        public static string[] Shown(string html, params string[] texts)
        {
            return Array.FindAll(texts, html.Contains);
        }

        /// <summary>The first control of type T below root that match accepts.</summary>
        public static T Find<T>(Control root, Func<T, bool> match) where T : Control
        {
            if (root is T && match((T)root))
                return (T)root;
            foreach (Control child in root.Controls)
            {
                T found = Find(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>A GET of /examples/page.aspx.</summary>
        class PageRequest : SimpleWorkerRequest
        {
            public PageRequest(string query, TextWriter output) : base("page.aspx", query, output) {}
            public override string GetUriPath() { return "/examples/page.aspx"; }
            public override string GetFilePath() { return "/examples/page.aspx"; }
            public override string GetPathInfo() { return ""; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            HtmlForm form = new HtmlForm { ID = "form" };
            Controls.Add(form);
            build(form);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (onLoad != null)
                onLoad(this);
        }
    }
}
