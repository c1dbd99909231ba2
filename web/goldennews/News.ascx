<%@ Control Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.NewsControl" %>
<%@ Register TagPrefix="gp" Namespace="AlvoVex.GoldenPortal.Web.UI" Assembly="AlvoVex.GoldenPortal" %>
<%@ Register TagPrefix="gn" TagName="NewsListing" Src="NewsListing.ascx" %>
<%@ Register TagPrefix="gn" TagName="NewsEdit" Src="NewsEdit.ascx" %>
<div class="gn_actions"><asp:LinkButton id="lbtAdd" runat="server">Nova notícia</asp:LinkButton></div>
<gn:NewsListing id="objNewsListing" runat="server" />
<gn:NewsEdit id="objNewsCreate" runat="server" Visible="false" />
<gn:NewsEdit id="objNewsEdit" runat="server" Visible="false" />
<gp:UserControlLoader id="objPreviewLoader" runat="server" Visible="false" />
