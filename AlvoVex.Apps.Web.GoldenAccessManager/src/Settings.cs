/*
 * Reads the GoldenAccessManager configuration section once and exposes the application color and
 * two result-count limits, using built-in defaults for any missing key. The instance is created on
 * first access to Instance and reused afterwards.
 */
using System;
using System.Configuration;
using System.Collections;

using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	public class Settings
	{
		#region constance
		public static string		SECTION_NAME = "GoldenAccessManager";
		private const string		DEFAULT_APP_COLOR = "402010";
		private const long			DEFAULT_MAX_RESULT = 12;
		private const long			DEFAULT_MAX_DELEGATE_RESULT = 5;
		#endregion

		private static Settings		objUniqueInstance = null;
		private string				sApplicationColor;
		private long				lMaxResultCount;
		private long				lMaxDelegateResultCount;

		#region constructor
		private Settings()
		{	
			// GetConfig returns the section as an IDictionary, and each key below is optional. A
			// count that is present must parse as Int64, or construction throws.
			IDictionary objConfigData = (IDictionary) System.Configuration.ConfigurationSettings.GetConfig(SECTION_NAME);
			object objSetting;

			objSetting = objConfigData["ApplicationColor"];
			this.sApplicationColor = (objSetting != null) ? objSetting.ToString() : DEFAULT_APP_COLOR;
			objSetting = objConfigData["MaxResultCount"];
			// For example, an absent MaxResultCount gives 12, and "20" gives 20.
			this.lMaxResultCount = (objSetting != null) ? Int64.Parse(objSetting.ToString()) : DEFAULT_MAX_RESULT;

			objSetting = objConfigData["MaxDelegateResultCount"];
			this.lMaxDelegateResultCount = (objSetting != null) ? Int64.Parse(objSetting.ToString()) : DEFAULT_MAX_DELEGATE_RESULT;
		}
		#endregion

		#region properties

		public static Settings Instance
		{
			get 
			{
				if (objUniqueInstance == null)
				{
					objUniqueInstance = new Settings();
				}
				return objUniqueInstance;
			}
		}

		public string ApplicationColor
		{
			get{ return sApplicationColor;}
		}

		public long MaxResultCount
		{
			get{ return lMaxResultCount;}
		}

		public long MaxDelegateResultCount
		{
			get{ return lMaxDelegateResultCount;}
		}

		#endregion
	}
}
