using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web.UI;

using AlvoVex.GoldenPortal.Web.UI.Exceptions;

namespace AlvoVex.GoldenPortal.Web.UI
{
	/// <summary>
	///		Controle completo de login. Há propriedades para customizar diversos aspectos do controle
	///		em tempo de desenvolvimento, tais como dimensões, design, botões de acesso e utilização ou não do ASP
	///	</summary>
	[ToolboxData("<{0}:LoginControl runat=server></{0}:LoginControl>")]
	[DefaultProperty("Text")]
	public class LoginControl : LoginControlBase
	{
		#region Attributes

		private Label				lblUser;
		private Label				lblPassword;

		private Table				tblLogin, tblPasswdChange;

		private Unit				objWidth = Unit.Empty;
		private Unit				objHeight = Unit.Empty;

		private string				sCssClass;
		private string				sTextBoxCssClass = "";
		private string				sMessageCssClass = "";
		private string				sLoginTableCssClass = "";

		private string				sOkButtonImageUrl = "";

		private string				sPasswordChangeOkButtonImageUrl = "";
		private string				sPasswordChangeImageUrl = "";

		private string				sUserText = "";
		private string				sPasswordText = "";

		private int					iCellPadding = 1;
		private int					iCellSpacing = 1;

	    // General Attributes of Password Change Control
        private string              sCurrentPasswordText = "";
        private string              sNewPasswordText = "";
        private string              sConfirmNewPasswordText;
        private string              sCancelButtonImageUrl = "";

		#endregion

		#region Constructors
		
		/// <summary>
		/// Inicializa uma nova instância da classe LoginControl.
		/// </summary>
		public LoginControl() : base()
		{
			sUserText = "Login";
			sPasswordText = "Senha";
		}
		#endregion

		#region Properties

