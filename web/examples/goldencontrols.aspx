<%@ Page Language="C#" Inherits="AlvoVex.GoldenControls.Web.UI.Paging" %>
<%@ Register TagPrefix="gc" Namespace="AlvoVex.GoldenControls.Web.UI" Assembly="AlvoVex.GoldenControls.Web.UI" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
	// Example of the AlvoVex.GoldenControls.Web.UI controls. The page itself is a Paging page:
	// its grid shows the page that the pagers link to (parameter "page").
	public override DataSet GetDataSet()
	{
		DataSet data = new DataSet();
		data.Tables.Add().Columns.Add("Item");
		for (int i = 1; i <= 45; i++)
			data.Tables[0].Rows.Add("Item " + i);
		return data;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		if (!IsPostBack)
		{
			foreach (string name in new string[] { "Ana", "Bruno", "Carla", "Diego" })
				lists.SourceList.Items.Add(name);
			dirs.SetDirectory(Server.MapPath("~/"), "");
		}
		UserBrowser browser = new UserBrowser(Context);
		lblClient.Text = browser.IP + " (" + browser.Agent + ")";
	}

	void btnMessage_Click(object sender, EventArgs e)
	{
		message.Text = "Mensagem: " + txtMessage.Text;
		message.DataBind();
	}
</script>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>GoldenControls</title>
	<style>
		body { font-family: Verdana, sans-serif; font-size: 12px; }
		.sel { font-weight: bold; } .tab { background: #dde; } .tabsel { background: #99c; }
		.cur { font-weight: bold; color: #c00; }
	</style>
</head>
<body>
<form runat="server">
	<gc:SiteStruct id="site" runat="server" ConfigFile="sitemap.xml" />
	<gc:MenuControl runat="server" SiteStructId="site" Level="1" MenuControlStyle="Horizontal" Class="menu" SelectedClass="sel" Separator="&nbsp;|&nbsp;" />
	<gc:MenuControl runat="server" SiteStructId="site" Level="2" MenuControlStyle="Vertical" Class="menu" SelectedClass="sel" />
	<gc:MenuControl runat="server" SiteStructId="site" Level="2" MenuControlStyle="Flat" Class="menu" SelectedClass="sel" />
	<gc:LevelPanel runat="server" SiteStructId="site" Level="2"><p>Você está em: <%= site.Title %></p></gc:LevelPanel>
	<gc:LevelPanel runat="server" SiteStructId="site" Level="3"><p>(nível 3)</p></gc:LevelPanel>

	<gc:TabControl id="tabs" runat="server" SelectedTabIndex="1" TabClass="tab" SelectedTabClass="tabsel">
		<Tabs>
			<gc:Tab Text="Lista" Control="pnlList" />
			<gc:Tab Text="Listas duplas" Control="pnlLists" />
			<gc:Tab Text="Diretórios" Control="pnlDirs" />
			<gc:Tab Text="Mensagem" Control="pnlMessage" />
			<gc:Tab Text="Imagem" Control="pnlImage" />
		</Tabs>
	</gc:TabControl>

	<asp:Panel id="pnlList" runat="server">
		<asp:Label id="lblMessageTop" runat="server" /> <gc:Pager id="PagerTop" runat="server" ScriptName="goldencontrols.aspx" PageParameterName="page" PagesInterval="1" NavCurrentCssClass="cur" />
		<asp:DataGrid id="dgPopularData" runat="server" AllowPaging="true" PageSize="10" PagerStyle-Visible="false" />
		<asp:Label id="lblMessage" runat="server" /> <gc:Pager id="Pager" runat="server" ScriptName="goldencontrols.aspx" PageParameterName="page" PagesInterval="1" NavCurrentCssClass="cur" />
	</asp:Panel>
	<asp:Panel id="pnlLists" runat="server">
		<gc:DualListBox id="lists" runat="server" SourceTitle="Pessoas" TargetTitle="Escolhidas" />
	</asp:Panel>
	<asp:Panel id="pnlDirs" runat="server">
		<gc:DirectoryBrowser id="dirs" runat="server" Width="300" />
		<p>Subdiretório: <%= dirs.SubDir %></p>
	</asp:Panel>
	<asp:Panel id="pnlMessage" runat="server">
		<asp:TextBox id="txtMessage" runat="server" /> <asp:Button id="btnMessage" runat="server" Text="Mostrar" OnClick="btnMessage_Click" />
		<gc:MessageControl id="message" runat="server" ExclamationImgUrl="~/images/ok.gif">
			<Template><div id="shownMessage"><img src="<%# Container.ImageUrl %>" /> <%# Container.Text %></div></Template>
		</gc:MessageControl>
	</asp:Panel>
	<asp:Panel id="pnlImage" runat="server">
		<gc:Image runat="server" Source="/images/change_password.gif" Link="../Index.aspx" LinkTarget="_self" Text="Portal" Align="left" />
		<p>Cliente: <asp:Label id="lblClient" runat="server" /></p>
	</asp:Panel>
</form>
</body>
</html>
