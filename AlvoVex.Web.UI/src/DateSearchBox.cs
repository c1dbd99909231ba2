/*
 * Renders a date filter that can be widened into a date range, and turns the user's choices into
 * search expressions. CreateChildControls builds a comparison dropdown and a date box for the
 * start, a second comparison dropdown and date box for the end, an and/or dropdown, and an image
 * button. The button shows or hides the second date box, and that box's Visible flag is the
 * control's only expanded state. Render reads the same flag to choose between a four-cell and a
 * six-cell table row. GetWhereExpression and GetTextSearchExpression read the selected operators
 * and both texts to build a condition string.
 */
using System;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.ComponentModel;
using AlvoVex.Web.UI.Design;


namespace AlvoVex.Web.UI
{
    /// <summary>
    /// Controle de Data + BBusca por faixa.
    /// </summary>
    [
        DefaultProperty("Date"),
        ValidationProperty("FromText"),
        ToolboxData("<{0}:DateSearchBox runat=server></{0}:DateSearchBox>"),
        Designer(typeof(CompositeControlDesigner))
    ]
    public class DateSearchBox : WebControl, INamingContainer
    {
        #region [Atributos Privados]
        /// <summary>
        /// First date box; its text, date, script file, mask and CSS settings are also the values
        /// the matching public properties read back.
        /// </summary>
        private PopupCalendar txtBox1;
        /// <summary>
        /// Second date box, hidden until the range is opened; its Visible flag is what Expanded and
        /// Render read.
        /// </summary>
        private PopupCalendar txtBox2;
        private DropDownList ddlFromOperator;
        private DropDownList ddlToOperator;
        private DropDownList ddlBinaryOperator;
        private ImageButton imgButton;
        /// <summary>
        /// Default button images, stored into view state by the constructor so the URL properties
        /// always have a value to return.
        /// </summary>
        private const string DEFAULT_IMAGEOPEN_URL = "/aspnet_client/alvovex/images/rangesearchbtnopen.gif";
        private const string DEFAULT_IMAGECLOSE_URL = "/aspnet_client/alvovex/images/rangesearchbtnclose.gif";
        #endregion

        #region [Construtor]
        /// <summary>
        /// Seeds the two image URLs in view state and sets a 400-pixel default width; markup or
        /// code can override both later.
        /// </summary>
        public DateSearchBox()
        {
            ViewState["urlopenimage"] = DEFAULT_IMAGEOPEN_URL;
            ViewState["urlcloseimage"] = DEFAULT_IMAGECLOSE_URL;
            this.Width = Unit.Pixel(400);
        }
        #endregion

        #region [Propriedades Públicas]
        /// <summary>
        /// Image shown while the range is collapsed; CreateChildControls and imgButton_Click both
        /// read it.
        /// </summary>
        [Description("Url da imagem do botão que exibe o controle de faixa."), DefaultValue(DEFAULT_IMAGEOPEN_URL), Editor(typeof(UrlEditor), typeof(UITypeEditor))]
        public string ButtonOpenImageUrl
        {
            get
            {
                return ViewState["urlopenimage"].ToString();
            }
            set
            {
                ViewState["urlopenimage"] = value;
            }
        }

        /// <summary>
        /// Image shown while the range is open, read only by imgButton_Click.
        /// </summary>
        [Description("Url da imagem do botão que esconde o controle de faixa."), DefaultValue(DEFAULT_IMAGECLOSE_URL), Editor(typeof(UrlEditor), typeof(UITypeEditor))]
        public string ButtonCloseImageUrl
        {
            get
            {
                return ViewState["urlcloseimage"].ToString();
            }
            set
            {
                ViewState["urlcloseimage"] = value;
            }
        }

