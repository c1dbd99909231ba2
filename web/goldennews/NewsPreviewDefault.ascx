<%@ Control Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.NewsPreviewDefault" %>
<div class="gn_preview">
	<h1 class="gn_preview_headline"><asp:Label id="lblNewsHeadline" runat="server" /></h1>
	<p class="gn_preview_summary"><asp:Label id="lblNewsSummary" runat="server" /></p>
	<p class="gn_preview_source"><asp:Label id="lblAuthor" runat="server" /> - <asp:Label id="lblSource" runat="server" /> - <asp:Label id="lblNewsDate" runat="server" /></p>
	<div class="gn_preview_text"><asp:Literal id="ltrNewsText" runat="server" /></div>
	<asp:DataGrid id="dgRelatedNews" runat="server" AutoGenerateColumns="false" ShowHeader="false" CssClass="gn_related">
		<Columns>
			<asp:TemplateColumn>
				<ItemTemplate>
					<asp:Label id="lblContextDescription" runat="server" CssClass="gn_related_context" />
					<asp:Repeater id="rptRelatedNews" runat="server">
						<ItemTemplate><div><asp:HyperLink id="lnkRelatedNews" runat="server" /></div></ItemTemplate>
					</asp:Repeater>
				</ItemTemplate>
			</asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
	<div class="gn_actions">
		<asp:LinkButton id="lbtBack" runat="server">Voltar</asp:LinkButton>
		<asp:HyperLink id="lnkPrint" runat="server" Target="_blank">Versão para impressão</asp:HyperLink>
		<asp:HyperLink id="lnkShowSendEmail" runat="server" Target="_blank">Enviar por e-mail</asp:HyperLink>
	</div>
</div>
