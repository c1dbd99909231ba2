/*
 * Edits one permission entry for a user within an application, using a base drop-down, a directory
 * browser and seven permission check boxes. One InitControl overload prepares a blank new entry,
 * and the other loads an existing entry by user, base and directory. The mode and keys are kept in
 * ViewState, so after a postback AddPermission or UpdatePermission can turn the current selections
 * into a PermissionInfo through GetPermission and save it. Changing the base reloads the directory
 * browser at that base's content directory.
 */
namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	public class PermissionWebControl : GAUserControl {

		protected System.Web.UI.WebControls.DropDownList ddlBase;
		protected System.Web.UI.WebControls.CheckBox chkRead;
		protected System.Web.UI.WebControls.Button btnOk;
	
		private Permissions objPermissions;

		#region Web Form Designer generated code


		/// <summary>
		/// Builds a client-side onClick script that ticks all seven check boxes, using each box's
		/// ClientID so the script targets the rendered elements.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			this.imgSelectAll.Attributes["onClick"] = chkRead.ClientID + ".checked = true; " + 
				chkEdit.ClientID + ".checked = true; " + 
				chkInsert.ClientID + ".checked = true; " + 
				chkDelete.ClientID + ".checked = true; " + 
				chkListDir.ClientID + ".checked = true; " + 
				chkInsertDir.ClientID + ".checked = true; " + 
				chkDeleteDir.ClientID + ".checked = true; ";

		}

		protected override void OnInit(System.EventArgs e)
		{
			//
			// CODEGEN : cet appel est requis par le Concepteur Web Forms ASP.NET.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
			this.ddlBase.SelectedIndexChanged += new System.EventHandler(this.ddlBase_SelectedIndexChanged);

		}
		#endregion

		/// <summary>
		/// Creates one Permissions helper per control instance, bound to GAManagement, on first
		/// use; later calls reuse it.
		/// </summary>
		private Permissions Permissions
		{
			get
			{
				if (this.objPermissions == null)
				{
					this.objPermissions = new Permissions(this.GAManagement);
				}
				return this.objPermissions;
			}
		}
		/// <summary>
		/// New-entry mode: binds the bases, selects the first one, clears every check box and
		/// points the directory browser at that base's content directory.
		/// </summary>
		public void InitControl(string sAppName, string sUserLogin)
		{
			// set current user login
			this.AppName = sAppName;
			this.UserLogin = sUserLogin;

			// init bases DropDownList
			this.SetBases(sAppName);
			this.ddlBase.SelectedIndex = 0;

			// init directory browser
			string sContentDir = "";
			// GetContentDir is only called when at least one base exists; otherwise the browser
			// gets an empty path.
			if (this.ddlBase.Items.Count > 0)
			{
				sContentDir = this.Permissions.GetContentDir(sAppName, this.ddlBase.SelectedValue);
			}			objDirectoryBrowser.SetDirectory(sContentDir, "");
			
			// set DEFAULT permissions
			this.chkRead.Checked = false;
			this.chkEdit.Checked = false;
			this.chkInsert.Checked = false;
			this.chkDelete.Checked = false;
			this.chkListDir.Checked = false;
			this.chkInsertDir.Checked = false;
			this.chkDeleteDir.Checked = false;

			// if 'New Permission' then !
			this.NewPermission = true;
		}

		/// <summary>
		/// Edit mode: the original base and directory go into ViewState because UpdatePermission
		/// uses them to locate the entry, even if the user then picks a different base or
		/// directory.
		/// </summary>
		public void InitControl(string sAppName, string sUserLogin, string sBase, string sDirectory)
		{
			// set current user login
			this.UserLogin = sUserLogin;
			this.AppName = sAppName;
			this.BaseName = sBase;
			this.Directory = sDirectory;

			// get matching permission
			PermissionInfo objPermissionInfo = this.Permissions.GetPermission(sUserLogin, sBase, sDirectory);

			// init bases DropDownList
			this.SetBases(sAppName);
			// The drop-down is bound before this line, so the permission's base is already among
			// its items when selected.
			this.ddlBase.SelectedValue = objPermissionInfo.Base;
			
			// init directory browser
			string sContentDir = this.objPermissions.GetContentDir(sAppName, sBase);
			this.objDirectoryBrowser.SetDirectory(sContentDir, sDirectory);

			// set permissions
			this.chkRead.Checked = objPermissionInfo.Read;
			this.chkEdit.Checked = objPermissionInfo.Edit;
			this.chkInsert.Checked = objPermissionInfo.Insert;
			this.chkDelete.Checked = objPermissionInfo.Delete;
			this.chkListDir.Checked = objPermissionInfo.ListDir;
			this.chkInsertDir.Checked = objPermissionInfo.InsertDir;
			this.chkDeleteDir.Checked = objPermissionInfo.DeleteDir;

			// if 'New Permission' then !
			this.NewPermission = false;
		}

		private void SetBases(string sAppName)
		{
			this.ddlBase.DataSource = this.Permissions.GetAppBases(sAppName);
			this.ddlBase.DataBind();
		}

		/// <summary>
		/// These ViewState-backed values survive postbacks. The NewPermission getter casts
		/// directly, so an InitControl overload must have set it first.
		/// </summary>
		private bool NewPermission
		{
			get{ return (bool)this.ViewState["NEW_PERMISSION"];}
			set{ this.ViewState["NEW_PERMISSION"] = value;}
		}

		private string UserLogin
		{
			get{ return (string)this.ViewState["USER_LOGIN"];}
			set{ this.ViewState["USER_LOGIN"] = value;}
		}
	
		private string AppName
		{
			get{ return (string)this.ViewState["APP_NAME"];}
			set{ this.ViewState["APP_NAME"] = value;}
		}
		private string BaseName
		{
			get{ return (string)this.ViewState["BASE_NAME"];}
			set{ this.ViewState["BASE_NAME"] = value;}
		}
		private string Directory
		{
			get{ return (string)this.ViewState["DIR_PERMISSION"];}
			set{ this.ViewState["DIR_PERMISSION"] = value;}
		}


		/// <summary>
		/// Builds the entry from the controls' current state rather than from the ViewState keys;
		/// the directory comes from the browser's SubDir.
		/// </summary>
		private PermissionInfo GetPermission()
		{
			PermissionInfo objPermissionInfo = new PermissionInfo();
			objPermissionInfo.Base  = this.ddlBase.SelectedValue;
			objPermissionInfo.Directory = this.objDirectoryBrowser.SubDir;
			objPermissionInfo.Read = this.chkRead.Checked;
			objPermissionInfo.Edit = this.chkEdit.Checked;
			objPermissionInfo.Insert = this.chkInsert.Checked;
			objPermissionInfo.Delete = this.chkDelete.Checked;
			objPermissionInfo.ListDir = this.chkListDir.Checked;
			objPermissionInfo.InsertDir = this.chkInsertDir.Checked;
			objPermissionInfo.DeleteDir = this.chkDeleteDir.Checked;
			return objPermissionInfo;
		}

		public void AddPermission()
		{
			this.Permissions.AddPermission(this.UserLogin, GetPermission());
		}

		/// <summary>
		/// Passes the original BaseName and Directory as the lookup key, and the values from
		/// GetPermission as the replacement.
		/// </summary>
		public void UpdatePermission()
		{
			this.Permissions.UpdatePermission(this.UserLogin, this.BaseName, this.Directory, GetPermission());
		}

		/// <summary>
		/// Reloads the browser at the newly selected base with an empty subdirectory; any failure
		/// is shown as an error message instead of propagating.
		/// </summary>
		private void ddlBase_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				string sContentDir = this.Permissions.GetContentDir(this.AppName, this.ddlBase.SelectedValue);
				this.objDirectoryBrowser.SetDirectory(sContentDir, "");
			}
			catch (System.Exception exc)
			{
				base.RaiseMessage(exc.Message, AlvoVex.GoldenControls.Web.UI.MessageControl.MessageType.ERROR);
			}
		}

		protected System.Web.UI.WebControls.CheckBox chkInsertDir;
		protected System.Web.UI.WebControls.CheckBox chkInsert;
		protected System.Web.UI.WebControls.CheckBox chkEdit;
		protected System.Web.UI.WebControls.CheckBox chkDelete;
		protected System.Web.UI.WebControls.CheckBox chkListDir;
		protected System.Web.UI.WebControls.CheckBox chkDeleteDir;

		protected System.Web.UI.HtmlControls.HtmlImage imgSelectAll;
		protected AlvoVex.GoldenControls.Web.UI.DirectoryBrowser objDirectoryBrowser;


	}
}
