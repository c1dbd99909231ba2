/*
 * Finds the session's Application by its prefixed key, or creates and registers a new one when the
 * manager reports it missing.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using AlvoVex.GoldenPortal.Connected;

namespace AlvoVex.Apps.Web.GoldenTrack
{
	public class Util {
		public static Application Initialize( ConnectedApplicationManager objAppManager, String sAppName ) {
			Application objApp;
			try {
				objApp = (Application) objAppManager.GetApplication( AppName( sAppName ) );
			} catch( AlvoVex.GoldenPortal.Exceptions.ApplicationNotFoundException ) {
				// The new instance is not authenticated here, so its COM object is still null.
				objApp = new Application(sAppName);
				objAppManager.AddApplication( objApp );
			}
			
			return objApp;
		}

		public static String AppName( String sAppName ) {
			// Example: "Sales" becomes "GoldenTrack.Sales".
			return "GoldenTrack." + sAppName;
		}
	}
}
