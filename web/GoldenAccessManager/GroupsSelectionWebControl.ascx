<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.GroupsSelectionWebControl" %>
<%@ Register TagPrefix="GC" Namespace="AlvoVex.GoldenControls.Web.UI" Assembly="AlvoVex.GoldenControls.Web.UI" %>
<GC:DualListBox id="dlbGroups" runat="server" SourceTitle="Grupos disponíveis" TargetTitle="Grupos do usuário" TitleClass="gam_form_label"></GC:DualListBox>
