<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.ChangePasswordWebControl" %>
<table class="gam_table_fields" cellSpacing="0" cellPadding="4" width="100%">
	<tr><td class="gam_form_label" width="30%">Nova senha:</td><td><asp:TextBox id="txtPassword" runat="server" TextMode="Password"></asp:TextBox></td></tr>
	<tr><td class="gam_form_label">Confirmação da senha:</td><td><asp:TextBox id="txtPasswordConfirm" runat="server" TextMode="Password"></asp:TextBox></td></tr>
</table>
<p align="center"><asp:Button id="btnOk" runat="server" Text="Alterar a senha"></asp:Button></p>
