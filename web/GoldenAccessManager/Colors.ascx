<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.Colors" %>
<link id="objStyles" runat="server" rel="stylesheet" type="text/css" />
