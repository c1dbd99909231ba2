using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web.UI;

using AlvoVex.GoldenPortal.Web.UI.Exceptions;

namespace AlvoVex.GoldenPortal.Web.UI
{
	/// <summary>
	/// 	<para>
	///		    Controle que constrói uma tela de login padrão utilizando UserControls
	///		    como template. 
	///		</para>
	///	    <para>
	///	        O controle vai ler dinamicamente o que estiver no <see cref="M:UserControlURL"/> e vai 
	///		    encontrar cada controle que tenha o ID esperado, como por exemplo: "txtLogin"  para
	///		    <see cref="M:TXT_LOGIN"/>. Para ver quais controles são utilizados no template, olhe as constantes comecam
	///		    com "TXT_" ou "IBT_" nessa classe.
	///		</para>
	///	    <para>
	///		    <b> IMPORTANTE: </b> Você pode utilizar qualquer template de tela de login 
	///		    desejado, desde que utilize os mesmos IDs que estão nas constantes desta 
	///		    classe. Isso vai permitir que o UserControl funcione com o logon de porta 
	///		    de entrada padrão do SDK (LoginControl) e também com este 
	///		    modo de utilizar templates para facilitar mudanças de layout.
	///		</para>
	///	</summary>
	[DefaultProperty("UserControlURL"), 
	ToolboxData("<{0}:LoginTemplateControl runat=\"server\"></{0}:LoginTemplateControl>")]
	public class LoginTemplateControl : LoginControlBase
	{
		#region Attributes

		private string		sUserControlURL;

		#endregion

		#region Properties

		/// <summary>
		/// 	<para>
		///		    Obtém ou define a URL do UserControl que provê a interface do logon.
		///	    </para>
		///	    <para>
		///	        Os controles são lidos via FindControl e os controles que contenham o respectivo ID dado 
		///		    nas constantes desta classe (TXT_, IBT_), além do 
		///		    LBL_MESSAGE, LBL_NEW_PASSWORD e LBL_CONFIRM_NEW_PASSWORD. 
		///	    
		///		    IMPORTANTE: Você pode utilizar qualquer template de tela de login 
		///		    desejado, desde que utilize os mesmos IDs que estão nas constantes desta 
		///		    classe. Isso vai permitir que o UserControl funcione com o logon de porta 
		///		    de entrada padrão do SDK (LoginControl) e também com este 
		///		    modo de utilizar templates para facilitar mudanças de layout.   
		///		</para>
		/// </summary>
		[Category("Behavior"),
		Description("Gets or sets the URL of the UserControl which will provide UI to Login logic"),
		Bindable(true),
		Browsable(true)]
		public string UserControlURL
		{
			get{ return sUserControlURL;}
			set{ sUserControlURL = value;}
		}
		#endregion

		#region Constructors
		
		/// <summary>
		///		Default Constructor
		/// </summary>
		public LoginTemplateControl()
		{
		}

		#endregion

		#region Overriden Methods

		/// <summary>
		///		Responsável por carregar o UserControl indicado pelo usuário e vincular 
		///	todos os eventos que precisam ser vinculados.
		///	</summary>
		protected override void CreateChildControls()
		{
			// With no template URL nothing is loaded and the control has no children at all.
			if(UserControlURL == null) return;

			// Carrega o controle a partir da URL que o usuário indicou, vai utilizar
			// FindControl para achar os componentes Web da interface
			UserControl	objLoadedControl = Page.LoadControl(UserControlURL) as UserControl;

			// Inicializa os controles, tenta encontrar os objetos que existem no UserControl
			// de acordo com o padrão pré-definido
			InitializeControls(objLoadedControl);

			// Insere o controle no controle pai (this), para o controle ser 
			// renderizado de maneira automática (e também inserir os eventos que o Page espera
			// receber do controle filho)
			//
			// ESSA LINHA FICA LOGO AQUI PARA QUE O CONTROLE BASE JÁ CONSIGA 
			// ATRIBUIR VALORES AOS COMPONENTES WEB
			Controls.Add(objLoadedControl);

			// Insere o PasswordChange no controle pai (this), para o controle ser 
			// renderizado de maneira automática (e também inserir os eventos que o Page espera
			// receber do controle filho
			Controls.Add(objPasswordChange);

			// Vincula todos os eventos que o user control pede.
			this.Bind();
		}

		/// <summary>
		///		Inicializa o controle de acordo com o template
		///	</summary>
		private void InitializeControls(UserControl objLoadedControl)
		{
			// Tenta achar os controles no user control aberto
			// Reparar que esse método só vai funcionar se o UserControl
			// utilizar os IDs que estão nas constantes definidas nessa classe para o
			// objeto
			this.txtLogin = objLoadedControl.FindControl(TXT_LOGIN) as TextBox;
			// Each lookup uses "as", so a missing ID or a control of another type leaves the field
			// null. ValidateChildControls turns those nulls into a LoginControlException naming
			// the ID and template.
			this.txtPassword = objLoadedControl.FindControl(TXT_PASSWORD) as TextBox;
			this.ibtOk = objLoadedControl.FindControl(IBT_OK) as ImageButton;
			this.ibtPswdChange = objLoadedControl.FindControl(IBT_PSWD_CHANGE) as ImageButton;
			this.lblMessage = objLoadedControl.FindControl(LBL_MESSAGE) as Label;
			this.pnlMessage = objLoadedControl.FindControl(PNL_MESSAGE) as Panel;
			this.pnlLogin = objLoadedControl.FindControl(PNL_LOGIN) as Panel;
			
			// Bind PasswordChange to UserControl
			this.objPasswordChange = objLoadedControl.FindControl(OBJ_PASSWORD_CHANGE) as PasswordChangeControlBase;
			// Throws NullReferenceException if the template has no control with the
			// OBJ_PASSWORD_CHANGE ID that derives from PasswordChangeControlBase. That control is
			// not among the checks in ValidateChildControls.
			objPasswordChange.Visible = false;
		}

		/// <summary>
		/// 	<para>
		///		    Faz a verificação de que algum dos controles não foi encontrado no template, o que significaria
		///		    que o template é uma interface de usuário inválida e que o controle não pode funcionar com
		///		    segurança.
		///		</para>
		/// </summary>
		protected override void ValidateChildControls()
		{
			// Checked in this order, and the first missing control stops the rest with an
			// exception.
			this.ValidateControlFromTemplate(txtLogin, TXT_LOGIN);
			this.ValidateControlFromTemplate(txtPassword, TXT_PASSWORD);
			this.ValidateControlFromTemplate(ibtOk, IBT_OK);
			this.ValidateControlFromTemplate(ibtPswdChange, IBT_PSWD_CHANGE);
			this.ValidateControlFromTemplate(lblMessage, LBL_MESSAGE);
			this.ValidateControlFromTemplate(pnlMessage, PNL_MESSAGE);
			this.ValidateControlFromTemplate(pnlLogin, PNL_LOGIN);
		}
		
		/// <summary>
		/// 	<para>
		///		    Faz a validação da referência do objeto, caso não tenha sido encontrado algum objeto do template,
		///		    aborta o processamento do controle.
		///		</para>
		/// </summary>
		private void ValidateControlFromTemplate(Control objControl, string sControlId)
		{
			// The message includes both the missing ID and the template URL so the faulty template
			// can be found.
			if(objControl == null)
				throw new LoginControlException("Control '" + sControlId + "' não encontrado no template '" + this.UserControlURL + "'");
		}

		#endregion
	}
}
