using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace AlvoVex.GoldenPortal.Applications
{
	/// <summary>
	/// The applications that the portal knows, read from the catalog file that ships with the site:
	/// one &lt;application id="" name="" title="" url="" image="" region=""/&gt; per application.
	/// </summary>
	public class ApplicationCatalog
	{
		/// <summary>
		/// The catalog's entries (XmlElement) whose ids are among the given ones, in catalog order.
		/// </summary>
		public static ArrayList GetApplications(string sCatalogFile, ICollection objIds)
		{
			ArrayList objIdList = new ArrayList();
			foreach (object objId in objIds)
			{
				objIdList.Add(Convert.ToString(objId));
			}
			string sPath = Path.IsPathRooted(sCatalogFile) ? sCatalogFile : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sCatalogFile);
			XmlDocument objCatalog = new XmlDocument();
			objCatalog.Load(sPath);
			ArrayList objApplications = new ArrayList();
			foreach (XmlElement objApplication in objCatalog.DocumentElement.SelectNodes("application"))
			{
				if (objIdList.Contains(objApplication.GetAttribute("id")))
				{
					objApplications.Add(objApplication);
				}
			}
			return objApplications;
		}
	}
}