        /// <summary>
        /// The setter writes the script URL into both date boxes so they match; the getter reads
        /// only the first box.
        /// </summary>
        [Description("Url do código JavaScript do controle."), DefaultValue("/aspnet_client/alvovex/popupcalendar/popcalendar.js"), Editor(typeof(UrlEditor), typeof(UITypeEditor))]
        public string CalendarScriptFile
        {
            get
            {
                this.EnsureChildControls();
                return this.txtBox1.ScriptFile;
            }
            set
            {
                this.EnsureChildControls();
                this.txtBox1.ScriptFile = value;
                this.txtBox2.ScriptFile = value;
            }
        }
        /// <summary>
        /// Same pattern as CalendarScriptFile: written to both date boxes, read back from the
        /// first.
        /// </summary>
        [Description("Url do código JavaScript da caixa de texto com máscara."), DefaultValue("/aspnet_client/alvovex/scripts/masktextbox.js"), Editor(typeof(UrlEditor), typeof(UITypeEditor))]
        public string MaskTextBoxScriptFile
        {
            get
            {
                this.EnsureChildControls();
                return this.txtBox1.MaskTextBoxScriptFile;
            }
            set
            {
                this.EnsureChildControls();
                this.txtBox1.MaskTextBoxScriptFile = value;
                this.txtBox2.MaskTextBoxScriptFile = value;
            }
        }

        /// <summary>
        /// The setter acts only when the requested state differs from the current one, because
        /// imgButton_Click flips the state rather than setting it. Changing it also clears the
        /// second box's text.
        /// </summary>
        [Description("Indica se o controle está expandido."), DefaultValue(false)]
        public bool Expanded
        {
            get
            {
                this.EnsureChildControls();
                return this.txtBox2.Visible;
            }
            set
            {
                if (value != this.Expanded)
                    this.imgButton_Click(this, null);
            }
        }

        /// <summary>
        /// Validators read this property, as named in the class's ValidationProperty attribute.
        /// </summary>
        [Description("Valor do primeiro TextBox.")]
        public string FromText
        {
            get
            {
                this.EnsureChildControls();
                return this.txtBox1.Text;
            }
            set
            {
                this.EnsureChildControls();
                this.txtBox1.Text = value;
            }
        }
        [Description("Data do primeiro TextBox."), Browsable(false)]
        public DateTime FromDate
        {
            get
            {
                this.EnsureChildControls();
                return this.txtBox1.Date;
            }
            set
            {
                this.EnsureChildControls();
                this.txtBox1.Date = value;
            }
        }
        [Description("Data do segundo TextBox."), Browsable(false)]
        public DateTime ToDate
        {
            get
            {
                this.EnsureChildControls();
                return this.txtBox2.Date;
            }
            set
            {
                this.EnsureChildControls();
                this.txtBox2.Date = value;
            }
        }
        /// <summary>
        /// Written to both date boxes together; the getter reports the first box's setting.
        /// </summary>
        [Description("Indica se será exibido um auxílio da máscara."), DefaultValue(true)]
        public bool ShowMask
        {
            get
            {
                this.EnsureChildControls();
                return this.txtBox1.ShowMask;
            }
            set
            {
                this.EnsureChildControls();
                this.txtBox1.ShowMask = value;
                this.txtBox2.ShowMask = value;
            }
        }
        [Description("Fonte usada na primeira caixa de texto.")]
        public FontInfo FromTextBoxFont
        {
            get
            {
                this.EnsureChildControls();
                return this.txtBox1.Font;
            }
        }
        [Description("Fonte usada na segunda caixa de texto.")]
        public FontInfo ToTextBoxFont
        {
            get
            {
                this.EnsureChildControls();
                return this.txtBox2.Font;
            }
        }

        /// <summary>
        /// Returns "E" or "OU", the two items added in CreateChildControls. The expression methods
        /// test only for "E", so any other value means "or".
        /// </summary>
        [Description("Operador binário selecionado.")]
        public string BinaryOperator
        {
            get
            {
                this.EnsureChildControls();
                return this.ddlBinaryOperator.SelectedItem.Text;
            }
        }

        [Description("Fonte usada no primeiro DropDownList.")]
        public FontInfo FromDropDownListFont
        {
            get
            {
                this.EnsureChildControls();
                return this.ddlFromOperator.Font;
            }
        }
        [Description("Fonte usada no segundo DropDownList.")]
        public FontInfo ToDropDownListFont
        {
            get
            {
                this.EnsureChildControls();
                return this.ddlToOperator.Font;
            }
        }
        [Description("Fonte usada no DropDownList que contém o operador binário.")]
        public FontInfo BinaryOperatorDownListFont
        {
            get
            {
                this.EnsureChildControls();
                return this.ddlBinaryOperator.Font;
            }
        }

