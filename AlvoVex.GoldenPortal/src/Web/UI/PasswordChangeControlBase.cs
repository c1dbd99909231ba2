using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

using AlvoVex.GoldenPortal.Web.UI.Exceptions;

namespace AlvoVex.GoldenPortal.Web.UI
{
    /// <summary>
    /// 	<para>
    ///		    Esta classe base representa a template interface para <see cref="LoginControlBase"/>.
    ///		    Define os IDs padrões que os controles que a extendem devem utilizar para intermediar os eventos
    ///		    pré-definidos dessa classe.
    ///		</para>
    ///	    <para>
    ///		    Utilizar IDs padrões nessa classe (e nas derivadas) permite que os usuários utilizem sua própria 
    ///		    tela de login como um template, diminuindo o overhead de montar uma tela de login customizada. 
    ///		</para>
    ///	    <para>
    ///	        Os controles que extendem essa classe têm de se preocupar em implementar os eventos nos
    ///		    objetos definidos por essa classe.
    ///	    </para>
    ///	</summary>
    public abstract class PasswordChangeControlBase : Control, INamingContainer
    {
        #region Constants
        /// <summary>
        /// Templates must use these exact IDs for derived controls to find their text boxes,
        /// buttons and message controls.
        /// </summary>
        public const string TXT_CURRENT_PASSWORD        = "txtCurrentPassword";
        public const string TXT_NEW_PASSWORD            = "txtNewPassword";
        public const string TXT_CFRM_NEW_PASSWORD       = "txtCfrmNewPassword";
        public const string IBT_OK                      = "ibtOk";
        public const string IBT_CANCEL                  = "ibtCancel";
        public const string IBT_PSWD_CHANGE             = "ibtPswdChange";
        public const string LBL_MESSAGE                 = "lblMessage";
        public const string PNL_MESSAGE                 = "pnlMessage";
        #endregion

        #region Attributes
        /// <summary>
        /// Panel of messages.
        /// </summary>
        protected Panel  pnlMessage;
        
        /// <summary>
        /// Label of Messages.
        /// </summary>
        protected Label  lblMessage;     

        /// <summary>
        /// TextBox to Current Password.
        /// </summary>
        protected TextBox   txtCurrentPassword;

        /// <summary>
        /// TextBox to New Password.
        /// </summary>
        protected TextBox   txtNewPassword;

        /// <summary>
        /// TextBox to Confirm new Password.
        /// </summary>
        protected TextBox   txtCfrmNewPassword;
        /// <summary>
        /// ImageButton ("Ok" process).
        /// </summary>
        protected ImageButton   ibtOk;

        /// <summary>
        /// ImageButton ("Cancel" process).
        /// </summary>
        protected ImageButton   ibtCancel;

        /// <summary>
        /// Defaults to true. It must be set before BindEvents runs, which decides whether the
        /// cancel handler is attached.
        /// </summary>
        private bool bShowCancelButton = true;

        #endregion
        protected Portal                    objPortal;	


        #region Events

        /// <summary>
        /// Eventos que o PasswordChangeControlBase lida
        /// </summary>
        [Description("Occurs when the password changing operation is cancelled"), Bindable(true), Browsable(true)]
        public event EventHandler Cancelled;

        /// <summary>
        /// This method raises the event Cancelled
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected virtual void	OnCancelled(System.EventArgs e)
        {
            // Raised only if a handler is attached. With no handler, cancelling does nothing.
            if(Cancelled != null) Cancelled(this, e);
        }

        /// <summary>
        /// Actives when the password was successfuly changed.
        /// </summary>
        [Description("Occurs when the password changing operation is cancelled"), Bindable(true), Browsable(true)]
        public event EventHandler PasswordChanged;

        /// <summary>
        /// This method raises the event Password Changed
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected virtual void	OnPasswordChanged(System.EventArgs e)
        {
            if(PasswordChanged != null) PasswordChanged(this, e);
        }

        #endregion

        #region Exceptions

        /// <summary>
        ///		Exceção do PasswordChangeControlBase.
        ///	</summary>
        public class PasswordChangeException: Exception
        {
            /// <summary>
            ///		Envia uma exceção derivada desta classe.
            ///	</summary>
            public PasswordChangeException(string sMessage): base(sMessage)
            {}
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a instance of GoldenPortal SDK Portal object to link this control to GoldenPortal SDK architecture.
        /// </summary>
        [Category("Behavior"), DefaultValue("")]
        public Portal Portal
        {
            get { return objPortal;}
            set { objPortal = value;}
        }
        /// <summary>
        /// <para>
        /// Gets or sets whether the UI will provide cancel button option.
        /// </para>
        /// <para>
        /// This properties has a direct effect on the CreateChildControls method, that is automatically
        /// called, so, don't worry.
        /// </para>
        /// </summary>
        [Category("Behavior"), DefaultValue("")]
        public bool ShowCancelButton
        {
            get { return bShowCancelButton;}
            set { bShowCancelButton = value;}
        }

