namespace GoldenTrackAgent.Model
{
	/// <summary>
	/// Summary description for GTUser.
	/// </summary>
	public class GTUser
	{
		string m_sName;
		string m_sMail;
		string m_sLogin;
		bool m_bIsGroup;
		
		/// <summary>
		/// A user starts as not a group; it is flagged as a group only when the user database says
		/// so.
		/// </summary>
		public GTUser(string login)
		{
			this.m_sLogin = login;
			this.m_bIsGroup = false;
		}

		public string Name
		{
			get
			{
				return this.m_sName;
			}

			set
			{
				this.m_sName = value;
			}
		}

		public string Login
		{
			get
			{				
				return this.m_sLogin;
			}

			set
			{
				this.m_sLogin = value;
			}
		}

		public string Mail
		{
			get
			{
				return this.m_sMail;
			}

			set
			{
				this.m_sMail = value;
			}
		}

		public bool IsGroup
		{			
			get
			{
				return this.m_bIsGroup;
			}

			set
			{
				this.m_bIsGroup = value;
			}
		}
	}

	/// <summary>
	/// Users keyed by Login; a login added twice (a user listed alone and again through a group)
	/// keeps the first entry, so each user is mailed once.
	/// </summary>
	public class GTUserCollection
	{
		private System.Collections.IDictionary m_objUsers;

		public GTUserCollection()
		{
			this.m_objUsers = new System.Collections.Hashtable();
		}

		public void add(GTUser objUser)
		{
			if(!this.m_objUsers.Contains(objUser.Login))
			{
				this.m_objUsers.Add(objUser.Login,objUser);
			}
		}

		public System.Collections.ICollection Values
		{
			get
			{
				return this.m_objUsers.Values;
			}
		}
	}
}
