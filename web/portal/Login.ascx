<%@ Control Language="C#" %>
<%@ Register TagPrefix="gp" Namespace="AlvoVex.GoldenPortal.Web.UI" Assembly="AlvoVex.GoldenPortal" %>
<asp:Panel id="pnlLogin" runat="server">
  <table>
    <tr><td>Login</td><td><asp:TextBox id="txtLogin" runat="server" /></td></tr>
    <tr><td>Senha</td><td><asp:TextBox id="txtPassword" runat="server" TextMode="Password" /></td></tr>
    <tr><td></td><td>
      <asp:ImageButton id="ibtOk" runat="server" ImageUrl="~/images/ok.gif" AlternateText="Entrar" ToolTip="Entrar" />
      <asp:ImageButton id="ibtPswdChange" runat="server" ImageUrl="~/images/change_password.gif" AlternateText="Alterar senha" ToolTip="Alterar senha" />
    </td></tr>
  </table>
</asp:Panel>
<asp:Panel id="pnlMessage" runat="server" CssClass="Message"><asp:Label id="lblMessage" runat="server" /></asp:Panel>
<gp:PasswordChangeTemplateControl id="objPasswordChange" runat="server" UserControlURL="~/portal/PasswordChange.ascx" />