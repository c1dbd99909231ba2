using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Web.UI;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	/// <summary>
	///		Summary description for MemberIdWebControl.
	/// </summary>
	public class MemberIdWebControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblLogin;
		protected System.Web.UI.WebControls.Label lblName;
		protected System.Web.UI.WebControls.Image imgMemberLogo;

		#region Controls Code

		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		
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
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Write-only. The icon is set only for a UserInfo or a GroupInfo; any other IMemberInfo
		/// keeps the previous image. Login and name are HTML-encoded into the labels.
		/// </summary>
		public IMemberInfo Member
		{
			set
			{ 
				if (value is UserInfo)
					imgMemberLogo.ImageUrl	= "Resource.ashx?src=user.gif";
				else if (value is GroupInfo)
					imgMemberLogo.ImageUrl	= "Resource.ashx?src=group.gif";

				lblLogin.Text				= HttpUtility.HtmlEncode(value.Login);
				lblName.Text				= HttpUtility.HtmlEncode(value.Name);
			}
		}
		
		/// <summary>
		/// These decode the label text, so callers get back the raw value passed to Member and not
		/// the encoded one.
		/// </summary>
		public string Login
		{
			get{ return HttpUtility.HtmlDecode(lblLogin.Text); }
		}

		public string Name
		{
			get{ return HttpUtility.HtmlDecode(lblName.Text); }
		}
		#endregion
	}
}
