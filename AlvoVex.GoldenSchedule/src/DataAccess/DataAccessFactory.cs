/*
 * Picks the data access implementation from GoldenScheduleSettings.Provider and creates a new
 * instance on each call.
 */
namespace AlvoVex.GoldenSchedule.DataAccess
{
	/// <summary>
	/// Summary description for DataAccessFactory.
	/// </summary>
	public class DataAccessFactory
	{
		static DataAccessFactory()
		{
			   
		}

		public static IGoldenScheduleDataAccess CreateDataAccess()
		{
			switch(GoldenScheduleSettings.Provider)
			{
				case "MySQLByteFX":
					return new MySqlDataAccess();
				case "LightBase":
					return new LightBaseDataAccess();
				default:
					// Any other provider name yields null.
					return null;
			}
		}
	}
}
