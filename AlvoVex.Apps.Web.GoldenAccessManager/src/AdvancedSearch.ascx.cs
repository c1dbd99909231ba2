/*
 * Collects optional user criteria, builds a MembersQueryInfo and hands it to the parent through
 * ConfirmationEvent; it runs no query itself. Only filled text boxes and lists set away from their
 * first item become fields, and all fields are combined with AND over users only. The parent adds
 * the result limit and runs the search.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using AlvoVex.GoldenAccess;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	public class AdvancedSearchWebControl : GAUserControl
	{
		protected System.Web.UI.WebControls.TextBox txtLogin;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtEMail;
		protected System.Web.UI.WebControls.TextBox txtGroup;
		protected System.Web.UI.WebControls.DropDownList ddlIsAdm;
		protected System.Web.UI.WebControls.DropDownList ddlChangePassword;
		protected System.Web.UI.WebControls.DropDownList ddlDisabled;
		protected System.Web.UI.WebControls.Button btnOk;
		/// <summary>
		/// The ConfirmationEvent property exposes this delegate directly. A parent's += goes
		/// through get and set, so its handler is added to the existing ones.
		/// </summary>
		private event ConfirmationEventHandle objConfirmationEvent = null;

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

		/// <summary>
		/// Clearing matters because the controls keep their values across postbacks, so a reopened
		/// form would otherwise show the last criteria.
		/// </summary>
		public void InitControl()
		{
			this.Clear();
		}

		#region Methods to initialize and clean the control
		private void Clear()
		{	
			this.txtLogin.Text			= "";
			this.txtName.Text			= "";
			this.txtEMail.Text			= "";
			this.txtGroup.Text			= "";
			this.ddlIsAdm.SelectedIndex = 0;
			this.ddlChangePassword.SelectedIndex = 0;
			this.ddlDisabled.SelectedIndex = 0;
		}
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

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			this.Search();
		}

		/// <summary>
		/// The first item of each list means no filter. Every other item's value must be readable
		/// by Convert.ToBoolean, such as "True" or "False", or a FormatException is thrown. For
		/// example, login "jo" with Disabled set to "True" gives two fields that must both match.
		/// </summary>
		private void Search()
		{
			MembersQueryInfo objMembersQueryInfo = new MembersQueryInfo();

			if (this.txtLogin.Text != "")
			{
				objMembersQueryInfo.Fields.Add("[LOGIN_FIELD]", this.txtLogin.Text);
			}

			if (this.txtName.Text != "")
			{
				objMembersQueryInfo.Fields.Add("[NAME_FIELD]", this.txtName.Text);
			}

			if (this.txtEMail.Text != "")
			{
				objMembersQueryInfo.Fields.Add("[EMAIL_FIELD]", this.txtEMail.Text);
			}

			if (this.txtGroup.Text != "")
			{
				objMembersQueryInfo.Fields.Add("[GROUPS_FIELD]", this.txtGroup.Text);
			}

			if (this.ddlIsAdm.SelectedIndex != 0)
			{
				objMembersQueryInfo.Fields.Add("[ISADM_FIELD]", Convert.ToBoolean(this.ddlIsAdm.SelectedValue));
			}

			if (this.ddlChangePassword.SelectedIndex != 0)
			{
				objMembersQueryInfo.Fields.Add("[CHANGE_PASSWORD_FIELD]", Convert.ToBoolean( this.ddlChangePassword.SelectedValue ));
			}
			
			if (this.ddlDisabled.SelectedIndex != 0)
			{
				objMembersQueryInfo.Fields.Add("[DISABLED_FIELD]", Convert.ToBoolean( this.ddlDisabled.SelectedValue ));
			}

			objMembersQueryInfo.AndOperator = true;
			objMembersQueryInfo.MemberType = MemberType.User;
			objMembersQueryInfo.OrderField = "[LOGIN_FIELD]>";

			// With no subscriber, pressing Ok builds the query and discards it.
			if (this.objConfirmationEvent != null) 
			{
				this.objConfirmationEvent(this, objMembersQueryInfo);
			}
		}
	}
}
