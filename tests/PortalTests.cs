using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Web;
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Connected;
using AlvoVex.GoldenPortal.Exceptions;
using AlvoVex.GoldenPortal.Web.UI;
using Xunit;
using PortalUser = AlvoVex.GoldenPortal.Connected.Portal.User;
using Applications = AlvoVex.GoldenPortal.Connected.Portal.Applications;
using UserApplication = AlvoVex.GoldenPortal.Connected.Portal.UserApplication;

namespace AlvoVex.Tests
{
    /// <summary>The portal (018) over the user directory API (014) and the GoldenAccess stand-in, on a copy of the shipped directory.</summary>
    public class PortalTests : IDisposable
    {
        readonly string directory = Path.Combine(Path.GetTempPath(), "ga-" + Guid.NewGuid().ToString("N") + ".xml");
        readonly ConnectedApplicationManager manager = new ConnectedApplicationManager();

        public PortalTests()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "portal/GoldenAccess.xml"), directory);
        }

        public void Dispose()
        {
            manager.Logout();
            File.Delete(directory);
        }

        Management AdminManagement()
        {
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
            fields["colintIdApplications"] = applicationIds;
            management.UpdateMemberExtraInfo(login, null, fields);
        }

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
            Exception refused = Assert.Throws<UserAccessDeniedException>(() => manager.Login("admin", "wrong", "127.0.0.1", directory, "s1"));
            Assert.Equal("Login ou senha inválidos.", refused.Message);
            Assert.False(manager.HasUserLogged);
            Assert.True(manager.Login("admin", "admin", "127.0.0.1", directory, "s1"));
            Assert.Equal("ADMIN", manager.User.Login);
            Assert.True(manager.User.IsAdm);
        }

        [Fact]
        public void AUserLedToChangeThePasswordChangesItAndLogsInWithTheNewOne()
        {
            using (Management management = AdminManagement())
            {
                AddUser(management, "joao", "old", true);
            }
            manager.Login("joao", "old", "127.0.0.1", directory, "s1");
            Assert.True(manager.User.ChangePassword);
            Assert.Throws<UserAccessDeniedException>(() => manager.ChangePassword("joao", "bad", "new", directory));
            manager.ChangePassword("joao", "old", "new", directory);
            Assert.False(manager.User.ChangePassword);
            Assert.Throws<UserAccessDeniedException>(() => manager.Login("joao", "old", "127.0.0.1", directory, "s2"));
            manager.Login("joao", "new", "127.0.0.1", directory, "s2");
        }

        [Fact]
        public void LogoutLogsTheConnectedApplicationsOut()
        {
            manager.Login("admin", "admin", "127.0.0.1", directory, "s1");
            Connected application = new Connected();
            Assert.True(manager.AddApplication(application));
            Assert.Equal("s1", application.SessionId);
            Assert.Same(application, manager.GetApplication(typeof(Connected).FullName));
            manager.Logout();
            Assert.True(application.LoggedOut);
            Assert.False(manager.HasUserLogged);
            Assert.Throws<ApplicationNotFoundException>(() => manager.GetApplication(typeof(Connected).FullName));
        }

        [Fact]
        public void TheMenuHoldsExactlyTheApplicationsOfTheUsersGroups()
        {
            string catalog = Path.ChangeExtension(directory, ".catalog.xml");
            File.WriteAllText(catalog, "<applications><application id='1' name='A' url='~/a.ascx'/><application id='2' name='B' url='~/b.ascx' region='Top'/><application id='3' name='C' url='~/c.ascx'/></applications>");
            using (Management management = AdminManagement())
            {
                GiveApplications(management, "TODOS", 3);
                AddGroup(management, "VENDAS", 2);
                AddUser(management, "maria", "x", false, "VENDAS");
            }
            manager.Login("maria", "x", "127.0.0.1", directory, "s1");
            Applications applications = new Applications(PortalUser.LoadApplications(manager.User, catalog));
            File.Delete(catalog);
            ArrayList names = new ArrayList();
            foreach (UserApplication application in applications)
            {
                names.Add(application.Name);
            }
            Assert.Equal(new[] { "B", "C" }, names.ToArray());
            Assert.Equal("~/b.ascx", applications.SetSelectedApplication("B").URL);
            Assert.True(applications.GetApplication("B").Selected);
            Assert.Throws<ApplicationNotFoundException>(() => applications.SetSelectedApplication("A"));
        }

        [Fact]
        public void TheResourcesAreRecolouredFromTwoColours()
        {
            Assembly portal = typeof(ResourceLoader).Assembly;
            ResourceLoader loader = new ResourceLoader(portal, "#203060", "#FFFFFF");
            string css = loader.RetrieveStylesheetResource("AlvoVex.GoldenPortal.resources.GoldenPortal.css");
            Assert.Contains("color: #203060;", css);
            Assert.DoesNotContain("<!color", css);
            Bitmap gif = new Bitmap(new MemoryStream(loader.RetrieveGifResource("AlvoVex.GoldenPortal.resources.images.header.gif")));
            Assert.Equal(Color.FromArgb(0x20, 0x30, 0x60), gif.Palette.Entries[0]);
            Assert.Equal(Color.FromArgb(0xFF, 0xFF, 0xFF), gif.Palette.Entries[15]);
        }

        [Fact]
        public void TheGoldenRequestHoldsTheQueryString()
        {
            global::Golden.Request request = manager.GetGoldenRequest(new HttpRequest("", "http://localhost/gd.aspx?appname=Docs&op=a%20b", "appname=Docs&op=a%20b"));
            Assert.Equal("Docs", request["appname"]);
            Assert.Equal("a b", request["op"]);
            Assert.Equal("GET", request.LBRequest.Method);
        }

        [Fact]
        public void TheDirectoryRefusesBadLoginsDisabledUsersAndBadChanges()
        {
            using (Management management = AdminManagement())
            {
                Assert.Throws<LoginFormatException>(() => AddUser(management, "com espaco", "x", false));
                Assert.Throws<UpdateUserException>(() => AddUser(management, "admin", "x", false));
                Assert.Throws<GroupNotFoundException>(() => AddUser(management, "ana", "x", false, "NENHUM"));
                AddUser(management, "ana", "x", false);
                UserInfo ana = management.GetUser("ana");
                ana.Disabled = true;
                management.UpdateUser(ana);
                Assert.Throws<AttributeRequiredException>(() => management.ChangePassword("admin", "admin", ""));
                Assert.Throws<UserNotFoundException>(() => management.GetUser("ninguem"));
                Hashtable unknown = new Hashtable();
                unknown["NAOEXISTE"] = 1;
                Assert.Throws<FieldsInfoException>(() => management.AddMemberExtraInfo("ana", unknown));
            }
            Assert.Throws<UserDisabledException>(() => manager.Login("ana", "x", "127.0.0.1", directory, "s1"));
        }

        [Fact]
        public void GroupsWithMembersAndTheEveryoneGroupCannotBeDeleted()
        {
            using (Management management = AdminManagement())
            {
                AddGroup(management, "VENDAS");
                AddUser(management, "rui", "x", false, "VENDAS");
                Assert.Equal(new[] { "TODOS", "VENDAS" }, new ArrayList(management.GetUser("rui").Groups).ToArray());
                Assert.Throws<DeleteGroupFilledException>(() => management.DeleteMember("VENDAS"));
                Assert.Throws<DeleteEveryoneGroupException>(() => management.CheckDeletionMember("TODOS"));
                management.DeleteMember("rui");
                management.DeleteMember("VENDAS");
                Assert.Throws<GroupNotFoundException>(() => management.GetGroup("VENDAS", false));
            }
        }

        [Fact]
        public void SearchMatchesTheFieldsInOrderUpToTheLimit()
        {
            using (Management management = AdminManagement())
            {
                AddUser(management, "bia", "x", false);
                AddUser(management, "caio", "x", false);
                AddUser(management, "bento", "x", false);
                MembersQueryInfo query = new MembersQueryInfo();
                query.Fields.Add(MembersQueryInfo.LOGIN_FIELD, "b*");
                query.Fields.Add(MembersQueryInfo.NAME_FIELD, "caio");
                query.AndOperator = false;
                query.MemberType = MemberType.mtUser;
                query.OrderField = MembersQueryInfo.LOGIN_FIELD + MembersQueryInfo.ORDER_DESC;
                query.MaxResultCount = 2;
                MembersResultSet result = management.GetMembers(query);
                Assert.Equal(3, result.MembersFound);
                Assert.Equal(new[] { "CAIO", "BIA" }, new[] { result.Members[0].Login, result.Members[1].Login });
                query.AndOperator = true;
                Assert.Equal(0, management.GetMembers(query).MembersFound);
            }
        }
    }
}
