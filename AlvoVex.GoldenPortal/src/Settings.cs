using System;
using System.Collections;
using System.Configuration;

namespace AlvoVex.GoldenPortal
{
	/// <summary>
	/// The portal's settings, from the "GoldenPortal" section of web.config.
	/// </summary>
	public class Settings
	{
		public static string SECTION_NAME = "GoldenPortal";
		private const string DEFAULT_GOLDEN_ACCESS_DB_NAME = "GoldenAccess";
		private const string DEFAULT_APPLICATION_CATALOG = "App_Data/applications.xml";

		private string sGoldenAccessDBName;
		private string sApplicationCatalog;

		public Settings()
		{
			IDictionary objConfigData = (IDictionary) ConfigurationSettings.GetConfig(SECTION_NAME);
			object objSetting = (objConfigData != null) ? objConfigData["GoldenAccessDBName"] : null;
			this.sGoldenAccessDBName = (objSetting != null) ? objSetting.ToString() : DEFAULT_GOLDEN_ACCESS_DB_NAME;
			objSetting = (objConfigData != null) ? objConfigData["ApplicationCatalog"] : null;
			this.sApplicationCatalog = (objSetting != null) ? objSetting.ToString() : DEFAULT_APPLICATION_CATALOG;
		}

		/// <summary>
		/// Nome do DataAccess do GoldenAccess onde os usuários são autenticados
		/// </summary>
		public string GoldenAccessDBName
		{
			get{return sGoldenAccessDBName;}
		}

		/// <summary>
		/// Arquivo do catálogo de aplicações, relativo à pasta do site
		/// </summary>
		public string ApplicationCatalog
		{
			get{return sApplicationCatalog;}
		}
	}
}
