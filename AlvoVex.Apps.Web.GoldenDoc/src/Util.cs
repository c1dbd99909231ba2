/*
 * Finds or registers the GoldenDoc wrapper for an application name in the portal's application
 * manager, using a "GoldenDoc." prefixed key.
 */
using Golden;
using AlvoVex.GoldenPortal.Connected;
using ApplicationManager = AlvoVex.GoldenPortal.Connected.ConnectedApplicationManager;

namespace AlvoVex.Apps.Web.GoldenDoc
{
	public class Util
	{
		public static Application Initialize(AlvoVex.GoldenPortal.Connected.ConnectedApplicationManager objAppManager,string sAppName) 
		{
			try 
			{
				// A missing entry raises ApplicationNotFoundException, which becomes a new, not
				// yet authenticated Application added to the manager.
				return (Application)objAppManager.GetApplication(AppName(sAppName));
			}
			catch(AlvoVex.GoldenPortal.Exceptions.ApplicationNotFoundException) 
			{
				Application objApp = new Application(sAppName);
				objAppManager.AddApplication(objApp);
				return objApp;
			}
		}


		static public string AppName(string sAppName) 
		{
			return "GoldenDoc." + sAppName;
		}
	}
}
