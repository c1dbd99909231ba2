<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register TagPrefix="gp" Namespace="AlvoVex.GoldenPortal.Web.UI" Assembly="AlvoVex.GoldenPortal" %>
<%@ Import Namespace="AlvoVex.GoldenPortal" %>
<%@ Import Namespace="AlvoVex.GoldenPortal.Connected.Portal" %>
<script runat="server">
	// The portal page: the login (with the password change it leads to), then the user's menu, the
	// application region and the voluntary password change.
	protected Portal objPortal;

	protected override void OnInit(EventArgs e)
	{
		objPortal = new Portal();
		objPortal.WebForm = this;
		objPortal.ApplicationRegion = "Application";
		objLogin.Portal = objPortal;
		objLogin.LoggedIn += new EventHandler(this.objLogin_LoggedIn);
		objMenu.Portal = objPortal;
		objRegion.Portal = objPortal;
		objPasswordChange.Portal = objPortal;
		objPasswordChange.Cancelled += new EventHandler(this.objPasswordChange_Cancelled);
		base.OnInit(e);
	}

	private void Page_Load(object sender, EventArgs e)
	{
		if (objPortal.IsAuthenticated && !IsPostBack && Request[Portal.APPNAME_REQUEST_PARAMETER_NAME] != null)
		{
			objPortal.OpenApplicationUrl();
		}
		objPortal.Update();
	}

	private void objLogin_LoggedIn(object sender, EventArgs e)
	{
		Response.Redirect(Request.Path);
	}

	private void lbtLogout_Click(object sender, EventArgs e)
	{
		objPortal.Logout();
		Response.Redirect(Request.Path);
	}

	private void lbtPasswordChange_Click(object sender, EventArgs e)
	{
		objPasswordChange.Visible = true;
	}

	private void objPasswordChange_Cancelled(object sender, EventArgs e)
	{
		objPasswordChange.Visible = false;
	}

	protected override void OnPreRender(EventArgs e)
	{
		bool bInside = objPortal.IsAuthenticated && !objPortal.User.NeedChangePassword && !objLogin.FindControl("objPasswordChange").Visible;
		pnlLogin.Visible = !bInside;
		pnlPortal.Visible = bInside;
		if (bInside)
		{
			lblUser.Text = objPortal.User.Name;
		}
		base.OnPreRender(e);
	}
</script>
<html>
<head>
  <title>GoldenPortal</title>
  <link rel="stylesheet" type="text/css" href="resource.axd?src=GoldenPortal.css&amp;color1=203060&amp;color2=FFFFFF" />
</head>
<body>
<form id="frmPortal" runat="server">
  <div class="Header" style="background-image: url(resource.aspx?src=header.gif&amp;color1=203060&amp;color2=6080C0)">GoldenPortal</div>
  <% string sException = HttpUtility.ParseQueryString(Request.Url.Query, System.Text.Encoding.GetEncoding("iso-8859-1"))["exception_message"]; // 007 and 009 encode it in ISO-8859-1 %>
  <% if (sException != null) { %><div class="Message"><%= Server.HtmlEncode(sException) %></div><% } %>
  <asp:Panel id="pnlLogin" runat="server" CssClass="Login">
    <gp:LoginTemplateControl id="objLogin" runat="server" UserControlURL="~/portal/Login.ascx" />
  </asp:Panel>
  <asp:Panel id="pnlPortal" runat="server">
    <table width="100%" cellpadding="0" cellspacing="0">
      <tr>
        <td class="Menu">
          <b><asp:Label id="lblUser" runat="server" /></b><br />
          <asp:LinkButton id="lbtPasswordChange" runat="server" OnClick="lbtPasswordChange_Click">Alterar senha</asp:LinkButton> |
          <asp:LinkButton id="lbtLogout" runat="server" OnClick="lbtLogout_Click">Sair</asp:LinkButton>
          <hr />
          <gp:MenuControl id="objMenu" runat="server">
            <ItemTemplate>
              <asp:LinkButton runat="server" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "Name") %>'
                CssClass='<%# ((UserApplication) Container.DataItem).Selected ? "MenuItemSelected" : "MenuItem" %>'>
                <asp:Image runat="server" ImageUrl='<%# DataBinder.Eval(Container.DataItem, "ImageURL") %>' Visible='<%# DataBinder.Eval(Container.DataItem, "ImageURL").ToString() != "" %>' />
                <%# DataBinder.Eval(Container.DataItem, "Title") %>
              </asp:LinkButton>
            </ItemTemplate>
          </gp:MenuControl>
        </td>
        <td class="Region">
          <gp:PasswordChangeTemplateControl id="objPasswordChange" runat="server" UserControlURL="~/portal/PasswordChange.ascx" Visible="false" />
          <gp:GenericRegion id="objRegion" runat="server" RegionName="Application" />
        </td>
      </tr>
    </table>
  </asp:Panel>
</form>
</body>
</html>
