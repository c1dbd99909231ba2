/*
 * Wraps a loaded GoldenDoc COM application so the portal can treat it as a connected application.
 * Authenticate must run first. It loads the COM application by name, turns off its logout and
 * change-password options, and logs the portal user in. The object is then kept in m_objCOMApp.
 * Run and Logout use that object under a lock on this instance, and Logout releases it again.
 */
using System;
using System.Runtime.InteropServices;
using GoldenDoc;
using Golden;
using AlvoVex.GoldenPortal.Connected;
using ApplicationManager = AlvoVex.GoldenPortal.Connected.ConnectedApplicationManager;

namespace AlvoVex.Apps.Web.GoldenDoc
{
	public class Application : AlvoVex.GoldenPortal.Connected.IConnectedApplication
	{
		/// <summary>
		/// Null until Authenticate succeeds, and null again after Logout or a failed Authenticate;
		/// Run, Logout and Name all dereference it.
		/// </summary>
		public global::GoldenDoc.IApplicationClass	m_objCOMApp;

		private string sessionId = "";
		private string m_sAppName;

		public Application(string sAppName)
		{
			m_objCOMApp = null;
			m_sAppName = sAppName;
		}
	
		public void Run(Request objRequest, Response objResponse, string sIndexPage)
		{
			// Keeps the page settings and the Run for one request from interleaving with another
			// request or with Logout on the same wrapper.
			lock(this)
			{
				try 
				{
					m_objCOMApp.ImagePage = "/goldendoc/image.asp";
					m_objCOMApp.IndexPage = sIndexPage;
					m_objCOMApp.Run(ref objRequest, ref objResponse);
				}
				catch(Exception objExcp) 
				{
					// Errors are written into the response as text instead of propagating to the
					// caller.
					objResponse.WriteLine(objExcp.ToString());
				}
			}
		}

		public bool Logout()
		{
			lock(this)
			{
				m_objCOMApp.Logout();
				// Releasing the runtime callable wrapper frees the COM object now rather than at
				// garbage collection.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(m_objCOMApp);
				m_objCOMApp = null;
			}
			return true;
		}

		public string Name
		{
			get 
			{
				// Adds the same prefix Util.Initialize uses for lookup, so a COM name "Docs" gives
				// "GoldenDoc.Docs".
				return Util.AppName(m_objCOMApp.Name);
			}
		}

		public bool Authenticate(AlvoVex.GoldenAccess.User objUser, string sClientIP)
		{
			try
			{
				global::GoldenDoc.ApplicationsClass	objCOMApps;

				objCOMApps = new global::GoldenDoc.ApplicationsClass();

				m_objCOMApp = (global::GoldenDoc.IApplicationClass)(objCOMApps.Load(m_sAppName));

				m_objCOMApp.LogoutOption = false;
				m_objCOMApp.ChangePasswordOption = false;
				
				// implementa requisição de autenticação
				global::GoldenAccess.User objGAUser = objUser.GetUserCOM();
				m_objCOMApp.PortalLogin(ref objGAUser, sClientIP);

				// Only the loader collection is released here; the loaded application stays
				// referenced by m_objCOMApp.
				System.Runtime.InteropServices.Marshal.ReleaseComObject(objCOMApps);
				objCOMApps = null;
				return true;
			}
			catch(Exception objExcp) 
			{
				// Releases a partly set-up application so the field is null again before the
				// exception is rethrown.
				if (m_objCOMApp != null) 
				{
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_objCOMApp);
					m_objCOMApp = null;
				}

				throw objExcp;
			}
		}
		public string SessionId 
		{
			get {return sessionId;}
			set {sessionId = value;}
		}
	}
}
