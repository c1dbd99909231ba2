<%@ Control Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.Contexts" %>
<div class="gn_form">Novo contexto <asp:TextBox id="txtDescription" runat="server" Columns="40" /> <asp:Button id="btnSubmit" runat="server" Text="Adicionar" /></div>
<asp:DataGrid id="dgContexts" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" CssClass="gn_grid">
	<PagerStyle Mode="NumericPages" />
	<Columns>
		<asp:TemplateColumn HeaderText="Contexto">
			<ItemTemplate><asp:Label id="lblDescription" runat="server" /></ItemTemplate>
			<EditItemTemplate><asp:TextBox id="txtEditDescription" runat="server" Columns="40" /></EditItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn>
			<ItemTemplate>
				<asp:LinkButton id="lbtEdit" runat="server">Editar</asp:LinkButton>
				<asp:LinkButton id="lbtDelete" runat="server">Excluir</asp:LinkButton>
			</ItemTemplate>
			<EditItemTemplate>
				<asp:LinkButton id="lbtUpdate" runat="server">Gravar</asp:LinkButton>
				<asp:LinkButton id="lbtCancel" runat="server">Cancelar</asp:LinkButton>
			</EditItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<div class="gn_count">Total: <asp:Label id="lblResultsCount" runat="server" /></div>
