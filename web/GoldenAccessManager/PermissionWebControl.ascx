<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.PermissionWebControl" %>
<%@ Register TagPrefix="GC" Namespace="AlvoVex.GoldenControls.Web.UI" Assembly="AlvoVex.GoldenControls.Web.UI" %>
<table class="gam_table_fields" cellSpacing="0" cellPadding="4" width="100%">
	<tr><td class="gam_form_label" width="30%">Base:</td><td><asp:DropDownList id="ddlBase" runat="server" AutoPostBack="True"></asp:DropDownList></td></tr>
	<tr><td class="gam_form_label">Diretório:</td><td><GC:DirectoryBrowser id="objDirectoryBrowser" runat="server"></GC:DirectoryBrowser></td></tr>
	<tr><td class="gam_form_label">Permissões: <img id="imgSelectAll" runat="server" alt="Marcar todas"></td><td>
		<asp:CheckBox id="chkRead" runat="server" Text="Ler"></asp:CheckBox>
		<asp:CheckBox id="chkEdit" runat="server" Text="Editar"></asp:CheckBox>
		<asp:CheckBox id="chkInsert" runat="server" Text="Inserir"></asp:CheckBox>
		<asp:CheckBox id="chkDelete" runat="server" Text="Excluir"></asp:CheckBox><br>
		<asp:CheckBox id="chkListDir" runat="server" Text="Consultar diretório"></asp:CheckBox>
		<asp:CheckBox id="chkInsertDir" runat="server" Text="Inserir diretório"></asp:CheckBox>
		<asp:CheckBox id="chkDeleteDir" runat="server" Text="Remover diretório"></asp:CheckBox></td></tr>
</table>
