/*
 * Builds a read-only summary of a member's access: an identity header, a nested tree of
 * applications, bases and directories with their permissions, and, for users, a list of groups.
 * InitControl is the entry point. SetApplications fetches permissions for each application and
 * groups them by base into sorted lists. Three nested repeaters render these level by level, each
 * level's ItemDataBound binding the next repeater inside its item. Clicking a group link runs
 * InitControl again with that group, so the same control then summarizes the group.
 */
using System;
using System.Collections;

using System.Web.UI.WebControls;
using System.Web.UI;

using AlvoVex.GoldenControls.Web.UI;
using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenAccess;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	/// <summary>
	/// Summary description for ResumeWebControl.
	/// </summary>
	public class ResumeWebControl : GAUserControl
	{
		public ResumeWebControl()
		{}

		#region Web Form Designer generated code
		protected override void OnInit(EventArgs e)
		{
			//
			// Code requis pour la prise en charge du concepteur Web Forms ASP.NET.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Method required for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.rptApplicationRepeater.ItemDataBound += new RepeaterItemEventHandler(this.rptApplicationRepeater_ItemDataBound);
			this.rptUserGroups.ItemCreated += new RepeaterItemEventHandler(this.rptUserGroups_ItemCreated);
			this.rptUserGroups.ItemDataBound += new RepeaterItemEventHandler(this.rptUserGroups_ItemDataBound);

		}
		#endregion

		#region Properties

		/// <summary>
		/// The group panel is hidden first and only SetUserGroups shows it again, so it stays
		/// hidden for members that are not UserInfo, such as a group reached through
		/// lnbUserGroup_Click.
		/// </summary>
		public void InitControl(IMemberInfo objMember)
		{
			this.pnlUserGroups.Visible = false;
			this.objMemberIdWebControl.Member = objMember;
			this.SetApplications(objMember.Login);
			if (objMember is UserInfo)
			{
				this.SetUserGroups((UserInfo)objMember);
			}
		}


		#endregion

		#region Applications

		/// <summary>
		/// Produces a SortedList keyed by application name whose values are maps from base to
		/// permissions; applications where the member has no permission are left out and produce no
		/// row.
		/// </summary>
		private void SetApplications(string sMemberLogin)
		{
			Permissions objPermissions = new Permissions(this.GAManagement);
			ArrayList lstAppNames;
			try
			{
				lstAppNames = objPermissions.GetApplications(this.GAManagement.DataAccessName);
			}
			catch (Exception objException)
			{
				// GoldenDoc's settings cannot be read (no COM here): the summary shows the reason
				// and goes on without applications.
				this.RaiseMessage(objException.Message, MessageControl.MessageType.Error);
				return;
			}
			// With no applications the repeater is not rebound.
			if (lstAppNames.Count == 0)
			{
				return;
			}
			// SortedList orders applications by name with the default comparer, so applications B
			// and A render as A then B.
			SortedList lstAppPermissions = new SortedList();			
			foreach (string sAppName in lstAppNames)
			{
				ArrayList lstPermissions = objPermissions.GetPermissions(sMemberLogin, sAppName);
				if (lstPermissions.Count > 0)
				{
					lstAppPermissions.Add(sAppName, GetBasePermissions(lstPermissions));
				}
			}
			rptApplicationRepeater.DataSource = lstAppPermissions;
			rptApplicationRepeater.DataBind();
		}
		/// <summary>
		/// Groups an application's permissions by Base, keeping their original order within each
		/// base. For example, (Base1, /a), (Base2, /b), (Base1, /c) become Base1 -&gt; [/a, /c] and
		/// Base2 -&gt; [/b].
		/// </summary>
		private SortedList GetBasePermissions(ArrayList objApplicationPermissions)
		{
			SortedList objAppBases = new SortedList();
			ArrayList objDirs;
			foreach (PermissionInfo objPermission in objApplicationPermissions)
			{
				objDirs = (ArrayList)objAppBases[objPermission.Base];
				if (objDirs == null)
				{
					objDirs = new ArrayList();
					objAppBases.Add(objPermission.Base, objDirs);
				}
				objDirs.Add(objPermission);
			}
			return objAppBases;
		}

		/// <summary>
		/// Items from a SortedList data source bind as DictionaryEntry: Key is the application
		/// name, and Value is the SortedList from GetBasePermissions.
		/// </summary>
		private void rptApplicationRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{				
				DictionaryEntry oAppData = (DictionaryEntry)e.Item.DataItem;
				Label lblApplication = (Label)e.Item.FindControl("lblApplication");
				lblApplication.Text = (string)oAppData.Key;
				Repeater objBasesRepeater = (Repeater)e.Item.FindControl("rptBaseRepeater");
				this.SetApplicationBases((SortedList)oAppData.Value, objBasesRepeater);
			}
		}

		/// <summary>
		/// The handler is attached to the inner repeater before DataBind, so
		/// rptBaseRepeater_ItemDataBound fills its rows.
		/// </summary>
		private void SetApplicationBases(SortedList objBasePermissions, Repeater rptRepeater)
		{
			rptRepeater.ItemDataBound += new RepeaterItemEventHandler(rptBaseRepeater_ItemDataBound);
			rptRepeater.DataSource = objBasePermissions;
			rptRepeater.DataBind();
		}

		/// <summary>
		/// Second level: Key is the base name, and Value is the ArrayList of PermissionInfo for
		/// that base.
		/// </summary>
		private void rptBaseRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{				
				DictionaryEntry oBaseData = (DictionaryEntry)e.Item.DataItem;
				Label lblBase = (Label)e.Item.FindControl("lblBase");
				lblBase.Text = (string)oBaseData.Key;
				Repeater objDirRepeater = (Repeater)e.Item.FindControl("rptDirectoryRepeater");
				this.SetBaseDirectories((ArrayList)oBaseData.Value, objDirRepeater);
			}
		}
		private void SetBaseDirectories(ArrayList objDirPermissions, Repeater rptRepeater)
		{
			rptRepeater.ItemDataBound += new RepeaterItemEventHandler(rptDirectoryRepeater_ItemDataBound);
			rptRepeater.DataSource = objDirPermissions;
			rptRepeater.DataBind();
		}

		/// <summary>
		/// Third level: each DataItem is a single PermissionInfo, read by both the directory label
		/// and the DirectoryPermissionsWebControl.
		/// </summary>
		private void rptDirectoryRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{				
				PermissionInfo oBaseData = (PermissionInfo)e.Item.DataItem;
				Label lblDirectory = (Label)e.Item.FindControl("lblDirectory");
				lblDirectory.Text = oBaseData.Directory;
				DirectoryPermissionsWebControl objDirPermission = (DirectoryPermissionsWebControl)e.Item.FindControl("objDirectoryPermissionsControl");
				objDirPermission.SetPermissions(oBaseData);
			}
		}

		#endregion

		#region User Groups


		/// <summary>
		/// Groups are bound as plain strings, which both group repeater handlers cast for the link
		/// text.
		/// </summary>
		private void SetUserGroups(UserInfo objUserInfo)
		{
			this.pnlUserGroups.Visible = true;

			this.rptUserGroups.DataSource = objUserInfo.Groups;
			this.rptUserGroups.DataBind();

		}

		/// <summary>
		/// ItemCreated is raised both when binding and when items are rebuilt on postback, so
		/// attaching Click here lets the link's event fire after a postback.
		/// </summary>
		private void rptUserGroups_ItemCreated(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{				
				LinkButton lnbUserGroup = (LinkButton)e.Item.FindControl("lnbUserGroup");
				lnbUserGroup.Text = (string)e.Item.DataItem;
				lnbUserGroup.Click += new System.EventHandler(this.lnbUserGroup_Click);
			}
		}

		private void rptUserGroups_ItemDataBound(object sender, RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{				
				LinkButton lnbUserGroup = (LinkButton)e.Item.FindControl("lnbUserGroup");
				lnbUserGroup.Text = (string)e.Item.DataItem;
			}
		}
		/// <summary>
		/// The link text is the group name, used to load the group and re-initialize the whole
		/// summary for it.
		/// </summary>
		private void lnbUserGroup_Click(object sender, EventArgs e)
		{
			AlvoVex.GoldenAccess.GroupInfo objGroup = this.GAManagement.GetGroup(((LinkButton)sender).Text, false);
			this.InitControl(objGroup);
		}

		protected System.Web.UI.WebControls.Repeater rptApplicationRepeater;
		protected System.Web.UI.WebControls.Repeater rptUserGroups;
		protected MemberIdWebControl objMemberIdWebControl;
		protected System.Web.UI.WebControls.Panel pnlUserGroups;


		#endregion
	}
}
