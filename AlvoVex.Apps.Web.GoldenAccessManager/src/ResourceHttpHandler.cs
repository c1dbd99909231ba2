/*
 * Supplies the values the base resource handler asks for: this assembly as the source of embedded
 * resources, the name prefixes for image and text resources, and two colors. The first color comes
 * from the configured ApplicationColor, and the last color is a fixed value.
 */
using System.Reflection;

using AlvoVex.GoldenPortal.Web.UI;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{	
	/// <summary>
	/// Summary description for ResourceHttpHandler.
	/// </summary>
	public class ResourceHttpHandler : ResourceHttpHandlerBase
	{

		#region Methods

		protected override Assembly GetApplicationAssembly()
		{
			return Assembly.GetExecutingAssembly();
		}

		protected override string GetApplicationImageResourcePath()
		{
			return "AlvoVex.Apps.Web.GoldenAccessManager.resources.images.";
		}

		protected override string GetApplicationTextResourcePath()
		{
			return "AlvoVex.Apps.Web.GoldenAccessManager.resources.";
		}

		protected override string GetFirstColor()
		{
			return Settings.Instance.ApplicationColor;
		}

		protected override string GetLastColor()
		{
			return "FFFFFF";
		}
		#endregion
	}
}
