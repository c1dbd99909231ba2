<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.AccessManagerWebControl" %>
<%@ Register TagPrefix="GC" Namespace="AlvoVex.GoldenControls.Web.UI" Assembly="AlvoVex.GoldenControls.Web.UI" %>
<%@ Register TagPrefix="uc1" TagName="Colors" Src="Colors.ascx" %>
<%@ Register TagPrefix="uc1" TagName="MemberIdWebControl" Src="MemberIdWebControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="NewUserWebControl" Src="NewUserWebControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="NewGroupWebControl" Src="NewGroupWebControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="UserInfoWebControl" Src="UserInfoWebControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="GroupInfoWebControl" Src="GroupInfoWebControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="DelegateWebControl" Src="DelegateWebControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="AdvancedSearch" Src="AdvancedSearch.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ResumeWebControl" Src="ResumeWebControl.ascx" %>
<link id="objStyles" runat="server" rel="stylesheet" type="text/css" />
<uc1:Colors id="objColors" runat="server"></uc1:Colors>
<div class="gam_main">
	<table class="gam_search" cellSpacing="0" cellPadding="4" width="100%">
		<tr>
			<td>
				<asp:DropDownList id="ddlSearchType" runat="server">
					<asp:ListItem Value="USERS">Usuários</asp:ListItem>
					<asp:ListItem Value="GROUPS">Grupos</asp:ListItem>
					<asp:ListItem Value="ANY">Usuários e grupos</asp:ListItem>
				</asp:DropDownList>
				<asp:TextBox id="txtSearch" runat="server"></asp:TextBox>
				<asp:Button id="btnSearch" runat="server" Text="Pesquisar"></asp:Button>
				<asp:LinkButton id="lnbAdvSearch" runat="server">Busca avançada</asp:LinkButton>
			</td>
			<td align="right">
				<asp:Button id="btnCreateUser" runat="server" Text="Novo usuário"></asp:Button>
				<asp:Button id="btnNewGroup" runat="server" Text="Novo grupo"></asp:Button>
			</td>
		</tr>
	</table>
	<GC:MessageControl id="objMessageControl" runat="server">
		<Template><div class="gam_message"><%# Server.HtmlEncode(Container.Text) %></div></Template>
	</GC:MessageControl>
	<table cellSpacing="0" cellPadding="4" width="100%">
		<tr>
			<td class="gam_list" vAlign="top" width="40%">
				<asp:Panel id="objPanelSearch" runat="server">
					<asp:Label id="lblMembersFound" runat="server"></asp:Label>
					<asp:DataGrid id="dtgMembers" runat="server" CssClass="gam_grid" Width="100%" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
						<HeaderStyle CssClass="gam_grid_header"></HeaderStyle>
						<PagerStyle Mode="NumericPages" CssClass="gam_grid_pager"></PagerStyle>
						<Columns>
							<asp:TemplateColumn HeaderText="Membro">
								<ItemTemplate>
									<uc1:MemberIdWebControl id="objMemberIdWebControl" runat="server"></uc1:MemberIdWebControl>
								</ItemTemplate>
							</asp:TemplateColumn>
							<asp:TemplateColumn>
								<ItemStyle Wrap="False"></ItemStyle>
								<ItemTemplate>
									<asp:ImageButton id="imbPermissions" runat="server" ImageUrl="Resource.ashx?src=permissions.gif" CommandName="RESUME"></asp:ImageButton>
									<asp:ImageButton id="imbEdit" runat="server" ImageUrl="Resource.ashx?src=edit.gif" CommandName="EDIT"></asp:ImageButton>
									<asp:ImageButton id="imbDelete" runat="server" ImageUrl="Resource.ashx?src=delete.gif" CommandName="DELETE"></asp:ImageButton>
								</ItemTemplate>
							</asp:TemplateColumn>
						</Columns>
					</asp:DataGrid>
				</asp:Panel>
			</td>
			<td vAlign="top" width="60%">
				<asp:Label id="lblTitle" runat="server" CssClass="gam_title"></asp:Label>
				<asp:Panel id="pnlSplash" runat="server" CssClass="gam_splash">Gerenciador de acesso: pesquise, crie, edite ou exclua usuários e grupos.</asp:Panel>
				<uc1:NewUserWebControl id="objNewUserWebControl" runat="server" Visible="False"></uc1:NewUserWebControl>
				<uc1:NewGroupWebControl id="objNewGroupWebControl" runat="server" Visible="False"></uc1:NewGroupWebControl>
				<uc1:UserInfoWebControl id="objUserInfoWebControl" runat="server" Visible="False"></uc1:UserInfoWebControl>
				<uc1:GroupInfoWebControl id="objGroupInfoWebControl" runat="server" Visible="False"></uc1:GroupInfoWebControl>
				<uc1:DelegateWebControl id="objDelegateWebControl" runat="server" Visible="False"></uc1:DelegateWebControl>
				<uc1:AdvancedSearch id="objAdvancedSearchWebControl" runat="server" Visible="False"></uc1:AdvancedSearch>
				<uc1:ResumeWebControl id="objResumeWebControl" runat="server" Visible="False"></uc1:ResumeWebControl>
			</td>
		</tr>
	</table>
</div>
