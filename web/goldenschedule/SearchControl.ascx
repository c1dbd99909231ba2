<%@ Control Language="C#" Inherits="AlvoVex.GoldenSchedule.Web.UI.SearchControl" %>
<asp:Panel id="pnlAll" runat="server">
	<asp:Label id="lbTitle" runat="server" CssClass="gs_title">Pesquisa</asp:Label>
	<asp:TextBox id="tbSearch" runat="server" Columns="30" />
	<asp:ImageButton id="ibtOk" runat="server" CausesValidation="false" ImageUrl="~/goldenschedule/Resource.ashx?src=search.gif" AlternateText="Pesquisar" />
	<asp:LinkButton id="lbtCancelled" runat="server" CausesValidation="false">Fechar</asp:LinkButton>
	<asp:Panel id="pnlResults" runat="server">
		<asp:DataGrid id="dgResults" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" CssClass="gs_grid">
			<PagerStyle Mode="NumericPages" />
			<Columns>
				<asp:BoundColumn DataField="name" HeaderText="Evento" />
				<asp:BoundColumn DataField="description" HeaderText="Descrição" />
				<asp:BoundColumn DataField="begindate" HeaderText="Início" DataFormatString="{0:dd/MM/yyyy}" />
				<asp:TemplateColumn>
					<ItemTemplate><asp:LinkButton runat="server" CausesValidation="false" CommandName="edit" CommandArgument='<%# DataBinder.Eval(Container.DataItem, "id") %>'>Editar</asp:LinkButton></ItemTemplate>
				</asp:TemplateColumn>
			</Columns>
		</asp:DataGrid>
		Total: <asp:Label id="lblDataSourceCount" runat="server" />
	</asp:Panel>
</asp:Panel>
