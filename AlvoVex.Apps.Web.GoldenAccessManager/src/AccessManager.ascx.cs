/*
 * Runs the access management screen: a search panel with a paged member grid, plus child forms for
 * creating users and groups, editing a member, viewing permissions, deleting and advanced search,
 * with at most one form shown at a time. Each load fetches the Application from the portal's
 * connected applications and stores it through GAManagement, where the child forms read it.
 * Searches go through Application.GetMembers, and the result set is kept in LastMembersQuery so
 * grid paging can rebind from it. Grid row buttons carry the member login, which ItemCommand
 * routes to a form. Child forms report back through ConfirmationEvent handlers, and handler errors
 * are shown in the message control instead of being thrown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AlvoVex.GoldenControls.Web.UI;
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenPortal.Util;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	/// <summary>
	/// Base for the forms here: it exposes one Management object through the base class's GetObject
	/// and SetObject under a fixed key. AccessManagerWebControl sets it in InitializeApp, and
	/// ChangePasswordWebControl reads it to change passwords.
	/// </summary>
	public class GAUserControl : ApplicationUserControl 
	{
		private const string GA_MANAGEMENT = "GAManagement";

		protected Management GAManagement
		{
			get
			{
				// A stored null comes back as null; a stored value of another type throws
				// InvalidCastException.
				return (Management) GetObject( GA_MANAGEMENT );
			}
			set
			{
				base.SetObject(GA_MANAGEMENT, value);
			}
		}
	}

	public class AccessManagerWebControl : GAUserControl
	{
		protected System.Web.UI.WebControls.Button btnSearch;
		protected System.Web.UI.WebControls.TextBox txtSearch;
		protected System.Web.UI.WebControls.DataGrid dtgMembers;
		protected System.Web.UI.WebControls.Button btnCreateUser;
		protected System.Web.UI.WebControls.DropDownList ddlSearchType;
		protected System.Web.UI.WebControls.Button btnNewGroup;
		protected System.Web.UI.HtmlControls.HtmlGenericControl objStyles;
		protected System.Web.UI.WebControls.Label lblMembersFound;
		protected System.Web.UI.WebControls.Panel objPanelSearch;
		protected System.Web.UI.WebControls.Image imgSplash;
		protected AlvoVex.GoldenControls.Web.UI.MessageControl objMessageControl;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected AlvoVex.Apps.Web.GoldenAccessManager.NewUserWebControl objNewUserWebControl;
		protected AlvoVex.Apps.Web.GoldenAccessManager.NewGroupWebControl objNewGroupWebControl;
		protected AlvoVex.Apps.Web.GoldenAccessManager.UserInfoWebControl objUserInfoWebControl;
		protected AlvoVex.Apps.Web.GoldenAccessManager.GroupInfoWebControl objGroupInfoWebControl;
		protected AlvoVex.Apps.Web.GoldenAccessManager.DelegateWebControl objDelegateWebControl;
		protected AlvoVex.Apps.Web.GoldenAccessManager.AdvancedSearchWebControl objAdvancedSearchWebControl;
		protected AlvoVex.Apps.Web.GoldenAccessManager.ResumeWebControl objResumeWebControl;
		protected System.Web.UI.WebControls.Panel pnlSplash;

		/// <summary>
		/// Null when there is no portal or no application is found, and nearly every handler below
		/// dereferences it, which is why Page_Load stops early in that case.
		/// </summary>
		private Application objAccessManagerApp;
		
		protected System.Web.UI.WebControls.LinkButton lnbAdvSearch;
		private Settings objSettings;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.InitializeApp();

			// No connected application (no portal, or a user who is not an administrator): stop
			// here, without the child forms, which read GAManagement when they load, and
			// OnPreRender hides the whole control.
			if (null == objAccessManagerApp)
			{
				this.Controls.Clear();
				return;
			}

			// On creation the grid starts filled by a "*" user search, before any button is used.
			if ( this.IsCreate )
			{
				this.ShowAllUsers();
			}

			// Control instances are rebuilt on every request, so these subscriptions must be made
			// on each load. Otherwise the child forms' confirmations would reach no handler on
			// postback.
			this.objNewUserWebControl.ConfirmationEvent += new ConfirmationEventHandle(this.objNewUserWebControl_ConfirmationEvent);
			this.objNewGroupWebControl.ConfirmationEvent += new ConfirmationEventHandle(this.objNewGroupWebControl_ConfirmationEvent);
			this.objDelegateWebControl.ConfirmationEvent += new ConfirmationEventHandle(this.objDelegateWebControl_ConfirmationEvent);
			
			this.objAdvancedSearchWebControl.ConfirmationEvent += new ConfirmationEventHandle(this.objAdvancedSearchWebControl_ConfirmationEvent);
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
			this.btnCreateUser.Click += new System.EventHandler(this.btnCreateUser_Click);
			this.btnNewGroup.Click += new System.EventHandler(this.btnNewGroup_Click);
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			this.lnbAdvSearch.Click += new System.EventHandler(this.lnbAdvSearch_Click);
			this.dtgMembers.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dtgMembers_ItemCommand);
			this.dtgMembers.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dtgMembers_PageIndexChanged);
			this.dtgMembers.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dtgMembers_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// EnsureApplication must run before the assignment below, and GAManagement is set even
		/// when the application is null. The stylesheet link is resolved relative to this control.
		/// </summary>
		private void InitializeApp()
		{
			this.EnsureApplication();

			this.GAManagement   = objAccessManagerApp;

			this.objSettings = Settings.Instance;

			objStyles.Attributes["HREF"] = base.ResolveUrl("Resource.ashx?src=styles.css");
		}

		private void EnsureApplication()
		{
			if (null != base.Portal)
			{
				this.objAccessManagerApp = (Application)Util.GetApplication(typeof(Application), base.Portal.ConnectedApplicationManager);
			}
		}

		#region Event dtgMembers_PageIndexChanged
		/// <summary>
		/// Paging rebinds from the result set stored on the Application and does not query again.
		/// If that set is missing, the exception is caught and shown as an error message.
		/// </summary>
		private void dtgMembers_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs objEvent)
		{
			try
			{
				dtgMembers.CurrentPageIndex = objEvent.NewPageIndex;
				dtgMembers.DataSource = objAccessManagerApp.LastMembersQuery.Members;
				dtgMembers.DataBind();
			
				this.HideForms();
			}
			catch (Exception e)
			{
				this.HandleMessage(this, e.Message, MessageControl.MessageType.Error);
			}
		}
		#endregion

		#region Methods to show and hide controls
		/// <summary>
		/// Clears the title, which makes OnPreRender hide the title label, hides all seven child
		/// forms and shows the splash panel.
		/// </summary>
		private void HideForms()
		{
			this.lblTitle.Text				  = "";
			this.objNewUserWebControl.Visible     = false;
			this.objNewGroupWebControl.Visible    = false;
			this.objUserInfoWebControl.Visible    = false;
			this.objGroupInfoWebControl.Visible   = false;
			this.objDelegateWebControl.Visible    = false;
			this.objAdvancedSearchWebControl.Visible = false;
			this.objResumeWebControl.Visible      = false;
			
			this.pnlSplash.Visible = true;
		}

		/// <summary>
		/// Hiding everything first leaves the given control as the only visible form.
		/// </summary>
		private void ShowForm(System.Web.UI.UserControl objUserControl)
		{
			this.HideForms();
			
			objUserControl.Visible = true;
			this.pnlSplash.Visible = false;
		}
		#endregion

		#region Searching users and groups
		private void ShowAllUsers()
		{
			this.Search("*", "USERS");
		}

		private void ShowAllGroups()
		{
			this.Search("*", "GROUPS");
		}

		/// <summary>
		/// An empty search text returns without touching the grid or the message. "USERS" and
		/// "GROUPS" map to their member types, and any other value searches users and groups
		/// together. The same text goes into both the login and name fields with AndOperator false,
		/// so a member matches on either field. For example, "ana" with "GROUPS" finds groups whose
		/// login or name matches "ana". The count is capped by the configured MaxResultCount.
		/// </summary>
		private void Search(string sSearch, string sSearchType)
		{
			if (sSearch == "")
			{
				return;
			}

			MemberType eMemberType;

			switch (sSearchType)
			{
				case "USERS" :
					eMemberType = MemberType.User;
					break;
				case "GROUPS" :
					eMemberType = MemberType.Group;
					break;
				default :
					eMemberType = MemberType.UserGroup;
					break;
			}

			MembersQueryInfo objMembersQueryInfo = new MembersQueryInfo();

			objMembersQueryInfo.Fields.Add("[LOGIN_FIELD]", sSearch);
			objMembersQueryInfo.Fields.Add("[NAME_FIELD]", sSearch);

			objMembersQueryInfo.AndOperator = false;
			objMembersQueryInfo.MemberType = eMemberType;
			objMembersQueryInfo.OrderField = "[LOGIN_FIELD]>";
			objMembersQueryInfo.MaxResultCount = objSettings.MaxResultCount;

			this.Search(objMembersQueryInfo);
		}

		/// <summary>
		/// The result is stored before its count is checked, so a search with no hits still
		/// replaces the set that paging uses. If MembersFound is 250 and MaxResultCount is 100, the
		/// label reports 250 found and says these are the first 100. The page index is reset to 0
		/// because the old index may be past the new result's pages.
		/// </summary>
		public void Search(MembersQueryInfo objMembersQueryInfo)
		{
			MembersResultSet objMembers = objAccessManagerApp.GetMembers(objMembersQueryInfo);
			
			objAccessManagerApp.LastMembersQuery = objMembers;

			if (objMembers.MembersFound > 0)
			{
				this.objPanelSearch.Visible = true;

				lblMembersFound.Text = "Foram encontrado(s) " + objMembers.MembersFound.ToString() + " membro(s)";
				if (objSettings.MaxResultCount < objMembers.MembersFound)
				{
					lblMembersFound.Text += ", estes são os " + objSettings.MaxResultCount + " primeiros.";
				}

				dtgMembers.CurrentPageIndex = 0;
				dtgMembers.DataSource = objMembers.Members;
				dtgMembers.DataBind();
			}
			else
			{
				this.objPanelSearch.Visible = false;
				this.HandleMessage(this, "Não existem ocorrências para a pesquisa efetuada.", MessageControl.MessageType.Info);
			}
		}

		/// <summary>
		/// Any member that is not a UserInfo is cast to GroupInfo. A failed lookup or cast throws,
		/// and ItemCommand's catch reports it.
		/// </summary>
		private void ShowMember(string sLogin)	
		{
			IMemberInfo objMemberInfo = (IMemberInfo)objAccessManagerApp.GetMember(sLogin);

			if(objMemberInfo is UserInfo)
			{
				this.objUserInfoWebControl.InitControl((UserInfo) objMemberInfo);
				this.ShowForm(this.objUserInfoWebControl);

				lblTitle.Text = "Edição de Usuário";
			}
			else
			{
				this.objGroupInfoWebControl.InitControl((GroupInfo) objMemberInfo);
				this.ShowForm(this.objGroupInfoWebControl);

				lblTitle.Text = "Edição de Grupo";
			}
		}
		

		#endregion

		#region Event handling
		private void btnSearch_Click		(object sender, System.EventArgs e)
		{
			try
			{
				this.HideForms();

				this.Search(this.txtSearch.Text, this.ddlSearchType.SelectedValue);
			}
			catch (Exception oException)
			{
				this.objPanelSearch.Visible = false;
				this.HandleMessage(this, oException.Message, MessageControl.MessageType.Error);
			}
		}

		/// <summary>
		/// CommandArgument holds the login that ItemDataBound put on each row button. Unknown
		/// command names are ignored, and on any error all forms are hidden before the message is
		/// shown.
		/// </summary>
		private void dtgMembers_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			try
			{
				switch ( e.CommandName )
				{
					case "RESUME":
						this.ShowResume( (string) e.CommandArgument );
						break;
					case "EDIT":
						this.ShowMember ( (string) e.CommandArgument );
						break;
					case "DELETE":
						this.DeleteMember ( (string) e.CommandArgument );
						break;
					default:
						break;
				}
			}
			catch (Exception oException)
			{
				this.HideForms();
				this.HandleMessage(this, oException.Message, MessageControl.MessageType.Error);
			}
		}

		private void ShowResume(string sLogin)
		{
			IMemberInfo objMemberInfo = (IMemberInfo)objAccessManagerApp.GetMember(sLogin);
			
			this.objResumeWebControl.InitControl(objMemberInfo);
			this.ShowForm(this.objResumeWebControl);

			this.lblTitle.Text = "Permissões Cadastradas";
		}

		/// <summary>
		/// CheckDeletionMember runs first, so if it throws, the delete form never opens. Nothing is
		/// deleted here; that happens only when DelegateWebControl confirms.
		/// </summary>
		private void DeleteMember(string sLogin)
		{
			objAccessManagerApp.CheckDeletionMember(sLogin);

			IMemberInfo objMemberInfo = (IMemberInfo)objAccessManagerApp.GetMember(sLogin);
			
			this.objDelegateWebControl.InitControl(objMemberInfo);
			this.ShowForm(this.objDelegateWebControl);

			this.lblTitle.Text = "Exclusão de Membro";
		}

		/// <summary>
		/// The login comes from the delegate form itself. After a deletion the grid is reloaded
		/// with all users and the form is closed. If the deletion fails, the form stays open with
		/// the error.
		/// </summary>
		private void objDelegateWebControl_ConfirmationEvent(object sender, object eventArg)
		{
			try
			{
				objAccessManagerApp.DeleteMember(this.objDelegateWebControl.MemberLogin);

				HandleMessage(this, "O membro '" + this.objDelegateWebControl.MemberLogin + "' foi excluido com sucesso.", MessageControl.MessageType.Sucess);

				this.ShowAllUsers();
				this.HideForms();
			}
			catch (Exception oException)
			{
				HandleMessage(this, oException.Message, MessageControl.MessageType.Error);
			}
		}

		

		private void btnCreateUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.objNewUserWebControl.InitControl();
				this.ShowForm(this.objNewUserWebControl);

				this.lblTitle.Text = "Criação de Usuário";
			}
			catch (Exception oException)
			{
				this.HandleMessage(this, oException.Message, MessageControl.MessageType.Error);
			}
		}

		private void btnNewGroup_Click(object sender, System.EventArgs e)
		{		
			try
			{
				this.objNewGroupWebControl.InitControl();
				this.ShowForm(this.objNewGroupWebControl);

				this.lblTitle.Text = "Criação de Grupo";
			}
			catch (Exception oException)
			{
				this.HandleMessage(this, oException.Message, MessageControl.MessageType.Error);
			}
		}

		/// <summary>
		/// Reloading the full user list lets the newly created user appear in the grid.
		/// </summary>
		private void objNewUserWebControl_ConfirmationEvent(object sender, object eventArg)
		{
			try
			{
				this.HideForms();
				this.ShowAllUsers();
			}
			catch (Exception oException)
			{
				this.HandleMessage(this, oException.Message, MessageControl.MessageType.Error);
			}
		}

		private void objNewGroupWebControl_ConfirmationEvent(object sender, object eventArg)
		{
			try
			{
				this.HideForms();
				this.ShowAllGroups();
			}
			catch (Exception oException)
			{
				this.HandleMessage(this, oException.Message, MessageControl.MessageType.Error);
			}
		}
		#endregion
	
		/// <summary>
		/// Only data rows are handled, since header, footer and pager rows carry no member. The
		/// member id control is optional, but the three image buttons are expected in every row.
		/// Each button gets the login that ItemCommand reads back. The delete button's client
		/// confirm dialog returns false when the user cancels, which stops the postback.
		/// </summary>
		private void dtgMembers_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if( e.Item.ItemType == ListItemType.Item ||  e.Item.ItemType == ListItemType.AlternatingItem )
			{
				IMemberInfo objMemberInfo    = (IMemberInfo) e.Item.DataItem;

				MemberIdWebControl objMemberIdWebControl	 = ((MemberIdWebControl) e.Item.FindControl("objMemberIdWebControl"));
				if (null != objMemberIdWebControl)
				{
					objMemberIdWebControl.Member = objMemberInfo;
				}

				string sIdentifyMember       = objMemberInfo.Login;
				string sTypeMember           = objMemberInfo is UserInfo ? "usuário" : "grupo";

				ImageButton objImbPermissions = (ImageButton) e.Item.FindControl("imbPermissions");
				objImbPermissions.CommandArgument = sIdentifyMember;
				objImbPermissions.AlternateText = "Permissões do " + sTypeMember;

				ImageButton objImbEdit = (ImageButton) e.Item.FindControl("imbEdit");
				objImbEdit.CommandArgument = sIdentifyMember;
				objImbEdit.AlternateText = "Editar o " + sTypeMember;

				ImageButton objImbDelete = (ImageButton) e.Item.FindControl("imbDelete");
				objImbDelete.CommandArgument = sIdentifyMember;
				objImbDelete.AlternateText = "Excluir o " + sTypeMember;
				objImbDelete.Attributes.Add("onClick", "return confirm('Voce deseja realmente excluir o " + sTypeMember  +" ?');");
			}
		}

		/// <summary>
		/// DataBind is what pushes the new text and type into the message control's output.
		/// </summary>
		public override void HandleMessage(object sender, string sMessage, AlvoVex.GoldenControls.Web.UI.MessageControl.MessageType udtMessageType)
		{
			this.objMessageControl.Text = sMessage;
			this.objMessageControl.Type = udtMessageType;
			this.objMessageControl.DataBind();
		}

		/// <summary>
		/// When there is no application, the control is hidden and returns before base.OnPreRender
		/// runs. Otherwise the title label shows only when some form has set a title.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			SetDefaultButton(this.Page, this.txtSearch, this.btnSearch.ClientID);

			if (objAccessManagerApp == null)
			{
				this.Visible = false;			
				return;
			}

			this.lblTitle.Visible = (this.lblTitle.Text != "");

			base.OnPreRender (e);
		}

		private void lnbAdvSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.objAdvancedSearchWebControl.InitControl();
				this.ShowForm(this.objAdvancedSearchWebControl);

				this.lblTitle.Text = "Busca Avançada de Usuários";
			}
			catch (Exception oException)
			{
				this.HandleMessage(this, oException.Message, MessageControl.MessageType.Error);
			}
		}

		/// <summary>
		/// eventArg is the MembersQueryInfo built by AdvancedSearchWebControl. The result cap is
		/// applied here because that form does not set one. HideForms runs only after a successful
		/// search, so on error the advanced form stays open.
		/// </summary>
		private void objAdvancedSearchWebControl_ConfirmationEvent(object sender, object eventArg)
		{
			try
			{
				MembersQueryInfo objMembersQueryInfo = (MembersQueryInfo) eventArg;
				objMembersQueryInfo.MaxResultCount = objSettings.MaxResultCount;

				this.Search(objMembersQueryInfo);
				
				this.HideForms();
			}
			catch (Exception oException)
			{
				this.HandleMessage(this, oException.Message, MessageControl.MessageType.Error);
			}
		}

		/// <summary>
		/// The script is registered under one fixed key, so several calls on a page add it once.
		/// The onkeydown handler passes the button's client id as a bare script identifier, and on
		/// key code 13 (Enter) it cancels the key's default action and clicks that button.
		/// </summary>
		public static void SetDefaultButton(System.Web.UI.Page page, System.Web.UI.WebControls.WebControl textControl, string defaultButtonID)
		{
			string script = @"
                  <SCRIPT language=""javascript"">
                  <!--
                  function fnTrapKD(btn, event){
                        if (document.all){
                             if (event.keyCode == 13){
                                   event.returnValue=false;
                                   event.cancel = true;
                                   btn.click();
                             }
                        }
                        else if (document.getElementById){
                             if (event.which == 13){
                                   event.returnValue=false;
                                   event.cancel = true;
                                   btn.click();
                             }
                        }
                        else if(document.layers){
                             if(event.which == 13){
                                   event.returnValue=false;
                                   event.cancel = true;
                                   btn.click();
                             }
                        }
                  }

                  // -->
                  </SCRIPT>";

			page.RegisterStartupScript("ForceDefaultToScript", script);
			textControl.Attributes.Add("onkeydown", "fnTrapKD(" + defaultButtonID + ",event)");
		}
	}
}
