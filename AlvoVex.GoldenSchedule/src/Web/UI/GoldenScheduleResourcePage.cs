/*
 * Supplies the base resource page with this assembly, the namespace prefixes of its embedded
 * images and text, and a colour range from the configured ApplicationColor to white.
 */
using System.Reflection;
using AlvoVex.GoldenPortal.Web.UI;

namespace AlvoVex.GoldenSchedule.Web.UI
{
	/// <summary>
	/// Description résumée de ResourcePage.
	/// </summary>
	public class GoldenScheduleResourcePage : ResourcePage
	{
		public GoldenScheduleResourcePage()
		{
		}

		protected override Assembly GetApplicationAssembly()
		{
			return Assembly.GetExecutingAssembly();
		}
	
		protected override string GetApplicationImageResourcePath()
		{
			return "AlvoVex.GoldenSchedule.resources.images.";
		}
	
		protected override string GetApplicationTextResourcePath()
		{
			return "AlvoVex.GoldenSchedule.resources.";
		}
	
		protected override string GetFirstColor()
		{
			return GoldenScheduleSettings.ApplicationColor;
		}
	
		protected override string GetLastColor()
		{
			// White, as a hex colour without a leading #.
			return "FFFFFF";
		}
	}
}
