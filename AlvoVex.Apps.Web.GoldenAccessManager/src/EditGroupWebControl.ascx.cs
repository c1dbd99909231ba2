/*
 * Edits a group's name. InitControl keeps the group's login in ViewState and shows the current
 * name, and btnOk sends a new GroupInfo holding that login and the edited name to
 * GAManagement.UpdateGroup. On success it shows a confirmation message and raises
 * ConfirmationEvent; on failure it only shows the exception message.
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
{
	/// <summary>
	///		Summary description for EditGroupWebControl.
	/// </summary>
	public class EditGroupWebControl : GAUserControl
	{
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Button btnOk;
		private event ConfirmationEventHandle objConfirmationEvent;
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
		/// Must run before a postback that clicks btnOk, because UpdateGroup reads the login back
		/// from ViewState.
		/// </summary>
		public void InitControl(GroupInfo objGroup)
		{
			this.Login				= objGroup.Login;
			this.txtName.Text		= objGroup.Name;
		}

		public ConfirmationEventHandle ConfirmationEvent
		{
			get{ return objConfirmationEvent;  }
			set{ objConfirmationEvent = value; }
		}

		private string Login
		{
			get{ return (string)this.ViewState["USER_LOGIN"]; }
			set{ this.ViewState["USER_LOGIN"] = value; }
		}
		
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			UpdateGroup();
		}
		
		private void UpdateGroup()
		{
			try
			{
				GroupInfo		objGroupInfo;
				
				// Only Login and Name are set; every other GroupInfo member is sent as a newly
				// constructed object leaves it.
				objGroupInfo			= new GroupInfo();
				objGroupInfo.Login		= this.Login;
				objGroupInfo.Name		= this.txtName.Text;
				
				GAManagement.UpdateGroup(objGroupInfo);
				
				RaiseMessage("O grupo foi alterado com sucesso.", MessageControl.MessageType.Info);
					
				// Raised after the success message, and skipped when UpdateGroup throws.
				if (objConfirmationEvent != null)
					objConfirmationEvent(this, null);
			}
			catch(Exception objException)
			{
				RaiseMessage(objException.Message, MessageControl.MessageType.Error);
			}
		}
		#endregion
	}
}
