/*
 * Wraps one named GoldenTrack COM application so the portal can drive it for a session.
 * Authenticate must run first: it loads the COM object by the stored name and logs the user in.
 * Run, Name, SessionId and Logout all use that object, so they fail before Authenticate or after
 * Logout.
 */
namespace AlvoVex.Apps.Web.GoldenTrack
{
	using System;
	using System.Web;
	using System.Runtime.InteropServices;

	using AlvoVex.GoldenPortal.Connected;
	using AlvoVex.GoldenPortal.Exceptions;
	using AlvoVex.GoldenAccess;

	public class Application: IConnectedApplication
	{
		/// <summary>
		/// Null until Authenticate succeeds, and set back to null by Logout or a failed
		/// Authenticate.
		/// </summary>
		global::GoldenTrack.ApplicationClass m_objCOMApp;
		String m_sAppName;
		
		/// <summary>
		/// The lock keeps one session's requests from driving the COM object at the same time; an
		/// error is written into the response instead of thrown.
		/// </summary>
		public void Run( Golden.Request objRequest, Golden.Response objResponse, String sIndexPage ) {
			lock(this) {
				try {
					m_objCOMApp.set_MainPageURL( ref sIndexPage );
					m_objCOMApp.Run( ref objRequest, ref objResponse );
				} catch( Exception ex ) {
					objResponse.WriteLine( ex.ToString() );
				}
			}
		}

		public bool Logout() {
			lock(this) {
				m_objCOMApp.Logout();
				// After release, any Run, Name or SessionId call throws until Authenticate loads a
				// new object.
				Marshal.ReleaseComObject( m_objCOMApp );
				m_objCOMApp = null;
			}
			return true;
		}

		public string Name {
			// Example: a COM name of "Sales" gives "GoldenTrack.Sales", which matches the key
			// Util.AppName builds.
			get { return "GoldenTrack." + m_objCOMApp.get_Name(); }
		}

		public bool Authenticate( User objUser, string sClientIP ) {
			
			try {
				global::GoldenTrack.ApplicationsClass objAppCOM = new global::GoldenTrack.ApplicationsClass();
				m_objCOMApp = (global::GoldenTrack.ApplicationClass) objAppCOM.Load( m_sAppName );
				// The same boolean is passed by reference for both flag arguments.
				bool bSensitive = true;
				object objUSER = objUser.GetUserCOM( );
				m_objCOMApp.PortalLogin( ref objUSER, ref sClientIP, ref bSensitive, ref bSensitive );
				// Only the loader is released here; the loaded application object stays in use.
				Marshal.ReleaseComObject(objAppCOM);
				objAppCOM = null;
				return true;
			} catch( Exception ex ) {
				// Releasing the partly set up object lets a later Authenticate start from scratch.
				if (m_objCOMApp != null) {
					Marshal.ReleaseComObject(m_objCOMApp);
					m_objCOMApp = null;
				}
				throw( ex );
			}
		}

		public Application(String sAppName) {
			m_objCOMApp = null;
			m_sAppName = sAppName;
		}
		
		public String SessionId {
			get { return m_objCOMApp.get_SessionID(); }
			set { m_objCOMApp.set_SessionID( ref value ); }
		}
	}
}
