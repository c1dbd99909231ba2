/*
 * Chooses the task store from the Provider setting; any value other than "LightBase" gives null.
 */
#region

using System;

#endregion

namespace AlvoVex.GoldenTasks.DataAccess
{
	public class DataAccessFactory
	{
		public static IDataAccess CreateDataAccess()
		{
			switch (GoldenTasksSettings.Provider)
			{
				case "LightBase":
					return new LightBaseDataAccess();
				default:
					return null;
			}
		}
	}
}
