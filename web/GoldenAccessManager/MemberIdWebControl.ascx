<%@ Control Language="c#" AutoEventWireup="false" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.MemberIdWebControl" %>
<span class="gam_member"><asp:Image id="imgMemberLogo" runat="server" ImageAlign="AbsMiddle"></asp:Image>
<asp:Label id="lblLogin" runat="server" CssClass="gam_member_login"></asp:Label>
<asp:Label id="lblName" runat="server" CssClass="gam_member_name"></asp:Label></span>
