/*
 * Renders a date field as a masked text box beside a calendar image, and holds the date either as
 * text or as a `DateTime`. The child controls are created on demand: most properties call
 * `EnsureChildControls` and then read or write the text box or the image directly. The control's
 * own settings are kept in `ViewState`. `OnPreRender` registers a shared popup markup block, a
 * script and a stylesheet once per page. `Render` writes a span holding a one-row table, and
 * `AddAttributesToRender` wires the image's click to the client `popUpCalendar` function.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AlvoVex.Web.UI.Design;

namespace AlvoVex.Web.UI
{
    /// <summary>
    /// Controle de Calendário.
    /// </summary>
    [Designer(typeof(CompositeControlDesigner))]
    [ToolboxData("<{0}:PopupCalendar runat=server></{0}:PopupCalendar>")]
    [DefaultProperty("Date")]
    [ValidationProperty("Text")]
    public class PopupCalendar : WebControl, INamingContainer
    {
        #region Fields

        /// <summary>
        /// Keys for `RegisterClientScriptBlock`, so every instance on a page shares a single script
        /// include and a single stylesheet link.
        /// </summary>
        private const string SCRIPT_NAME = "popupcalendar";
        private const string STYLESHEET_NAME = "popupcalendarstyle";

        public const string DEFAULT_SCRIPT_URL = "/aspnet_client/alvovex/popupcalendar/popcalendar.js";
        private const string DEFAULT_IMAGE_URL = "/aspnet_client/alvovex/popupcalendar/calendar.gif";
        private const string DEFAULT_CLOSE_IMAGE_URL = "/aspnet_client/alvovex/popupcalendar/close.gif";
        private const string LINK_STYLE = "/aspnet_client/alvovex/popupcalendar/popcalendar.css";

        /// <summary>
        /// Created in `CreateChildControls`, so they are null until `EnsureChildControls` has run.
        /// </summary>
        private MaskedTextBox txtDate;
        private Image imgCalendarButton;

        #endregion Fields

        #region Constructors

        public PopupCalendar()
        {
            // Seeds every key that the getters cast or call `ToString` on, so those reads never
            // find a missing entry. Because this runs before view state tracking starts, these
            // defaults are not saved in view state.
            ViewState["scriptfile"] = DEFAULT_SCRIPT_URL;
            ViewState["readonly"] = false;
            ViewState["style"] = LINK_STYLE;
            ViewState["defaulttoday"] = false;
            ViewState["closebutton"] = DEFAULT_CLOSE_IMAGE_URL;
            // The text box fills its cell at 100%, so this width mostly sets the size of the text
            // box.
            Width = Unit.Pixel(115);
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Indica se o valor poderá ser modificado.
        /// </summary>
        [Description("Indica se o valor poderá ser modificado.")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                EnsureChildControls();
                return (bool)ViewState["readonly"];
            }
            set
            {
                EnsureChildControls();
                ViewState["readonly"] = value;
                // Setting this to true also locks typing. Setting it back to false leaves
                // `CanEditText` as it was, so typing must be re-enabled separately.
                if (ReadOnly)
                {
                    CanEditText = false;
                }
            }
        }

        /// <summary>
        /// Indica se o controle irá exibir a data de hoje como default.
        /// </summary>
        [Description("Indica se o controle irá exibir a data de hoje como default.")]
        [DefaultValue(false)]
        public bool DefaultToday
        {
            get
            {
                return (bool)ViewState["defaulttoday"];
            }
            set
            {
                ViewState["defaulttoday"] = value;
                // Takes effect at the moment it is set. True writes the current date into the box,
                // and false clears any text, even a date set earlier.
                if (value)
                {
                    Date = DateTime.Now;
                }
                else
                {
                    EnsureChildControls();
                    txtDate.Text = "";
                }
            }
        }

        /// <summary>
        /// Url da imagem do botão que fecha o calendário.
        /// </summary>
        [Description("Url da imagem do botão que fecha o calendário.")]
        [DefaultValue(DEFAULT_CLOSE_IMAGE_URL)]
        [Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string CloseButtonImageUrl
        {
            get
            {
                return ViewState["closebutton"].ToString();
            }
            set
            {
                ViewState["closebutton"] = value;
            }
        }

        /// <summary>
        /// Url da imagem do botão que exibe o calendário.
        /// </summary>
        [Description("Url da imagem do botão que exibe o calendário.")]
        [DefaultValue(DEFAULT_IMAGE_URL)]
        [Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ButtonImageUrl
        {
            // Stored on the child image and not in this control's `ViewState`.
            // `CreateChildControls` resets it to `DEFAULT_IMAGE_URL` each time the children are
            // rebuilt.
            get
            {
                EnsureChildControls();
                return imgCalendarButton.ImageUrl;
            }
            set
            {
                EnsureChildControls();
                imgCalendarButton.ImageUrl = value;
            }
        }

        /// <summary>
        /// Texto da caixa de texto do controle.
        /// </summary>
        [Browsable(false)]
        public string Text
        {
            get
            {
                EnsureChildControls();
                return txtDate.Text;
            }
            set
            {
                EnsureChildControls();
                // An empty value falls back to today when `DefaultToday` is on. Any other value is
                // parsed and then rewritten through `Date`, so it is stored in dd/MM/yyyy form.
                if (value == "")
                {
                    if (DefaultToday)
                    {
                        Date = DateTime.Now;
                    }
                    else
                    {
                        txtDate.Text = "";
                    }
                }
                else
                {
                    // Parsed with `Convert.ToDateTime`, which uses the current culture. Text that
                    // does not parse throws a `FormatException`.
                    Date = Convert.ToDateTime(value);
                }
            }
        }

        /// <summary>
        /// Data do controle.
        /// </summary>
        [Browsable(false)]
        public DateTime Date
        {
            get
            {
                EnsureChildControls();
                // Reads whatever is in the box, including text the user typed. An empty box makes
                // `Convert.ToDateTime` throw, so check `Text` first when the field may be blank.
                return Convert.ToDateTime(Text);
            }
            set
            {
                EnsureChildControls();
                // Always two-digit day and month and a four-digit year: 2+1+2+1+4 gives the 10
                // characters that the "##/##/####" mask expects.
                txtDate.Text = value.ToString("dd/MM/yyyy");
            }
        }

        /// <summary>
        /// Url da folha de estilos do calendário.
        /// </summary>
        [Description("Url da folha de estilos do calendário.")]
        [DefaultValue(LINK_STYLE)]
        [Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string StyleSheetUrl
        {
            get
            {
                return ViewState["style"].ToString();
            }
            set
            {
                ViewState["style"] = value;
            }
        }

        /// <summary>
        /// Url do código JavaScript do controle.
        /// </summary>
        [Description("Url do código JavaScript do controle.")]
        [DefaultValue(DEFAULT_SCRIPT_URL)]
        [Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ScriptFile
        {
            get
            {
                return ViewState["scriptfile"].ToString();
            }
            set
            {
                ViewState["scriptfile"] = value;
            }
        }

        /// <summary>
        /// Informação de fonte da caixa de texto do controle.
        /// </summary>
        [Description("Fonte usada na caixa de texto.")]
        [Category("MaskedTextBox")]
        public override FontInfo Font
        {
            // Returns the text box's font, so font settings apply to the text box and not to the
            // surrounding span. There is no setter because `FontInfo` is changed in place.
            get
            {
                EnsureChildControls();
                return txtDate.Font;
            }
        }

        /// <summary>
        /// Folha de estilo da caixa de texto do controle.
        /// </summary>
        [Description("Nome da classe CSS aplicada ao controle de máscara.")]
        [Category("MaskedTextBox")]
        public string MaskTextBoxCssClass
        {
            get
            {
                EnsureChildControls();
                return txtDate.CssClass;
            }
            set
            {
                EnsureChildControls();
                txtDate.CssClass = value;
            }
        }

        /// <summary>
        /// Url do código JavaScript da caixa de texto do controle.
        /// </summary>
        [Description("Url do código JavaScript da caixa de texto com máscara.")]
        [Category("MaskedTextBox")]
        [DefaultValue("/aspnet_client/alvovex/scripts/masktextbox.js")]
        [Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string MaskTextBoxScriptFile
        {
            get
            {
                EnsureChildControls();
                return txtDate.ScriptFile;
            }
            set
            {
                EnsureChildControls();
                txtDate.ScriptFile = value;
            }
        }

        /// <summary>
        /// Indica se o usuário poderá digitar o valor na caixa de texto do controle.
        /// </summary>
        [Category("MaskedTextBox")]
        [Description("Indica se o usuário poderá digitar o valor na caixa de texto.")]
        [DefaultValue(true)]
        public bool CanEditText
        {
            get
            {
                EnsureChildControls();
                return !txtDate.ReadOnly;
            }
            set
            {
                EnsureChildControls();
                // Maps to the text box's own `ReadOnly`. The calendar button stays active unless
                // the control-level `ReadOnly` is set.
                txtDate.ReadOnly = !value;
            }
        }

        /// <summary>
        /// Indica se será exibido um auxílio da máscara.
        /// </summary>
        [Category("MaskedTextBox")]
        [DefaultValue(true)]
        [Description("Indica se será exibido um auxílio da máscara.")]
        public bool ShowMask
        {
            get
            {
                EnsureChildControls();
                return txtDate.ShowMask;
            }
            set
            {
                EnsureChildControls();
                txtDate.ShowMask = value;
            }
        }

        /// <summary>
        /// Coleção de controles filhos do controle.
        /// </summary>
        public override ControlCollection Controls
        {
            // Building the children before returning the collection means callers outside the
            // control always see the text box and the image.
            get
            {
                EnsureChildControls();
                return base.Controls;
            }
        }

        #endregion Public Properties

        #region Protected Methods

        protected override void CreateChildControls()
        {
            // Clears the collection so a second call does not leave duplicate children.
            Controls.Clear();
            // Cria o controle de máscara.
            txtDate = new MaskedTextBox();
            txtDate.ID = "MaskTextBox";
            // Matches the dd/MM/yyyy format written by the `Date` setter.
            txtDate.Mask = "##/##/####";
            txtDate.Width = Unit.Percentage(100);
            // Cria o botão que exibe o calendário.
            imgCalendarButton = new Image();
            // Any URL set earlier through `ButtonImageUrl` on the previous children is replaced
            // here.
            imgCalendarButton.ImageUrl = DEFAULT_IMAGE_URL;
            imgCalendarButton.Attributes.Add("style", "cursor:hand");
            imgCalendarButton.ToolTip = "Exibe/esconde o calendário";
            // Inicializa a coleção de controles.
            Controls.Add(txtDate);
            Controls.Add(imgCalendarButton);
        }

        /// <summary>
        /// Renderiza o controle no cliente.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // Runs first for two reasons. It writes this control's attributes onto the span opened
            // next, and it attaches the image's `onclick` before the image is rendered further
            // down.
            AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            // Attributes added to the writer apply to the next begin tag, so these must come right
            // before the table tag.
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0", false);
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0", false);
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // The text box cell takes 95% of the table and the image cell takes the rest.
            writer.AddAttribute(HtmlTextWriterAttribute.Width, "95%");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            txtDate.RenderControl(writer);
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "1", false);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            imgCalendarButton.RenderControl(writer);
            writer.RenderEndTag();
            // Closes the row, the table and the span, in that order.
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Adiciona o código referente aos popups do calendário.
        /// </summary>
        /// <param name="e">Parâmetros do evento.</param>
        protected override void OnPreRender(EventArgs e)
        {
            // The popup markup is shared by every calendar on the page, so only the first instance
            // to reach this point adds it. That means the close image comes from that first
            // instance's `CloseButtonImageUrl`.
            if (!Page.IsClientScriptBlockRegistered("DIVPOPUP"))
            {
                // Uses fixed element ids, which is why only one copy of this markup may appear on
                // a page.
                string strScript = "<div onclick='bShow=true' id='calendar'	class='div-style'><table width=220";
                strScript = strScript + " class='table-style'><tr class='title-background-style' ><td><table width='248";
                strScript = strScript + "'><tr><td class='title-style'><B><span id='caption'></span></B></td><td align=right><a href='javascript:hideCalendar()'><IMG SRC='" + CloseButtonImageUrl + "' WIDTH='15' HEIGHT='13' BORDER='0' ALT='Fecha o calendário'></a></td></tr></table></td></tr><tr><td class='body-style'><span id='content'></span></td></tr>";
                strScript = strScript + "<tr class='today-style'><td><span id='lblToday'></span></td></tr>";
                strScript = strScript + "</table></div><div id='selectMonth' class='div-style'></div><div id='selectYear' class='div-style'></div>";
                Page.RegisterClientScriptBlock("DIVPOPUP", strScript);
            }
            // The stylesheet is checked under the script's key. If a later instance finds the
            // script already registered, it adds neither its script nor its stylesheet URL.
            if (!Page.IsClientScriptBlockRegistered(SCRIPT_NAME))
            {
                // An empty URL skips the tag completely, leaving the page to supply the script
                // some other way.
                if (ScriptFile != "")
                {
                    Page.RegisterClientScriptBlock(SCRIPT_NAME, "<script language=\"javascript\" src=\"" + ScriptFile + "\"></script>");
                }
                if (StyleSheetUrl != "")
                {
                    Page.RegisterClientScriptBlock(STYLESHEET_NAME, "<LINK href=\"" + StyleSheetUrl + "\" type=\"text/css\" rel=\"stylesheet\">");
                }
            }
            // The base call is kept so the normal `PreRender` processing still runs after
            // registration.
            base.OnPreRender(e);
        }

        /// <summary>
        /// Adiciona atributos em JavaScript ao controle.
        /// </summary>
        /// <param name="writer">HtmlTextWriter usado pelo servidor.</param>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            // The `ReadOnly` getter calls `EnsureChildControls`, so `txtDate` exists by the time
            // its `ClientID` is read below. When the control is read-only, no click handler is
            // added and the image does nothing.
            if (!ReadOnly)
            {
                // Passes the image, the text box's client id and a date pattern that matches the
                // server-side dd/MM/yyyy format.
                string onclick = "javascript:return popUpCalendar(this," + txtDate.ClientID + ", 'dd/mm/yyyy')";
                imgCalendarButton.Attributes.Add("onclick", onclick);
            }
            // Adds the control's own attributes, such as style, width and CSS class, to the writer
            // so they land on the span.
            base.AddAttributesToRender(writer);
        }

        #endregion Protected Methods
    }
}
