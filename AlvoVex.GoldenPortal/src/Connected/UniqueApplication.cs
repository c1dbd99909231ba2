/*
 * Names each application by its concrete type's full name, leaving logout, authentication and
 * session id to subclasses.
 */
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Connected;

namespace AlvoVex.GoldenPortal.Connected
{
	public abstract class UniqueApplication : IConnectedApplication
	{
		public string Name
		{
			get{return this.GetType().FullName;}
		}

		public abstract bool Logout();
		public abstract bool Authenticate(User objUser, string sClientIP);
		public abstract string SessionId{get;set;}
	}
}
