<%@ WebHandler Language="C#" Class="AlvoVex.Apps.Web.GoldenAccessManager.ResourceHttpHandler" %>
