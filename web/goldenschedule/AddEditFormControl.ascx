<%@ Control Language="C#" Inherits="AlvoVex.GoldenSchedule.Web.UI.AddEditFormControl" %>
<%@ Register TagPrefix="gc" Namespace="AlvoVex.GoldenControls.Web.UI" Assembly="AlvoVex.GoldenControls.Web.UI" %>
<asp:Label id="lbTitle" runat="server" CssClass="gs_title">Cadastro</asp:Label>
<gc:TabControl id="objTabs" runat="server" SelectedTabIndex="1" TabClass="gs_tab" SelectedTabClass="gs_tab_selected">
	<Tabs>
		<gc:Tab Text="Geral" Control="pnlGeneral" />
		<gc:Tab Text="Periodicidade" Control="pnlPeriodicity" />
	</Tabs>
</gc:TabControl>
<asp:Panel id="pnlGeneral" runat="server">
	<table class="gs_form">
		<tr><td>Nome</td><td><asp:TextBox id="tbName" runat="server" Columns="40" />
			<asp:RequiredFieldValidator id="vldName" runat="server" ControlToValidate="tbName" EnableClientScript="false" CssClass="gs_valid" ErrorMessage="Informe o nome." /></td></tr>
		<tr><td>Descrição</td><td><asp:TextBox id="tbDescription" runat="server" Columns="40" /></td></tr>
		<tr><td>Observação</td><td><asp:TextBox id="tbRemark" runat="server" TextMode="MultiLine" Columns="40" Rows="3" /></td></tr>
		<tr><td>Data</td><td><asp:Calendar id="cldBeginDate" runat="server" /></td></tr>
		<tr><td>Hora</td><td><asp:TextBox id="tbHour" runat="server" Columns="5" /></td></tr>
		<tr><td>Duração (horas)</td><td><asp:DropDownList id="ddlDuration" runat="server">
			<asp:ListItem Value="0,5">0,5</asp:ListItem>
			<asp:ListItem Value="1">1</asp:ListItem>
			<asp:ListItem Value="1,5">1,5</asp:ListItem>
			<asp:ListItem Value="2">2</asp:ListItem>
			<asp:ListItem Value="3">3</asp:ListItem>
			<asp:ListItem Value="4">4</asp:ListItem>
			<asp:ListItem Value="8">8</asp:ListItem>
		</asp:DropDownList></td></tr>
		<tr><td>Cor</td><td><asp:RadioButtonList id="rblBackColor" runat="server" RepeatDirection="Horizontal">
			<asp:ListItem Value="White">Branco</asp:ListItem>
			<asp:ListItem Value="Yellow">Amarelo</asp:ListItem>
			<asp:ListItem Value="LightGreen">Verde</asp:ListItem>
			<asp:ListItem Value="LightBlue">Azul</asp:ListItem>
			<asp:ListItem Value="Pink">Rosa</asp:ListItem>
		</asp:RadioButtonList></td></tr>
	</table>
