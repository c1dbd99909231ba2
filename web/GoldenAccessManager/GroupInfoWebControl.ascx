<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.GroupInfoWebControl" %>
<%@ Register TagPrefix="GC" Namespace="AlvoVex.GoldenControls.Web.UI" Assembly="AlvoVex.GoldenControls.Web.UI" %>
<%@ Register TagPrefix="uc1" TagName="MemberIdWebControl" Src="MemberIdWebControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="EditGroupWebControl" Src="EditGroupWebControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="PermissionsWebControl" Src="PermissionsWebControl.ascx" %>
<%@ Register TagPrefix="uc1" TagName="MemberFieldsWebControl" Src="MemberFieldsWebControl.ascx" %>
<p><uc1:MemberIdWebControl id="objMemberIdWebControl" runat="server"></uc1:MemberIdWebControl></p>
<GC:TabControl id="TabControl1" runat="server" TabClass="gam_tab" SelectedTabClass="gam_tab_selected" TabLinkClass="gam_tab_link" SelectedTabLinkClass="gam_tab_link_selected" TabSeparatorClass="gam_tab_separator" SelectedTabSeparatorClass="gam_tab_separator">
	<Tabs>
		<GC:Tab Text="Dados" Control="objEditGroupWebControl"></GC:Tab>
		<GC:Tab Text="Permissões" Control="objPermissionsWebControl"></GC:Tab>
		<GC:Tab Text="Campos adicionais" Control="objMemberFieldsWebControl"></GC:Tab>
	</Tabs>
</GC:TabControl>
<div class="gam_tab_body">
	<uc1:EditGroupWebControl id="objEditGroupWebControl" runat="server"></uc1:EditGroupWebControl>
	<uc1:PermissionsWebControl id="objPermissionsWebControl" runat="server"></uc1:PermissionsWebControl>
	<uc1:MemberFieldsWebControl id="objMemberFieldsWebControl" runat="server"></uc1:MemberFieldsWebControl>
</div>
