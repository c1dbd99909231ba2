/*
 * Fills the shared Settings singleton from the child elements of the GoldenNews configuration
 * section, and Util.GetSettings casts the returned object to Settings. Each known element name is
 * copied into the matching property, and any other element is ignored. Once the instance is marked
 * initialized, later calls return it unchanged without reading the XML again.
 */
using System.Xml;
using System.Xml.Schema;
using System.Configuration;

namespace AlvoVex.GoldenNews
{
	public class NewsConfigHandler : IConfigurationSectionHandler
	{
		public object Create(object parent, object configContext, XmlNode section)
		{
			Settings oSettings = Settings.Instance;

			// Only the setters for the connection string, the class and assembly names and the
			// application color set IsInitialized. A section holding only other elements is read
			// again on every call.
			if (!oSettings.IsInitialized) 
			{
				// Obtém configurações
				foreach (XmlNode node in section.ChildNodes) 
				{
					// The string switch is case-sensitive, so an element named "connectionstring"
					// is skipped.
					switch (node.Name) 
					{
						case "ConnectionString":
							oSettings.ConnectionString = node.InnerText;
							break;
						case "IDataAccessClassName":
							oSettings.IDataAccessClassName = node.InnerText;
							break;
						case "IDataAccessAssemblyName":
							oSettings.IDataAccessAssemblyName = node.InnerText;
							break;
						// An empty value here leaves the name empty, and AccessRulesFactory then
						// uses DefaultAccessRules.
						case "IAccessRulesAssemblyName":
							oSettings.AccessRulesAssemblyName = node.InnerText;
							break;
						case "IAccessRulesClassName":
							oSettings.AccessRulesClassName = node.InnerText;
							break;
						case "ApplicationColor":
							oSettings.ApplicationColor = node.InnerText;
							break;
						case "MaxUploadSize":
							// long.Parse throws on empty or non-numeric text, which stops the
							// whole section read.
							oSettings.MaxUploadSize = long.Parse(node.InnerText);
							break;
						case "PublishingInterval":
							oSettings.PublishingInterval = bool.Parse(node.InnerText);
							break;
						case "NewsExtentName": 
							// Empty text restores the default name. A missing element keeps the
							// default set by the constructor.
							if (node.InnerText == "")
								oSettings.NewsExtentName = Settings.DEFAULT_NEWS_EXTENTNAME;
							else
								oSettings.NewsExtentName = node.InnerText;
							break;
						case "ImagesExtentName": 
							if (node.InnerText == "")
								oSettings.ImagesExtentName = Settings.DEFAULT_IMAGES_EXTENTNAME;
							else
								oSettings.ImagesExtentName = node.InnerText;
							break;
						case "ContextsExtentName":
							if (node.InnerText == "")
								oSettings.ContextsExtentName = Settings.DEFAULT_CONTEXTS_EXTENTNAME;
							else
								oSettings.ContextsExtentName = node.InnerText;
							break;
						case "NewsSortField":
							if (node.InnerText == "")
								oSettings.NewsSortField = Settings.DEFAULT_NEWS_SORT_FIELD;
							else
								oSettings.NewsSortField = node.InnerText;
							break;
						case "ImagesPath":
							// Empty text is skipped because the setter joins the value to the
							// application base directory. For example, "img" becomes
							// BaseDirectory\img.
							if (node.InnerText != "") oSettings.ImagesPath = node.InnerText;
							break;
						case "TempDirPath":
							if (node.InnerText != "") oSettings.TempDirPath = node.InnerText;
							break;
					}
				}
			}
			return oSettings;
		}
	}
}
