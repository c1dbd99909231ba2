<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.EditGroupWebControl" %>
<table class="gam_table_fields" cellSpacing="0" cellPadding="4" width="100%">
	<tr><td class="gam_form_label" width="30%">Nome:</td><td><asp:TextBox id="txtName" runat="server" Width="80%"></asp:TextBox></td></tr>
</table>
<p align="center"><asp:Button id="btnOk" runat="server" Text="Salvar"></asp:Button></p>
