<%@ WebHandler Language="C#" Class="AlvoVex.Apps.Web.GoldenNews.ImageHttpHandler" %>
