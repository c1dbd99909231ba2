using System;
using System.Web;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Web.UI;
using AlvoVex.GoldenControls.Web.UI;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	/// <summary>
	///		Summary description for GroupsSelectionWebControl.
	/// </summary>
	public class GroupsSelectionWebControl : GAUserControl
	{
		protected AlvoVex.GoldenControls.Web.UI.DualListBox dlbGroups;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Control Code
		
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	
		/// <summary>
		/// Matches every login with the pattern * and limits results to groups sorted by login;
		/// GetUserGroups searches in that order.
		/// </summary>
		public IMemberInfo[] GetGroups()
		{
			IMemberInfo[]			objGroups;
			MembersQueryInfo		objMembersQueryInfo;
				
			objMembersQueryInfo						= new MembersQueryInfo();
			objMembersQueryInfo.Fields.Add("[LOGIN_FIELD]", "*");
			objMembersQueryInfo.MemberType			= MemberType.Group;
			objMembersQueryInfo.OrderField			= "[LOGIN_FIELD]>";

			objGroups								= GAManagement.GetMembers(objMembersQueryInfo).Members;
		
			return objGroups;
		}
			
		private void RemoveEveryoneListItem(ListItemCollection objListItems)
		{
			ListItem				objListItem;
			
			objListItem				= objListItems.FindByValue("TODOS");	
			
			if (objListItem == null)
				throw new Exception("O grupo 'TODOS' não foi encontrado !");
				
			objListItems.Remove(objListItem);
		}
		
		public void InitSourceList(IMemberInfo[] objGroups)
		{
			dlbGroups.SourceList.DataTextField			= "Name";
			dlbGroups.SourceList.DataValueField			= "Login";
			dlbGroups.SourceList.DataSource				= objGroups;
			dlbGroups.SourceList.DataBind();
			this.RemoveEveryoneListItem(dlbGroups.SourceList.Items);
		}
			
		public void InitControl()
		{
			this.InitSourceList(this.GetGroups());
				
			dlbGroups.TargetList.DataTextField			= "Name";
			dlbGroups.TargetList.DataValueField			= "Login";
			dlbGroups.TargetList.Items.Clear();
				
			dlbGroups.Refresh();
		}
			
		public void InitControl(StringCollection objGroupsLogin)
		{
			IMemberInfo[]	objGroups;

			objGroups		= this.GetGroups();
			this.InitSourceList(this.GetGroups());
			dlbGroups.TargetList.DataTextField			= "Name";
			dlbGroups.TargetList.DataValueField			= "Login";
			dlbGroups.TargetList.DataSource				= this.GetUserGroups(objGroups, objGroupsLogin);
			dlbGroups.TargetList.DataBind();
			this.RemoveEveryoneListItem(dlbGroups.TargetList.Items);
			dlbGroups.Refresh();
		}
			
		private GroupInfo[] GetUserGroups(IMemberInfo[] objGroups, StringCollection objGroupsLogin)
		{
			GroupInfo[]		objUserGroups;
			int							i;
				
			objUserGroups		= new GroupInfo[objGroupsLogin.Count];

			for (int j = 0; j < objGroupsLogin.Count; j++)
			{
				i =  Array.BinarySearch(objGroups, objGroupsLogin[j]);
						
				if (i >= 0)
					objUserGroups[j]	= (GroupInfo)objGroups[i];
				else
					throw new ArgumentException("O grupo do usuário '" + objGroupsLogin[j] + "' não foi encontrado.");
			}
				
			return objUserGroups;
		}
			
		public void SetGroups(UserInfo objUserInfo)
		{
			System.Collections.IEnumerator		objEnumerator;
				
			objEnumerator	= dlbGroups.TargetList.Items.GetEnumerator();
				
			while (objEnumerator.MoveNext())
			{
				ListItem		objListItem;
					
				objListItem		= (ListItem)objEnumerator.Current;
					
				objUserInfo.Groups.Add(objListItem.Value);
			}
		}
		#endregion
	}
}
