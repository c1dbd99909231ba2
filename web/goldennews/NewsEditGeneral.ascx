<%@ Control Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.NewsEditGeneral" %>
<%@ Register TagPrefix="wc" Namespace="AlvoVex.Web.UI" Assembly="AlvoVex.Web.UI" %>
<%@ Register TagPrefix="ftb" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<table class="gn_form">
	<tr><td>Data</td><td><wc:PopupCalendar id="cldDate" runat="server" /></td></tr>
	<tr><td>Título</td><td><asp:TextBox id="txtHeadline" runat="server" Columns="60" /></td></tr>
	<tr><td>Destaque</td><td><asp:CheckBox id="chkIsHeadline" runat="server" /></td></tr>
	<tr><td>Publicação</td><td><asp:RadioButtonList id="rblPublish" runat="server" RepeatDirection="Horizontal">
		<asp:ListItem Value="true">Publicada</asp:ListItem>
		<asp:ListItem Value="false" Selected="true">Não publicada</asp:ListItem>
	</asp:RadioButtonList></td></tr>
	<tr><td>Resumo</td><td><asp:TextBox id="txtSummary" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></td></tr>
	<tr><td>Texto</td><td><ftb:FreeTextBox id="txtText" runat="server" /></td></tr>
	<tr><td>Autor</td><td><asp:TextBox id="txtAuthor" runat="server" Columns="40" /></td></tr>
	<tr><td>Fonte</td><td><asp:TextBox id="txtSource" runat="server" Columns="40" /></td></tr>
</table>
<asp:Panel id="pnlDateInterval" runat="server">
	Publicação de <wc:PopupCalendar id="cldBeginDate" runat="server" /> até <wc:PopupCalendar id="cldEndDate" runat="server" />
</asp:Panel>
