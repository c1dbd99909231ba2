<%@ Page Language="C#" AutoEventWireup="false" Inherits="GoldenTasks.Login" %>
<%@ Register TagPrefix="gp" Namespace="AlvoVex.GoldenPortal.Web.UI" Assembly="AlvoVex.GoldenPortal" %>
<html>
<head><title>GoldenTasks</title></head>
<body>
<form id="frmLogin" runat="server">
  <gp:LoginControl id="lgcLogin" runat="server" OkButtonImageUrl="../images/ok.gif" />
</form>
</body>
</html>
