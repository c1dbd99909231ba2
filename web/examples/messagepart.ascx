<%@ Control Language="C#" Inherits="AlvoVex.Web.UI.MessageRaisingUserControl" %>
<script runat="server">
	// A part that reports a failure to the page through a bubbled MessageEventArgs.
	void btnFail_Click(object sender, EventArgs e)
	{
		RaiseExclamationMessage("Operação de exemplo não concluída.", new Exception("falha simulada"));
	}
</script>
<asp:Button id="btnFail" runat="server" Text="Simular falha" OnClick="btnFail_Click" />
