<%@ Control Language="C#" %>
<table>
  <tr><td>Senha atual</td><td><asp:TextBox id="txtCurrentPassword" runat="server" TextMode="Password" /></td></tr>
  <tr><td>Nova senha</td><td><asp:TextBox id="txtNewPassword" runat="server" TextMode="Password" /></td></tr>
  <tr><td>Confirmação</td><td><asp:TextBox id="txtCfrmNewPassword" runat="server" TextMode="Password" /></td></tr>
  <tr><td></td><td>
    <asp:ImageButton id="ibtOk" runat="server" ImageUrl="~/images/ok.gif" AlternateText="Alterar" ToolTip="Alterar" />
    <asp:ImageButton id="ibtCancel" runat="server" ImageUrl="~/images/cancel.gif" AlternateText="Cancelar" ToolTip="Cancelar" />
  </td></tr>
</table>
<asp:Panel id="pnlMessage" runat="server" CssClass="Message"><asp:Label id="lblMessage" runat="server" /></asp:Panel>
