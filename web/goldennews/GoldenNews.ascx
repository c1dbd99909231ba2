<%@ Control Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.GoldenNews"
	ApplicationName="GoldenNews" PreviewControlURL="~/goldennews/NewsPreviewDefault.ascx" NewsEditPreviewControlURL="~/goldennews/NewsPreviewDefault.ascx" ThumbnailSize="100" %>
<%@ Register TagPrefix="gc" Namespace="AlvoVex.GoldenControls.Web.UI" Assembly="AlvoVex.GoldenControls.Web.UI" %>
<%@ Register TagPrefix="gn" TagName="Colors" Src="Colors.ascx" %>
<%@ Register TagPrefix="gn" TagName="News" Src="News.ascx" %>
<%@ Register TagPrefix="gn" TagName="Contexts" Src="Contexts.ascx" %>
<gn:Colors id="objColors" runat="server" />
<link id="objStyleSheet" runat="server" rel="stylesheet" type="text/css" href="goldennews/Resource.ashx?src=goldennews.css" />
<div class="gn_application">
	<div class="gn_title">Notícias <asp:HyperLink id="lnkHelp" runat="server" NavigateUrl="#" CssClass="gn_help">Ajuda</asp:HyperLink></div>
	<asp:Panel id="pnlTabControlPanel" runat="server" CssClass="gn_tabs">
		<gc:TabControl id="objTabControl" runat="server" SelectedTabIndex="1" TabClass="gn_tab" SelectedTabClass="gn_tab_selected">
			<Tabs>
				<gc:Tab Text="Notícias" Control="objNews" />
				<gc:Tab Text="Contextos" Control="objContexts" />
			</Tabs>
		</gc:TabControl>
	</asp:Panel>
	<gc:MessageControl id="objMessage" runat="server">
		<Template><div class="gn_message"><%# Container.Text %></div></Template>
	</gc:MessageControl>
	<gn:News id="objNews" runat="server" />
	<gn:Contexts id="objContexts" runat="server" Visible="false" />
</div>
