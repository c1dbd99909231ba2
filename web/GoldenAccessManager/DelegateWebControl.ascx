<style type="text/css">@import url(Styles/GoldenAccessManager.css);</style>
<%@ Control Language="c#" AutoEventWireup="false" Codebehind="DelegateWebControl.ascx.cs" Inherits="AlvoVex.Apps.Web.GoldenAccessManager.DelegateWebControl" TargetSchema="http://schemas.microsoft.com/intellisense/ie5"%>
<%@ Register TagPrefix="GC" Namespace="AlvoVex.GoldenControls.Web.UI" Assembly="AlvoVex.GoldenControls.Web.UI" %>
<%@ Register TagPrefix="uc1" TagName="MemberIdWebControl" Src="MemberIdWebControl.ascx" %>

<div style="PADDING: 0.45em; BACKGROUND-COLOR: #fff7e5; BORDER: 1px solid gray; FONT-WEIGHT: bold">Deverá ser especificado o membro que irá herdar o registro acesso do membro deletado</div>
<GC:MessageControl ID="objMessage" Runat="server"></GC:MessageControl>
<P>
    <TABLE cellSpacing="0" cellPadding="0" width="100%">
        <TR>
            <TD style="FONT-SIZE: 8pt">Selecionar o membro que substituirá o registro de 
                acesso do fundamental
            </TD>
        </TR>
        <TR>
            <TD style="FONT-SIZE: 8pt; FONT-STYLE: italic">(será fornecido a mesma permissões e 
                entrará nos mesmos grupos) </TD>
        </TR>
    </TABLE>
</P>
<P>
    <TABLE class="gam_table_fields" cellSpacing="0" cellPadding="4" width="100%">
        <TR>
            <TD class="gam_form_label" width="30%">Login:
            </TD>
            <TD width="70%">
                <uc1:MemberIdWebControl id="objCurrentMember" runat="server"></uc1:MemberIdWebControl></TD>
        </TR>
    </TABLE>
</P>
<P>
    <TABLE class="gam_table_fields" cellSpacing="0" cellPadding="4" width="100%">
        <TR>
            <TD class="gam_form_label" width="30%">Tipo Pesquisa:
            </TD>
            <TD width="70%">
                <asp:DropDownList ID="ddlSearchType" runat="server">
                    <asp:ListItem Value="ANY">-- Todos --</asp:ListItem>
                    <asp:ListItem Value="USERS">Usuários</asp:ListItem>
                    <asp:ListItem Value="GROUPS">Grupos</asp:ListItem>
                </asp:DropDownList>
                <asp:TextBox ID="txtSearch" runat="server"></asp:TextBox>
                <asp:Button ID="btnSearch" Runat="server" Text="Pesquisar"></asp:Button>
            </TD>
        </TR>
    </TABLE>
</P>
<P>
    <DIV><asp:panel id="objPanelSearch" runat="server">
        <TABLE cellSpacing="0" cellPadding="0" width="100%" border="0">
            <TR>
                <TD>
                    <asp:Label id="lblMembersFound" runat="server"></asp:Label></TD>
            </TR>
            <TR>
                <TD>
                    <asp:DataGrid id="dtgMembers" runat="server" CssClass="GC_default_datagrid" BorderWidth="1px" BorderColor="Gray"
                        Font-Size="8pt" AutoGenerateColumns="False" PagerStyle-Visible="false" ShowHeader="True">
                        <HeaderStyle Font-Bold="True" VerticalAlign="Middle" BackColor="KhaKi"></HeaderStyle>
                        <ItemStyle VerticalAlign="Middle"></ItemStyle>
                        <Columns>
                            <asp:TemplateColumn HeaderText="Selecionar">
                                <ItemTemplate>
                                    <asp:RadioButton id="rdbMemberSelected" runat="server" EnableViewState="True"></asp:RadioButton>
                                </ItemTemplate>
                            </asp:TemplateColumn>
                            <asp:TemplateColumn HeaderText="Membro">
                                <ItemTemplate>
                                    <uc1:MemberIdWebControl id="objMemberIdWebControl" runat="server"></uc1:MemberIdWebControl>
                                </ItemTemplate>
                            </asp:TemplateColumn>
                        </Columns>
                    </asp:DataGrid></TD>
            </TR>
        </TABLE>
    </asp:panel></DIV>
</P>
<P align="center">
    <asp:Button ID="btnOk" Runat="server" Text="Deletar e Delegar"></asp:Button>
</P>
<DIV>
    <asp:DataGrid id="DataGrid1" runat="server" BorderWidth="1px" BorderColor="Gray" Font-Size="8pt"
        AutoGenerateColumns="False" ShowHeader="True">
        <ItemStyle VerticalAlign="Middle"></ItemStyle>
        <HeaderStyle Font-Bold="True" VerticalAlign="Middle" BackColor="DarkGray"></HeaderStyle>
    </asp:DataGrid></DIV>
