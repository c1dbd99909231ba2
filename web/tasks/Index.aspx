<%@ Page Language="C#" AutoEventWireup="false" Inherits="AlvoVex.GoldenTasks.Web.UI.IndexPage" %>
<%@ Register TagPrefix="gt" Namespace="AlvoVex.GoldenTasks.Web.UI" Assembly="AlvoVex" %>
<html>
<head><title>GoldenTasks</title></head>
<body>
<form id="frmIndex" runat="server">
  <asp:TextBox id="tbLogin" runat="server" Visible="false" />
  <asp:TextBox id="tbPassword" runat="server" Visible="false" />
  <asp:TextBox id="tbForeColor" runat="server" Visible="false" />
  <asp:TextBox id="tbBackColor" runat="server" Visible="false" />
  <gt:TasksWebControl id="objTasksWebControl" runat="server" />
  <p><asp:LinkButton id="lbtLogout" runat="server" Text="Sair" /></p>
</form>
</body>
</html>
