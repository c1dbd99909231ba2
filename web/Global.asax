<%@ Application Inherits="AlvoVex.GoldenPortal.Web.Global" %>
