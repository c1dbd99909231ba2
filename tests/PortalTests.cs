/*
 * Tests login, password change, logout of connected applications, the group-based application menu
 * and resource recoloring. Each test runs against its own copy of the user directory. A new
 * instance copies the directory to a unique temp file, builds users and groups through an
 * administrator Management, and logs in through a ConnectedApplicationManager. Dispose then logs
 * out and deletes the copy, since xUnit creates one instance per test.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal;
using AlvoVex.GoldenPortal.Connected;
using AlvoVex.GoldenPortal.Exceptions;
using AlvoVex.GoldenPortal.Web.UI;
using Xunit;
using Applications = AlvoVex.GoldenPortal.Connected.Portal.Applications;
using MenuControl = AlvoVex.GoldenPortal.Web.UI.MenuControl;
using Portal = AlvoVex.GoldenPortal.Portal;

namespace AlvoVex.Tests
{
    /// <summary>The portal (018) over the user directory API (014) and the GoldenAccess stand-in, on a copy of the shipped directory.</summary>
    public class PortalTests : IDisposable
    {
        /// <summary>
        /// A unique name per instance, so tests never share or overwrite each other's directory.
        /// </summary>
        readonly string directory = Path.Combine(Path.GetTempPath(), "ga-" + Guid.NewGuid().ToString("N") + ".xml");
        readonly ConnectedApplicationManager manager = new ConnectedApplicationManager();

        public PortalTests()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "portal/GoldenAccess.xml"), directory);
        }

        public void Dispose()
        {
            // Logs out before deleting the copy, which also ends any connected applications.
            manager.Logout();
            File.Delete(directory);
        }

        Management AdminManagement()
        {
            // Opens a Management session as the administrator. Callers dispose it.
            Authentication authentication = new Authentication(directory);
            return new Management(authentication.Login("admin", "admin"));
        }

        void AddUser(Management management, string login, string password, bool changePassword, params string[] groups)
        {
            UserInfo user = new UserInfo();
            user.Login = login;
            user.Name = "Nome " + login;
            user.Password = password;
            user.ChangePassword = changePassword;
            // The group logins the new user joins.
            user.Groups.AddRange(groups);
            management.AddUser(user);
        }

        void AddGroup(Management management, string login, params int[] applicationIds)
        {
            GroupInfo group = new GroupInfo();
            group.Login = login;
            group.Name = "Grupo " + login;
            management.AddGroup(group);
            GiveApplications(management, login, applicationIds);
        }

        void GiveApplications(Management management, string login, params int[] applicationIds)
        {
            Hashtable fields = new Hashtable();
            // colintIdApplications holds the application ids the member may open in the portal
            // menu.
            fields["colintIdApplications"] = applicationIds;
            management.UpdateMemberExtraInfo(login, null, fields);
        }

        /// <summary>
        /// A connected application that records its logout and authenticates only administrators.
        /// </summary>
        class Connected : UniqueApplication
        {
            public bool LoggedOut;
            public override bool Logout() { LoggedOut = true; return true; }
            public override bool Authenticate(AlvoVex.GoldenAccess.User user, string clientIP) { return user.IsAdm; }
            public override string SessionId { get; set; }
        }

        [Fact]
        public void LoginAsTheShippedAdministratorAndAWrongPasswordIsRefused()
        {
            // A wrong password throws with a user-facing message and leaves nobody logged in.
            Exception refused = Assert.Throws<UserAccessDeniedException>(() => manager.Login("admin", "wrong", "127.0.0.1", directory, "s1"));
            Assert.Equal("Login ou senha inválidos.", refused.Message);
            Assert.False(manager.HasUserLogged);
            Assert.True(manager.Login("admin", "admin", "127.0.0.1", directory, "s1"));
            // The stored login comes back in uppercase.
            Assert.Equal("ADMIN", manager.User.Login);
            Assert.True(manager.User.IsAdm);
            using (Management management = AdminManagement())
            {
                AddUser(management, "ana", "x", false);
                UserInfo ana = management.GetUser("ana");
                ana.Disabled = true;
                management.UpdateUser(ana);
            }
            // A disabled account is refused with its own exception, distinct from the one for a
            // bad password.
            Assert.Throws<UserDisabledException>(() => manager.Login("ana", "x", "127.0.0.1", directory, "s2"));
        }

        [Fact]
        public void AUserLedToChangeThePasswordChangesItAndLogsInWithTheNewOne()
        {
            using (Management management = AdminManagement())
            {
                // Passing true requires this account to change its password after logging in.
                AddUser(management, "joao", "old", true);
            }
            manager.Login("joao", "old", "127.0.0.1", directory, "s1");
            Assert.True(manager.User.ChangePassword);
            // The current password must match, so a wrong one is refused.
            Assert.Throws<UserAccessDeniedException>(() => manager.ChangePassword("joao", "bad", "new", directory));
            manager.ChangePassword("joao", "old", "new", directory);
            // A successful change clears the flag on the logged-in user, and the old password
            // stops working.
            Assert.False(manager.User.ChangePassword);
            Assert.Throws<UserAccessDeniedException>(() => manager.Login("joao", "old", "127.0.0.1", directory, "s2"));
            manager.Login("joao", "new", "127.0.0.1", directory, "s2");
        }

        [Fact]
        public void LogoutLogsTheConnectedApplicationsOut()
        {
            manager.Login("admin", "admin", "127.0.0.1", directory, "s1");
            Connected application = new Connected();
            // Adding the application authenticates it with the logged-in user and gives it the
            // session id passed to Login.
            Assert.True(manager.AddApplication(application));
            Assert.Equal("s1", application.SessionId);
            // Applications are found by their type's full name.
            Assert.Same(application, manager.GetApplication(typeof(Connected).FullName));
            manager.Logout();
            Assert.True(application.LoggedOut);
            Assert.False(manager.HasUserLogged);
            // After logout, the application is no longer held by the manager.
            Assert.Throws<ApplicationNotFoundException>(() => manager.GetApplication(typeof(Connected).FullName));
        }

        [Fact]
        public void TheMenuHoldsExactlyTheApplicationsOfTheUsersGroups()
        {
            // The catalog path comes from Settings, relative to the base directory. It is written
            // fresh so the ids used below are known.
            string catalog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, new Settings().ApplicationCatalog);
            Directory.CreateDirectory(Path.GetDirectoryName(catalog));
            File.WriteAllText(catalog, "<applications><application id='1' name='A' url='~/a.ascx'/><application id='2' name='B' url='~/b.ascx' region='Top'/><application id='3' name='C' url='~/c.ascx'/></applications>");
            using (Management management = AdminManagement())
            {
                GiveApplications(management, "TODOS", 3);
                AddGroup(management, "VENDAS", 2);
                AddUser(management, "maria", "x", false, "VENDAS");
            }
            manager.Login("maria", "x", "127.0.0.1", directory, "s1");
            Portal portal = new Portal();
            MenuControl menu = new MenuControl();
            menu.ItemTemplate = new CompiledTemplateBuilder(item =>
            {
                Literal name = new Literal();
                // Each repeater item shows the application's Name in brackets, so the output order
                // can be matched.
                name.DataBinding += delegate { name.Text = "[" + DataBinder.Eval(((RepeaterItem)item).DataItem, "Name") + "]"; };
                item.Controls.Add(name);
            });
            string html = WebPage.Run(form =>
            {
                // The manager is handed to the page session inside the run, before the portal and
                // the menu are attached.
                WebPage.Session(manager);
                portal.WebForm = form.Page;
                menu.Portal = portal;
                form.Controls.Add(menu);
            });
            // Deleted right after rendering, before any assert can fail.
            File.Delete(catalog);
            Assert.Contains("[B][C]", html);
            Assert.DoesNotContain("[A]", html);
            Applications applications = portal.User.Applications;
            // Selecting by name returns the application with its URL and marks it selected. An
            // application outside the user's groups is not found.
            Assert.Equal("~/b.ascx", applications.SetSelectedApplication("B").URL);
            Assert.True(applications.GetApplication("B").Selected);
            Assert.Throws<ApplicationNotFoundException>(() => applications.SetSelectedApplication("A"));
        }

        [Fact]
        public void TheResourcesAreRecolouredFromTwoColours()
        {
            Assembly portal = typeof(ResourceLoader).Assembly;
            // The two colors, written with #, drive both the stylesheet and the GIF palette.
            ResourceLoader loader = new ResourceLoader(portal, "#203060", "#FFFFFF");
            string css = loader.RetrieveStylesheetResource("AlvoVex.GoldenPortal.resources.GoldenPortal.css");
            Assert.Contains("color: #203060;", css);
            // No "<!color" marker is left in the returned stylesheet.
            Assert.DoesNotContain("<!color", css);
            Bitmap gif = new Bitmap(new MemoryStream(loader.RetrieveGifResource("AlvoVex.GoldenPortal.resources.images.header.gif")));
            // The GIF palette runs from the first color at entry 0 to the second at entry 15.
            Assert.Equal(Color.FromArgb(0x20, 0x30, 0x60), gif.Palette.Entries[0]);
            Assert.Equal(Color.FromArgb(0xFF, 0xFF, 0xFF), gif.Palette.Entries[15]);
        }
    }
}
