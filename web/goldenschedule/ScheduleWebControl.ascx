<%@ Control Language="C#" Inherits="AlvoVex.GoldenSchedule.Web.UI.ScheduleWebControl" %>
<%@ Register TagPrefix="qws" Namespace="Quickwebsoft.Web.UI.WebControls" Assembly="Quickwebsoft" %>
<%@ Register TagPrefix="gs" TagName="AddEditForm" Src="AddEditFormControl.ascx" %>
<%@ Register TagPrefix="gs" TagName="Search" Src="SearchControl.ascx" %>
<link rel="stylesheet" type="text/css" href="goldenschedule/Resource.ashx?src=goldenschedule.css" />
<div class="gs_application">
	<div class="gs_title">Agenda</div>
	<asp:Panel id="pnlError" runat="server" Visible="false">
		<asp:Label id="lblError" runat="server" CssClass="gs_error" />
		<asp:HyperLink id="lnkBack" runat="server" NavigateUrl="javascript:history.back()">Voltar</asp:HyperLink>
	</asp:Panel>
	<asp:Panel id="pnlAll" runat="server">
		<asp:Panel id="pnlEvents" runat="server">
			<qws:EventCalendar id="objEventCalendar" runat="server" />
		</asp:Panel>
		<asp:Panel id="pnlAddEditEvent" runat="server" Visible="false">
			<gs:AddEditForm id="objAddEditFormControl" runat="server" />
		</asp:Panel>
		<asp:Panel id="pnlMenu" runat="server" />
		<asp:Panel id="pnlSearch" runat="server">
			<gs:Search id="objSearchControl" runat="server" />
		</asp:Panel>
	</asp:Panel>
</div>
