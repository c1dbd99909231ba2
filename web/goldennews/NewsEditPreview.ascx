<%@ Control Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.NewsEditPreview" %>
<%@ Register TagPrefix="gp" Namespace="AlvoVex.GoldenPortal.Web.UI" Assembly="AlvoVex.GoldenPortal" %>
<gp:UserControlLoader id="objPreviewLoader" runat="server" />
