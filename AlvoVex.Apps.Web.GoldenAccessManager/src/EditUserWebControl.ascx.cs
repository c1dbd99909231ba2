/*
 * Edits a user's name, e-mail, administrator flag, disabled flag, change-password flag and group
 * membership. InitControl copies a UserInfo into the form, keeps the login in ViewState and passes
 * the user's groups to GroupsSelectionWebControl. btnOk builds a new UserInfo from the form, lets
 * the group selector add the chosen group logins, and sends the result to GAManagement.UpdateUser.
 * Success and failure are both reported through RaiseMessage, and no confirmation event is raised.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenControls.Web.UI;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{/// <summary>
///		Summary description for EditUserWebControl.
/// </summary>
public class EditUserWebControl : GAUserControl
{
	protected System.Web.UI.WebControls.TextBox txtEMail;
	protected System.Web.UI.WebControls.TextBox txtName;
	protected System.Web.UI.WebControls.CheckBox chkIsAdm;
	protected System.Web.UI.WebControls.Button btnOk;
	protected GroupsSelectionWebControl objGroupsSelectionWebControl;
	protected System.Web.UI.WebControls.CheckBox chkDisabled;
	protected System.Web.UI.WebControls.CheckBox chkChangePassword;
	private void Page_Load(object sender, System.EventArgs e)
	{
		
	}

	#region Controls Code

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

	/// <summary>
	/// The login goes to ViewState so that UpdateUser can rebuild the user on the postback from
	/// btnOk.
	/// </summary>
	public void InitControl(UserInfo objUser)
	{
		this.Login						= objUser.Login;
		this.txtName.Text				= objUser.Name;
		this.txtEMail.Text				= objUser.EMail;
		this.chkIsAdm.Checked			= objUser.IsAdm;
		this.chkDisabled.Checked		= objUser.Disabled;
		this.chkChangePassword.Checked	= objUser.ChangePassword;
		this.objGroupsSelectionWebControl.InitControl(objUser.Groups);
	}

	private string Login
	{
		get{ return (string)this.ViewState["USER_LOGIN"]; }
		set{ this.ViewState["USER_LOGIN"] = value; }
	}
		
	private void btnOk_Click(object sender, System.EventArgs e)
	{
		UpdateUser();
	}
		
	private void UpdateUser()
	{
		try
		{
			UserInfo		objUserInfo;
				
			objUserInfo						= new UserInfo();
			objUserInfo.Login				= this.Login;
			objUserInfo.Name				= this.txtName.Text;
			objUserInfo.EMail				= this.txtEMail.Text;
			objUserInfo.IsAdm				= this.chkIsAdm.Checked;
			objUserInfo.Disabled			= this.chkDisabled.Checked;
			objUserInfo.ChangePassword		= this.chkChangePassword.Checked;

			// Groups come from the selector's target list, not from the user loaded by
			// InitControl, so the update carries whatever the list holds at click time.
			this.objGroupsSelectionWebControl.SetGroups(objUserInfo);
				
			GAManagement.UpdateUser(objUserInfo);
				
			RaiseMessage("O usuário foi alterado com sucesso.", MessageControl.MessageType.Info);
		}
		catch(Exception objException)
		{
			// Any exception, including one from the group selector, is shown as an error, and no
			// success message appears.
			RaiseMessage(objException.Message, MessageControl.MessageType.Error);
		}
	}

	#endregion
}
}
