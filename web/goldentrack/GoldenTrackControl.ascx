<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenTrack.Web.UI.GoldenTrackControl" %>
<%@ Register TagPrefix="gt" Namespace="AlvoVex.Apps.Web.GoldenTrack.Web.UI" Assembly="AlvoVex.Apps.Web.GoldenTrack" %>
<gt:Control id="objGTControl" runat="server"></gt:Control>
