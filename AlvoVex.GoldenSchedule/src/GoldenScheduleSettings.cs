/*
 * Loads the GoldenScheduleSettings configuration section once, in a static constructor, and serves
 * its string entries through static read-only properties. The same constructor then builds a list
 * of AdditionalField descriptors from the Fields element of an App.gs XML file found through the
 * ConfigurationFilePath entry. Each descriptor carries a name, a label and a runtime type, and the
 * list does not change after it is built.
 */
using System;
using System.IO;
using System.Xml;
using System.Configuration;
using System.Collections;

namespace AlvoVex.GoldenSchedule
{
	/// <summary>
	/// Summary description for AdditionalInfo.
	/// </summary>
	public class AdditionalField
	{
		#region Business Variable

		private string sName;
		private string sLabel;
		private Type objType;

		#endregion

		#region Constructor

		public AdditionalField(string sName , string sLabel, Type objType)
		{
			this.sName = sName;
			this.sLabel = sLabel;
			this.objType = objType;
		}
		
		#endregion

		#region Properties

		public string Name
		{
			get { return this.sName; }
		}

		public string Label
		{
			get { return this.sLabel; }
		}

		public Type Type
		{
			get { return this.objType; }
		}

		#endregion

	}

	/// <summary>
	/// Classe para manipular as configurações do arquivo web.config.
	/// </summary>
	public class GoldenScheduleSettings
	{
		#region Business Variables

		static private IDictionary	objGoldenScheduleSettings;
		static private IList		objAdditionalFields;

		#endregion
	
		#region Atribute Cosntructor

		static GoldenScheduleSettings()
		{
			// This must run before parsing, because ParseAdditionalFields reads
			// ConfigurationFilePath from this dictionary.
			GoldenScheduleSettings.objGoldenScheduleSettings = (IDictionary)System.Configuration.ConfigurationSettings.GetConfig("GoldenScheduleSettings");
			GoldenScheduleSettings.objAdditionalFields = GoldenScheduleSettings.ParseAdditionalFields();
		}
		#endregion

		#region Public Methods

		static private IList ParseAdditionalFields()
		{
			IList objAdditionalFields = new ArrayList();
			// The entry is joined to App.gs exactly as stored, so it needs a trailing separator: a
			// value of C:\cfg\ gives C:\cfg\App.gs.
			string sFilePath = (string)GoldenScheduleSettings.objGoldenScheduleSettings["ConfigurationFilePath"] + @"App.gs";

			// If the file is absent, the list stays empty instead of raising an error.
			if (File.Exists(sFilePath))
			{
				XmlDocument objDocument = new XmlDocument();
				// Loading does not fetch external DTDs or entities.
				objDocument.XmlResolver = null;
				objDocument.Load(sFilePath);

				foreach (XmlElement childNode in objDocument.DocumentElement["Fields"].SelectNodes("*"))
				{
					// Each child needs name, label and type attributes, or the Value access
					// throws. Type.GetType returns null for a name it can't resolve, so Type can
					// be null.
					AdditionalField objAdditionalInfo = new AdditionalField (childNode.Attributes["name"].Value, childNode.Attributes["label"].Value, System.Type.GetType(childNode.Attributes["type"].Value));
					objAdditionalFields.Add(objAdditionalInfo);
				}
			}

			return objAdditionalFields;
		}

		#endregion

		#region Properties

		static public string ConnectionString
		{
			get { return (string)GoldenScheduleSettings.objGoldenScheduleSettings["ConnectionString"]; }
		}

		static public string Provider
		{
			get { return (string)GoldenScheduleSettings.objGoldenScheduleSettings["Provider"]; }
		}
		
		static public Array AdditionalFields 
		{
			get 
			{
				// Each read returns a new array, so callers can't change the shared list through
				// it.
				object[] objAdditionalFieldsArray = new object[GoldenScheduleSettings.objAdditionalFields.Count];
				GoldenScheduleSettings.objAdditionalFields.CopyTo(objAdditionalFieldsArray,0);
				return objAdditionalFieldsArray;
			}
		}

		static public string MainPage
		{
			get { return (string)GoldenScheduleSettings.objGoldenScheduleSettings["MainPage"]; }
		}

		static public string UserDBName
		{
			get { return (string)GoldenScheduleSettings.objGoldenScheduleSettings["UserDBName"]; }
		}


		static public string ApplicationColor
		{
			get { return (string)GoldenScheduleSettings.objGoldenScheduleSettings["ApplicationColor"]; }
		}
		#endregion
	}
}
