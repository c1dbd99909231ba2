using System;
using System.IO;
using System.Configuration;	

namespace AlvoVex.GoldenNews
{
	/// <summary>
	/// Class that defines GoldenNews configuration settings.
	/// </summary>
	public class Settings
	{
		/// <summary>
		/// Name of the configuration section Util.GetSettings reads.
		/// </summary>
		public static string SECTION_NAME = "GoldenNewsSettings";

		public const string DEFAULT_NEWS_EXTENTNAME = "news";
		public const string DEFAULT_IMAGES_EXTENTNAME = "images";
		public const string DEFAULT_CONTEXTS_EXTENTNAME = "news_context";
		public const string DEFAULT_NEWS_SORT_FIELD = "isheadline";

		/// <summary>
		/// Created without locking; two threads on first access may each build one.
		/// </summary>
		private static Settings objUniqueInstance;
		/// <summary>
		/// Set by any of the string setters, so one configured value marks the whole object as
		/// loaded.
		/// </summary>
		private bool bIsInitialized = false;
		private string sDataAccessAssemblyName = "";
		private string sAccessRulesAssemblyName = "";
		private string sAccessRulesClassName = "";
		private bool bPublishingInterval;
		private string sNewsExtentName;
		private string sImagesExtentName;
		/// <summary>
		/// Fields holding plug-in names start as empty strings, which the access rules factory
		/// treats as use the default.
		/// </summary>
		public string sContextsExtentName;
		private string sConnectionString;
		private string sIDataAccessClassName;
		private string sApplicationColor;
		private long lMaxUploadSize;
		private string newsSortField;
		private string imagesPath;
		private string tempDirPath;

		/// <summary>
		/// Class construct.
		/// </summary>
		private Settings()
		{
			bPublishingInterval = false;
			NewsExtentName = DEFAULT_NEWS_EXTENTNAME;
			ImagesExtentName = DEFAULT_IMAGES_EXTENTNAME;
			ContextsExtentName = DEFAULT_CONTEXTS_EXTENTNAME;
		}

		/// <summary>
		/// Return an unique instance of the GoldenNews Settings.
		/// </summary>
		public static Settings Instance
		{
			get 
			{
				if (objUniqueInstance == null)
					objUniqueInstance = new Settings();
				return objUniqueInstance;
			}
		}

		/// <summary>
		/// Verify if parameters were correctly loaded from the configuration file. 
		/// </summary>
		public bool IsInitialized
		{
			get {return bIsInitialized;}
		}

		#region string properties

		/// <summary>
		/// Get and set the connection string of DataAccess NewsProvider.
		/// </summary>
		public string ConnectionString
		{
			get {return sConnectionString;}
			set
			{
				bIsInitialized = true;
				sConnectionString = value;
			}
		}

		/// <summary>
		/// Get and set the class name of DataAccess NewsProvider.
		/// </summary>
		public string IDataAccessClassName
		{
			get {return sIDataAccessClassName;}
			set
			{
				bIsInitialized = true;
				sIDataAccessClassName = value;
			}
		}

		/// <summary>
		/// Get and set the application color.
		/// </summary>
		public string ApplicationColor
		{
			get {return sApplicationColor;}
			set
			{
				bIsInitialized = true;
				sApplicationColor = value;
			}
		}
		#endregion

		#region long properties

		/// <summary>
		/// Get and set the upload size of GoldenView.
		/// </summary>
		public long MaxUploadSize
		{
			get {return lMaxUploadSize;}
			set
			{
				lMaxUploadSize = value;
			}
		}

		#endregion

		#region assembly and boolean properties

		/// <summary>
		/// Get and set the Assembly name of DataAccess.
		/// </summary>
		public string IDataAccessAssemblyName
		{
			get {return sDataAccessAssemblyName;}
			set
			{
				bIsInitialized = true;
				sDataAccessAssemblyName = value;
			}
		}

		/// <summary>
		/// Get and set the Assembly name of AccessRules.
		/// </summary>
		public string AccessRulesAssemblyName
		{
			get {return sAccessRulesAssemblyName;}
			set
			{
				bIsInitialized = true;
				sAccessRulesAssemblyName = value;
			}
		}

		/// <summary>
		/// Get and set the class name of AccessRules.
		/// </summary>
		public string AccessRulesClassName
		{
			get {return sAccessRulesClassName;}
			set
			{
				bIsInitialized = true;
				sAccessRulesClassName = value;
			}
		}

		/// <summary>
		/// Get and set the publishing interval property of GoldenView.
		/// </summary>
		public bool PublishingInterval
		{
			get {return bPublishingInterval;}
			set {bPublishingInterval = value;}
		}
		
		#endregion

		#region string properties
		/// <summary>
		/// Method that return the news table name.
		/// </summary>
		public string NewsExtentName 
		{
			get {return sNewsExtentName;}
			set {sNewsExtentName = value;}
		}

		/// <summary>
		/// Method that return the news images table name.
		/// </summary>
		public string ImagesExtentName 
		{
			get {return sImagesExtentName;}
			set {sImagesExtentName = value;}
		}

		/// <summary>
		/// Method that return the news context table name.
		/// </summary>
		public string ContextsExtentName 
		{
			get {return sContextsExtentName;}
			set {sContextsExtentName = value;}
		}

		/// <summary>
		/// Method that return the order field when retrieving a collection of news.
		/// </summary>
		public string NewsSortField 
		{
			get 
			{
				// Whitespace-only values also fall back to "isheadline".
				if (newsSortField == null || newsSortField.Trim() == string.Empty)
				{
					return DEFAULT_NEWS_SORT_FIELD;
				}
				else
				{
					return newsSortField;
				}
			}
			set {newsSortField = value;}
		}
		#endregion

		#region Paths
		/// <summary>
		/// Method that return the root folder path where the images are saved.
		/// </summary>
		public string ImagesPath 
		{
			get 
			{
				// Checked on every read, so a folder removed after start-up is reported at the
				// next use.
				if (imagesPath == null || imagesPath == "")
					throw new ConfigurationException(
						string.Format("{0} precisa ser definido. ", "ImagesPath"));

				if (!Directory.Exists(imagesPath))
					throw new ConfigurationException(
						string.Format("{0} informado não existe: {1} ", 
						"ImagesPath", imagesPath));

				return imagesPath;
			}
			// Trim throws on null. A relative path is taken from the application's folder.
			set {imagesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value.Trim());}
		}

		/// <summary>
		/// Method that return the temporary folder path.
		/// </summary>
		public string TempDirPath 
		{
			get 
			{
				if (tempDirPath == null || tempDirPath == "")
					throw new ConfigurationException(
						string.Format("{0} precisa ser definido. ", "tempDirPath"));

				if (!Directory.Exists(tempDirPath))
					throw new ConfigurationException(
						string.Format("{0} informado não existe: {1} ", 
						"tempDirPath", tempDirPath));

				return tempDirPath;
			}
			set {tempDirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value.Trim());}
		}
		#endregion

	}
}
