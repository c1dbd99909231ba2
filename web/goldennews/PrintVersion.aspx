<%@ Page Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.PrintVersion" %>
<html>
<head><title>Notícia</title><link rel="stylesheet" type="text/css" href="Resource.ashx?src=goldennews.css" /></head>
<body onload="window.print()">
	<h1 class="gn_preview_headline"><asp:Label id="lblHeadline" runat="server" /></h1>
	<p class="gn_preview_summary"><asp:Label id="lblSummary" runat="server" /></p>
	<p class="gn_preview_source"><asp:Label id="lblAuthor" runat="server" /> - <asp:Label id="lblSource" runat="server" /> - <asp:Label id="lblNewsDate" runat="server" /></p>
	<div class="gn_preview_text"><asp:Literal id="ltrText" runat="server" /></div>
</body>
</html>