        #endregion

        #region Methods

        /// <summary>
        ///  <para>
        ///         Faz a renderização encapsulando os controles internos com try() catch{} para eles
        ///     poderem apresentar erros de acordo com possíveis exceções geradas
        ///  </para>       
        /// </summary>
        protected override void RenderChildren(HtmlTextWriter writer)
        {
            // Validation runs before any child renders, so a missing control becomes readable text
            // in the page in place of a failed request.
            try 
            {
                ValidateChildControls();
            
                base.RenderChildren(writer);
            }
            catch (Exception e)
            {
                // Only the exception message is written. The children are not rendered in that
                // case.
                writer.Write(e.Message);
            }
        }

        /// <summary>
        /// Cria bind dos eventos de usuário com os botões dos controles.
        /// </summary>
        public void BindEvents()
        {
            // ibtOk must be non-null, and ibtCancel too when ShowCancelButton is true, or this
            // throws NullReferenceException. Each call attaches the handlers again, so calling
            // twice runs each click handler twice.
            if(ShowCancelButton)
                this.ibtCancel.Click += new ImageClickEventHandler(this.ibtCancel_Click);
            
            this.ibtOk.Click += new ImageClickEventHandler(this.ibtOk_Click);
        }
        
        /// <summary>
        /// Handler of Click OK in the Password Change window.
        /// This method is responsable to check de validity of the request change and call the related
        /// change method in Portal class.
        /// </summary>
        private void ibtOk_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // Do the password change
                if(ValidateForm())  // check if all boxes are filled, before trying to change the password
                {
                    // Checks run in order: all fields filled, confirmation matches, user
                    // authenticated, and only then the Portal change. A failure stops before any
                    // later step.
                    if(txtCfrmNewPassword.Text != txtNewPassword.Text)
                        throw new Exception("Redigite as senhas: Confirmação não bate");

                    // Uses the Portal property, so a Portal that was never set fails here with
                    // NullReferenceException, which the catch below reports as a message.
                    if(!this.Portal.IsAuthenticated)
                        throw new PasswordChangeException("Não é possível efetuar mudança de senha. Usuário não está autenticado. ");

                    // The login comes from the signed-in user, so only that user's own password is
                    // changed.
                    objPortal.ChangePassword(objPortal.User.Login, txtCurrentPassword.Text, txtNewPassword.Text);
                                        
                    lblMessage.Text = "Sua senha foi alterada com sucesso!";
                    
                    EventArgs args = new EventArgs();
                    // Raised only after ChangePassword returns without throwing. A failed change
                    // shows a message and raises no event.
                    OnPasswordChanged(args);
                }
                else
                    lblMessage.Text = "É necessário preencher todos os campos.";

            }
            catch ( Exception oEx )
            {
                // ThreadAbortException is left alone because Response.Redirect and Response.End
                // raise it to end the request. Writing a message then would have no effect, and
                // the exception is raised again anyway.
                if( !(oEx is System.Threading.ThreadAbortException) )
                    lblMessage.Text = "Ocorreu um erro na mudança de senha. Causa: " + oEx.Message;
            }
        }


        /// <summary>
        /// Validate if TextBoxes are empty or not
        /// </summary>
        private bool ValidateForm()
        {
            // Only empty strings count as missing, so a value made only of spaces passes.
            return (txtCurrentPassword.Text != "" && txtNewPassword.Text != "" && txtCfrmNewPassword.Text != "");
        }


        /// <summary>
        ///		Handler dos botões cancelar.
        ///	</summary>
        private void ibtCancel_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                // Invoke the Cancel processing within the user page
                EventArgs args = new EventArgs();
                // Any exception from a page's Cancelled handler is shown in lblMessage, not sent
                // on to the page.
                OnCancelled(args);
            }
            catch(Exception ex)
            {
                if(!(ex is System.Threading.ThreadAbortException))
                    lblMessage.Text = "Ocorreu um erro. Causa: " + ex.Message;
            }
        }


        /// <summary>
        ///		Chamado por "RenderChildren", esse método precisa ser overriden pelos
        ///	controles derivados para verificar se todos os controles request estão sendo importados
        ///	corretamente. Caso não estejam, a classe filho precisa disparar a exceção "PasswordChangeException".
        ///	</summary>
        protected virtual void ValidateChildControls()
        {}
        #endregion

        /// <summary>
        ///		Handler for the OnPreRender used to set visibility of the message box according with current messages
        ///	in the label of that box.
        ///	</summary>
        protected override void OnPreRender(EventArgs e)
        {
            // Runs after the click handlers, so messages set during the postback decide
            // visibility. The panel shows only when the label holds non-empty text.
            base.OnPreRender(e);

            // If there's messages in the pnlMessage, it will become visible, otherwise will remain
            // hidden.
            pnlMessage.Visible = (lblMessage.Text != System.String.Empty);
        }
    }
}
