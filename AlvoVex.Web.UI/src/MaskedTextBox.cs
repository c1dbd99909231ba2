namespace AlvoVex.Web.UI
{
    using System;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Web.UI;
    using System.Web.UI.Design;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Controle responsável por definição de uma máscara de entrada de dados.
    /// </summary>
    [ToolboxData("<{0}:MaskedTextBox runat=server></{0}:MaskedTextBox>")]
    public class MaskedTextBox : TextBox
    {
        /// <summary>
        /// Nome da função de máscara que será enviada para o lado do cliente.
        /// </summary>
        private const string SCRIPT_NAME = "limasktextbox";

        /// <summary>
        /// Endereço virtual do arquivo JavaScript que será obtido quando este controle for utilizado.
        /// </summary>
        public const string DEFAULT_SCRIPT_URL =  "/aspnet_client/alvovex/scripts/masktextbox.js";

        #region Construtor

        /// <summary>
        /// Construtor padrão.
        /// </summary>
        public MaskedTextBox()
        {
            // The defaults are put in ViewState here so the Mask, ScriptFile and ShowMask getters
            // never read a null entry.
            ViewState["mask"] = "CCCCCCCCCC";
            ViewState["scriptfile"] = DEFAULT_SCRIPT_URL;
            ViewState["showmask"] = true;
        }
        #endregion

        #region Propriedades

        /// <summary>
        /// Máscara do controle.
        /// </summary>
        /// <remarks>
        /// A máscara do controle deve ser definida a partir dos seguintes caracteres:
        /// <list type="bullet">
        /// <item>
        ///     <description>
        ///     <c>_</c> para campos de texto.
        ///     Neste caso é possível inserir as letras de A-Z, independente se é maiúscula ou minuscula;
        ///     </description>
        /// </item>
        /// <item>
        ///     <description>
        ///     <c>C</c> para campos de dígitos numéricos.
        ///     Nesse caso é possível inserir os números de 0-9;
        ///     </description>
        /// </item>
        /// <item>
        ///     <description>
        ///     <c>X</c> para campos onde poderá ser inserido números e letras, de A-Z e 0-9 respectivamente.
        ///     </description>
        /// </item>
        /// </list>
        /// Os demais caracteres são caracteres próprios, como por exemplo no caso de um CNPJ.
        /// </remarks>
        /// <value>Valor padrão é <code>"CCCCCCCCCC"</code>.</value>
        [DefaultValue("CCCCCCCCCC")]
        [Description("Máscara de entrada.")]
        public string Mask
        {
            get { return this.ViewState["mask"].ToString(); }
            set { ViewState["mask"] = value; }
        }

        /// <summary>
        /// Obtém o texto bruto do controle.
        /// </summary>
        /// <remarks>
        /// A propriedade <c>RawText</c> retorna o valor do Text atual somente com os dígitos que foram preenchido pelo usuário.
        /// </remarks>
        [Browsable(false)]
        public string RawText
        {
            get
            {
                string texto = "";
                int i = 0;
                char h;
                // Each character is compared with the mask character at the same position;
                // characters equal to the mask are literal parts and are dropped. Text longer than
                // Mask will throw.
                foreach (char c in this.Text)
                {
                    h = c;
                    if (h != this.Mask[i++])
                    {
                        // With ShowMask on, "_" is the placeholder for an empty position and is
                        // left out; with ShowMask off it is kept as typed.
                        if (h == '_')
                        {
                            if (!this.ShowMask)
                                texto += h;
                        }
                        else
                            texto += h;
                    }
                }

                return texto;
            }
        }

        /// <summary>
        /// Nome do arquivo JavaScript com o método de máscara.
        /// </summary>
        /// <value><code>"/aspnet_client/alvovex/scripts/masktextbox.js"</code> é o valor padrão.</value>
        [DefaultValue("/aspnet_client/alvovex/scripts/masktextbox.js")]
        [Description("Url do código JavaScript do controle.")]
        [Editor(typeof(UrlEditor), typeof(UITypeEditor))]
        public string ScriptFile
        {
            get { return this.ViewState["scriptfile"].ToString(); }
            set { this.ViewState["scriptfile"] = value; }
        }
        /// <summary>
        /// Indica se é necessário mostrar a máscara formatada para o usuário do controle, ao iniciar, de acordo com os caracteres informados na propriedade <c>Mask</c>.
        /// </summary>
        /// <remarks>
        /// Se <code>true</code>, então será exibido no controle, inicialmente, o texto da propriedade <c>Mask</c> substituindo os caracteres especiais pelo caractere <code>_</code>.
        /// </remarks>
        /// <value>Valor padrão é <code>true</code>.</value>
        [DefaultValue(true)]
        [Description("Indica se será exibido um auxílio da máscara.")]
        public bool ShowMask
        {
            get { return (bool)ViewState["showmask"]; }
            set { ViewState["showmask"] = value; }
        }
        #endregion

        /// <summary>
        /// Modo de entrada de texto.
        /// </summary>
		[Browsable(false)]
        public override TextBoxMode TextMode
        {
            get { return base.TextMode; }
        }
        /// <summary>
        /// Quantidade de linhas exibidas para entrada de valor.
        /// </summary>
		[Browsable(false)]
        public override int Rows
        {
            get { return base.Rows; }
        }
        #region Sobrecarga de Métodos
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            // Read-only boxes get no script handlers, so their text is never reformatted on the
            // client.
            if (!this.ReadOnly)
            {
                if (this.ShowMask)
                {
                    // The mask is placed inside single quotes in the script, so a mask containing
                    // a quote would break the handler.
                    writer.AddAttribute("onkeypress", "li_dovisiblemasktextbox(this,event,'" + this.Mask + "');");
                    writer.AddAttribute("onfocus", "li_masktextboxfocus(this,'" + this.Mask + "');");
                    writer.AddAttribute("onblur", "li_masktextboxblur(this,'" + this.Mask + "');");
                    writer.AddAttribute("onkeydown", "li_masktextboxkeydown(this,event,'" + this.Mask + "');");
                }
                else
                {
                    writer.AddAttribute("onblur", "li_checkValue(this,'" + this.Mask + "');");
                    writer.AddAttribute("onkeypress", "li_domasktextbox(this,event,'" + this.Mask + "');");
                }
            }
            base.AddAttributesToRender(writer);
        }
        /// <summary>
        /// Método para enviar o script JavaScript da biblioteca de masktextbox para o lado do cliente, caso necessário.
        /// </summary>
        /// <param name="e">Indicador do evento.</param>
        protected override void OnPreRender(EventArgs e)
        {
            // An empty ScriptFile turns off the script include, and the fixed key keeps it to one
            // include per page.
            if (!this.Page.IsClientScriptBlockRegistered(MaskedTextBox.SCRIPT_NAME) && this.ScriptFile != "")
                this.Page.RegisterClientScriptBlock(MaskedTextBox.SCRIPT_NAME, "<script language=\"javascript\" src=\"" + this.ScriptFile + "\"></script>");

            base.OnPreRender(e);
        }
        #endregion 
    }
}
