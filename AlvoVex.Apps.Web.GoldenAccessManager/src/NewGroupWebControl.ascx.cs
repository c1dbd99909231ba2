namespace AlvoVex.Apps.Web.GoldenAccessManager {
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using GroupInfo = AlvoVex.GoldenAccess.GroupInfo;
	using MessageControl = AlvoVex.GoldenControls.Web.UI.MessageControl;

	/// <summary>
	///		Summary description for NewGroupWebControl.
	/// </summary>
	public class NewGroupWebControl : GAUserControl {
		protected System.Web.UI.WebControls.TextBox txtLogin;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Button btnOk;
		/// <summary>
		/// Raised after a group is created; null means no caller is listening, and AddGroup checks
		/// for that before invoking.
		/// </summary>
		private event  ConfirmationEventHandle objConfirmationEvent;

		public NewGroupWebControl() {
			objConfirmationEvent = null;
		}

		private void Page_Load(object sender, System.EventArgs e) {
			// Put user code to initialize the page here
		}

		/// <summary>
		/// InitializeComponent must run before base.OnInit so the Click and Load handlers are wired
		/// before the base raises Init.
		/// </summary>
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
		/// Called by the host to reset the form; only the text boxes are cleared.
		/// </summary>
		public void  InitControl() {
			Clear();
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
		}

		private void btnOk_Click(object sender, System.EventArgs e) {
			AddGroup();
		}

		/// <summary>
		/// Any failure, from GroupInfo or GAManagement, is shown as an error message and the
		/// confirmation event is not raised.
		/// </summary>
		private void AddGroup() {
			try {
				GroupInfo objGroupInfo = new GroupInfo();
				objGroupInfo.Login = txtLogin.Text;
				objGroupInfo.Name = txtName.Text;

				// Login and Name are passed as typed; empty or duplicate values are left to
				// GAManagement to reject.
				GAManagement.AddGroup(objGroupInfo);

				// Success message echoes the login; it is only reached when AddGroup did not
				// throw.
				RaiseMessage("O grupo '"+ txtLogin.Text +"' foi criado com sucesso.", MessageControl.MessageType.SUCCESS);

				// Notifica o chamador desse UserControl que o evento de confirmação foi executado
				if (objConfirmationEvent != null) objConfirmationEvent(this, null);
			} catch (Exception ex) {
				RaiseMessage(ex.Message, MessageControl.MessageType.ERROR);
			}
		}

	}
}
