/*
 * Exposes four string settings from the GoldenTasksSettings configuration section, which is read
 * into a shared dictionary the first time the class is used.
 */
#region

using System.Collections;
using System.Configuration;

#endregion

namespace AlvoVex.GoldenTasks
{
	/// <summary>
	/// GoldenTasks settings
	/// </summary>
	public class GoldenTasksSettings
	{
		private static IDictionary objGoldenTasksSettings;

		static GoldenTasksSettings()
		{
			// Runs once, before any property is read, and every property looks up its key in this
			// same dictionary.
			objGoldenTasksSettings = (IDictionary) ConfigurationSettings.GetConfig("GoldenTasksSettings");
		}

		public static string ConnectionString
		{
			get { return (string) objGoldenTasksSettings["ConnectionString"]; }
		}

		public static string Provider
		{
			get { return (string) objGoldenTasksSettings["Provider"]; }
		}

		public static string UserDBName
		{
			get { return (string) objGoldenTasksSettings["UserDBName"]; }
		}

		public static string ApplicationColor
		{
			get { return (string) objGoldenTasksSettings["ApplicationColor"]; }
		}
	}
}
