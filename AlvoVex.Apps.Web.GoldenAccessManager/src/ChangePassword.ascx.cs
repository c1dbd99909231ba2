/*
 * Password change form. InitControl saves the target login in ViewState so it survives the
 * postback of the Ok click. Ok checks that the password is not empty and matches its confirmation,
 * then calls GAManagement.ChangePasswordEx, reports success through RaiseMessage and fires
 * ConfirmationEvent. Any failure, from validation or from the change itself, is reported as an
 * error message and not thrown.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AlvoVex.GoldenAccess;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	public class ChangePasswordWebControl : GAUserControl
	{
		protected System.Web.UI.WebControls.TextBox txtPasswordConfirm;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.TextBox txtPassword;

		private event ConfirmationEventHandle objConfirmationEvent = null;

		/// <summary>
		/// Must be called before Ok is used; otherwise Login reads null from ViewState.
		/// </summary>
		public void InitControl(string sUserLogin)
		{
			this.ViewState["USER_LOGIN"] = sUserLogin;
			this.Clear();
		}
		
		private string Login
		{
			get
			{
				return (string) this.ViewState["USER_LOGIN"];
			}
		}

		#region Web page events
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#endregion
		
		#region ConfirmationEvent custom
		public ConfirmationEventHandle ConfirmationEvent
		{
			get
			{
				return this.objConfirmationEvent;
			}
			set
			{
				this.objConfirmationEvent = value;
			}
		}
		#endregion

		#region Methods to initialize and clean the control
		private void Clear()
		{	
			this.txtPassword.Text = "";
			this.txtPasswordConfirm.Text = "";
		}
		#endregion

		#region Event btnOk
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.ChangePassword();
		}
		#endregion

		#region Control methods
		/// <summary>
		/// The empty check comes first, so an empty password with a different confirmation reports
		/// the missing password.
		/// </summary>
		private void VerifyPassword(string sPassword, string sPasswordConfirm)
		{      		
			if (sPassword == "")
			{
				throw new Exception("A senha deve ser informada.");
			}
	
			if (sPassword != sPasswordConfirm)
			{
				throw new Exception("Confirmação da senha não confere.");
			}
		}

		private void ChangePassword()
		{
			try
			{
				this.VerifyPassword(this.txtPassword.Text, this.txtPasswordConfirm.Text);

				// ConfirmationEvent fires only after the change and the success message, so the
				// parent sees no confirmation when anything above throws.
				this.GAManagement.ChangePasswordEx(this.Login, this.txtPassword.Text);

				base.RaiseMessage("A senha foi alterada com sucesso.", AlvoVex.GoldenControls.Web.UI.MessageControl.MessageType.Sucess);
				
				if ( this.objConfirmationEvent != null )
				{
					this.objConfirmationEvent(this, null);
				}

			}
			catch (Exception oException)
			{
				base.RaiseMessage(oException.Message, AlvoVex.GoldenControls.Web.UI.MessageControl.MessageType.Error);
			}
		}
		#endregion
	}
}
