<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.AdvancedSearchWebControl" %>
<table class="gam_table_fields" cellSpacing="0" cellPadding="4" width="100%">
	<tr><td class="gam_form_label" width="30%">Login:</td><td><asp:TextBox id="txtLogin" runat="server"></asp:TextBox></td></tr>
	<tr><td class="gam_form_label">Nome:</td><td><asp:TextBox id="txtName" runat="server" Width="80%"></asp:TextBox></td></tr>
	<tr><td class="gam_form_label">E-mail:</td><td><asp:TextBox id="txtEMail" runat="server" Width="80%"></asp:TextBox></td></tr>
	<tr><td class="gam_form_label">Grupo:</td><td><asp:TextBox id="txtGroup" runat="server"></asp:TextBox></td></tr>
	<tr><td class="gam_form_label">Administrador:</td><td>
		<asp:DropDownList id="ddlIsAdm" runat="server"><asp:ListItem Value="">-- Todos --</asp:ListItem><asp:ListItem Value="True">Sim</asp:ListItem><asp:ListItem Value="False">Não</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td class="gam_form_label">Trocar a senha:</td><td>
		<asp:DropDownList id="ddlChangePassword" runat="server"><asp:ListItem Value="">-- Todos --</asp:ListItem><asp:ListItem Value="True">Sim</asp:ListItem><asp:ListItem Value="False">Não</asp:ListItem></asp:DropDownList></td></tr>
	<tr><td class="gam_form_label">Desabilitado:</td><td>
		<asp:DropDownList id="ddlDisabled" runat="server"><asp:ListItem Value="">-- Todos --</asp:ListItem><asp:ListItem Value="True">Sim</asp:ListItem><asp:ListItem Value="False">Não</asp:ListItem></asp:DropDownList></td></tr>
</table>
<p align="center"><asp:Button id="btnOk" runat="server" Text="Pesquisar"></asp:Button></p>