		/// <summary>
		///		Obtém ou define os atributos de classe (ASP Styles) do controle e de seus sub-controles.
		/// </summary>
		[Category("Styles"), DefaultValue("")]
		public string CssClass
		{
			get { return sCssClass;}
			set { sCssClass = value;}
		}		
		/// <summary>
		///		Obtém ou define a largura do Controle. Propriedade WebControl.
		/// </summary>
		[Category("Appearance"), DefaultValue("")]
		public Unit Width
		{
			get { return objWidth;}
			set { objWidth = value;}
		}
		/// <summary>
		///		Obtém ou define a altura do Controle. Propriedade WebControl.
		/// </summary>
		[Category("Appearance"), DefaultValue("")]
		public Unit Height
		{
			get { return objHeight;}
			set { objHeight = value;}
		}
		/// <summary>
		///		Obtém ou define o atributo Class do CSS dos <b>TextBox</b>. 
		///	</summary>
		[Category("Styles"), DefaultValue("")]
		public string TextBoxCssClass
		{
			get { return sTextBoxCssClass;}
			set { sTextBoxCssClass = value;}
		}
		/// <summary>
		///		Obtém ou define o atributo Class do CSS do <b>Label</b> de mensagens. 
		///	</summary>
		[Category("Styles"), DefaultValue("")]
		public string MessageCssClass
		{
			get { return sMessageCssClass;}
			set { sMessageCssClass = value;}
		}
		/// <summary>
		///		Obtém ou define o atributo Class do CSS da tabela dos elementos. 
		///	</summary>
		[Category("Styles"), DefaultValue("")]
		public string LoginTableCssClass
		{
			get { return sLoginTableCssClass;}
			set { sLoginTableCssClass = value;}
		}
		/// <summary>
		///		Obtém ou define o endereço da imagem que irá servir de botão de acionamento do login.<BR>
		///		Em tempo de desenvolvimento este parâmetro irá aparecer com um editor de imagens, o que facilita a seleção
		///		do endereço da imagem.
		///	</summary>
		[Category("Buttons"), DefaultValue(""),
		Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string OkButtonImageUrl
		{
			get { return sOkButtonImageUrl;}
			set { sOkButtonImageUrl = value;}
		}
		/// <summary>
		///		Obtém ou define o endereço da imagem que irá servir de botão de acionamento da tela de mudança de senhas.<BR>
		///		Em tempo de desenvolvimento este parâmetro irá aparecer com um editor de imagens, o que facilita a seleção
		///		do endereço da imagem.
		///	</summary>
		[Category("Buttons"), DefaultValue(""),
		Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string PasswordChangeOkButtonImageUrl
		{
			get { return sPasswordChangeOkButtonImageUrl;}
			set { sPasswordChangeOkButtonImageUrl = value;}
		}
		/// <summary>
		///		Obtém ou define o endereço da imagem que irá servir de botão de acionamento da tela de mudança de senhas.<BR>
		///		Em tempo de desenvolvimento este parâmetro irá aparecer com um editor de imagens, o que facilita a seleção
		///		do endereço da imagem.
		///	</summary>
		[Category("Buttons"), DefaultValue(""),
		Editor(typeof(System.Web.UI.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string PasswordChangeImageUrl
		{
			get { return sPasswordChangeImageUrl;}
			set { sPasswordChangeImageUrl = value;}
		}

		/// <summary>
		///		Obtém ou define o texto que será mostrado ao lado da entrada de texto do nome de usuário na tela de login. 
		///	</summary>
		[Category("Labels"), DefaultValue("Login")]
		public string UserText
		{
			get { return sUserText;}
			set { sUserText = value;}
		}
		/// <summary>
		///		Obtém ou define o texto que será mostrado ao lado da entrada de texto da senha na tela de login.
		///	</summary>
		[Category("Labels"), DefaultValue("Senha")]
		public string PasswordText
		{
			get { return sPasswordText;}
			set { sPasswordText = value;}
		}
		/// <summary>
		///		Obtém ou define a propriedade CELLPADDING da tabela principal (Login) do controle. Sendo que esta
		///		tabela inicialmente abriga a interface do Login. A partir da tentativa de autenticação do logon, a tabela de logon 
		///		é substituida pelos controles de troca de senha. Este atributo afeta essa tabela de troca de senha também.
		///	</summary>
		[Category("Appearance"), DefaultValue("1")]
		public int CellPadding
		{
			get { return iCellPadding;}
			set { iCellPadding = value;}
		}
		/// <summary>
		///		Obtém ou define a propriedade CELLSPACING da tabela principal (Login) do controle. Sendo que esta
		///		tabela inicialmente abriga a interface do Login. A partir da tentativa de autenticação do logon, a tabela de logon 
		///		é substituida pelos controles de troca de senha. Este atributo afeta essa tabela de troca de senha também.
		///	</summary>
		[Category("Appearance"), DefaultValue("1")]
		public int CellSpacing
		{
			get { return iCellSpacing;}
			set { iCellSpacing = value;}
		}
        
        /// <summary>
        /// 	<para>
        ///		    Obtém ou define o texto que será apresentado como rótulo do <i> TextBox </i> de 
        ///		    <b> informar senha atual </b>. 
        ///	    </para>
        ///	    <para>
        ///	        Este atributo somente é utilizado em <b> tempo de design </b>. 
        ///	        O atributo <i> Text </i> (definido em <b> LoginControlBase </b>) 
        ///		    vai guardar o texto definido na runtime (código em C# problably). Assim, essas 
        ///		    propriedades servem como base para passar os textos em tempo de desenho.
        ///		</para>
        /// </summary>
        [Category("Appearance"), DefaultValue("")]
        public string CurrentPasswordText
        {
            get { return sCurrentPasswordText;}
            set { sCurrentPasswordText = value;}
        }

        /// <summary>
        /// 	<para>
        ///		    Obtém ou define o texto que será apresentado como rótulo do <i> TextBox </i> de 
        ///		    <b> informar nova senha </b>. 
        ///	    </para>
        ///	    <para>
        ///	        Este atributo somente é utilizado em <b> tempo de design </b>. 
        ///	        O atributo <i> Text </i> (definido em <b> LoginControlBase </b>) 
        ///		    vai guardar o texto definido na runtime (código em C# problably). Assim, essas 
        ///		    propriedades servem como base para passar os textos em tempo de desenho.
        ///		</para>
        /// </summary>
        [Category("Appearance"), DefaultValue("")]
        public string NewPasswordText
        {
            get { return sNewPasswordText;}
            set { sNewPasswordText = value;}
        }
        
        /// <summary>
        /// 	<para>
        ///		    Obtém ou define o texto que será apresentado como rótulo do <i> TextBox </i> de 
        ///		    <b> confirmar nova senha </b>. 
        ///	    </para>
        ///	    <para>
        ///	        Este atributo somente é utilizado em <b> tempo de design </b>. 
        ///	        O atributo <i> Text </i> (definido em <b> LoginControlBase </b>) 
        ///		    vai guardar o texto definido na runtime (código em C# problably). Assim, essas 
        ///		    propriedades servem como base para passar os textos em tempo de desenho.
        ///		</para>
        /// </summary>
        [Category("Appearance"), DefaultValue("")]
        public string ConfirmNewPasswordText
        {
            get { return sConfirmNewPasswordText;}
            set { sConfirmNewPasswordText = value;}
        }
        
        /// <summary>
		///		Obtém ou define o endereço da imagem que irá servir de botão de cancelar mudança de Senha.
		///	</summary>
        [Category("Appearance"), DefaultValue("")]
        public string CancelButtonImageUrl
        {
            get { return sCancelButtonImageUrl;}
            set { sCancelButtonImageUrl = value;}
        }
		#endregion
		

		#region Methods
		
		/// <summary>
		/// Pushes the current design-time property values into children that already exist, so
		/// edits made in the designer show without rebuilding the control tree.
		/// </summary>
		protected void UpdateChildControls()
		{
			// Atribui valores às propriedades de CssClass
			txtLogin.CssClass = sTextBoxCssClass;
			// Set again here along with the CSS class so the password box stays masked whenever
			// the children are refreshed.
			txtPassword.TextMode = TextBoxMode.Password;
			txtPassword.CssClass = sTextBoxCssClass;

			lblMessage.CssClass = sMessageCssClass;
			tblLogin.CssClass = sLoginTableCssClass;

			ibtOk.ImageUrl = sOkButtonImageUrl;

			// Atribui rótulos padrões
			lblUser.Text = sUserText;
			// The labels use the control-wide CssClass, not TextBoxCssClass, matching how
			// CreateChildControls builds them.
			lblUser.CssClass = CssClass;
			lblPassword.Text = sPasswordText;
			lblPassword.CssClass = CssClass;

			// Redimensiona controle
			tblLogin.Width = Width;
			tblLogin.Height = Height;

		    ((PasswordChangeControl)objPasswordChange).CssClass = CssClass;
		}
		#endregion

        #region Overriden Methods

		/// <summary>
		///		Construção de todos os controles internos do controle de login. Cria o controle de login
		///		e também o controle de mudança de senhas, caso exista.
		///	</summary>
		protected override void CreateChildControls()
		{
			// Builds the whole tree in the order it renders: message panel, then login panel, then
			// password-change table. Fields such as txtLogin, ibtOk and pnlMessage are declared by
			// the base class and are filled here before Bind wires events to them.
			pnlLogin = new Panel();
			// ---------------------------------------------------------
			// Cria o controle de login e preenche suas propriedades
			tblLogin = new Table();

			txtLogin = new TextBox();
			// Tab order runs login box (1), password box (2), OK button (3), then the
			// change-password button (4).
			txtLogin.TabIndex = 1;
			txtLogin.CssClass = sTextBoxCssClass;

			txtPassword = new TextBox();
			txtPassword.TabIndex = 2;
			txtPassword.TextMode = TextBoxMode.Password;
			txtPassword.CssClass = sTextBoxCssClass;

			lblMessage = new Label();
			lblMessage.CssClass = sMessageCssClass;
			// View state is off, so a message shows only on the request that set it and is empty
			// again on the next postback.
			lblMessage.EnableViewState = false;

			tblLogin.CssClass = sLoginTableCssClass;
			tblLogin.Width = Width;
			tblLogin.Height = Height;
			tblLogin.CellPadding = CellPadding;
			tblLogin.CellSpacing = CellSpacing;

			ibtOk = new ImageButton();
			ibtOk.TabIndex = 3;
			ibtOk.ImageUrl = sOkButtonImageUrl;
			// ---------------------------------------------------------

			// Cria tabela com linha do Nome do usuário
			TableRow objRowUser = new TableRow();

			// Label do Nome do Usuário
			TableCell objCellUser = new TableCell();

			lblUser = new Label();
			lblUser.Text = sUserText;
			lblUser.CssClass = CssClass;
			
			objCellUser.Controls.Add(lblUser);
			objRowUser.Cells.Add(objCellUser);

			// TextBox de Login
			TableCell objCellLogin = new TableCell();
			objCellLogin.Controls.Add(txtLogin);
			objRowUser.Cells.Add(objCellLogin);

			// Botão de OK
			TableCell objCellOk = new TableCell();
			objCellOk.Controls.Add(ibtOk);
			// Spans the user and password rows, so one OK button sits beside both text boxes in a
			// third column.
			objCellOk.RowSpan = 2;
			objRowUser.Cells.Add(objCellOk);

			tblLogin.Rows.Add(objRowUser);
			// -------------------------------------------

			// Cria tabela com linha da Senha
			TableRow objRowPassword = new TableRow();

			// Label da Senha
			TableCell objCellPasswordLabel = new TableCell();

			lblPassword = new Label();
			lblPassword.Text = sPasswordText;
			lblPassword.CssClass = CssClass;
			
			objCellPasswordLabel.Controls.Add(lblPassword);
			objRowPassword.Cells.Add(objCellPasswordLabel);

			// TextBox da Senha
			TableCell objCellPassword = new TableCell();
			objCellPassword.Controls.Add(txtPassword);
			objRowPassword.Cells.Add(objCellPassword);

			tblLogin.Rows.Add(objRowPassword);
			// -------------------------------------------
			
			// Cria tabela com linha do botão de Troca de Senha 
			ibtPswdChange = new ImageButton();
			ibtPswdChange.TabIndex = 4;
			ibtPswdChange.ImageUrl = sPasswordChangeImageUrl;
			// Starts hidden. It appears only when other logic makes it visible.
			ibtPswdChange.Visible = false;

			TableRow objRowPasswdChange = new TableRow();

			TableCell objCellPasswdChange = new TableCell();
			// Spans all three columns of the rows above (label, text box, OK button), so the
			// button is centred under the whole form.
			objCellPasswdChange.ColumnSpan = 3;
			objCellPasswdChange.HorizontalAlign = HorizontalAlign.Center;

			objCellPasswdChange.Controls.Add(ibtPswdChange);
			objRowPasswdChange.Cells.Add(objCellPasswdChange);
			tblLogin.Rows.Add(objRowPasswdChange);
			// -------------------------------------------

			// Cria tabela de mudança de senhas.
			tblPasswdChange = new Table();

			// The password-change table takes the same padding, spacing and size as the login
			// table, so swapping one for the other keeps the layout stable.
			tblPasswdChange.CellPadding = CellPadding;
			tblPasswdChange.CellSpacing = CellSpacing;
			tblPasswdChange.Width = Width;
			tblPasswdChange.Height = Height;

			// inicializa PasswordChangeControl
			InitializePasswordChange();

			TableRow objRowPasswordChange = new TableRow();
			TableCell objCellPasswordChange = new TableCell();
			objCellPasswordChange.ColumnSpan = 3;

			objCellPasswordChange.Controls.Add(objPasswordChange);
			objRowPasswordChange.Cells.Add(objCellPasswordChange);

			tblPasswdChange.Rows.Add(objRowPasswordChange);

			// Cria painel para Mensagens de Erro
			lblMessage.Style["align"] = "center";

			pnlMessage = new Panel();
			pnlMessage.Controls.Add(lblMessage);
			// Hidden at first. The comment's rule is that OnPreRender decides visibility from
			// whether there is a message.
			pnlMessage.Visible = false;       // Sua visibilidade será definida por "OnPreRender"
	
			// Adiciona Controles ao Formulário
			pnlLogin.Controls.Add(tblLogin);
			// Order of these Adds is render order: messages first, then the login form, then the
			// password-change form.
			Controls.Add(pnlMessage);              
			Controls.Add(pnlLogin);            
			Controls.Add(tblPasswdChange);
	
			// Bindar os eventos aos controles
			this.Bind();
		}

		/// <summary>
		///		Inicializa o controle de mudança de senhas, via propriedades de UI (caso tenha sido definido) e cria uma instância de <see cref="PasswordChangeControl"/>.
		/// </summary>
		private void InitializePasswordChange()
		{
			// Every setting is copied once, at creation. Changing these properties later in the
			// same request does not reach the inner control, except CssClass, which
			// UpdateChildControls copies again.
			objPasswordChange = new PasswordChangeControl();
			((PasswordChangeControl)objPasswordChange).OkButtonImageUrl         = this.PasswordChangeOkButtonImageUrl;
			((PasswordChangeControl)objPasswordChange).MessageCssClass          = this.MessageCssClass;
			((PasswordChangeControl)objPasswordChange).CancelButtonImageUrl     = this.CancelButtonImageUrl;
			((PasswordChangeControl)objPasswordChange).CurrentPasswordText      = this.CurrentPasswordText;
			((PasswordChangeControl)objPasswordChange).NewPasswordText          = this.NewPasswordText;
			((PasswordChangeControl)objPasswordChange).ConfirmNewPasswordText   = this.ConfirmNewPasswordText;
			objPasswordChange.ShowCancelButton          = this.ShowCancelButton;
			((PasswordChangeControl)objPasswordChange).TextBoxCssClass          = this.TextBoxCssClass;
			((PasswordChangeControl)objPasswordChange).CssClass                 = this.CssClass;
			// The password-change form starts hidden, and the login form is what first renders.
			objPasswordChange.Visible                  = false;
		}

		/// <summary>
		///		Renderiza o controle
		///	</summary>
		protected override void Render(HtmlTextWriter writer)
		{
			// A null HttpContext means the control is running in the designer, where no request
			// drives child creation. The else belongs to the inner if: build the children the
			// first time, refresh them afterwards.
			if(System.Web.HttpContext.Current == null)
				if(this.Controls.Count == 0)
					CreateChildControls();
				else
					UpdateChildControls();

			// At run time this is the only step, and children come from the normal page life
			// cycle.
			base.Render(writer);
		}
		#endregion
	}
}
