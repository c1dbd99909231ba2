/*
 * Shows and edits one member's permission entries, one application at a time. InitControl stores
 * the login in ViewState, fills the application drop-down from Permissions.GetApplications and
 * binds the grid through Refresh. With no applications, the add form, the add button and the grid
 * are hidden. Each grid command (Edit, Cancel, Update, Delete), the add button and the application
 * change alter the stored entries or the edit index and then call Refresh, which rereads the
 * entries for the selected application. ItemDataBound reads objGDPermissions by row index, so the
 * grid rows and that list must come from the same Refresh.
 */
namespace AlvoVex.Apps.Web.GoldenAccessManager {
	using System;
	using AlvoVex.GoldenAccess;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using GoldenDoc;
	using MessageControl = AlvoVex.GoldenControls.Web.UI.MessageControl;
	using Image = System.Web.UI.WebControls.Image;

	/// <summary>
	///		Summary description for PermissionsWebControl.
	/// </summary>
	public class PermissionsWebControl : GAUserControl {
		protected PermissionWebControl objNewPermissionWebControl;
		protected System.Web.UI.WebControls.DataGrid dtgPermissions;
		protected System.Web.UI.WebControls.DropDownList ddlApplications;
		protected System.Web.UI.WebControls.Button btnAddPermission;
		/// <summary>
		/// Created on first use by the Permissions property and not kept across postbacks.
		/// </summary>
		private Permissions objPermissions;
		protected System.Web.UI.WebControls.Panel Panel1;
		/// <summary>
		/// Set only by Refresh; on a postback it stays null until Refresh runs in that request.
		/// </summary>
		private ArrayList objGDPermissions;

