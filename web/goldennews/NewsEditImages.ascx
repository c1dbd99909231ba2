<%@ Control Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.NewsEditImages" %>
<%@ Register TagPrefix="gn" TagName="NewsEditImage" Src="NewsEditImage.ascx" %>
<div class="gn_form"><gn:NewsEditImage id="objAddImage" runat="server" /> <asp:Button id="btnAddImage" runat="server" Text="Adicionar" /></div>
<asp:DataGrid id="dgImages" runat="server" AutoGenerateColumns="false" CssClass="gn_grid">
	<Columns>
		<asp:TemplateColumn HeaderText="Imagem">
			<ItemTemplate>
				<asp:Image id="imgImage" runat="server" />
				<asp:Label id="lblImageKey" runat="server" /> - <asp:Label id="lblImageLabel" runat="server" />
			</ItemTemplate>
			<EditItemTemplate><gn:NewsEditImage id="objEditImage" runat="server" /></EditItemTemplate>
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
