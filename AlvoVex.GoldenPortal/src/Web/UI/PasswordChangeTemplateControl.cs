/*
 * Builds the password-change UI from a user control loaded from UserControlURL instead of in code.
 * It finds the template's text boxes, buttons, label and panel by the ID constants of
 * PasswordChangeControlBase, stores them in the inherited fields, adds the template to Controls
 * and calls BindEvents. ValidateChildControls then requires every one of those controls to have
 * been found.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AlvoVex.GoldenPortal.Web.UI
{
	public class PasswordChangeTemplateControl : PasswordChangeControlBase
	{	
		private string sUserControlURL;

		[
			 Bindable(true),
			 Browsable(true),
			 Category("Behavior"),
			 Description("Gets or sets the URL of the UserControl which will provide UI to Password Change logic")
		]
		public string UserControlURL
		{
			get { return sUserControlURL; }
			set { sUserControlURL = value; }
		}

		public PasswordChangeTemplateControl()
		{
		}

		/// <summary>
		/// Método para criar os controles filhos da página
		/// </summary>
		protected override void CreateChildControls()
		{
			// Without a URL no children are created, and the inherited fields stay as they were.
			if (UserControlURL == null)
			{
				return;
			}
			
			UserControl objLoadedControl;
			objLoadedControl = this.Page.LoadControl(UserControlURL) as UserControl;
			
			// Buscando as variáveis do template
			InitializeControls(objLoadedControl);
			
			Controls.Add(objLoadedControl);
			BindEvents();
		}
		
		private void InitializeControls(UserControl objLoadedControl)
		{
			// FindControl returns null for a missing ID, and each as cast returns null for a wrong
			// type; either way ValidateChildControls reports it.
			this.txtCurrentPassword = objLoadedControl.FindControl(TXT_CURRENT_PASSWORD) as TextBox;
			this.txtNewPassword = objLoadedControl.FindControl(TXT_NEW_PASSWORD) as TextBox;
			this.txtCfrmNewPassword = objLoadedControl.FindControl(TXT_CFRM_NEW_PASSWORD) as TextBox;
			this.ibtOk = objLoadedControl.FindControl(IBT_OK) as ImageButton;
			this.ibtCancel = objLoadedControl.FindControl(IBT_CANCEL) as ImageButton;
			this.lblMessage = objLoadedControl.FindControl(LBL_MESSAGE) as Label;
			this.pnlMessage = objLoadedControl.FindControl(PNL_MESSAGE) as Panel;
		}
		
		protected override void ValidateChildControls()
		{
			ValidateControlFromTemplate(this.txtCurrentPassword, TXT_CURRENT_PASSWORD);
			ValidateControlFromTemplate(this.txtNewPassword, TXT_NEW_PASSWORD);
			ValidateControlFromTemplate(this.txtCfrmNewPassword, TXT_CFRM_NEW_PASSWORD);
			ValidateControlFromTemplate(this.ibtOk, IBT_OK);
			ValidateControlFromTemplate(this.ibtCancel, IBT_CANCEL);
			ValidateControlFromTemplate(this.lblMessage, LBL_MESSAGE);
			ValidateControlFromTemplate(this.pnlMessage, PNL_MESSAGE);
		}
		
		private void ValidateControlFromTemplate(Control objControl, string sControlId)
		{
			if (objControl == null)
			{
				// The message names the missing control ID and the template URL.
				throw new PasswordChangeException("Control '" + sControlId + "' não encontrado no template '" + this.UserControlURL + "'");				
			}
		}
		
	}
}
