<%@ Control Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.NewsListing" %>
<%@ Register TagPrefix="gc" Namespace="AlvoVex.GoldenControls.Web.UI" Assembly="AlvoVex.GoldenControls.Web.UI" %>
<div class="gn_pager"><gc:Pager id="objPagerTop" runat="server" PagesInterval="2" PageParameterName="page" NavCssClass="gn_pager_link" NavCurrentCssClass="gn_pager_current" /></div>
<asp:DataGrid id="dgNewsListing" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" CssClass="gn_grid" ShowHeader="true">
	<PagerStyle Visible="false" />
	<Columns>
		<asp:TemplateColumn HeaderText="Data">
			<ItemTemplate><asp:Label id="lblNewsDate" runat="server" /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="Notícia">
			<ItemTemplate>
				<img id="htmlIsPublished" runat="server" />
				<asp:HyperLink id="lnkDetail" runat="server"><%# DataBinder.Eval(Container.DataItem, "Headline") %></asp:HyperLink>
			</ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn>
			<ItemTemplate>
				<asp:LinkButton id="lbtEdit" runat="server">Editar</asp:LinkButton>
				<asp:LinkButton id="lbtDelete" runat="server">Excluir</asp:LinkButton>
			</ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<div class="gn_count">Total: <asp:Label id="lblResultsCount" runat="server" /></div>
