<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.PermissionsWebControl" %>
<%@ Register TagPrefix="uc1" TagName="PermissionWebControl" Src="PermissionWebControl.ascx" %>
<table class="gam_table_fields" cellSpacing="0" cellPadding="4" width="100%">
	<tr><td class="gam_form_label" width="30%">Aplicação:</td><td><asp:DropDownList id="ddlApplications" runat="server" AutoPostBack="True"></asp:DropDownList></td></tr>
</table>
<uc1:PermissionWebControl id="objNewPermissionWebControl" runat="server"></uc1:PermissionWebControl>
<p align="center"><asp:Button id="btnAddPermission" runat="server" Text="Adicionar permissão"></asp:Button></p>
<asp:DataGrid id="dtgPermissions" runat="server" CssClass="gam_grid" Width="100%" AutoGenerateColumns="False">
	<HeaderStyle CssClass="gam_grid_header"></HeaderStyle>
	<Columns>
		<asp:TemplateColumn>
			<ItemStyle Wrap="False"></ItemStyle>
			<ItemTemplate>
				<asp:ImageButton id="ibEdit" runat="server" ImageUrl="Resource.ashx?src=edit.gif" AlternateText="Editar"></asp:ImageButton>
				<asp:ImageButton id="imbDelete" runat="server" ImageUrl="Resource.ashx?src=delete.gif" AlternateText="Excluir"></asp:ImageButton>
			</ItemTemplate>
			<EditItemTemplate>
				<asp:LinkButton id="lbUpdate" runat="server">Salvar</asp:LinkButton>
				<asp:LinkButton id="lbCancel" runat="server">Cancelar</asp:LinkButton>
			</EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="Base">
			<ItemTemplate><asp:Label id="lblBase" runat="server"></asp:Label></ItemTemplate>
			<EditItemTemplate><uc1:PermissionWebControl id="objEditPermissionWebControl" runat="server"></uc1:PermissionWebControl></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="Diretório">
			<ItemTemplate><asp:Label id="lblDir" runat="server"></asp:Label></ItemTemplate>
			<EditItemTemplate></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="Permissões">
			<ItemTemplate>
				<asp:Image id="imgReadPerm" runat="server" AlternateText="Ler"></asp:Image>
				<asp:Image id="imgEditPerm" runat="server" AlternateText="Editar"></asp:Image>
				<asp:Image id="imgInsertPerm" runat="server" AlternateText="Inserir"></asp:Image>
				<asp:Image id="imgDeletePerm" runat="server" AlternateText="Excluir"></asp:Image>
				<asp:Image id="imgListDirPerm" runat="server" AlternateText="Consultar diretório"></asp:Image>
				<asp:Image id="imgInsertDirPerm" runat="server" AlternateText="Inserir diretório"></asp:Image>
				<asp:Image id="imgDeleteDirPerm" runat="server" AlternateText="Remover diretório"></asp:Image>
			</ItemTemplate>
			<EditItemTemplate></EditItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
