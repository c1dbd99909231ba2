using AlvoVex.GoldenAccess;

namespace AlvoVex.GoldenPortal.Connected
{
	/// <summary>
	/// An application that the portal keeps connected in the user's session
	/// (ConnectedApplicationManager): it authenticates the portal's user and logs out with it.
	/// </summary>
	public interface IConnectedApplication
	{
		bool Logout();
		string Name{get;}
		bool Authenticate(User objUser, string sClientIP);
		string SessionId{get;set;}
	}
}
