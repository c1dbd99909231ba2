/*
 * Holds one portal session's logged-in user and the connected applications authenticated for it,
 * and converts between ASP.NET HTTP objects and Golden Request/Response objects. Login records the
 * session id and client IP, then runs Logout, which logs out and drops every stored application
 * and disposes the previous user, and then authenticates a new User. AddApplication later hands
 * that User and IP to each application and stores it under its Name with the session id.
 * GetApplication looks applications up by that name. GetGoldenRequest and FlushGoldenResponse do
 * not touch the session state; they only copy request data in and response data out.
 */
using System;
using System.Collections;
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Exceptions;
using Golden;
using System.Text;
using Scripting;
using System.Web;

namespace AlvoVex.GoldenPortal.Connected
{
	public class ConnectedApplicationManager : IEnumerable 
	{
		public static string SESSION_KEY = "PORTAL";

		/// <summary>
		/// Set by Authenticate and disposed and reset to null by Logout; HasUserLogged reports
		/// whether it is non-null.
		/// </summary>
		private User objUser;
		private string m_sClientIP;
		private string m_sSessionId;
		/// <summary>
		/// Keyed by IConnectedApplication.Name; Hashtable.Add throws on a second application with
		/// the same name.
		/// </summary>
		private Hashtable objApplications; 

		public ConnectedApplicationManager()
		{
			objApplications = CreateApplicationHashTable();
		}

		public User User
		{
			get{return objUser;}
		}

		public string ClientIP
		{
			get{return m_sClientIP;}
		}

		public bool HasUserLogged
		{
			get{ return objUser != null;}
		}
		
		/// <summary>
		/// Returns true whenever Login returns without throwing; the Authentication object is
		/// disposed either way.
		/// </summary>
		private bool Authenticate(string sUser	,	string sPassword, string sDataAccessName)
		{
			Authentication objAuthent = new Authentication(sDataAccessName);
			try
			{
				objUser = objAuthent.Login(sUser, sPassword);
			}
			finally{objAuthent.Dispose();}

			return true;
		}		
	
		public bool Login(string sUser, string sPassword, string sClientIP, string GoldenAccessDB, string sSessionId)
		{
			// Session id and IP are stored before Logout, which leaves them untouched, so later
			// AddApplication calls use the new values.
			m_sSessionId = sSessionId;
			m_sClientIP = sClientIP;
			Logout(); //Clean everything from last session;
			return Authenticate(sUser,sPassword, GoldenAccessDB);
		}

		public void Logout()
		{
			if (objApplications != null)
			{
				IConnectedApplication objApp;
				foreach (string sKey in objApplications.Keys)
				{
					objApp = (IConnectedApplication) objApplications[sKey];
					objApp.Logout();
				}

				objApplications.Clear();
			}

			if (objUser != null)
			{
				objUser.Dispose();
				objUser = null;
			}
		}

		public IConnectedApplication GetApplication(string sAppName)
		{
			IConnectedApplication objApp = null;
			// Hashtable's indexer yields null for an absent key, which turns into
			// ApplicationNotFoundException.
			objApp = (IConnectedApplication) objApplications[sAppName];
			if (objApp == null) throw new ApplicationNotFoundException("Aplicação '" + sAppName + "' não existe.");
			
			
			return objApp;
		}

		public void ChangePassword(string sLogin,string sOldPassword,string sNewPassword, string sDataAccessName)
		{
			// This local hides the field, so changing a password never alters the session's
			// logged-in user.
			User objUser;
			Management objManage;

			Authentication objAuthent = new Authentication(sDataAccessName);
			objUser = null;
			objManage = null;

			try
			{
				objUser = objAuthent.Login(sLogin,sOldPassword);
				objManage = new Management(objUser);	
				objManage.ChangePassword(sLogin, sOldPassword, sNewPassword);
			}
			finally
			{
				if (objAuthent != null) objAuthent.Dispose();
				if (objUser != null) 	objUser.Dispose();
				if (objManage != null)	objManage.Dispose();
			}
		}


