<%@ Page Language="C#" Inherits="AlvoVex.Apps.Web.GoldenNews.SendEmail" %>
<%@ Register TagPrefix="gc" Namespace="AlvoVex.GoldenControls.Web.UI" Assembly="AlvoVex.GoldenControls.Web.UI" %>
<html>
<head><title>Enviar notícia por e-mail</title><link rel="stylesheet" type="text/css" href="Resource.ashx?src=goldennews.css" /></head>
<body>
<form id="frmSendEmail" runat="server">
	<gc:MessageControl id="objMessage" runat="server">
		<Template><div class="gn_message"><%# Container.Text %></div></Template>
	</gc:MessageControl>
	<table class="gn_form">
		<tr><td>De</td><td><asp:TextBox id="txtSendEmailFrom" runat="server" Columns="40" />
			<asp:RequiredFieldValidator id="vldtEmailFromRequired" runat="server" ControlToValidate="txtSendEmailFrom" ErrorMessage="Informe o remetente." Display="Dynamic" />
			<asp:RegularExpressionValidator id="vldtEmailFrom" runat="server" ControlToValidate="txtSendEmailFrom" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Remetente inválido." Display="Dynamic" /></td></tr>
		<tr><td>Para</td><td><asp:TextBox id="txtSendEmailTo" runat="server" Columns="40" />
			<asp:RequiredFieldValidator id="vldtEmailToRequired" runat="server" ControlToValidate="txtSendEmailTo" ErrorMessage="Informe o destinatário." Display="Dynamic" />
			<asp:RegularExpressionValidator id="vldtEmailTo" runat="server" ControlToValidate="txtSendEmailTo" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Destinatário inválido." Display="Dynamic" /></td></tr>
		<tr><td>Assunto</td><td><asp:TextBox id="txtSubject" runat="server" Columns="40" />
			<asp:RequiredFieldValidator id="vldtSubject" runat="server" ControlToValidate="txtSubject" ErrorMessage="Informe o assunto." Display="Dynamic" /></td></tr>
	</table>
	<asp:LinkButton id="lbtSendEmail" runat="server">Enviar</asp:LinkButton>
</form>
</body>
</html>
