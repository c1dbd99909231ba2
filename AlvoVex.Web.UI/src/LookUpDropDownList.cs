namespace AlvoVex.Web.UI
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	/// <summary>
	/// Summary description for LookUpDropDownList.
	/// </summary>
	[DefaultProperty("Date")]
	[ValidationProperty("SelectedValue")]
	[ToolboxData("<{0}:LookUpDropDownList runat=server></{0}:LookUpDropDownList>")]
	[Designer(typeof(AlvoVex.Web.UI.Design.CompositeControlDesigner))]
	public class LookUpDropDownList : WebControl, INamingContainer, IPostBackDataHandler
	{
		#region Controles
		private TextBox txtID = null;
		private DropDownList ddlLookUp = null;
		#endregion
		#region Atributos de Estilo
		private Style textBoxStyle = null;
		private Style dropDownListStyle = null;
		#endregion
		#region Outros Membros
		private IDbConnection conn;
		#endregion

		#region "Propriedades"
		/// <summary>
		/// Texto do controle.
		/// </summary>
		public String TextBoxText
		{
			get 
			{
				EnsureChildControls();
				return this.txtID.Text;
			}
			set 
			{ 
				EnsureChildControls();
				this.txtID.Text = value; 
				// The drop-down is updated along with the text box so both show the same key;
				// assigning a value not present in the list makes DropDownList throw.
				this.ddlLookUp.SelectedValue = value;
			}
		}
		/// <summary>
		/// Atributos do texto do controle.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[Category("Style")]
		[Description("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Style TextBoxStyle 
		{
			get
			{
				if(textBoxStyle == null) 
				{
					textBoxStyle = new Style();
					// A style created after view-state tracking has started must start tracking
					// too, or changes made to it now would not be saved across postbacks.
					if(IsTrackingViewState)
						((IStateManager)textBoxStyle).TrackViewState();

				}
				return textBoxStyle;
			}
		}
		/// <summary>
		/// Atributos do DropDownList do controle.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[Category("Style")]
		[Description("")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Style DropDownListStyle 
		{
			get
			{
				if(dropDownListStyle == null) 
				{
					dropDownListStyle = new Style();
					if(IsTrackingViewState)
						((IStateManager)dropDownListStyle).TrackViewState();

				}
				return dropDownListStyle;
			}
		}
		/// <summary>
		/// Valor selecionado no DropDownList.
		/// </summary>
		public String SelectedValue 
		{
			get 
			{
				EnsureChildControls();
				return ddlLookUp.SelectedValue;
			}
			set 
			{
				EnsureChildControls();
				if (ddlLookUp.Items.Count == 0 || ddlLookUp.Items.FindByValue(value) != null)
					ddlLookUp.SelectedValue = value;
				this.txtID.Text = value;
			}
		}
		public override bool Enabled
		{
			set 
			{
				base.Enabled = value;
				this.EnsureChildControls();
				this.ddlLookUp.Enabled = value;
				this.txtID.Enabled = value;
			}
		}

		/// <summary>
		/// Coleção de controles
		/// </summary>
		public override ControlCollection Controls 
		{
			get 
			{
				this.EnsureChildControls();
				return base.Controls;
			}
		}
		#endregion
		#region Crição dos Controles
		/// <summary>
		/// Cria os controles filhos.
		/// </summary>
		protected override void CreateChildControls() 
		{
			// CreateChildControls can run again (for example through EnsureChildControls after a
			// reset), so the old tree is cleared before a new table is built.
			this.Controls.Clear();

			// Controle de texto de entrada.
			this.txtID = new TextBox();
			this.txtID.ID = "TextBoxID";

			// Controle de seleção.
			this.ddlLookUp = new DropDownList();
			this.ddlLookUp.ID = "DropDownListID";
			ApplyChildStyles();

			// The outer control's own CSS class is blanked so that only the inner text box and
			// drop-down carry their classes.
			this.CssClass = "";

			Table table = new Table();
			table.CellPadding= 0;
			table.CellSpacing= 0;

			TableRow row = new TableRow();
			TableCell cell;

			// The text box is always created but only placed in the table when ShowTextBox is
			// true; its properties still work while it is hidden.
			if(this.ShowTextBox)
			{
				cell = new TableCell();
				cell.Controls.Add(txtID);
				row.Cells.Add(cell);
			}

			cell = new TableCell();
			cell.Controls.Add(ddlLookUp);
			row.Cells.Add(cell);

			table.Rows.Add(row);

			this.Controls.Add(table);
		}
		#endregion

		#region Propriedades e Métodos de Dados
		/// <summary>
		/// Classe CSS do texto de entrada.
		/// </summary>
		public String TextBoxCssClass
		{
			get { return (String)ViewState["TextBoxCssClass"]; }
			set { ViewState["TextBoxCssClass"] = value; }
		}
		/// <summary>
		/// Classe CSS da lista de seleção.
		/// </summary>
		public String DropDownListCssClass
		{
			get { return (String)ViewState["DropDownListCssClass"]; }
			set { ViewState["DropDownListCssClass"] = value; }
		}
		/// <summary>
		/// Connection que será utilizada para preenchimento da lista.
		/// </summary>
		/// <remarks>
		/// Para o correto funcionamento da lista, a connection deve estar aberta.
		/// </remarks>
		public IDbConnection Connection
		{
			set { this.conn = value; }
		}
		/// <summary>
		/// Método reponsável pela ligação dos dados na lista.
		/// </summary>
		/// <remarks>
		/// Utiliza a propriedade Connection com o objeto de conexão. Caso não tenha sido definido, então a lista no será preenchida<br/>
		/// Essa propriedade espera uma conexão aberta, pode ser passada até mesmo uma transação.
		/// </remarks>
		public void MakeLookUp()
		{
			// With no connection set the method does nothing and the list keeps whatever items it
			// had.
			if(this.conn != null)
			{
				IDbCommand cmdSelect = conn.CreateCommand();
				// The default query is built by string concatenation from DataValueField,
				// DataTextField and LookUpExtent, e.g. "select ID, Name from Cities" for ID, Name
				// and Cities.
				string sel = "select " + this.DataValueField + ", " + this.DataTextField + " from " + this.LookUpExtent;
				if (this.SelectCommand != null && this.SelectCommand!="")
					cmdSelect.CommandText  = this.SelectCommand ;
				else
					cmdSelect.CommandText  = sel;

				// The connection has to be open already; ExecuteReader is called on it directly
				// and it is never opened or closed here.
				IDataReader dr = cmdSelect.ExecuteReader();
			
				// Child controls must exist before the reader is bound, since ddlLookUp is null
				// until CreateChildControls runs.
				this.EnsureChildControls();
				this.ddlLookUp.DataSource = dr;
				this.ddlLookUp.DataBind();
				dr.Close();

				// The blank item is inserted after binding, because DataBind replaces the item
				// list and would drop an earlier insert.
				if (this.GenerateEmpty)
					this.ddlLookUp.Items.Insert(0, new ListItem("",""));
			}
		}
		/// <summary>
		/// SQL personalizado para recuperar a lista.
		/// </summary>
		/// <remarks>
		/// Caso tenha sido informado um comando SQL, este será utilizado e será ignorado o nome da tabela e os campos informados.
		/// </remarks>
		public string SelectCommand
		{
			get { return (String)ViewState["SelectCommand"]; }
			set { ViewState["SelectCommand"] = value; }
		}
		/// <summary>
		/// Indica se será visível o text box.
		/// </summary>
		public bool ShowTextBox
		{
			get 
			{ 
				this.EnsureChildControls();
				return this.txtID.Visible; 
			}
			set 
			{ 
				this.EnsureChildControls();
				this.txtID.Visible = value; 
			}
		}
		/// <summary>
		/// Indica se será gerado a primeira linha da lista em branco.
		/// </summary>
		/// <value> Valor default é <code>true</code></value>
		public bool GenerateEmpty
		{
			// Null in ViewState means the property was never set, so the default is true.
			get { return (this.ViewState["GenerateEmpty"] == null ? true : (bool)this.ViewState["GenerateEmpty"]); }
			set { this.ViewState["GenerateEmpty"] = value; }
		}
		#endregion
		#region Métodos para disparar eventos
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender (e);
			// Caso tenha exibição do Text Box internas, então,
			// é necessário criar o script para executar a troca das descrições.
			if (this.ShowTextBox && !this.ddlLookUp.AutoPostBack && !this.txtID.AutoPostBack)
			{
				string javaScriptFromDDL = "changeValue(\"" + this.txtID.ClientID + "\",\"" + this.ddlLookUp.ClientID + "\");";
				string javaScriptFromTxt = "changeValue(\"" + this.ddlLookUp.ClientID + "\",\"" + this.txtID.ClientID + "\");";
				this.txtID.Attributes.Add("onChange", javaScriptFromTxt);
				this.ddlLookUp.Attributes.Add("onChange", javaScriptFromDDL);
				
				string dynamicScript = "<script language=\"javascript\">\nfunction changeValue(controlToChangeID, controlID){\n\tvar controlToChange;\n\tvar control;\n\tif(document.all) {\n\t\tcontrolToChange = document.all[controlToChangeID];\n\t\tcontrol = document.all[controlID];\n\t}\n\telse if(document.getElementById){\n\t\tcontrolToChange = document.getElementById(controlToChangeID);\n\t\tcontrol = document.getElementById(controlID);\n\t}\n\tcontrolToChange.value = control.value;\n}\n</script>";
				// The block is registered under a fixed key so that several instances on one page
				// emit the function only once.
				if (!this.Page.IsClientScriptBlockRegistered("LookUpDrowDownList"))
					this.Page.RegisterClientScriptBlock("LookUpDrowDownList", dynamicScript);
			}
		}
		#endregion
		/// <summary>
		/// Aplica os estilos e classes CSS definidos ao texto de entrada e à lista de seleção.
		/// </summary>
		private void ApplyChildStyles()
		{
			if (this.textBoxStyle != null)
				this.txtID.ApplyStyle(this.textBoxStyle);
			if(this.TextBoxCssClass != null)
				this.txtID.CssClass = this.TextBoxCssClass;
			if (this.dropDownListStyle != null)
				this.ddlLookUp.ApplyStyle(this.dropDownListStyle);
			if(this.DropDownListCssClass != null)
				this.ddlLookUp.CssClass = this.DropDownListCssClass;
		}

		#region Render
		protected override void Render(HtmlTextWriter writer) 
		{ 
			this.EnsureChildControls();
			ApplyChildStyles();
			base.Render(writer); 

			// A hidden input named with this control's UniqueID makes the page post data under
			// this control's key, so LoadPostData is called on postback.
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID); 
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden"); 
			writer.RenderBeginTag(HtmlTextWriterTag.Input); 
			writer.RenderEndTag();
		} 
		public override void RenderBeginTag(HtmlTextWriter writer) 
		{ 

			// The wrapping tag is given a width of zero so that it takes only the width of the
			// inner table.
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "0"); 
			base.RenderBeginTag(writer);
		}
		#endregion
		#region Propriedades que encapsulam o Controle de Lista
		/// <summary>
		/// Entidade na base de dados utilizada para criar a lista de seleção.
		/// </summary>
		/// <list type="bullet">
		/// <item>Pode ser uma tabela ou uma consulta (view).</item>
		/// </list>
		public string LookUpExtent
		{
			get { return (String)ViewState["LookUpExtent"]; }
			set { ViewState["LookUpExtent"] = value; }
		}
		/// <summary>
		/// Obtém ou define o campo do banco de dados que será utilizado como nome na lista.
		/// </summary>
		public string DataTextField
		{
			get 
			{ 
				this.EnsureChildControls();
				return this.ddlLookUp.DataTextField; 
			}
			set 
			{ 
				this.EnsureChildControls();
				this.ddlLookUp.DataTextField = value; 
			}
		}
		/// <summary>
		/// Obtém ou define o campo do banco de dados que será utilizado como identificador na lista.
		/// </summary>
		public string DataValueField
		{
			get 
			{ 
				this.EnsureChildControls();
				return this.ddlLookUp.DataValueField; 
			}
			set 
			{ 
				this.EnsureChildControls();
				this.ddlLookUp.DataValueField = value; 
			}
		}
		/// <summary>
		/// Índice da lista de seleção
		/// </summary>
		public int SelectedIndex
		{
			set
			{
				this.EnsureChildControls();
				this.ddlLookUp.SelectedIndex = value;
				this.TextBoxText = this.ddlLookUp.SelectedValue;
			}
		}
		/// <summary>
		/// Obtém ou define o indicador do postback automático.
		/// </summary>
		public bool AutoPostBack
		{
			get 
			{ 
				this.EnsureChildControls();
				return this.ddlLookUp.AutoPostBack; 
			}
			set 
			{ 
				this.EnsureChildControls();
				this.ddlLookUp.AutoPostBack = value;
				this.txtID.AutoPostBack = value;
			}
		}
		/// <summary>
		/// Obtém uma referência a lista de seleção.
		/// </summary>
		public DropDownList DropDownList
		{
			get { return this.ddlLookUp; }
		}
		/// <summary>
		/// Obtém uma coleção com a lista de seleções.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ListItemCollection Items 
		{
			get 
			{
				this.EnsureChildControls();
				return this.ddlLookUp.Items; 
			}
		}
		#endregion

		#region IPostBackDataHandler Members

		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
		{

			string ctrlPostBack = postCollection["__EVENTTARGET"];
			// The posted value is read under the key of the control that raised the postback, not
			// under postDataKey.
			string newPostBackValue = postCollection[ctrlPostBack];

			if(newPostBackValue != null)
			{
				// The value is taken only when the postback came from the inner drop-down or text
				// box; a postback from any other control leaves the selection alone.
				if(  this.ddlLookUp.UniqueID == ctrlPostBack ||
					 this.txtID.UniqueID == ctrlPostBack)
				{
					this.SelectedValue = newPostBackValue;
					return true;
				}

			}
			return false;
		}

		/// <summary>
		/// LoadPostData can return true, but no change event is raised here.
		/// </summary>
		public void RaisePostDataChangedEvent()
		{

		}

		#endregion

	}
}
