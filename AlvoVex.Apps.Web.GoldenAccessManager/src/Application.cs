/*
 * Portal-connected form of Management: Authenticate stores the user and returns the user's IsAdm
 * flag as its result, and Logout disposes the instance. It also keeps the last member search so
 * the grid can page without querying again.
 */
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Connected;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	public class Application : Management, IConnectedApplication
	{
		private MembersResultSet aobjLastMembersQuery = null;

		#region IConnectedApplication Members
		public bool Logout()
		{
			Dispose();
			return true;
		}

		public string Name
		{
			get
			{
				return this.GetType().FullName;
			}
		}

		public bool Authenticate(User objUser, string sClientIP)
		{
			this.SetUser(objUser);
			return objUser.IsAdm;
		}

		public string SessionId
		{
			get
			{
				return "";
			}
			set
			{
			}
		}
		#endregion

	
		public MembersResultSet LastMembersQuery
		{
			get
			{
				return this.aobjLastMembersQuery;
			}
			set
			{
				this.aobjLastMembersQuery = value;
			}
		}
	}
}
