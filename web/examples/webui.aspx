<%@ Page Language="C#" %>
<%@ Assembly Name="Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756" %>
<%@ Register TagPrefix="ui" Namespace="AlvoVex.Web.UI" Assembly="AlvoVex.Web.UI" %>
<%@ Register TagPrefix="ex" TagName="MessagePart" Src="messagepart.ascx" %>
<%@ Import Namespace="System.Drawing" %>
<%@ Import Namespace="System.IO" %>
<%@ Import Namespace="Mono.Data.Sqlite" %>
<script runat="server">
	// Example of the AlvoVex.Web.UI controls. The look-ups read a small in-memory SQLite table;
	// uploads go to a temporary folder (files) or to the session, served by image.ashx (images).
	SqliteConnection States()
	{
		SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
		connection.Open();
		SqliteCommand command = connection.CreateCommand();
		command.CommandText = "create table uf (sigla text, nome text); insert into uf values ('MG', 'Minas Gerais'), ('RJ', 'Rio de Janeiro'), ('SP', 'São Paulo');";
		command.ExecuteNonQuery();
		return connection;
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		if (!IsPostBack)
		{
			foreach (string name in new string[] { "Ana", "Bruno", "Carla" })
				lists.SourceList.Items.Add(name);
			dirs.SetDirectory(Server.MapPath("~/"), "");
			using (SqliteConnection connection = States())
			{
				lookup.Connection = connection;
				lookup.MakeLookUp();
			}
		}
	}

	void btnSend_Click(object sender, EventArgs e)
	{
		lblSent.Text = "Data: " + when.Text + " | CEP: " + cep.Text + " (" + cep.RawText + ") | Placa: " + plate.Text + " (" + plate.RawText + ")";
	}

	void btnSearch_Click(object sender, EventArgs e)
	{
		lblSearch.Text = dateSearch.GetWhereExpression("data") + " | " + rangeSearch.GetWhereExpression("valor", false) + " | " + rangeSearch.GetTextSearchExpression("valor", false);
	}

	void btnUpload_Click(object sender, EventArgs e)
	{
		if (IsValid && file.HtmlInputFile != null && file.HtmlInputFile.PostedFile != null && file.HtmlInputFile.PostedFile.ContentLength > 0)
		{
			string folder = Path.Combine(Path.GetTempPath(), "alvovex-examples");
			Directory.CreateDirectory(folder);
			string saved = Path.Combine(folder, Path.GetFileName(file.HtmlInputFile.PostedFile.FileName));
			file.HtmlInputFile.PostedFile.SaveAs(saved);
			file.FileLink = saved;
		}
		if (photo.HtmlInputFile != null && photo.HtmlInputFile.PostedFile != null && photo.HtmlInputFile.PostedFile.ContentLength > 0)
		{
			Session["examplephoto"] = new Bitmap(photo.HtmlInputFile.PostedFile.InputStream);
			photo.ImageUrl = "image.ashx?image=examplephoto";
			lblPhoto.Text = "Imagem recebida: " + photo.FileName;
		}
	}

	void btnLookUp_Click(object sender, EventArgs e)
	{
		using (SqliteConnection connection = States())
		{
			state.Connection = connection;
			state.Value = lookup.SelectedValue;
			state.MakeLookUp();
		}
	}

	// Messages raised by the parts below (MessageRaisingUserControl) arrive here.
	protected override bool OnBubbleEvent(object source, EventArgs args)
	{
		MessageEventArgs message = args as MessageEventArgs;
		if (message == null)
			return base.OnBubbleEvent(source, args);
		messages.Type = message.Type;
		messages.Text = message.Text;
		messages.DataBind();
		return true;
	}
</script>
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<title>WebUI</title>
	<link rel="stylesheet" type="text/css" href="palette.ashx?src=GoldenPortal.css&amp;color1=003366&amp;color2=FFFFFF" />
	<style> .on { font-weight: bold; background: #ccd; } h3 { margin: 12px 0 4px 0; } </style>
</head>
<body>
<form runat="server" enctype="multipart/form-data">
	<h3>Abas</h3>
	<ui:TabControl id="tabs" runat="server" SelectedTabClass="on">
		<Tabs>
			<ui:Tab Text="Primeira" Control="pnlFirst" />
			<ui:Tab Text="Segunda" Control="pnlSecond" />
		</Tabs>
	</ui:TabControl>
	<asp:Panel id="pnlFirst" runat="server">Conteúdo da primeira aba.</asp:Panel>
	<asp:Panel id="pnlSecond" runat="server">Conteúdo da segunda aba.</asp:Panel>

	<h3>Data e máscara</h3>
	<ui:PopupCalendar id="when" runat="server" />
	<ui:MaskedTextBox id="cep" runat="server" Mask="#####-###" />
	<ui:MaskedTextBox id="plate" runat="server" Mask="___-####" ShowMask="false" />
	<asp:Button id="btnSend" runat="server" Text="Enviar" OnClick="btnSend_Click" />
	<asp:Label id="lblSent" runat="server" />

	<h3>Pesquisa</h3>
	<ui:DateSearchBox id="dateSearch" runat="server" />
	<ui:RangeSearchBox id="rangeSearch" runat="server" />
	<asp:Button id="btnSearch" runat="server" Text="Pesquisar" OnClick="btnSearch_Click" />
	<asp:Label id="lblSearch" runat="server" />

	<h3>Diretórios e listas</h3>
	<ui:DirectoryBrowser id="dirs" runat="server" Width="300" />
	<ui:DualListBox id="lists" runat="server" SourceTitle="Pessoas" TargetTitle="Escolhidas" />

	<h3>Arquivo e imagem</h3>
	<ui:FileBox id="file" runat="server" />
	<ui:FileBoxValidator id="fileValidator" runat="server" ControlToValidate="file" Accept="txt,pdf" ErrorMessage="Envie um arquivo .txt ou .pdf." EnableClientScript="false" />
	<ui:ImageBox id="photo" runat="server" Width="120" Height="90" />
	<asp:Button id="btnUpload" runat="server" Text="Enviar arquivos" OnClick="btnUpload_Click" />
	<asp:Label id="lblPhoto" runat="server" />

	<h3>Consulta</h3>
	<ui:LookUpDropDownList id="lookup" runat="server" LookUpExtent="uf" DataValueField="sigla" DataTextField="nome" />
	<asp:Button id="btnLookUp" runat="server" Text="Consultar" OnClick="btnLookUp_Click" />
	<ui:LookUpLabel id="state" runat="server" LookUpExtent="uf" FieldName="sigla" LookUpFieldName="nome" FieldTypeIsString="true" />

	<h3>Rótulos</h3>
	<ui:ExtendedLabel runat="server" Multiline="true" Text="Primeira linha <com marcação>
segunda linha" />
	<ui:ThreeStateLabel runat="server" Value="1" /> / <ui:ThreeStateLabel runat="server" Value="0" />

	<h3>Mensagens e controle carregado</h3>
	<ui:MessageControl id="messages" runat="server" ExclamationImgUrl="~/aspnet_client/alvovex/images/cancel.gif">
		<Template><div id="shownMessage"><img src="<%# Container.ImageUrl %>" /> <%# Container.Text %></div></Template>
	</ui:MessageControl>
	<ex:MessagePart id="part" runat="server" />
	<ui:UserControlLoader id="loader" runat="server" ControlURL="messagepart.ascx?origem=loader" />
	<a href="palette.ashx?src=GoldenPortal.css&amp;color1=660000&amp;color2=FFFFFF">CSS recolorido</a>
</form>
</body>
</html>