        /// <summary>
        /// Written to both date boxes' mask CSS class; read back from the first.
        /// </summary>
        [Description("Nome da classe CSS aplicada aos TextBox.")]
        public string TextBoxCssClass
        {
            get
            {
                this.EnsureChildControls();
                return this.txtBox1.MaskTextBoxCssClass;
            }
            set
            {
                this.EnsureChildControls();
                this.txtBox1.MaskTextBoxCssClass = value;
                this.txtBox2.MaskTextBoxCssClass = value;
            }
        }
        /// <summary>
        /// Applied to all three dropdowns; the getter reads the start-operator dropdown.
        /// </summary>
        [Description("Nome da classe CSS aplicada aos DropDownLists.")]
        public string DropDownCssClass
        {
            get
            {
                this.EnsureChildControls();
                return this.ddlFromOperator.CssClass;
            }
            set
            {
                this.EnsureChildControls();
                this.ddlFromOperator.CssClass = value;
                this.ddlToOperator.CssClass = value;
                this.ddlBinaryOperator.CssClass = value;
            }
        }

        [Description("Valor do segundo TextBox.")]
        public string ToText
        {
            get
            {
                this.EnsureChildControls();
                return this.txtBox2.Text;
            }
            set
            {
                this.EnsureChildControls();
                this.txtBox2.Text = value;
            }
        }

        /// <summary>
        /// Text of the chosen start comparison: one of "=", "&gt;", "&gt;=", "&lt;", "&lt;=".
        /// </summary>
        [Description("Operador selecionado para o primeiro TextBox")]
        public string FromOperator
        {
            get
            {
                this.EnsureChildControls();
                return this.ddlFromOperator.SelectedItem.Text;
            }
        }

        /// <summary>
        /// Text of the chosen end comparison, one of four operators; "=" is not offered for the end
        /// of a range.
        /// </summary>
        [Description("Operador selecionado para o segundo TextBox")]
        public string ToOperator
        {
            get
            {
                this.EnsureChildControls();
                return this.ddlToOperator.SelectedItem.Text;
            }
        }
        #endregion

        #region [Manipuladores de Eventos]
        /// <summary>
        /// Toggles the range open or closed. It runs on a button postback and is also called
        /// directly by the Expanded setter with null event arguments, which it never reads.
        /// </summary>
        private void imgButton_Click(object sender, ImageClickEventArgs e)
        {
            this.txtBox2.Visible = !this.txtBox2.Visible;
            // Clearing the end text on every toggle means a closed range never leaves a stale end
            // value for the expression methods to pick up.
            this.txtBox2.Text = "";

            if (this.txtBox2.Visible)
            {
                this.imgButton.ToolTip = "Esconde a busca por faixa de valores";
                this.imgButton.ImageUrl = ButtonCloseImageUrl;
            }
            else
            {
                this.imgButton.ToolTip = "Exibe a busca por faixa de valores";
                this.imgButton.ImageUrl = ButtonOpenImageUrl;
            }
        }
        #endregion

        #region [Métodos Públicos]
        /// <summary>
        /// Builds a condition of field, operator and quoted value. With field F, start "&gt;=" "x",
        /// end "&lt;=" "y" and "E", the result is ( F&gt;="x" and F&lt;="y" ). With no end text it
        /// is just F&gt;="x". If both texts are empty it is F="" using the current start operator.
        /// </summary>
        public string GetWhereExpression(string sFieldName)
        {
            // An end value without a start value has no valid form, so this combination is
            // rejected before any text is built.
            if (this.FromText == "" && this.ToText != "")
                throw new InvalidOperationException("É necessário preencher o valor inicial!");

            string exp = sFieldName + this.FromOperator;
            exp += QuoteValue(this.FromText);
            if (this.ToText != "")
            {
                // The opening parenthesis is added in front of the start condition only now, once
                // it is known that a second condition follows.
                exp = "( " + exp;
                if (this.BinaryOperator == "E")
                    exp += " and ";
                else
                    exp += " or ";

                exp += sFieldName + this.ToOperator;
                exp += QuoteValue(this.ToText);
                exp += " )";
            }

            return exp;
        }

