<%@ Control Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.NewsEdit" %>
<%@ Register TagPrefix="gc" Namespace="AlvoVex.GoldenControls.Web.UI" Assembly="AlvoVex.GoldenControls.Web.UI" %>
<%@ Register TagPrefix="gn" TagName="NewsEditGeneral" Src="NewsEditGeneral.ascx" %>
<%@ Register TagPrefix="gn" TagName="NewsEditImages" Src="NewsEditImages.ascx" %>
<%@ Register TagPrefix="gn" TagName="NewsEditContexts" Src="NewsEditContexts.ascx" %>
<%@ Register TagPrefix="gn" TagName="NewsEditPreview" Src="NewsEditPreview.ascx" %>
<gc:TabControl id="objTabControl" runat="server" SelectedTabIndex="1" TabClass="gn_tab" SelectedTabClass="gn_tab_selected">
	<Tabs>
		<gc:Tab Text="Geral" Control="objNewsEditGeneral" />
		<gc:Tab Text="Imagens" Control="objNewsEditImages" />
		<gc:Tab Text="Contextos" Control="objNewsEditContexts" />
		<gc:Tab Text="Visualizar" Control="objNewsEditPreview" />
	</Tabs>
</gc:TabControl>
<gn:NewsEditGeneral id="objNewsEditGeneral" runat="server" />
<gn:NewsEditImages id="objNewsEditImages" runat="server" />
<gn:NewsEditContexts id="objNewsEditContexts" runat="server" />
<gn:NewsEditPreview id="objNewsEditPreview" runat="server" />
<div class="gn_actions"><asp:ImageButton id="btnSubmit" runat="server" AlternateText="Salvar" /></div>
