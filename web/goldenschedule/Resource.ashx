<%@ WebHandler Language="C#" Class="AlvoVex.GoldenSchedule.Web.UI.ResourceHttpHandler" %>
