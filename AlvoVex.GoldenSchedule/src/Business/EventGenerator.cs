	/*
	 * Turns rows returned by the data access layer into Event objects for one owner and interval.
	 * GetEvents fetches a DataSet, and CreateEventList wraps its first table in an Events
	 * collection. CreateEvent then converts each row field by field, replacing DBNull text with
	 * empty strings, and asks StrategyResolver for the event's strategy. Event uses the
	 * periodicity mapping here through GetPeriodicityIntValue when writing rows back.
	 */
	using System;
using System.Data;

using AlvoVex.GoldenSchedule.DataAccess;

namespace AlvoVex.GoldenSchedule.Business
{
	/// <summary>
	/// Summary description for EventGenerator.
	/// </summary>
	public class EventGenerator
	{
		/// <summary>
		/// Stored periodicity codes; GetPeriodicityType and GetPeriodicityIntValue translate
		/// between these and PeriodicityType.
		/// </summary>
		private const int NON_PERIODIC_PERIODICITY = 0;
		private const int DAILY_PERIODICITY = 1;
		private const int WEEKLY_PERIODICITY = 2;
		private const int MONTHLY_PERIODICITY = 3;
		private const int ANNUAL_PERIODICITY = 4;

		public EventGenerator()
		{
		}

		public Events GetEvents(TimeInterval objBuffer, string sOwnerLogin, IGoldenScheduleDataAccess objDataAccess)
		{
			DataSet objDataSet = objDataAccess.GetEvents(objBuffer.InitialDate, objBuffer.EndDate, sOwnerLogin);
			return CreateEventList(objDataSet, objBuffer, objDataAccess);
		}

		private Events CreateEventList(DataSet objDataSet, TimeInterval objBuffer, IGoldenScheduleDataAccess objDataAccess)
		{
			// Only the first table is read. The Events collection keeps it, so new rows and
			// deletions land in the same table on Update.
			DataTable objEventTable = objDataSet.Tables[0];

			Events objEvents = new Events(objEventTable, objDataAccess);

			foreach(DataRow objDataRow in objEventTable.Rows)
			{
				objEvents.Add(CreateEvent(objDataRow, objBuffer));
			}

			return objEvents;
		}

		private Event CreateEvent(DataRow objDataRow, TimeInterval objBuffer)
		{	/* o campo "name" as vezes retorna como DBNull, nesse caso seta-se para "" */

			// is_endless decides whether enddate is read at all; for endless events that column is
			// ignored and MinValue is used.
			bool bIsEndLess = Convert(objDataRow["is_endless"]);

			DateTime objEndDate;

			if(bIsEndLess == true)
			{
				objEndDate = DateTime.MinValue;
			}
			else
			{
				// A non-endless row must hold a date here, because the cast throws
				// InvalidCastException on DBNull.
				objEndDate = (DateTime)objDataRow["enddate"];
			}

			int iId = (int)objDataRow["id"];

			string sName;
			string sOwner;
			string sDescription;
			string sRemark;

			if(objDataRow["name"] == System.DBNull.Value)
				sName = "";
			else
				sName = (string)objDataRow["name"];

			if(objDataRow["owner"] == System.DBNull.Value)
				sOwner = "";
			else
				sOwner = (string)objDataRow["owner"];

			if(objDataRow["description"] == System.DBNull.Value)
				sDescription = "";
			else
				sDescription = (string)objDataRow["description"];

			if(objDataRow["remark"] == System.DBNull.Value)
				sRemark = "";
			else
				sRemark = (string)objDataRow["remark"];

			DateTime objBeginDate = (DateTime)objDataRow["begindate"];

			TimeSpan objTime = (TimeSpan)objDataRow["time"];
			// Going through the text form accepts any numeric column type, e.g. a stored decimal
			// 1.5 parses back to 1.5. A DBNull becomes an empty string, and Parse throws
			// FormatException.
			double dDuration = Double.Parse(objDataRow["duration"] + "");
			
			int iRepeatEvery = System.Convert.ToInt32(objDataRow["repeat_every"]);

			int iPeriodicity = System.Convert.ToInt32(objDataRow["periodicity"]);
			int iMonth = System.Convert.ToInt32(objDataRow["month"]);
			int iDayOfWeekOrder = System.Convert.ToInt32(objDataRow["day_of_week_order"]);
			int iDayOfWeek = System.Convert.ToInt32(objDataRow["day_of_week"]);

			Event objEvent = new Event(objDataRow, objBuffer, iId, sName, sOwner, sDescription, sRemark, objBeginDate, bIsEndLess, objEndDate, objTime, dDuration, iRepeatEvery, this.GetPeriodicityType(iPeriodicity), new MonthStruct(iMonth), new DayOfWeekOrder(iDayOfWeekOrder), new DayOfWeek(iDayOfWeek), (int)objDataRow["day"], (string)objDataRow["forecolor"], (string)objDataRow["backcolor"]);
			// The resolver receives the finished event, so every field is set by the time the
			// strategy is chosen.
			objEvent.Strategy = Strategy.StrategyResolver.GetInstance().GetStrategy(objEvent);

			return objEvent;
		}

		/// <summary>
		/// Accepts a real bool or anything whose text is exactly "1". An integer 1 gives true,
		/// while 0, "true" or "yes" give false.
		/// </summary>
		private bool Convert(object objBooleanValue)
		{
			if(objBooleanValue is Boolean)
				return (bool)objBooleanValue;
			else
				return objBooleanValue.ToString().Equals("1");
		}

		private PeriodicityType GetPeriodicityType(int iPersistentValue)
		{
			switch(iPersistentValue)
			{
				case NON_PERIODIC_PERIODICITY:
					return PeriodicityType.NonPeriodic;
				case DAILY_PERIODICITY:
					return PeriodicityType.Daily;
				case WEEKLY_PERIODICITY:
					return PeriodicityType.Weekly;
				case MONTHLY_PERIODICITY:
					return PeriodicityType.Monthly;
				case ANNUAL_PERIODICITY:
					return PeriodicityType.Annual;
				// Unknown codes fall back to NonPeriodic, e.g. a stored 9 is read as NonPeriodic.
				default:
					return PeriodicityType.NonPeriodic;
			}
		}

		public static int GetPeriodicityIntValue(PeriodicityType objPeriodicityType)
		{
			switch(objPeriodicityType)
			{
				case PeriodicityType.NonPeriodic:
					return NON_PERIODIC_PERIODICITY;
				case PeriodicityType.Daily:
					return DAILY_PERIODICITY;
				case PeriodicityType.Weekly:
					return WEEKLY_PERIODICITY;
				case PeriodicityType.Monthly:
					return MONTHLY_PERIODICITY;
				case PeriodicityType.Annual:
					return ANNUAL_PERIODICITY;
				default:
					return NON_PERIODIC_PERIODICITY;
			}
		}
	}
}