</asp:Panel>
<asp:Panel id="pnlPeriodicity" runat="server" Visible="false">
	<table class="gs_form">
		<tr><td>Periodicidade</td><td><asp:DropDownList id="ddlPeriodicity" runat="server" AutoPostBack="true">
			<asp:ListItem Value="">Nenhuma</asp:ListItem>
			<asp:ListItem Value="liAnnual">Anual</asp:ListItem>
			<asp:ListItem Value="liMonthly">Mensal</asp:ListItem>
			<asp:ListItem Value="liWeekly">Semanal</asp:ListItem>
			<asp:ListItem Value="liDaily">Diária</asp:ListItem>
		</asp:DropDownList></td></tr>
		<tr><td>Repetir a cada</td><td><asp:TextBox id="tbRepeatPattern" runat="server" Columns="3" />
			<asp:RangeValidator id="vldRepeatPattern" runat="server" ControlToValidate="tbRepeatPattern" Type="Integer" MinimumValue="1" MaximumValue="999" EnableClientScript="false" CssClass="gs_valid" ErrorMessage="De 1 a 999." />
			<asp:CompareValidator id="vldRepPatternInteger" runat="server" ControlToValidate="tbRepeatPattern" Type="Integer" Operator="DataTypeCheck" EnableClientScript="false" CssClass="gs_valid" ErrorMessage="Informe um número." /></td></tr>
		<tr><td>Até</td><td><asp:Calendar id="cldEndDate" runat="server" /></td></tr>
	</table>
	<asp:Panel id="pnlMonths" runat="server" Visible="false">
		<asp:Label id="lbMonths" runat="server">Meses</asp:Label>
		<asp:CheckBoxList id="cblMonths" runat="server" RepeatColumns="6">
			<asp:ListItem>Janeiro</asp:ListItem><asp:ListItem>Fevereiro</asp:ListItem><asp:ListItem>Março</asp:ListItem>
			<asp:ListItem>Abril</asp:ListItem><asp:ListItem>Maio</asp:ListItem><asp:ListItem>Junho</asp:ListItem>
			<asp:ListItem>Julho</asp:ListItem><asp:ListItem>Agosto</asp:ListItem><asp:ListItem>Setembro</asp:ListItem>
			<asp:ListItem>Outubro</asp:ListItem><asp:ListItem>Novembro</asp:ListItem><asp:ListItem>Dezembro</asp:ListItem>
		</asp:CheckBoxList>
		<asp:Label id="lblValidMonths" runat="server" CssClass="gs_valid" Visible="false">Escolha ao menos um mês.</asp:Label>
	</asp:Panel>
	<asp:Panel id="pnlScheme" runat="server" Visible="false">
		<asp:RadioButtonList id="rblScheme" runat="server" AutoPostBack="true" RepeatDirection="Horizontal">
			<asp:ListItem Value="liDay">No dia</asp:ListItem>
			<asp:ListItem Value="liDaysOfWeek">Nos dias da semana</asp:ListItem>
		</asp:RadioButtonList>
		<asp:RequiredFieldValidator id="vldScheme" runat="server" ControlToValidate="rblScheme" Enabled="false" EnableClientScript="false" CssClass="gs_valid" ErrorMessage="Escolha o dia ou os dias da semana." />
	</asp:Panel>
	<asp:Panel id="pnlDay" runat="server" Visible="false">
		Dia <asp:TextBox id="tbDay" runat="server" Columns="2" />
		<asp:RequiredFieldValidator id="vldRequiredDay" runat="server" ControlToValidate="tbDay" Enabled="false" EnableClientScript="false" CssClass="gs_valid" ErrorMessage="Informe o dia." />
		<asp:RangeValidator id="vldDayRange" runat="server" ControlToValidate="tbDay" Type="Integer" MinimumValue="1" MaximumValue="31" EnableClientScript="false" CssClass="gs_valid" ErrorMessage="De 1 a 31." />
		<asp:CompareValidator id="vldDay" runat="server" ControlToValidate="tbDay" Type="Integer" Operator="DataTypeCheck" EnableClientScript="false" CssClass="gs_valid" ErrorMessage="Informe um número." />
	</asp:Panel>
	<asp:Panel id="pnlOrder" runat="server" Visible="false">
		<asp:CheckBoxList id="cblDayOfWeekOrder" runat="server" RepeatDirection="Horizontal">
			<asp:ListItem>Primeira</asp:ListItem><asp:ListItem>Segunda</asp:ListItem><asp:ListItem>Terceira</asp:ListItem>
			<asp:ListItem>Quarta</asp:ListItem><asp:ListItem>Última</asp:ListItem>
		</asp:CheckBoxList>
		<asp:Label id="lblValidDayOfWeekOrder" runat="server" CssClass="gs_valid" Visible="false">Escolha ao menos uma ordem.</asp:Label>
	</asp:Panel>
	<asp:Panel id="pnlDayOfWeek" runat="server" Visible="false">
		<asp:CheckBoxList id="cblDayOfWeek" runat="server" RepeatDirection="Horizontal">
			<asp:ListItem>Domingo</asp:ListItem><asp:ListItem>Segunda</asp:ListItem><asp:ListItem>Terça</asp:ListItem>
			<asp:ListItem>Quarta</asp:ListItem><asp:ListItem>Quinta</asp:ListItem><asp:ListItem>Sexta</asp:ListItem><asp:ListItem>Sábado</asp:ListItem>
		</asp:CheckBoxList>
		<asp:Label id="lblValidDayOfWeek" runat="server" CssClass="gs_valid" Visible="false">Escolha ao menos um dia da semana.</asp:Label>
	</asp:Panel>
</asp:Panel>
<div>
	<asp:Button id="btOk" runat="server" Text="Gravar" />
	<asp:Button id="btConfirmEdit" runat="server" Text="Gravar alterações" Visible="false" />
	<asp:Button id="btCancel" runat="server" Text="Cancelar" CausesValidation="false" />
</div>
