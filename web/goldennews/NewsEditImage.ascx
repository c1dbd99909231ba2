<%@ Control Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.NewsEditImage" %>
Chave <asp:TextBox id="txtImageKey" runat="server" Columns="10" />
Legenda <asp:TextBox id="txtImageLabel" runat="server" Columns="30" />
Arquivo <input id="objImgFileAdd" type="file" runat="server" />