		private void Page_Load(object sender, System.EventArgs e) {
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
			this.ddlApplications.SelectedIndexChanged += new System.EventHandler(this.ddlApplications_SelectedIndexChanged);
			this.btnAddPermission.Click += new System.EventHandler(this.btnAddPermission_Click);
			this.dtgPermissions.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dtgPermissions_CancelCommand);
			this.dtgPermissions.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dtgPermissions_EditCommand);
			this.dtgPermissions.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dtgPermissions_UpdateCommand);
			this.dtgPermissions.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dtgPermissions_DeleteCommand);
			this.dtgPermissions.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dtgPermissions_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Builds one Permissions helper per control instance on first use, bound to GAManagement.
		/// </summary>
		private Permissions Permissions {
			get {
				if (objPermissions == null) {
					objPermissions = new Permissions( GAManagement );
				}
				return objPermissions;
			}
		}

		public void InitControl(string sUserLogin) {
			// Stored first, because Refresh and the grid handlers read the login back from
			// ViewState on later postbacks.
			UserLogin = sUserLogin;
			ArrayList objApplications;
			try {
				objApplications = Permissions.GetApplications(GAManagement.DataAccessName);
			} catch (Exception ex) {
				// GoldenDoc's settings cannot be read (no COM here): the tab shows the reason and
				// no application, and the member's other forms still open.
				RaiseMessage(ex.Message, MessageControl.MessageType.ERROR);
				objApplications = new ArrayList();
			}
			if (objApplications.Count > 0) {
				ddlApplications.DataSource = objApplications;
				ddlApplications.DataBind();
				// Seleciona a primeira opção.
				ddlApplications.SelectedIndex = 0;
				objNewPermissionWebControl.Visible = true;
				btnAddPermission.Visible = true;
				// Leaves edit mode, so a newly loaded member starts with read-only rows.
				dtgPermissions.EditItemIndex = -1;
				dtgPermissions.Visible = true;
				// Prepares the add form for the first application before Refresh binds that
				// application's entries.
				objNewPermissionWebControl.InitControl(ddlApplications.SelectedValue, sUserLogin);
				Refresh();
			} else {
				objNewPermissionWebControl.Visible = false;
				btnAddPermission.Visible = false;
				dtgPermissions.Visible = false;
			}
		}

		private string UserLogin {
			get {
				// Null until InitControl has run for this control's view state.
				return (string) ViewState["USER_LOGIN"];
			}
			set {
				ViewState["USER_LOGIN"] = value;
			}
		}

		private void Refresh() {
			// The grid is hidden when the member has no entry in the selected application's bases,
			// for example when zero entries remain after filtering.
			objGDPermissions = Permissions.GetPermissions(UserLogin, ddlApplications.SelectedValue);
			if (objGDPermissions.Count > 0) {
				dtgPermissions.DataSource = objGDPermissions;
				dtgPermissions.DataBind();
				dtgPermissions.Visible = true;
			} else {
				dtgPermissions.Visible = false;
			}
		}

		private void dtgPermissions_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
			if ( (e.Item.ItemType == ListItemType.AlternatingItem) || 
				 (e.Item.ItemType == ListItemType.Item) ) {
				// ItemIndex is the row's position in the bound list, so it indexes
				// objGDPermissions directly; the third row reads element 2.
				PermissionInfo objInfo = objGDPermissions[e.Item.ItemIndex] as PermissionInfo;
	
				// Configura o item de edição
				ImageButton objImageButton = e.Item.FindControl("ibEdit") as ImageButton;
				if (objImageButton != null) {
					objImageButton.CommandName = "Edit";
				}

				// Configura o item de exclusão
				ImageButton objDeleteImageButton = e.Item.FindControl("imbDelete") as ImageButton;
				if (objDeleteImageButton != null) {
					objDeleteImageButton.CommandName = "Delete";
					// If the browser's confirm returns false, the postback is cancelled, so
					// DeleteCommand fires only after the user agrees.
					objDeleteImageButton.Attributes.Add("onClick", "return confirm('Voce deseja realmente excluir a permissão ?');");
				}

				// Preenche o campo "Base"
				Label objLabelBase = e.Item.FindControl("lblBase") as Label;
				if (objLabelBase != null) {
					objLabelBase.Text = objInfo.Base;
				}
				Label objLabelDir = e.Item.FindControl("lblDir") as Label;
				if (objLabelDir != null) {
					objLabelDir.Text = objInfo.Directory;
				}
				Image objImage;
				// Each flag sets the visibility of its icon in the row, so a permission that is
				// not granted shows no icon.
				objImage = (Image) e.Item.FindControl("imgReadPerm");
				objImage.Visible = objInfo.Read;
				objImage = (Image) e.Item.FindControl("imgEditPerm");
				objImage.Visible = objInfo.Edit;
				objImage = (Image) e.Item.FindControl("imgInsertPerm");
				objImage.Visible = objInfo.Insert;
				objImage = (Image) e.Item.FindControl("imgDeletePerm");
				objImage.Visible = objInfo.Delete;
				objImage = (Image) e.Item.FindControl("imgListDirPerm");
				objImage.Visible = objInfo.ListDir;
				objImage = (Image) e.Item.FindControl("imgInsertDirPerm");
				objImage.Visible = objInfo.InsertDir;
				objImage = (Image) e.Item.FindControl("imgDeleteDirPerm");
				objImage.Visible = objInfo.DeleteDir;
			}
			else if (e.Item.ItemType == ListItemType.EditItem) {
				// Inicializa o controle de edição com o valor de campo a ser 
				// editado e pressiona os botões "Edit,Update and Cancel"
				PermissionWebControl objEditPermissionWebControl = e.Item.FindControl(
					"objEditPermissionWebControl") as PermissionWebControl;
				if (objEditPermissionWebControl != null) {
					// The edit control receives the application, the login, and the entry's base
					// and directory as stored in the bound list.
					PermissionInfo objInfo = objGDPermissions[e.Item.ItemIndex] as PermissionInfo;
					objEditPermissionWebControl.InitControl(
						ddlApplications.SelectedValue,
						UserLogin,
						objInfo.Base,
						objInfo.Directory);
				}
				LinkButton objCancelPermission = e.Item.FindControl(
					"lbCancel") as LinkButton;
				if (objCancelPermission != null) {
					objCancelPermission.CommandName = "Cancel";
				}
				LinkButton objUpdatePermission = e.Item.FindControl(
					"lbUpdate") as LinkButton;
				if (objUpdatePermission != null) {
					objUpdatePermission.CommandName = "Update";
				}
			}
		}

		private void dtgPermissions_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
			try {
				// Setting the index and then rebinding makes ItemDataBound render that row as an
				// EditItem.
				dtgPermissions.EditItemIndex = e.Item.ItemIndex;
				Refresh();
			} catch (Exception ex) {
				RaiseMessage(ex.Message, MessageControl.MessageType.ERROR);
			}
		}

		private void dtgPermissions_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
			try {
				dtgPermissions.EditItemIndex = -1;
				Refresh();
			} catch (Exception ex) {
				RaiseMessage(ex.Message, MessageControl.MessageType.ERROR);
			}
		}

		private void dtgPermissions_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
			try {
				PermissionWebControl objEditPermission = e.Item.FindControl(
					"objEditPermissionWebControl") as PermissionWebControl;
				if (objEditPermission != null) {
					// The grid leaves edit mode only after the edit control's update returns. If
					// the update throws, EditItemIndex is left unchanged and the message is shown.
					objEditPermission.UpdatePermission();
				
					// Sai do modo de edição
					dtgPermissions.EditItemIndex = -1;
					Refresh();
				}
			} catch (Exception ex) {
				RaiseMessage(ex.Message, MessageControl.MessageType.ERROR);
			}
		}

		private void dtgPermissions_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
			try {
				// Base and directory are read back from the row labels filled by ItemDataBound, so
				// the base is the uppercased form produced by GetPermissions.
				Label objLabelBase = (Label) e.Item.FindControl("lblBase");
				Label objLabelDir = (Label) e.Item.FindControl("lblDir");
				Permissions.DeletePermission(UserLogin, objLabelBase.Text, objLabelDir.Text);
				Refresh();
			} catch (Exception ex) {
				RaiseMessage(ex.Message, MessageControl.MessageType.ERROR);
			}
		}
		
		private void ddlApplications_SelectedIndexChanged(object sender, System.EventArgs e) {
			try {
				// The add form is reset for the new application; Refresh may hide the grid again
				// if that application has no entries.
				objNewPermissionWebControl.InitControl(ddlApplications.SelectedValue, UserLogin);
				objNewPermissionWebControl.Visible = true;
				btnAddPermission.Visible = true;
				dtgPermissions.Visible = true;
				Refresh();
			} catch (Exception ex) {
				RaiseMessage(ex.Message, MessageControl.MessageType.ERROR);
			}
		}

		private void btnAddPermission_Click(object sender, System.EventArgs e) {
			try {
				// After the add, the form is reinitialised for the same application and the grid
				// is reread, so the new entry appears.
				objNewPermissionWebControl.AddPermission();
				objNewPermissionWebControl.InitControl(ddlApplications.SelectedValue, UserLogin);
				Refresh();
			} catch (Exception ex) {
				RaiseMessage(ex.Message, MessageControl.MessageType.ERROR);
			}
		}
		
	}
}
