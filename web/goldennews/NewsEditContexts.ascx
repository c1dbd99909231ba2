<%@ Control Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.NewsEditContexts" %>
<asp:CheckBoxList id="cblContexts" runat="server" CssClass="gn_contexts" />
