/*
 * Lets an operator pick a substitute member and then passes the current member's login and that
 * substitute's login to GoldenTrack.UserManager.Del. InitControl stores the current member in
 * ViewState and hides the search panel. btnSearch runs a member query that fills dtgMembers, and
 * each row shows a MemberIdWebControl and a radio button. Checking a radio button records that
 * row's login as MemberSelected and unchecks the others. btnOk validates the choice, runs the COM
 * call, and raises ConfirmationEvent only when the call succeeds. Both logins live in ViewState,
 * so they survive the postbacks between search, selection and confirmation.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.InteropServices;

using GoldenTrack;
using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenControls.Web.UI;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	/// <summary>
	///		Summary description for DelegateWebControl.
	/// </summary>
	public class DelegateWebControl : GAUserControl
	{
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.TextBox txtSearch;
		protected System.Web.UI.WebControls.DropDownList ddlSearchType;
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.DataGrid dtgMembers;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		/// <summary>
		/// Shows the member passed to InitControl, whose login is the first argument handed to Del.
		/// </summary>
		protected MemberIdWebControl objCurrentMember;
		protected System.Web.UI.WebControls.Panel objPanelSearch;
		protected System.Web.UI.WebControls.Label lblMembersFound;

		/// <summary>
		/// Read from Settings.Instance on every Load. Search depends on it for
		/// MaxDelegateResultCount, and this works because button click handlers run after Load.
		/// </summary>
		private Settings objSettings;
		/// <summary>
		/// Callback that the host sets. It is raised with null EventArgs only after Del completes
		/// without an exception.
		/// </summary>
		private event ConfirmationEventHandle objConfirmationEvent;

		#region Controls Code

		private void Page_Load(object sender, System.EventArgs e)
		{
			objSettings = Settings.Instance;
		}

		/// <summary>
		/// Resets the control for a new member. The login goes to ViewState, the previous selection
		/// and search text are cleared, and the result panel stays hidden until a search finds
		/// something.
		/// </summary>
		public void InitControl(IMemberInfo objMemberInfo)
		{
			this.ViewState["MEMBER_LOGIN"]	= objMemberInfo.Login;
			this.MemberSelected				= "";
			objCurrentMember.Member			= objMemberInfo;
			txtSearch.Text					= "";
			ddlSearchType.SelectedIndex		= 0;
			objPanelSearch.Visible			= false;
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
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);this.dtgMembers.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dtgMembers_ItemCreated);
			this.dtgMembers.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dtgMembers_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion

		public string MemberLogin
		{
			get{ return (string)this.ViewState["MEMBER_LOGIN"]; }
		}

		/// <summary>
		/// Login of the row whose radio button is checked. InitControl and each new Search set it
		/// to an empty string, so an old pick cannot outlive the grid it came from.
		/// </summary>
		private string MemberSelected
		{
			get{ return (string)this.ViewState["MEMBER_SELECTED"]; }
			set{ this.ViewState["MEMBER_SELECTED"] = value; }
		}

		public ConfirmationEventHandle ConfirmationEvent
		{
			get{ return objConfirmationEvent;  }
			set{ objConfirmationEvent = value; }
		}
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			DelegateMember();
		}
		
		private void DelegateMember()
		{
			// The checks run in this order: nothing picked, then the member picked as its own
			// substitute. Either one stops with a warning before any COM work.
			if (MemberSelected == "")
			{
				RaiseMessage("Selecione um membro substituto.", MessageControl.MessageType.Warning);
				return;
			}

			if (MemberSelected == MemberLogin)
			{
				RaiseMessage("O membro substituto deve ser diferente do membro a ser excluido.", MessageControl.MessageType.Warning);
				return;
			}

			try
			{
				// Call order matters here. LoginPortal, given the portal's data access name and
				// the current user's COM object, must come before Del, and Logout follows it
				// before the COM reference is released.
				GoldenTrack.UserManager objUserManager = new GoldenTrack.UserManager();
				
				global::GoldenAccess.User objUser	= GAManagement.User.GetUserCOM();
				objUserManager.LoginPortal(GAManagement.DataAccessName, ref objUser);
				
				objUserManager.Del(MemberLogin, MemberSelected);
				
				objUserManager.Logout();
				
				Marshal.ReleaseComObject(objUserManager);
			}
			catch(Exception objException)
			{
				// Any failure is shown as an error and returns early, so the confirmation event is
				// not raised.
				RaiseMessage(objException.Message, MessageControl.MessageType.Error);
				return;
			}

			if (objConfirmationEvent != null)
				objConfirmationEvent(this, null);
		}

		#region Member Search Code
		
		private void dtgMembers_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			try
			{
				// Header, footer and pager rows carry no data item, so only item rows are bound to
				// a MemberIdWebControl.
				if (	(e.Item.ItemType == ListItemType.Item)
					||  (e.Item.ItemType == ListItemType.AlternatingItem))
				{
					IMemberInfo				objMemberInfo;
					MemberIdWebControl objMemberId;
					
					objMemberInfo	= (IMemberInfo)e.Item.DataItem;
					objMemberId		= (MemberIdWebControl)e.Item.FindControl("objMemberIdWebControl");
					
					if (objMemberId != null)
						objMemberId.Member	= objMemberInfo;
				}
			}
			catch(Exception objException)
			{
				base.RaiseMessage(objException.Message, MessageControl.MessageType.Error);
			}
		}
		
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			Search(txtSearch.Text, ddlSearchType.SelectedValue);
		}
		
		/// <summary>
		/// Clears the selection and maps the drop-down value to a MemberType; ANY and any unknown
		/// value both give MemberType.None. It then queries members whose login or name matches the
		/// text, because AndOperator is false, with results capped at MaxDelegateResultCount.
		/// </summary>
		private void Search(string sSearch, string sSearchType)
		{
			this.MemberSelected = "";

			MemberType	enuMembertype;
			
			switch (sSearchType)
			{
				case "ANY":
					enuMembertype = MemberType.None;
					break;
				case "USERS":
					enuMembertype = MemberType.User;
					break;
				case "GROUPS":
					enuMembertype = MemberType.Group;
					break;
				default:
					enuMembertype = MemberType.None;
					break;
			}

			try
			{
				MembersQueryInfo		objMembersQueryInfo;
				MembersResultSet		objMembersResultSet;
				
				objMembersQueryInfo						= new MembersQueryInfo();
				objMembersQueryInfo.Fields.Add("[LOGIN_FIELD]", sSearch);
				objMembersQueryInfo.Fields.Add("[NAME_FIELD]", sSearch);
				objMembersQueryInfo.AndOperator			= false;
				objMembersQueryInfo.MemberType			= enuMembertype;
				objMembersQueryInfo.OrderField			= "[LOGIN_FIELD]>";
				objMembersQueryInfo.MaxResultCount		= objSettings.MaxDelegateResultCount;

				objMembersResultSet	= GAManagement.GetMembers(objMembersQueryInfo);
				
				if (objMembersResultSet.MembersFound > 0)
				{
					objPanelSearch.Visible	= true;
					lblMembersFound.Text	= "Foram encontrado(s) " + objMembersResultSet.MembersFound + " membro(s)";

					// MembersFound may exceed the cap. For example, 120 found with a cap of 50
					// shows 120 and adds a note that only the first 50 are listed.
					if (objMembersQueryInfo.MaxResultCount < objMembersResultSet.MembersFound)
						lblMembersFound.Text	+= ", estes são os " + objMembersQueryInfo.MaxResultCount + " primeiros.";
						
					// Starts the new results on their first page, whatever page the previous grid
					// was showing.
					dtgMembers.CurrentPageIndex	= 0;
					dtgMembers.DataSource		= objMembersResultSet.Members;
					dtgMembers.DataBind();
				}
				else
				{
					objPanelSearch.Visible		= false;
					RaiseMessage("Não existem ocorrências para a pesquisa efetuada.", MessageControl.MessageType.Warning);
				}
			}
			catch(Exception objException)
			{
				// A failed query hides the results instead of leaving the previous search's rows
				// visible.
				objPanelSearch.Visible = false;
				RaiseMessage(objException.Message, MessageControl.MessageType.Error);
			}
		}
		
		/// <summary>
		/// Each grid row is its own naming container, so the radio buttons do not form one group in
		/// the browser. This handler enforces a single choice by unchecking every other row's
		/// button and copying the checked row's login from its MemberIdWebControl.
		/// </summary>
		private void rdbMemberSelected_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton	objRadioButton		= (RadioButton)sender;
			
			foreach (DataGridItem objItem in dtgMembers.Items)
			{
				RadioButton		objRdbMember;
				
				objRdbMember	= (RadioButton)objItem.FindControl("rdbMemberSelected");
	
				if (objRdbMember != null)
				{
					if (objRdbMember == objRadioButton)
					{
						MemberIdWebControl		objMemberId;
						
						objMemberId				= (MemberIdWebControl)objItem.FindControl("objMemberIdWebControl");
					
						if (objMemberId != null)
							this.MemberSelected	= objMemberId.Login;
					}
					else
						objRdbMember.Checked	= false;
				}
			}
		}

		/// <summary>
		/// Runs whenever rows are created, including when the grid rebuilds them from ViewState on
		/// postback. This attaches the CheckedChanged handler again before change events fire.
		/// </summary>
		private void dtgMembers_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (	(e.Item.ItemType == ListItemType.Item)
				||  (e.Item.ItemType == ListItemType.AlternatingItem))
			{
				RadioButton		objRdbMember;
				
				objRdbMember					= (RadioButton)e.Item.FindControl("rdbMemberSelected");
	
				if (objRdbMember != null)
					objRdbMember.CheckedChanged	+= new EventHandler(rdbMemberSelected_CheckedChanged);
			}				
		}

		#endregion

		#endregion
	}
}
