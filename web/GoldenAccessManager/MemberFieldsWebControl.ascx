<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.MemberFieldsWebControl" %>
<asp:Table id="tblFields" runat="server" CssClass="gam_table_fields" CellSpacing="0" CellPadding="4" Width="100%"></asp:Table>
<p align="center"><asp:Button id="btnOk" runat="server" Text="Salvar"></asp:Button></p>