        /// <summary>
        /// Builds a text-search form in which each term is operator, value and bracketed field
        /// name. An "=" operator is left out. With field F, start "=" "x", end "&lt;" "y" and "OU",
        /// the result is ( x[F] ou &lt;y[F] ). Values are not quoted here.
        /// </summary>
        public string GetTextSearchExpression(string sFieldName)
        {
            if (this.FromText == "" && this.ToText != "")
                throw new InvalidOperationException("É necessário preencher o valor inicial!");

            string exp = this.FromOperator != "=" ? this.FromOperator : "";
            exp += this.FromText + "[" + sFieldName + "]";
            if (this.ToText != "")
            {
                exp = "( " + exp;
                if (this.BinaryOperator == "E")
                    exp += " e ";
                else
                    exp += " ou ";

                exp += this.ToOperator != "=" ? this.ToOperator : "";
                exp += this.ToText + "[" + sFieldName + "]";
                exp += " )";
            }

            return exp;
        }

        /// <summary>
        /// Building the children on first access means code outside the control can read or walk
        /// Controls before the page lifecycle has created them.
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

        #region [Métodos Privados]
        /// <summary>
        /// The children are recreated on every request. The order in which they are added fixes
        /// their automatic IDs, and so which posted values and view state each one receives;
        /// reordering the Add calls would mismatch them.
        /// </summary>
        protected override void CreateChildControls()
        {
            // Clearing first removes any children already present, so the six added below are the
            // only ones.
            this.Controls.Clear();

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

            txtBox1 = new PopupCalendar();
            txtBox2 = new PopupCalendar();
            // Starts collapsed. Later requests take the expanded state from what the box keeps
            // across postbacks.
            this.txtBox2.Visible = false;
            this.txtBox2.Width = Unit.Percentage(100);
            this.txtBox1.Width = Unit.Percentage(100);

            imgButton = new ImageButton();
            imgButton.ToolTip = "Exibe a busca por faixa de valores";
            imgButton.ImageUrl = ButtonOpenImageUrl;
            // Opening or closing the range does not run page validators, so a half-filled range
            // can still be toggled.
            imgButton.CausesValidation = false;
            imgButton.Attributes.Add("style", "cursor:hand");
            // The handler must be attached on every rebuild, because the button is a new object on
            // each request.
            imgButton.Click += new ImageClickEventHandler(imgButton_Click);

            this.Controls.Add(this.ddlFromOperator);
            this.Controls.Add(this.txtBox1);
            this.Controls.Add(this.ddlBinaryOperator);
            this.Controls.Add(this.ddlToOperator);
            this.Controls.Add(this.txtBox2);
            this.Controls.Add(this.imgButton);
        }

        /// <summary>
        /// Wraps a value in double quotes and doubles any embedded quote, so ab"c becomes "ab""c".
        /// A null value becomes "".
        /// </summary>
        private static string QuoteValue(string sValue)
        {
            if (sValue == null)
                sValue = "";
            return "\"" + sValue.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Writes the control's own WebControl attributes, such as width and style, onto a
        /// zero-spacing table, then fills its single row according to whether the second date box
        /// is visible.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {

            AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0", false);
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0", false);
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            if (this.txtBox2.Visible)
                this.RenderExpanded(writer);
            else
                this.RenderColapsed(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Collapsed layout: start operator with the date box, the toggle button, and an empty 50%
        /// cell that keeps the date box from stretching across the full width.
        /// </summary>
        private void RenderColapsed(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "2%");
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

            writer.AddAttribute(HtmlTextWriterAttribute.Width, "50%");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderEndTag();
        }

        /// <summary>
        /// Expanded layout adds the and/or selector, the end operator and the second date box.
        /// Their cell widths of 2%, 2%, 2%, 46% and 2% leave the rest of the width to the first
        /// date box.
        /// </summary>
        private void RenderExpanded(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "2%");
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
        #endregion
    }
}
