/*
 * Tests the access manager's application object and its web controls, with no page lifecycle
 * running. The static constructor installs a Settings instance once for the whole class. Each test
 * instance then copies the shipped GoldenAccess.xml to a new temp file and logs in as admin/admin,
 * and Dispose logs out and deletes the copy afterwards. The tests build each control through
 * Control<T>, which places it under a Host so the messages the control raises to its parent can be
 * read back. Helpers then reach private fields and non-public handlers by reflection, and each
 * test asserts the exact Portuguese texts and the data read back through app.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AlvoVex.Apps.Web.GoldenAccessManager;
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Web.UI;
using MaskedTextBox = AlvoVex.Web.UI.MaskedTextBox;
using Xunit;
using MessageControl = AlvoVex.GoldenControls.Web.UI.MessageControl;
using DualListBox = AlvoVex.GoldenControls.Web.UI.DualListBox;
using Application = AlvoVex.Apps.Web.GoldenAccessManager.Application;

namespace AlvoVex.Tests
{
    /// <summary>The access manager (006): its application and its controls' handlers, on a copy of the shipped directory.</summary>
    public class AccessManagerTests : IDisposable
    {
        /// <summary>
        /// Covers instance members of every visibility, so private fields, the GAManagement
        /// property and handlers such as btnOk_Click can be reached; statics are left out, which is
        /// why the settings singleton is set with its own flags.
        /// </summary>
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// A GUID in the file name keeps every test instance on its own copy, so File.Copy never
        /// meets an existing target and no test sees another's changes.
        /// </summary>
        readonly string directory = Path.Combine(Path.GetTempPath(), "gam-" + Guid.NewGuid().ToString("N") + ".xml");
        /// <summary>
        /// Authenticated in the constructor and logged out in Dispose; every control built by
        /// Control&lt;T&gt; is given this instance.
        /// </summary>
        readonly Application app = new Application();
        /// <summary>
        /// Parent of every control built by Control&lt;T&gt;, so whatever a control sends to its
        /// parent ends in Host.Message.
        /// </summary>
        readonly Host host = new Host();

        /// <summary>
        /// Runs once, before the first test. GetUninitializedObject creates the Settings without
        /// running its constructor, so nothing is read from configuration; only the fields set
        /// below have values.
        /// </summary>
        static AccessManagerTests()
        {
            // The settings of web.config's GoldenAccessManager section, with a result limit of 2.
            Settings settings = (Settings)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Settings));
            // The stylesheet test expects this colour to come out as #402010, with a lighter shade
            // derived from it.
            typeof(Settings).GetField("sApplicationColor", Members).SetValue(settings, "402010");
            // This limit is why the search test finds 3 members but lists only 2.
            typeof(Settings).GetField("lMaxResultCount", Members).SetValue(settings, 2L);
            // Stores the prepared object in the private static field, so Settings.Instance (passed
            // to the manager in the search test) is expected to return it.
            typeof(Settings).GetField("objUniqueInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, settings);
        }

        /// <summary>
        /// xUnit creates a new instance for each test, so this copy and login happen once per test.
        /// If the shipped file does not accept admin/admin, every test fails here, before its own
        /// assertions.
        /// </summary>
        public AccessManagerTests()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "portal/GoldenAccess.xml"), directory);
            Assert.True(app.Authenticate(new Authentication(directory).Login("admin", "admin"), "127.0.0.1"));
        }

        /// <summary>
        /// xUnit calls this after each test, whether it passed or failed, so the temp copy does not
        /// outlive the test.
        /// </summary>
        public void Dispose()
        {
            app.Logout();
            File.Delete(directory);
        }

        /// <summary>Takes the messages that the manager's controls raise to their parent.</summary>
        class Host : ApplicationUserControl
        {
            /// <summary>
            /// Holds only the latest message. The permissions test sets it back to null so that a
            /// later Contains proves a new message arrived.
            /// </summary>
            public string Message;
            /// <summary>
            /// Keeps only the text; the sender and the message type are ignored.
            /// </summary>
            public override void HandleMessage(object sender, string sMessage, MessageControl.MessageType udtMessageType) { Message = sMessage; }
        }

        /// <summary>A control of the manager under host, with app as its GAManagement and the given (field name, child) pairs.</summary>
        T Control<T>(params object[] children) where T : Control, new()
        {
            // children alternates field name and value, so i steps by 2. For example, ("txtLogin",
            // Text("vendas"), "txtName", Text("Vendas")) sets two private fields. An odd count
            // makes children[i + 1] go out of range, and a misspelled field name makes GetField
            // return null, so SetValue throws.
            T control = new T();
            for (int i = 0; i < children.Length; i += 2)
                typeof(T).GetField((string)children[i], Members).SetValue(control, children[i + 1]);
            // Only GAUserControl subclasses get app as their GAManagement; other controls are only
            // filled and parented.
            if (control is GAUserControl)
                typeof(GAUserControl).GetProperty("GAManagement", Members).SetValue(control, app, null);
            // Adding the control to host is what routes its messages to Host.HandleMessage.
            host.Controls.Add(control);
            return control;
        }

        static object Call(object target, string method, params object[] args)
        {
            // Picks the first instance method with that name and parameter count. Overloads with
            // the same count cannot be told apart, and no match makes First throw
            // InvalidOperationException. The return value is the method's result, or null for
            // void.
            return target.GetType().GetMethods(Members).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        static T Child<T>(object control, string field)
        {
            return (T)control.GetType().GetField(field, Members).GetValue(control);
        }

        static void Click(object control)
        {
            // Invokes the OK button's handler directly with a null sender, as a postback would, so
            // the handler must not depend on sender.
            Call(control, "btnOk_Click", null, EventArgs.Empty);
        }

        static TextBox Text(string text) { return new TextBox { Text = text }; }

        void AddUser(string login, string name, params string[] groups)
        {
            // Every helper-made user gets the password "s", which the administrator test uses to
            // log in.
            UserInfo user = new UserInfo { Login = login, Name = name, Password = "s" };
            user.Groups.AddRange(groups);
            app.AddUser(user);
        }

        void AddGroup(string login)
        {
            // Logins are given in lower case, while the tests look groups up as "VENDAS".
            app.AddGroup(new GroupInfo { Login = login, Name = "Grupo " + login });
        }

        GroupsSelectionWebControl Groups()
        {
            // Each call gives the selection control a fresh DualListBox; the user forms read its
            // TargetList as the chosen groups.
            return Control<GroupsSelectionWebControl>("dlbGroups", new DualListBox());
        }

        /// <summary>
        /// "ana" matches ana1 and ana2 by login and "Ana Beatriz" by name, so 3 are found, but the
        /// limit of 2 lists only the first two. Those come back as ANA1 and ANA2, so logins are
        /// expected in upper case.
        /// </summary>
        [Fact]
        public void SearchListsMembersByLoginOrNameAndTypeUpToTheResultLimit()
        {
            AddUser("ana1", "Nome 1");
            AddUser("ana2", "Nome 2");
            AddUser("bia", "Ana Beatriz");
            Label found = new Label();
            Panel results = new Panel();
            MessageControl message = new MessageControl();
            AccessManagerWebControl manager = Control<AccessManagerWebControl>("objAccessManagerApp", app, "objSettings", Settings.Instance,
                "objPanelSearch", results, "lblMembersFound", found, "dtgMembers", new DataGrid(), "objMessageControl", message);

            Call(manager, "Search", "ana", "USERS");
            Assert.Equal("Foram encontrado(s) 3 membro(s), estes são os 2 primeiros.", found.Text);
            Assert.Equal(new[] { "ANA1", "ANA2" }, app.LastMembersQuery.Members.Select(m => m.Login));

            // No group matches "ana". The manager is expected to hide the results panel and put
            // the text in its own MessageControl, not send it to host.
            Call(manager, "Search", "ana", "GROUPS");
            Assert.False(results.Visible);
            Assert.Equal("Não existem ocorrências para a pesquisa efetuada.", message.Text);
        }

        /// <summary>
        /// Each list holds "", "True" and "False". Index 2 is "False" for IsAdm and index 1 is
        /// "True" for Disabled; ChangePassword stays at "" and is left out. Together with the name
        /// and the group, that gives the 4 fields expected, with empty text boxes skipped and the
        /// list values turned into booleans.
        /// </summary>
        [Fact]
        public void AdvancedSearchAsksForUsersMatchingEveryFilledField()
        {
            MembersQueryInfo query = null;
            DropDownList[] lists = Enumerable.Range(0, 3).Select(i => new DropDownList { Items = { "", "True", "False" } }).ToArray();
            lists[0].SelectedIndex = 2;
            lists[2].SelectedIndex = 1;
            AdvancedSearchWebControl form = Control<AdvancedSearchWebControl>("txtLogin", Text(""), "txtName", Text("Ana"), "txtEMail", Text(""),
                "txtGroup", Text("VENDAS"), "ddlIsAdm", lists[0], "ddlChangePassword", lists[1], "ddlDisabled", lists[2]);
            // The form hands its query to this delegate instead of searching, so the test captures
            // it here.
            form.ConfirmationEvent = (sender, arg) => query = (MembersQueryInfo)arg;

            Click(form);
            Assert.Equal(4, query.Fields.Count);
            Assert.Equal("Ana", query.Fields["[NAME_FIELD]"]);
            Assert.Equal("VENDAS", query.Fields["[GROUPS_FIELD]"]);
            Assert.Equal(false, query.Fields["[ISADM_FIELD]"]);
            Assert.Equal(true, query.Fields["[DISABLED_FIELD]"]);
            Assert.True(query.AndOperator);
            Assert.Equal(MemberType.mtUser, query.MemberType);
        }

        [Fact]
        public void NewUserIsCreatedInItsGroupsAndAMismatchOrATakenLoginShowsTheMessage()
        {
            AddGroup("vendas");
            GroupsSelectionWebControl groups = Groups();
            groups.InitControl();
            Child<DualListBox>(groups, "dlbGroups").TargetList.Items.Add(new ListItem("Vendas", "VENDAS"));
            TextBox confirmation = Text("outra");
            NewUserWebControl form = Control<NewUserWebControl>("txtLogin", Text("ana"), "txtName", Text("Ana"), "txtEMail", Text("ana@example.com"),
                "txtPassword", Text("s1"), "txtPasswordConfirm", confirmation, "chkIsAdm", new CheckBox(), "chkChangePassword", new CheckBox { Checked = true },
                "objGroupsSelectionWebControl", groups);

            Click(form);
            Assert.Equal("Confirmação da senha não confere.", host.Message);
            confirmation.Text = "s1";
            Click(form);
            Assert.Equal("O usuário 'ana' foi criado com sucesso.", host.Message);
            UserInfo ana = app.GetUser("ana");
            Assert.Equal(new[] { "TODOS", "VENDAS" }, ana.Groups.Cast<string>());
            Assert.True(ana.ChangePassword);
            Click(form);
            Assert.Equal("Já existe um membro com o login 'ana'.", host.Message);
        }

        /// <summary>
        /// The group is created as "vendas" and found as "VENDAS", so group logins are expected to
        /// be matched without regard to case.
        /// </summary>
        [Fact]
        public void NewGroupIsCreated()
        {
            NewGroupWebControl form = Control<NewGroupWebControl>("txtLogin", Text("vendas"), "txtName", Text("Vendas"));
            Click(form);
            Assert.Equal("O grupo 'vendas' foi criado com sucesso.", host.Message);
            Assert.Equal("Vendas", app.GetGroup("VENDAS", false).Name);
        }

        [Fact]
        public void EditUserSavesItsValuesAndGroupsAndTheAdministratorResetsThePassword()
        {
            AddGroup("vendas");
            AddUser("ana", "Ana", "VENDAS");
            TextBox name = new TextBox();
            GroupsSelectionWebControl groups = Groups();
            EditUserWebControl form = Control<EditUserWebControl>("txtName", name, "txtEMail", new TextBox(), "chkIsAdm", new CheckBox(),
                "chkDisabled", new CheckBox(), "chkChangePassword", new CheckBox(), "objGroupsSelectionWebControl", groups);
            form.InitControl(app.GetUser("ana"));
            name.Text = "Ana Maria";
            Child<CheckBox>(form, "chkIsAdm").Checked = true;
            Child<DualListBox>(groups, "dlbGroups").TargetList.Items.Clear();

            Click(form);
            Assert.Equal("O usuário foi alterado com sucesso.", host.Message);
            UserInfo ana = app.GetUser("ana");
            Assert.Equal("Ana Maria", ana.Name);
            Assert.True(ana.IsAdm);
            Assert.Equal(new[] { "TODOS" }, ana.Groups.Cast<string>());

            ChangePasswordWebControl password = Control<ChangePasswordWebControl>("txtPassword", new TextBox(), "txtPasswordConfirm", new TextBox());
            password.InitControl("ana");
            Child<TextBox>(password, "txtPassword").Text = Child<TextBox>(password, "txtPasswordConfirm").Text = "nova";
            Click(password);
            Assert.Equal("A senha foi alterada com sucesso.", host.Message);
            Assert.Equal("ANA", new Authentication(directory).Login("ana", "nova").Login);
        }

        /// <summary>
        /// The rename is read back through the lower-case login, which the later lookup also relies
        /// on.
        /// </summary>
        [Fact]
        public void EditGroupRenamesIt()
        {
            AddGroup("vendas");
            TextBox name = new TextBox();
            EditGroupWebControl form = Control<EditGroupWebControl>("txtName", name);
            form.InitControl(app.GetGroup("vendas", false));
            name.Text = "Vendas e Marketing";
            Click(form);
            Assert.Equal("Vendas e Marketing", app.GetGroup("vendas", false).Name);
        }

        /// <summary>
        /// Page_Load is called by hand because no page runs it, and it must come before
        /// InitControl. Each field's control is expected in the row's second cell with the field
        /// name as its ID; OrderBy makes row order irrelevant. ADMISSAO stays empty and is expected
        /// to be saved as null, and for ENTRADA only the time of day is checked.
        /// </summary>
        [Fact]
        public void MemberFieldsShowTheSingleValuedExtraFieldsAndSaveThem()
        {
            Table fields = new Table();
            MemberFieldsWebControl form = Control<MemberFieldsWebControl>("tblFields", fields);
            Call(form, "Page_Load", null, EventArgs.Empty);
            form.InitControl(app.GetUser("admin"));
            Assert.Equal(new[] { "ADMISSAO", "ENTRADA", "ESTAGIARIO", "TELEFONE" }, fields.Rows.Cast<TableRow>().Select(r => r.Cells[1].Controls[0].ID).OrderBy(n => n));
            WebPage.Find<TextBox>(fields, c => c.ID == "TELEFONE").Text = "61 3333-4444";
            WebPage.Find<CheckBox>(fields, c => c.ID == "ESTAGIARIO").Checked = true;
            WebPage.Find<MaskedTextBox>(fields, c => c.ID == "ENTRADA").Text = "09:15";

            Click(form);
            Assert.Equal("Os campos adicionais foram salvos com sucesso.", host.Message);
            UserInfo admin = app.GetUser("admin");
            Assert.Equal("61 3333-4444", admin.Fields("TELEFONE"));
            Assert.Equal(true, admin.Fields("ESTAGIARIO"));
            Assert.Equal(new TimeSpan(9, 15, 0), ((DateTime)admin.Fields("ENTRADA")).TimeOfDay);
            Assert.Null(admin.Fields("ADMISSAO"));
        }

        /// <summary>
        /// Opening either view is expected to report a message containing "ole32" through host
        /// rather than throw. The permissions tab also hides its add button. Message is cleared
        /// between the two views so the second Contains proves the summary raised its own message,
        /// while its group list is still filled.
        /// </summary>
        [Fact]
        public void PermissionsStopAtGoldenDocsSettingsAndTheSummaryStillShowsTheGroups()
        {
            Button add = new Button();
            PermissionsWebControl tab = Control<PermissionsWebControl>("ddlApplications", new DropDownList(), "btnAddPermission", add,
                "objNewPermissionWebControl", new PermissionWebControl(), "dtgPermissions", new DataGrid());
            tab.InitControl("ADMIN");
            Assert.Contains("ole32", host.Message);
            Assert.False(add.Visible);

            host.Message = null;
            Repeater groups = new Repeater();
            ResumeWebControl summary = Control<ResumeWebControl>("pnlUserGroups", new Panel(), "rptUserGroups", groups, "rptApplicationRepeater", new Repeater(),
                "objMemberIdWebControl", Control<MemberIdWebControl>("imgMemberLogo", new System.Web.UI.WebControls.Image(), "lblLogin", new Label(), "lblName", new Label()));
            summary.InitControl(app.GetUser("admin"));
            Assert.Contains("ole32", host.Message);
            Assert.Equal(new[] { "TODOS", "ADMINISTRADORES" }, ((IEnumerable)groups.DataSource).Cast<string>());
        }

        /// <summary>
        /// The lookup with "contratos" finds the row stored under "CONTRATOS", and Base echoes the
        /// argument as given. The update replaces the whole row: Read and Edit were true but the
        /// new info sets only Insert. Deleting the \2024 row leaves the \2025 row intact.
        /// </summary>
        [Fact]
        public void PermissionsAreExtraInfoRowsKeyedByBaseAndDirectory()
        {
            Permissions permissions = new Permissions(app);
            permissions.AddPermission("ADMIN", new PermissionInfo { Base = "CONTRATOS", Directory = "\\2024", Read = true, Edit = true });
            permissions.AddPermission("ADMIN", new PermissionInfo { Base = "CONTRATOS", Directory = "\\2025", DeleteDir = true });

            PermissionInfo read = permissions.GetPermission("ADMIN", "contratos", "\\2025");
            Assert.Equal(new[] { false, false, true }, new[] { read.Read, read.Edit, read.DeleteDir });
            Assert.Equal("contratos", read.Base);

            permissions.UpdatePermission("ADMIN", "CONTRATOS", "\\2024", new PermissionInfo { Base = "CONTRATOS", Directory = "\\2024", Insert = true });
            read = permissions.GetPermission("ADMIN", "CONTRATOS", "\\2024");
            Assert.Equal(new[] { false, false, true }, new[] { read.Read, read.Edit, read.Insert });

            permissions.DeletePermission("ADMIN", "CONTRATOS", "\\2024");
            Assert.Equal("A permissão não foi encontrada", Assert.Throws<Exception>(() => permissions.GetPermission("ADMIN", "CONTRATOS", "\\2024")).Message);
            Assert.True(permissions.GetPermission("ADMIN", "CONTRATOS", "\\2025").DeleteDir);
        }

        [Fact]
        public void GroupSelectionLeavesTheEveryoneGroupOutAndNeedsIt()
        {
            AddGroup("vendas");
            AddUser("ana", "Ana", "VENDAS");
            GroupsSelectionWebControl groups = Groups();
            DualListBox lists = Child<DualListBox>(groups, "dlbGroups");
            groups.InitControl(app.GetUser("ana").Groups);
            Assert.Equal(new[] { "ADMINISTRADORES" }, lists.SourceList.Items.Cast<ListItem>().Select(i => i.Value));
            Assert.Equal(new[] { "VENDAS" }, lists.TargetList.Items.Cast<ListItem>().Select(i => i.Value));

            UserInfo user = new UserInfo();
            groups.SetGroups(user);
            Assert.Equal(new[] { "VENDAS" }, user.Groups.Cast<string>());
            Assert.Equal("O grupo 'TODOS' não foi encontrado !", Assert.Throws<Exception>(() => groups.InitSourceList(new IMemberInfo[0])).Message);
        }

        [Fact]
        public void DeleteAsksForAnHeirOtherThanTheMemberAndAMemberInUseIsRefused()
        {
            AddUser("ana", "Ana");
            DropDownList type = new DropDownList { Items = { "ANY" } };
            DelegateWebControl form = Control<DelegateWebControl>("txtSearch", new TextBox(), "ddlSearchType", type, "objPanelSearch", new Panel(),
                "objCurrentMember", Control<MemberIdWebControl>("imgMemberLogo", new System.Web.UI.WebControls.Image(), "lblLogin", new Label(), "lblName", new Label()));
            bool confirmed = false;
            form.ConfirmationEvent = (sender, arg) => confirmed = true;
            form.InitControl(app.GetMember("ana"));
            PropertyInfo heir = typeof(DelegateWebControl).GetProperty("MemberSelected", Members);

            Click(form);
            Assert.Equal("Selecione um membro substituto.", host.Message);
            heir.SetValue(form, "ANA", null);
            Click(form);
            Assert.Equal("O membro substituto deve ser diferente do membro a ser excluido.", host.Message);
            heir.SetValue(form, "ADMIN", null);
            Click(form);
            Assert.True(confirmed);
            app.DeleteMember(form.MemberLogin);
            Assert.Empty(app.GetMembers(new MembersQueryInfo { Fields = { { "[LOGIN_FIELD]", "ANA" } } }).Members);

            Assert.Equal("O grupo 'TODOS' não pode ser excluído.", Assert.ThrowsAny<Exception>(() => app.CheckDeletionMember("TODOS")).Message);
        }

        /// <summary>
        /// ana has the right password and belongs to ADMINISTRADORES but was given no IsAdm flag,
        /// and a second Application is expected to refuse her. The using block disposes only that
        /// instance, so app stays logged in.
        /// </summary>
        [Fact]
        public void OnlyAnAdministratorGetsTheManager()
        {
            AddUser("ana", "Ana", "ADMINISTRADORES");
            using (Application other = new Application())
            {
                Assert.False(other.Authenticate(new Authentication(directory).Login("ana", "s"), "127.0.0.1"));
            }
        }

        [Fact]
        public void TheStylesheetIsRecolouredFromTheApplicationColour()
        {
            StringWriter output = new StringWriter();
            // A request whose query asks for colors.css, with the response written into output.
            HttpContext context = WebPage.Context("src=colors.css", output);
            new ResourceHttpHandler().ProcessRequest(context);
            // The response buffers its output, so it has to be flushed before output holds the
            // stylesheet.
            context.Response.Flush();
            Assert.Contains(".gam_main { color: #402010; }", output.ToString());
            // #664d40 fits moving each channel of 402010 a fifth of the way to white: 0x40=64
            // gives 64+191/5≈102=0x66, 0x20=32 gives ≈77=0x4d, and 0x10=16 gives ≈64=0x40.
            Assert.Contains(".gam_title { background-color: #664d40; color: #ffffff; }", output.ToString());
        }
    }
}
