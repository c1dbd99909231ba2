<%@ Page Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenTrack.Web.UI.gtindex" %>
