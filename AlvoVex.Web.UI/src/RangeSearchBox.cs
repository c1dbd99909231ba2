/*
 * A composite web control that builds a range filter from one or two comparison operators and
 * values and turns them into expression strings. Child drop-downs, masked text boxes and an image
 * button are created lazily in CreateChildControls, so every property calls EnsureChildControls
 * before it touches them. The expanded state is simply the visibility of the second text box: the
 * button's click handler and the Expanded setter flip it, and Render reads it to pick the
 * collapsed or expanded table layout. GetWhereExpression and GetTextSearchExpression read the same
 * text and operator properties but emit two different syntaxes.
 */
namespace AlvoVex.Web.UI
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using AlvoVex.Web.UI.Design;
	using System.Drawing.Design;
	using System.Web.UI.Design;

	/// <summary>
	/// ValidationProperty points page validators at FromText, so a validator attached to this
	/// control checks the first text box's value.
	/// </summary>
	[
	ToolboxData("<{0}:RangeSearchBox runat=server></{0}:RangeSearchBox>"), 
	Designer(typeof(CompositeControlDesigner)),
	DefaultProperty("Date"),
	ValidationProperty("FromText")
	]
	//Um controle que realiza uma busca por faixa de valores
	//Exemplo: busca clientes com idade >30 e <40
	//Utilizado geralmente em conjunto com o CompositeTextBox
	public class RangeSearchBox : WebControl, INamingContainer
	{	
		/// <summary>
		/// Fallback button images. The constructor copies them into ViewState, so the URL getters
		/// find a value even when the page never sets one.
		/// </summary>
		private const string DEFAULT_IMAGEOPEN_URL	= "/aspnet_client/alvovex/images/rangesearchbtnopen.gif";
		private const string DEFAULT_IMAGECLOSE_URL	= "/aspnet_client/alvovex/images/rangesearchbtnclose.gif";
		
		/// <summary>
		/// txtBox1 holds the first value and is always rendered. txtBox2 holds the second value,
		/// and its Visible flag is the control's expanded state.
		/// </summary>
		private MaskedTextBox txtBox1;
		private MaskedTextBox txtBox2;	
		/// <summary>
		/// The selected texts of these three lists are read by the expression builders. The lists
		/// fall back to their first item, so the defaults are "=", "&gt;" and "E".
		/// </summary>
		private DropDownList ddlFromOperator;
		private DropDownList ddlToOperator;
		private DropDownList ddlBinaryOperator;
		private ImageButton imgButton;		

		public RangeSearchBox()
		{
			// Written on every construction, before view state tracking starts, so these defaults
			// are not stored as changes.
			ViewState["urlopenimage"] = DEFAULT_IMAGEOPEN_URL;
			ViewState["urlcloseimage"] = DEFAULT_IMAGECLOSE_URL;
			Width = Unit.Pixel(300);
		}

		#region Propriedades do imgButton
		[
		DefaultValue(DEFAULT_IMAGEOPEN_URL),
		Description("Url da imagem do botão que exibe o controle de faixa."),
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor)),		
		]				
		public string ButtonOpenImageUrl
		{
			get // returns the value of the ViewState
			{
				return ViewState["urlopenimage"].ToString();
			}
					
			set // assigns a value to the ViewState		
			{				
				ViewState["urlopenimage"] = value;
			}
		}

		[
		DefaultValue(DEFAULT_IMAGECLOSE_URL),
		Description("Url da imagem do botão que esconde o controle de faixa."),
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor))
		]				
		public string ButtonCloseImageUrl
		{
			get // returns the value of the ViewState
			{
				return ViewState["urlcloseimage"].ToString();
			}
					
			set // assigns a value to the ViewState		
			{				
				ViewState["urlcloseimage"] = value;
			}
		}
		#endregion Propriedades do imgButton

		#region Propriedades do MaskTextBox
		[
		Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor)),
		Category("MaskedTextBox"),
		Description("Url do código JavaScript da caixa de texto com máscara."),
		DefaultValue("/aspnet_client/alvovex/scripts/masktextbox.js")
		]				
		public string MaskTextBoxScriptFile
		{
			// Reads only txtBox1. The setter writes both boxes, so they stay equal as long as the
			// value is set through this property.
			get
			{
				EnsureChildControls();
				return txtBox1.ScriptFile;
			}	
					
			set
			{				
				EnsureChildControls();
				txtBox1.ScriptFile = value;
				txtBox2.ScriptFile = value;
			}
		}
				
		[
		Description("Indica se o controle está expandido."),
		DefaultValue(false)
		]
		public bool Expanded
		{
			get 
			{
				EnsureChildControls();
				return txtBox2.Visible; 
			}
			// Toggling goes through the click handler so the tooltip, image and cleared second
			// value change together. Assigning the current value does nothing, and the Expanded
			// getter has already ensured the children exist.
			set 
			{ 
				//Se estiver tentando modificar o estado chama o evento de clique no botão
				if ( value != Expanded )
					imgButton_Click(this, null);
			}
		}
		

		[
		Description("Valor do primeiro TextBox.")
		]
		public string FromText
		{
			get 
			{
				EnsureChildControls();
				return txtBox1.Text;
			}
			set 
			{
				EnsureChildControls();
				txtBox1.Text = value;
			}
		}

		[
		Description("Máscara do primeiro TextBox."),
		DefaultValue("CCCCCCCCCC")
		]
		public string FromTextBoxMask
		{
			get 
			{
				EnsureChildControls();
				return txtBox1.Mask;
			}
			set 
			{
				EnsureChildControls();
				txtBox1.Mask = value;
			}
		}

		[
		Description("Máscara do segundo TextBox."),
		DefaultValue("CCCCCCCCCC")
		]
		public string ToTextBoxMask
		{
			get 
			{
				EnsureChildControls();
				return txtBox2.Mask;
			}
			set 
			{
				EnsureChildControls();
				txtBox2.Mask = value;
			}
		}
		
		[
		Description("Indica se será exibido um auxílio da máscara."),
		DefaultValue(true)
		]
		public bool ShowMask
		{
			get 
			{
				EnsureChildControls();
				return txtBox1.ShowMask;
			}
			// Like the other paired setters, this writes both boxes, while the getter reports only
			// the first one.
			set 
			{
				EnsureChildControls();
				txtBox1.ShowMask = value;	
				txtBox2.ShowMask = value;
			}
		}		

		[
			Description("Fonte usada na primeira caixa de texto.")
		]
		public FontInfo FromTextBoxFont
		{
			get 
			{
				EnsureChildControls();
				return txtBox1.Font;
			}			
		}

		[
		Description("Fonte usada na segunda caixa de texto.")
		]
		public FontInfo ToTextBoxFont
		{
			get 
			{
				EnsureChildControls();
				return txtBox2.Font;
			}			
		}

		#endregion Propriedades do MaskTextBox
		
		[
		Description("Operador binário selecionado.")
		]
		public string BinaryOperator
		{
			get
			{
				EnsureChildControls();
				// SelectedItem.Text returns the visible label, so the expression builders compare
				// against "E" and treat anything else as the "OU" choice.
				return ddlBinaryOperator.SelectedItem.Text;
			}
		}

		#region Propriedades do DropDownList
		[
		Description("Fonte usada no primeiro DropDownList.")
		]
		public FontInfo FromDropDownListFont
		{
			get 
			{
				EnsureChildControls();
				return ddlFromOperator.Font;
			}			
		}

		[
		Description("Fonte usada no segundo DropDownList.")
		]
		public FontInfo ToDropDownListFont
		{
			get 
			{
				EnsureChildControls();
				return ddlToOperator.Font;
			}			
		}

		[
		Description("Fonte usada no DropDownList que contém o operador binário.")
		]
		public FontInfo BinaryOperatorDownListFont
		{
			get 
			{
				EnsureChildControls();
				return ddlBinaryOperator.Font;
			}			
		}

		#endregion Propriedade do DropDownList
		[
		Description("Nome da classe CSS aplicada aos TextBox.")
		]
		public string TextBoxCssClass
		{
			get
			{
				EnsureChildControls();
				return txtBox1.CssClass;
			}
			set
			{
				EnsureChildControls();
				txtBox1.CssClass = value;
				txtBox2.CssClass = value;
			}
		}

		[
		Description("Nome da classe CSS aplicada aos DropDownLists.")
		]
		public string DropDownCssClass
		{
			get
			{
				EnsureChildControls();
				return ddlFromOperator.CssClass;
			}
			set
			{
				EnsureChildControls();
				ddlFromOperator.CssClass = value;
				ddlToOperator.CssClass = value;
				ddlBinaryOperator.CssClass = value;
			}
		}

		[
		Description("Valor do segundo TextBox.")
		]
		public string ToText
		{
			get 
			{
				EnsureChildControls();
				return txtBox2.Text;
			}
			set 
			{
				EnsureChildControls();
				txtBox2.Text = value;
			}
		}
		
		[
		Description("Operador selecionado para o primeiro TextBox")
		]		
		public string FromOperator
		{
			get
			{
				EnsureChildControls();
				return ddlFromOperator.SelectedItem.Text;
			}
		}

		[
		Description("Operador selecionado para o segundo TextBox")
		]		
		public string ToOperator
		{
			get
			{
				EnsureChildControls();
				return ddlToOperator.SelectedItem.Text;
			}
		}
	
		/// <summary>
		/// The event args are never used, which lets the Expanded setter pass null. The second
		/// value is cleared on every toggle, so a collapsed control always reports an empty ToText
		/// and the builders produce a single comparison.
		/// </summary>
		private void imgButton_Click(object sender, ImageClickEventArgs e)
		{
			txtBox2.Visible = !txtBox2.Visible;
			txtBox2.Text = "";
			
			//Troca o tooltip do botão			
			if ( txtBox2.Visible )
			{
				imgButton.ToolTip = "Esconde a busca por faixa de valores";
				imgButton.ImageUrl = ButtonCloseImageUrl;
			}
			else
			{
				imgButton.ToolTip = "Exibe a busca por faixa de valores";
				imgButton.ImageUrl = ButtonOpenImageUrl;
			}
		}
		
		//Retorna a expressão de pesquisa para o Framework AlvoVex 2.x
		public string GetWhereExpression(string sFieldName, bool IsString)
		{
			//Segundo valor do campo de busca não pode ser preenchido sem o primeiro
			if ( FromText == "" && ToText != "" )
				throw new InvalidOperationException("É necessário preencher o valor inicial!"); 

			//Monta a expressão para o primeiro valor. Exemplo ID>=2345
			string sTemp = sFieldName + FromOperator;			

			//Se o campo for alfanumérico envolve com aspas
			if ( IsString )
				sTemp = sTemp + "\"" + FromText.Replace("\"", "\"\"") + "\"";
			else
				sTemp += FromText;
			
			//Se houver segundo valor monta a expressão de faixa
			if ( ToText != "" )
			{
				//Expressão 
				//(CFA_ID>"2E" or CFA_ID<="4C")
				sTemp = "( " + sTemp;

				// Only "E" maps to and. Every other selection, which is "OU" with the items
				// created here, maps to or.
				if ( BinaryOperator == "E" )
					sTemp = sTemp + " and ";
				else
					sTemp = sTemp + " or ";

				//Monta a expressão para o segundo valor
				sTemp = sTemp + sFieldName + ToOperator;

				//Se o campo for alfanumérico envolve com aspas
				if ( IsString )
					sTemp = sTemp + "\"" + ToText.Replace("\"", "\"\"") + "\"";
				else
					sTemp += ToText;
				
				sTemp = sTemp + " )";
			}
			
			return sTemp;
		}
		
		//Retorna a expressão de pesquisa para o buscador do framework LightSearch
		public string GetTextSearchExpression(string sFieldName, bool IsString)
		{
			//Segundo valor do campo de busca não pode ser preenchido sem o primeiro
			if ( FromText == "" && ToText != "" )
				throw new InvalidOperationException("É necessário preencher o valor inicial!"); 

			//Monta a expressão para o primeiro valor. Exemplo >=2345[ID] -> ID >= 2345
			string sTemp;
			// This syntax puts the operator before the value and the field in brackets after it.
			// An "=" choice emits no operator, so an equality match for 10 on ID becomes 10[ID],
			// and >= becomes >=10[ID].
			if (FromOperator=="=") 
				sTemp = "";
			else 
				sTemp = FromOperator;

			//Se o campo for alfanumérico envolve com aspas
			if ( IsString )
				sTemp = sTemp + "\"" + FromText + "\"";
			else
				sTemp += FromText;

			//Acrescenta o campo para o buscador
			sTemp = sTemp + "[" + sFieldName + "]";
				
			//Se houver segundo valor monta a expressão de faixa
			if ( ToText != "" )
			{
				//Expressão ("CFA_ID>2E" ou "CFA_ID<=4C")
				sTemp = "( " + sTemp;

				// With values 10 and 20 and operators >= and <=, the full result is ( >=10[ID] e
				// <=20[ID] ). Here, unlike GetWhereExpression, values are inserted without
				// doubling quotes.
				if ( BinaryOperator == "E" )
					sTemp = sTemp + " e ";
				else
					sTemp = sTemp + " ou ";

				//Monta a expressão para o segundo valor
				if (ToOperator=="=") 
					sTemp += "";
				else 
					sTemp += ToOperator;

				//Se o campo for alfanumérico envolve com aspas
				if ( IsString )
					sTemp = sTemp + "\"" + ToText + "\"";
				else
					sTemp += ToText;
				
				//acrescenta o campo para o buscador
				sTemp = sTemp + "[" + sFieldName + "]";

				sTemp = sTemp + " )";
			}
			
			return sTemp;
		}

		#region Métodos de WebControl
		/// <summary>
		/// Forcing child creation here means any code that walks or adds to Controls sees the
		/// composed children, even before CreateChildControls would otherwise run.
		/// </summary>
		public override ControlCollection Controls {
			get { EnsureChildControls();
				return base.Controls; }
		}

		/// <summary>
		/// Clearing first keeps a repeated call from adding a second set of children.
		/// </summary>
		protected override void CreateChildControls() 
		{
			//Limpando os controles retirados do armazenamento em cache
			this.Controls.Clear();
			// Item order fixes each list's default selection and the index each posted selection
			// refers to.
			ddlFromOperator = new DropDownList();
			ddlFromOperator.Items.Add("=");
			ddlFromOperator.Items.Add(">");
			ddlFromOperator.Items.Add(">=");
			ddlFromOperator.Items.Add("<");
			ddlFromOperator.Items.Add("<=");
			
			ddlToOperator = new DropDownList();
			ddlToOperator.Items.Add(">");
			ddlToOperator.Items.Add(">=");
			ddlToOperator.Items.Add("<");
			ddlToOperator.Items.Add("<=");
	
			ddlBinaryOperator = new DropDownList();
			ddlBinaryOperator.Items.Add("E");
			ddlBinaryOperator.Items.Add("OU");
			
			txtBox1 = new MaskedTextBox();
			txtBox2 = new MaskedTextBox();	
	
			//Esconde o segundo textbox no primeiro momento. Pois o controle inicia recolhido
			txtBox2.Visible = false;
			txtBox2.Width = Unit.Percentage(100);
			txtBox1.Width = Unit.Percentage(100);
			
			imgButton = new ImageButton();
			imgButton.ToolTip = "Exibe a busca por faixa de valores";	
			imgButton.ImageUrl = ButtonOpenImageUrl;
			// Keeps the expand/collapse postback from running page validators, since the range may
			// still be incomplete.
			imgButton.CausesValidation = false;
			imgButton.Attributes.Add("style","cursor:hand");
			// The handler is attached each time the children are built, so the click event reaches
			// imgButton_Click on postback.
			imgButton.Click += new ImageClickEventHandler(imgButton_Click);			
		
			//Adiciona os Controles que fazem parte do composite control
			Controls.Add(ddlFromOperator);
			Controls.Add(txtBox1);
			Controls.Add(ddlBinaryOperator);
			Controls.Add(ddlToOperator);
			Controls.Add(txtBox2);
			Controls.Add(imgButton);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			// Puts the control's own width, CSS class and style on the outer table. Children are
			// drawn by explicit RenderControl calls instead of the default child rendering.
			AddAttributesToRender(writer);

			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0", false);
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0", false);
			writer.RenderBeginTag(HtmlTextWriterTag.Table);

			writer.RenderBeginTag(HtmlTextWriterTag.Tr);

			if (txtBox2.Visible)
				RenderExpanded(writer);
			else 
				RenderColapsed(writer);

			// Closes the row, then the table.
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		/// <summary>
		/// Four cells: operator, first box, button, and an empty 50% spacer that keeps the single
		/// box from stretching across the full width. The binary list, second operator list and
		/// txtBox2 are not emitted.
		/// </summary>
		private void RenderColapsed(HtmlTextWriter writer) 
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Width ,"2%");				
			writer.RenderBeginTag(HtmlTextWriterTag.Td);				
				ddlFromOperator.RenderControl(writer);
				writer.Write("&nbsp;");
			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Td);				
				txtBox1.RenderControl(writer);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Width, "2%");							
			writer.RenderBeginTag(HtmlTextWriterTag.Td);				
				imgButton.RenderControl(writer);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Width ,"50%");				
			writer.RenderBeginTag(HtmlTextWriterTag.Td);				
			writer.RenderEndTag();
		}

		/// <summary>
		/// Six cells in a single row. The fixed widths add up to 54% (2 + 2 + 2 + 46 + 2), so
		/// txtBox1's unsized cell takes roughly the remaining 46%, about the same as txtBox2's
		/// cell.
		/// </summary>
		private void RenderExpanded(HtmlTextWriter writer) 
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Width ,"2%");				
			writer.RenderBeginTag(HtmlTextWriterTag.Td);				
				ddlFromOperator.RenderControl(writer);
			writer.RenderEndTag();

			writer.RenderBeginTag(HtmlTextWriterTag.Td);				
				txtBox1.RenderControl(writer);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Width, "2%");							
			writer.RenderBeginTag(HtmlTextWriterTag.Td);				
				writer.Write("&nbsp;");			
				ddlBinaryOperator.RenderControl(writer);
				writer.Write("&nbsp;");			
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Width, "2%");							
			writer.RenderBeginTag(HtmlTextWriterTag.Td);				
				
				ddlToOperator.RenderControl(writer);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Width, "46%");							
			writer.RenderBeginTag(HtmlTextWriterTag.Td);				
				txtBox2.RenderControl(writer);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Width, "2%");							
			writer.RenderBeginTag(HtmlTextWriterTag.Td);				
				imgButton.RenderControl(writer);
			writer.RenderEndTag();
		}
		#endregion Métodos de WebControl
	}    
}
