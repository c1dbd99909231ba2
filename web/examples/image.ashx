<%@ WebHandler Language="C#" Class="AlvoVex.Web.UI.ImageHttpHandler" %>
