<%@ Control Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.Colors" %>
<link id="objStyles" runat="server" rel="stylesheet" type="text/css" />
