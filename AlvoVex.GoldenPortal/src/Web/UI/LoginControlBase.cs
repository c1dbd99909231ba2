using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AlvoVex.GoldenPortal.Web.UI
{
	/// <summary>
	///		This is the base login control that provides all the business rules
	///		for a login control.
	/// </summary>
	public abstract class LoginControlBase : Control, INamingContainer
	{
		public const string TXT_LOGIN = "txtLogin";
		public const string TXT_PASSWORD = "txtPassword";
		public const string LBL_MESSAGE = "lblMessage";
		public const string PNL_MESSAGE = "pnlMessage";
		public const string IBT_OK = "ibtOk";
		public const string IBT_PSWD_CHANGE = "ibtPswdChange";
		public const string PNL_LOGIN = "pnlLogin";
		public const string OBJ_PASSWORD_CHANGE = "objPasswordChange";
		
		protected System.Web.UI.WebControls.Panel pnlLogin;

		private Portal objPortal;
		private bool bShowCancelButton = true;

		#region Constructors
		/// <summary>
		///		Initializes a new instance of LoginControlBase class.
		/// </summary>
		protected LoginControlBase()
		{
		}
		#endregion

		#region Controls
		protected System.Web.UI.WebControls.TextBox txtLogin;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.Panel pnlMessage;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.ImageButton ibtOk;
		protected System.Web.UI.WebControls.ImageButton ibtPswdChange;
		protected PasswordChangeControlBase objPasswordChange;
		#endregion

		#region Events
		/// <summary>
		///		Internal event ocurrs when the login control
		///		logged in.
		/// </summary>
		[
			Browsable(true),
			Description("Occurs after a successful login operation"),
			Bindable(true)
		]
		public event EventHandler LoggedIn;
		
		/// <summary>
		///		Called when this login control was logged in.
		/// </summary>
		protected virtual void OnLoggedIn(EventArgs e)
		{
			if (LoggedIn != null)
			{
				this.LoggedIn(this, e);
			}
		}

		/// <summary>
		///		Internal event ocurrs when the password change wich
		///		was switched from this login control was cancelled.
		/// </summary>
		[
			Browsable(true),
			Description("Occurs after a cancelled password change operation"),
			Bindable(true)
		]
		public event EventHandler PasswordChangeCancelled;

		/// <summary>
		///		Called when the password change wich
		///		was switched from this login control was cancelled.
		/// </summary>
		protected virtual void OnPasswordChangeCancelled(EventArgs e)
		{
			if (PasswordChangeCancelled != null)
			{
				this.PasswordChangeCancelled(this, e);
			}
		}
		#endregion

		#region Instance Properties
		[Category("Behavior"), Bindable(true)]
		public Portal Portal
		{
			get
			{
				return objPortal;
			}
			set
			{
				objPortal = value;
				if (objPasswordChange != null) objPasswordChange.Portal = value;
			}
		}
		
		
		[DefaultValue(""), Category("Behavior")]
		public bool ShowCancelButton
		{
			get
			{
				return bShowCancelButton;
			}
			set
			{
				bShowCancelButton = value;
			}
		}
		#endregion

		#region Instance Methods
		/// <summary>
		///		Override of Control.OnPreRender method.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender (e);
			this.pnlMessage.Visible = this.lblMessage.Text != string.Empty;
		}

		/// <summary>
		///		Called to render the control into the parameter writer,
		///		validating the controls before it.
		/// </summary>
		protected override void RenderChildren(HtmlTextWriter writer)
		{
			try
			{
				this.ValidateChildControls();
				base.RenderChildren (writer);
			}
			catch(Exception ex)
			{
				writer.Write(ex.Message);
			}
		}

		/// <summary>
		///		Handles the OK button Click event and
		///		tries to login to the portal instance.
		/// </summary>
		private void ibtOk_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try
			{
				//Logs with access manager, resetting User.
				this.Portal.Login(this.txtLogin.Text, this.txtPassword.Text, Util.Util.GetClientIPAddress(this.Page.Request));
				if(this.Portal.User.NeedChangePassword == true)
				{
					this.lblMessage.Text = "Você precisa mudar sua senha.";
					this.SwitchToPasswordChange();
				}
				else
				{
					//raise the login event
					this.RaiseLoggedInEvent();
				}
			}
			catch (Exception ex)
			{
				if(!(ex is System.Threading.ThreadAbortException))
				{
					this.lblMessage.Text = ex.Message;
					Page.Trace.Write("LoginControlBase", ex.StackTrace);
				}
			}
		}
		
		protected virtual void ValidateChildControls()
		{
		}


		/// <summary>
		///		Raises the Login event.
		/// </summary>
		private void RaiseLoggedInEvent()
		{
			this.OnLoggedIn(EventArgs.Empty);
		}


		private void RaisePasswordChangeCancelledEvent()
		{
			this.OnPasswordChangeCancelled(EventArgs.Empty);
		}
		
		
		/// <summary>
		///		Switches to the password change mode.
		/// </summary>
		private void ibtPswdChange_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			this.ValidateChildControls();

			try
			{
				//Logs in first, so the change form changes this user's password.
				this.Portal.Login(this.txtLogin.Text, this.txtPassword.Text, Util.Util.GetClientIPAddress(this.Page.Request));

				//Switch to the password change
				this.SwitchToPasswordChange();
			}
			catch (Exception ex)
			{
				if(!(ex is System.Threading.ThreadAbortException))
				{
					this.lblMessage.Text = ex.Message;
					Page.Trace.Write("LoginControlBase", ex.StackTrace);
				}
			}
		}
		
		/// <summary>
		///		Handles the Cancel event of the password change control.
		/// </summary>
		private void objPasswordChangeControl_Cancelled(object sender, System.EventArgs e)
		{
			//sets the login display
			this.objPasswordChange.Visible = false;
			this.SetLoginVisible(true);

			//raise the password change cancellation event
			this.RaisePasswordChangeCancelledEvent();
		}
		
		/// <summary>
		///		Handles the Password Changed event of the password change control.
		/// </summary>
		private void objPasswordChangeControl_PasswordChanged(object sender, System.EventArgs e)
		{
			//raise the login event
			this.RaiseLoggedInEvent();
		}

		/// <summary>
		///		Override of Control.OnLoad method.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (this.lblMessage != null)
			{
				this.lblMessage.Text = "";
			}
		}
		
		/// <summary>
		///		Switches to the password change display.
		/// </summary>
		protected void SwitchToPasswordChange()
		{
			//show the password change
			this.objPasswordChange.Visible = true;
			this.SetLoginVisible(false);
		}

		/// <summary>
		///		Sets the visible of the login display.
		/// </summary>
		protected virtual void SetLoginVisible(bool bIsLoginVisible)
		{
			this.pnlLogin.Visible = bIsLoginVisible;
		}
		
		/// <summary>
		///		Privately binds the necessary information to the controls.
		/// </summary>
		protected virtual void Bind()
		{
			//ok button click
			if (ibtOk != null)
			{
				this.ibtOk.Click += new System.Web.UI.ImageClickEventHandler(ibtOk_Click);
			}

			//switch to password change click event
			if (ibtPswdChange != null)
			{
				ibtPswdChange.Click += new ImageClickEventHandler(ibtPswdChange_Click);
			}

			//password change
			if (objPasswordChange != null)
			{
				objPasswordChange.Cancelled += new System.EventHandler(this.objPasswordChangeControl_Cancelled);
			}
			if (objPasswordChange != null)
			{
				objPasswordChange.PasswordChanged += new System.EventHandler(this.objPasswordChangeControl_PasswordChanged);
			}
			
			//set portal
			if (objPasswordChange != null) this.objPasswordChange.Portal = this.Portal;
		}

		#endregion

		
	}
}
