/*
 * Tests the tasks web control and the login and index pages against a private copy of the shipped
 * LightBase tasks base. Each test instance copies the base into a folder of its own and points
 * GoldenTasksSettings at it by replacing its private settings table. It also copies the access
 * directory to a temp file and logs the admin into a ConnectedApplicationManager. The page
 * subclasses put that manager into their request's session at Init, then fill and click controls
 * from page events through WebPage. Dispose logs out and deletes both copies.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlvoVex.GoldenPortal.Connected;
using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenTasks;
using AlvoVex.GoldenTasks.DataAccess;
using AlvoVex.GoldenTasks.Web.UI;
using Xunit;

namespace AlvoVex.Tests
{
    /// <summary>
    /// The tasks (020): TasksWebControl and the index page over the LightBase data access, on a copy
    /// of the shipped tasks base under a server folder of its own, with the administrator logged in
    /// to the portal's session object.
    /// </summary>
    [Collection("LightBase")]
    public class TasksTests : IDisposable
    {
        /// <summary>
        /// LIGHTBASE_DATA is set by ScheduleSettings.Read when the assembly loads. The random
        /// subfolder name also serves as the "server" in the connection string, so each test reads
        /// and writes only its own base.
        /// </summary>
        readonly string data = Path.Combine(Environment.GetEnvironmentVariable("LIGHTBASE_DATA"), Guid.NewGuid().ToString("N"));
        readonly string directory = Path.Combine(Path.GetTempPath(), "ga-" + Guid.NewGuid().ToString("N") + ".xml");
        readonly ConnectedApplicationManager manager = new ConnectedApplicationManager();

        public TasksTests()
        {
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../web/App_Data/lightbase/localhost/goldentasks");
            // Only the top-level files of the shipped folder are copied.
            Directory.CreateDirectory(Path.Combine(data, "goldentasks"));
            foreach (string file in Directory.GetFiles(shipped))
                File.Copy(file, Path.Combine(data, "goldentasks", Path.GetFileName(file)));
            Hashtable settings = new Hashtable();
            settings["Provider"] = "LightBase";
            settings["ConnectionString"] = "server=" + Path.GetFileName(data) + ";user=goldentasks;password=goldentasks;udb=goldentasks;basename=tasks";
            // The whole settings table is replaced, not edited, so any earlier provider or
            // connection string is gone.
            typeof(GoldenTasksSettings).GetField("objGoldenTasksSettings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, settings);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "portal/GoldenAccess.xml"), directory);
            // The session ID "s1" matches the one WebPage.Session gives each request.
            manager.Login("admin", "admin", "127.0.0.1", directory, "s1");
        }

        public void Dispose()
        {
            manager.Logout();
            File.Delete(directory);
            // The recursive delete removes the copied base with its folder.
            Directory.Delete(data, true);
        }

        /// <summary>
        /// This reads the stored tasks straight from the data access, so assertions check what was
        /// saved rather than what the grid shows.
        /// </summary>
        static string[] Saved(string login)
        {
            using (IDataAccess access = DataAccessFactory.CreateDataAccess())
                return access.GetTasks(login).Tables["tasks"].Rows.Cast<DataRow>().Select(r => (string)r["description"]).OrderBy(d => d).ToArray();
        }

        /// <summary>
        /// The first DataGrid under the control is taken, then the link in the given row whose
        /// CommandName matches is clicked.
        /// </summary>
        static void Command(TasksWebControl tasks, int item, string command)
        {
            DataGrid grid = WebPage.Find<DataGrid>(tasks, g => true);
            WebPage.Click(WebPage.Find<LinkButton>(grid.Items[item], b => b.CommandName == command));
        }

        [Fact]
        public void ShowsOnlyTheUsersTasksAndSavesAddedChangedAndRemovedOnes()
        {
            TasksWebControl tasks = new TasksWebControl();
            string html = WebPage.Run(form => { WebPage.Session(manager); form.Controls.Add(tasks); }, page =>
            {
                ((TextBox)tasks.FindControl("txtDescription")).Text = "Comprar papel";
                WebPage.Click(tasks.FindControl("btnAdd"));
                Assert.Equal(new[] { "Agendar a reunião de equipe", "Comprar papel", "Revisar os pedidos de compra" }, Saved("ADMIN"));

                // The later assertions show that grid row 2 holds the added task and row 0 the
                // purchase-order review, an order different from Saved's sorted one.
                Command(tasks, 2, "Edit");
                WebPage.Find<TextBox>(WebPage.Find<DataGrid>(tasks, g => true).Items[2], t => true).Text = "Comprar papel A4";
                Command(tasks, 2, "Update");
                Assert.Contains("Comprar papel A4", Saved("ADMIN"));

                Command(tasks, 0, "Delete");
                Assert.Equal(new[] { "Agendar a reunião de equipe", "Comprar papel A4" }, Saved("ADMIN"));
                // The other user's task is neither shown nor touched.
                Assert.Equal(new[] { "Enviar o relatório mensal" }, Saved("MARIA"));
            });
            Assert.Contains("Comprar papel A4", html);
            Assert.DoesNotContain("Enviar o relatório mensal", html);
        }

        class Login : global::GoldenTasks.Login
        {
            readonly string password;
            readonly short button;
            /// <summary>
            /// button is the TabIndex of the image button clicked: 3 by default, 4 in the
            /// change-password test.
            /// </summary>
            public Login(TasksTests test, string password, short button = 3) { this.password = password; this.button = button; EnableEventValidation = false; lgcLogin = new LoginControl(); Init += delegate { WebPage.Session(test.manager); }; }
            protected override void OnInit(EventArgs e) { HtmlForm form = new HtmlForm(); Controls.Add(form); form.Controls.Add(lgcLogin); base.OnInit(e); }
            protected override void OnLoadComplete(EventArgs e)
            {
                base.OnLoadComplete(e);
                // Finding a control builds lgcLogin's children, so the boxes and buttons below
                // exist.
                lgcLogin.FindControl("-");
                // The login and password boxes are found by their TabIndex, 1 and 2.
                WebPage.Find<TextBox>(lgcLogin, t => t.TabIndex == 1).Text = "admin";
                WebPage.Find<TextBox>(lgcLogin, t => t.TabIndex == 2).Text = password;
                WebPage.Click(WebPage.Find<ImageButton>(lgcLogin, b => b.TabIndex == button));
            }
        }

        void LoggedOutWithTheDirectoryInAppData()
        {
            // The portal starts logged out, and the access directory is copied to
            // App_Data/GoldenAccess.xml under the output folder, overwriting an earlier copy.
            manager.Logout();
            string app = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
            Directory.CreateDirectory(app);
            File.Copy(directory, Path.Combine(app, "GoldenAccess.xml"), true);
        }

        [Fact]
        public void LoginGoesToTheTaskListAndAWrongPasswordShowsTheMessage()
        {
            LoggedOutWithTheDirectoryInAppData();
            Login wrong = new Login(this, "wrong");
            Assert.Contains("Login ou senha inválidos.", WebPage.Run(wrong));
            // A failed login renders the message and sets no redirect.
            Assert.Null(wrong.Response.RedirectLocation);
            Login right = new Login(this, "admin");
            WebPage.Run(right);
            Assert.EndsWith("/Index.aspx", right.Response.RedirectLocation);
            // A right password redirects to Index.aspx and leaves the manager with a logged-in
            // user.
            Assert.True(manager.HasUserLogged);
        }

        [Fact]
        public void TheChangePasswordButtonLogsInFirstAndOpensTheChangeFormOnlyForTheRightPassword()
        {
            LoggedOutWithTheDirectoryInAppData();
            string wrong = WebPage.Run(new Login(this, "wrong", 4));
            Assert.Contains("Login ou senha inválidos.", wrong);
            // "_NewPassword" appears in the page only when the right password is given, so its
            // absence shows the change form stayed closed.
            Assert.DoesNotContain("_NewPassword", wrong);
            Assert.Contains("_NewPassword", WebPage.Run(new Login(this, "admin", 4)));
            Assert.True(manager.HasUserLogged);
        }

        class Index : IndexPage
        {
            /// <summary>
            /// A fresh LinkButton stands in for the markup's logout link so that it can be clicked
            /// at Load.
            /// </summary>
            public Index(TasksTests test) { lbtLogout = new LinkButton(); Init += delegate { WebPage.Session(test.manager); }; }
            protected override void OnLoad(EventArgs e) { base.OnLoad(e); WebPage.Click(lbtLogout); }
        }

        [Fact]
        public void LogoutEndsThePortalLoginAndGoesToTheLoginPage()
        {
            Index page = new Index(this);
            WebPage.Run(page);
            // The click logs the manager out and redirects to Login.aspx.
            Assert.False(manager.HasUserLogged);
            Assert.EndsWith("/Login.aspx", page.Response.RedirectLocation);
        }
    }
}
