using System;
using System.Web;
using AlvoVex.GoldenPortal.Exceptions;

namespace AlvoVex.GoldenPortal.Util
{
	public class Util
	{
		public Util()
		{
		}

		public static string WriteHtmlError(string sErrorMessage)
		{
			return "<HTML><BODY><h1 style=\"font-family: Tahoma, Verdana; color: red\">" + sErrorMessage + "<h1></BODY></HTML>";
		}

		public static string GetClientIPAddress(HttpRequest objRequest)
		{
			string sClientIP = null;
			
			//When using proxy users, this variable is set:
			sClientIP = objRequest.ServerVariables["HTTP_X_FORWARDED_FOR"];

			// A missing or whitespace-only forwarded header falls back to the connection's own
			// address.
			if (sClientIP == null || sClientIP.Trim() == "") sClientIP = objRequest.UserHostAddress;
			
			return sClientIP;
		}

		/// <summary>
		/// Search for an application instance in the manager provided.
		/// </summary>
		/// <param name="objType">Application type</param>
		/// <param name="objConnectedApplicationManager">Manager</param>
		/// <returns>An application instance.</returns>
		public static Connected.IConnectedApplication  GetApplication(Type objType, Connected.ConnectedApplicationManager objConnectedApplicationManager)
		{
			Connected.IConnectedApplication objApp = null;
			try
			{
				objApp = objConnectedApplicationManager.GetApplication(objType.FullName);
			}
			catch (ApplicationNotFoundException)
			{
				//If this session is the first time the application is requested,
				//instantiate it and add it to the app vector.			
				Type[] argsType = new Type[0];
				// The type must have a public parameterless constructor.
				try
				{
					// objApp is null if the type does not implement IConnectedApplication.
					objApp = objType.GetConstructor(argsType).Invoke(null) as Connected.IConnectedApplication;					
					// If the manager refuses to register the new instance, the caller gets null
					// rather than the instance.
					if (!objConnectedApplicationManager.AddApplication(objApp)) return null;					
				}
				catch (System.Reflection.TargetInvocationException exc)
				{
					//The instantiation is invoked by reflection and this exception is generated
					//when the real instantiation code fails; then we get the original exception
					//and re-throw it.
					throw exc.InnerException;
				}			
			}
			return objApp;
		}
	}
}