		public bool AddApplication(IConnectedApplication objApp)
		{
			bool bSuccess = false;
			if (objApplications == null)
			{
				objApplications = CreateApplicationHashTable();
			}
			
			// Only applications that accept the current user and IP are stored; a rejected one
			// just yields false.
			if (objApp.Authenticate(objUser, m_sClientIP))
			{
				objApp.SessionId = m_sSessionId;
				bSuccess = true;
				objApplications.Add(objApp.Name, objApp);
			}
			
			return bSuccess;
		}

		public Request GetGoldenRequest(HttpRequest objHTTPRequest)
		{
			Request objRequest = new RequestClass();
			objRequest.LBRequest.Clear();
			string sQueryString = objHTTPRequest.Url.Query;
			if (sQueryString != "" && sQueryString != null)
			{
				// Url.Query keeps the leading '?', so "?a=1&b=2" becomes "a=1&b=2".
				sQueryString = sQueryString.Substring(1);
				objRequest.LBRequest.Decode(sQueryString);
			}
			if (objHTTPRequest.HttpMethod == "GET")
			{
				objRequest.LBRequest.Method = "GET";
			}
			else
			{
				// Only the media type before ';' is compared, ignoring case, so
				// "application/x-www-form-urlencoded; charset=utf-8" matches and the body is read
				// as UTF-8 text. Any other content type goes to MultiPartDecode as raw bytes.
				if (objHTTPRequest.ContentType != null && String.Compare(objHTTPRequest.ContentType.Split(';')[0].Trim(), "application/x-www-form-urlencoded", true) == 0)
				{
					byte[] btData;
					btData = objHTTPRequest.BinaryRead(objHTTPRequest.TotalBytes);
					sQueryString = Encoding.UTF8.GetString(btData);
					objRequest.LBRequest.Decode(sQueryString);
				}
				else
				{								
					
					byte[] btFileData;
					btFileData = objHTTPRequest.BinaryRead(objHTTPRequest.TotalBytes);
					if(btFileData != null)	
						objRequest.LBRequest.MultiPartDecode(btFileData);
				}
				objRequest.LBRequest.Method = "POST";
			}

			return objRequest;
		}

		public void FlushGoldenResponse(Response objResponse,HttpResponse objHTTPResponse)
		{
			byte[] btBinaryData = (byte[])objResponse.BinaryBuffer;
		
			// A binary buffer takes precedence over redirect and text output; headers are cleared
			// and copied only on this path.
			if (btBinaryData != null)
			{
				Dictionary objHeaders = (Dictionary)objResponse.Headers;
				Array arrHeaderKeys=(Array)objHeaders.Keys();
				Array arrHeaderItens=(Array)objHeaders.Items();
				objHTTPResponse.ClearContent();
				objHTTPResponse.ClearHeaders();
				for (int nItem=arrHeaderKeys.GetLowerBound(0);nItem<=arrHeaderKeys.GetUpperBound(0);nItem++)
				{
					objHTTPResponse.AddHeader(arrHeaderKeys.GetValue(nItem).ToString(),arrHeaderItens.GetValue(nItem).ToString());
				}			
				objHTTPResponse.ContentType = objResponse.ContentType;
				objHTTPResponse.BinaryWrite(btBinaryData);
			}
			else
			{
				if (objResponse.RedirectUrl != "" && objResponse.RedirectUrl != null)
				{
					string sRedirectUrl = objResponse.RedirectUrl;
					objHTTPResponse.Redirect(sRedirectUrl);
				}
				else
				{
					objHTTPResponse.Write(objResponse.Buffer);
				}
			}
		}
		
		private Hashtable CreateApplicationHashTable()
		{
			
			// Create an application-level data structure.
			
			return new Hashtable(); 
			
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return objApplications.GetEnumerator();
		}
	}
}
