<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.NewUserWebControl" %>
<%@ Register TagPrefix="uc1" TagName="GroupsSelectionWebControl" Src="GroupsSelectionWebControl.ascx" %>
<table class="gam_table_fields" cellSpacing="0" cellPadding="4" width="100%">
	<tr><td class="gam_form_label" width="30%">Login:</td><td><asp:TextBox id="txtLogin" runat="server"></asp:TextBox></td></tr>
	<tr><td class="gam_form_label">Nome:</td><td><asp:TextBox id="txtName" runat="server" Width="80%"></asp:TextBox></td></tr>
	<tr><td class="gam_form_label">E-mail:</td><td><asp:TextBox id="txtEMail" runat="server" Width="80%"></asp:TextBox></td></tr>
	<tr><td class="gam_form_label">Senha:</td><td><asp:TextBox id="txtPassword" runat="server" TextMode="Password"></asp:TextBox></td></tr>
	<tr><td class="gam_form_label">Confirmação da senha:</td><td><asp:TextBox id="txtPasswordConfirm" runat="server" TextMode="Password"></asp:TextBox></td></tr>
	<tr><td class="gam_form_label">Opções:</td><td>
		<asp:CheckBox id="chkIsAdm" runat="server" Text="Administrador"></asp:CheckBox><br>
		<asp:CheckBox id="chkChangePassword" runat="server" Text="Trocar a senha no próximo acesso"></asp:CheckBox></td></tr>
	<tr><td class="gam_form_label">Grupos:</td><td><uc1:GroupsSelectionWebControl id="objGroupsSelectionWebControl" runat="server"></uc1:GroupsSelectionWebControl></td></tr>
</table>
<p align="center"><asp:Button id="btnOk" runat="server" Text="Criar usuário"></asp:Button></p>
