<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.ResumeWebControl" %>
<%@ Register TagPrefix="uc1" TagName="MemberIdWebControl" Src="MemberIdWebControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="DirectoryPermissionsWebControl" Src="DirectoryPermissionsWebControl.ascx" %>
<p><uc1:MemberIdWebControl id="objMemberIdWebControl" runat="server"></uc1:MemberIdWebControl></p>
<asp:Repeater id="rptApplicationRepeater" runat="server">
	<ItemTemplate>
		<div class="gam_resume_app"><asp:Label id="lblApplication" runat="server"></asp:Label></div>
		<asp:Repeater id="rptBaseRepeater" runat="server">
			<ItemTemplate>
				<div class="gam_resume_base"><asp:Label id="lblBase" runat="server"></asp:Label></div>
				<table class="gam_table_fields" cellSpacing="0" cellPadding="4" width="100%">
				<asp:Repeater id="rptDirectoryRepeater" runat="server">
					<ItemTemplate>
						<tr><td width="50%"><asp:Label id="lblDirectory" runat="server"></asp:Label></td>
						<td><uc1:DirectoryPermissionsWebControl id="objDirectoryPermissionsControl" runat="server"></uc1:DirectoryPermissionsWebControl></td></tr>
					</ItemTemplate>
				</asp:Repeater>
				</table>
			</ItemTemplate>
		</asp:Repeater>
	</ItemTemplate>
</asp:Repeater>
<asp:Panel id="pnlUserGroups" runat="server">
	<div class="gam_resume_app">Grupos do usuário</div>
	<asp:Repeater id="rptUserGroups" runat="server">
		<ItemTemplate><asp:LinkButton id="lnbUserGroup" runat="server"></asp:LinkButton></ItemTemplate>
		<SeparatorTemplate>, </SeparatorTemplate>
	</asp:Repeater>
</asp:Panel>
