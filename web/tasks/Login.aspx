<%@ Page Language="C#" AutoEventWireup="false" Inherits="GoldenTasks.Login" %>
<%@ Register TagPrefix="gp" Namespace="AlvoVex.GoldenPortal.Web.UI" Assembly="AlvoVex.GoldenPortal" %>
<html>
<head><title>GoldenTasks</title></head>
<body>
<form id="frmLogin" runat="server">
  <gp:LoginControl id="lgcLogin" runat="server" OkButtonImageUrl="../images/ok.gif"
    CurrentPasswordText="Senha atual" NewPasswordText="Nova senha" ConfirmNewPasswordText="Confirmação"
    PasswordChangeOkButtonImageUrl="../images/ok.gif" CancelButtonImageUrl="../images/cancel.gif" />
</form>
</body>
</html>
