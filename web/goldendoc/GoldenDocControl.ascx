<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenDoc.Web.UI.GoldenDocControl" %>
<%@ Register TagPrefix="gd" Namespace="AlvoVex.Apps.Web.GoldenDoc.Web.UI" Assembly="AlvoVex.Apps.Web.GoldenDoc" %>
<gd:Control id="objGDControl" runat="server" Width="100%" Height="100%"></gd:Control>
