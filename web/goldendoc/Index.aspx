<%@ Page Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenDoc.Web.UI.gdindex" %>
