/*
 * Collects a new user's login, name, e-mail, two flags, password and group choices, and adds the
 * user when the OK button is clicked. AddUser checks the password pair, fills a UserInfo, lets the
 * embedded groups selector add its choices, and passes the record to GAManagement.AddUser. Success
 * or any exception's message is reported through RaiseMessage. Only on success is the
 * ConfirmationEvent delegate, if set, invoked with this control as sender and null arguments.
 * InitControl resets the inputs and the groups selector before the form is reused.
 */
namespace AlvoVex.Apps.Web.GoldenAccessManager {
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using UserInfo = AlvoVex.GoldenAccess.UserInfo;
	using MessageControl = AlvoVex.GoldenControls.Web.UI.MessageControl;

	/// <summary>
	///		Summary description for NewUserWebControl.
	/// </summary>
	public class NewUserWebControl : GAUserControl {
		protected System.Web.UI.WebControls.TextBox txtLogin;
		protected System.Web.UI.WebControls.TextBox txtEMail;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtPasswordConfirm;
		protected System.Web.UI.WebControls.CheckBox chkIsAdm;
		protected GroupsSelectionWebControl objGroupsSelectionWebControl;
		protected System.Web.UI.WebControls.CheckBox chkChangePassword;
		protected System.Web.UI.WebControls.Button btnOk;
		private event  ConfirmationEventHandle objConfirmationEvent;

		public NewUserWebControl() {
			objConfirmationEvent = null;
		}

		private void Page_Load(object sender, System.EventArgs e) {
			// Put user code to initialize the page here
		}

		protected override void OnInit(EventArgs e) {
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// The host calls this before reuse; it clears the inputs and also reinitialises the nested
		/// groups selector.
		/// </summary>
		public void  InitControl() {
			Clear();
			objGroupsSelectionWebControl.InitControl();
		}

		public ConfirmationEventHandle ConfirmationEvent {
			get { 
				return objConfirmationEvent; 
			}
			set { 
				objConfirmationEvent = value; 
			}
		}

		private void Clear() {
			txtLogin.Text = "";
			txtName.Text = "";
			txtEMail.Text = "";
			chkIsAdm.Checked = false;
			chkChangePassword.Checked = false;
			txtPasswordConfirm.Text = "";
		}

		private void btnOk_Click(object sender, System.EventArgs e) {
			AddUser();
		}

		/// <summary>
		/// An empty password fails before the match check, so an empty pair is rejected. With "abc"
		/// and "abd" the first test passes and the second throws. Either message reaches the user
		/// through the catch in AddUser.
		/// </summary>
		private void VerifyPassword(string sPassword, string sPasswordConfirm) {
			if (sPassword == "") {
				throw new Exception("A senha deve ser informada.");
			}
			if (sPassword != sPasswordConfirm) {
				throw new Exception("Confirmação da senha não confere.");
			}
		}
		
		private void AddUser() {
			try {
				// Validation runs first, so a mismatched confirmation stops before any UserInfo is
				// built or stored.
				VerifyPassword(txtPassword.Text, txtPasswordConfirm.Text);

				UserInfo objUserInfo = new UserInfo(); 
				objUserInfo.Login = txtLogin.Text;
				objUserInfo.Name = txtName.Text;
				objUserInfo.EMail = txtEMail.Text;
				objUserInfo.IsAdm = chkIsAdm.Checked;
				objUserInfo.ChangePassword = chkChangePassword.Checked;
				objUserInfo.Password = txtPassword.Text;

				// Group choices are set on objUserInfo before the add call, so they are stored
				// with the same record.
				objGroupsSelectionWebControl.SetGroups(objUserInfo);

				GAManagement.AddUser(objUserInfo);

				RaiseMessage("O usuário '"+ txtLogin.Text +"' foi criado com sucesso.", MessageControl.MessageType.SUCCESS);

				// Notifica o chamador desse UserControl que o evento de confirmação foi executado
				if (objConfirmationEvent != null) objConfirmationEvent(this, null);
			} catch (Exception ex) {
				// Failures from validation, the group copy or AddUser all end here, and the
				// confirmation event is then not raised.
				RaiseMessage(ex.Message, MessageControl.MessageType.ERROR);
			}
		}

	}
}
