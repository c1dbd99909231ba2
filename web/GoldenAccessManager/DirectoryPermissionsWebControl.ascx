<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.DirectoryPermissionsWebControl" %>
<span class="gam_permissions"><asp:Image id="imgReadPerm" runat="server" AlternateText="Ler"></asp:Image>
<asp:Image id="imgEditPerm" runat="server" AlternateText="Editar"></asp:Image>
<asp:Image id="imgInsertPerm" runat="server" AlternateText="Inserir"></asp:Image>
<asp:Image id="imgDeletePerm" runat="server" AlternateText="Excluir"></asp:Image>
<asp:Image id="imgListDirPerm" runat="server" AlternateText="Consultar diretório"></asp:Image>
<asp:Image id="imgInsertDirPerm" runat="server" AlternateText="Inserir diretório"></asp:Image>
<asp:Image id="imgDeleteDirPerm" runat="server" AlternateText="Remover diretório"></asp:Image></span>
