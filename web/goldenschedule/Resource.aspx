<%@ Page Language="C#" Inherits="AlvoVex.GoldenSchedule.Web.UI.GoldenScheduleResourcePage" %>
