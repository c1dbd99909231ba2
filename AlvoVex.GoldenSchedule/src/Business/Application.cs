/*
 * Connects the schedule to the portal and serves the logged user's events. Authenticate only
 * records the login, and that login scopes later queries and owns new events. Each data method
 * creates its data access in a using block and loads the user's events through EventGenerator.
 * Write methods change those events and call Update while the data access is still open.
 * GetOccurrences flattens the occurrences into a DataSet for display.
 */
using System;
using System.Data;

using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Connected;
using AlvoVex.GoldenSchedule.DataAccess;

namespace AlvoVex.GoldenSchedule.Business
{
	/// <summary>
	/// The schedule as the portal connects it: the logged user's events and their occurrences.
	/// Each call opens the data access chosen by the Provider setting and closes it again.
	/// </summary>
	public class Application : IConnectedApplication
	{
		/// <summary>
		/// Empty until Authenticate runs, so earlier queries use an empty owner.
		/// </summary>
		private string sUserName = "";
		private string sSessionId = "";

		public Application()
		{
		}

		#region IConnectedApplication Members

		public string Name
		{
			// Uses GetType, so a subclass reports its own full name.
			get { return this.GetType().FullName; }
		}

		public bool Authenticate(User objUser, string sClientIP)
		{
			// No password or client IP check is made here; every call returns true.
			this.sUserName = objUser.Login;
			return true;
		}

		public string SessionId
		{
			get { return this.sSessionId; }
			set { this.sSessionId = value; }
		}

		public bool Logout()
		{
			// Nothing is held open between calls, so there is nothing to release.
			return true;
		}

		#endregion

		/// <summary>
		/// The login of the user; it owns the events.
		/// </summary>
		public string UserName
		{
			get { return this.sUserName; }
		}

		/// <summary>
		/// The occurrences from objInitialDate to objFinalDate as the table "event".
		/// </summary>
		public DataSet GetOccurrences(DateTime objInitialDate, DateTime objFinalDate)
		{
			DataTable objTable = new DataTable("event");
			objTable.Columns.Add("Title", typeof(string));
			objTable.Columns.Add("ForeColor", typeof(string));
			objTable.Columns.Add("BackColor", typeof(string));
			objTable.Columns.Add("Description", typeof(string));
			objTable.Columns.Add("StartDate", typeof(DateTime));
			objTable.Columns.Add("EndDate", typeof(DateTime));
			// The value array below must follow this column order: Name goes to Title and
			// BeginDate goes to StartDate.
			objTable.Columns.Add("Id", typeof(int));

			using (IGoldenScheduleDataAccess objDataAccess = DataAccessFactory.CreateDataAccess())
			{
				// Only this user's events within the requested interval are read. The table is
				// filled before the data access is disposed.
				Events objEvents = new EventGenerator().GetEvents(new TimeInterval(objInitialDate, objFinalDate), this.sUserName, objDataAccess);

				foreach (Occurrence objOccurrence in objEvents.GetOccurrences())
				{
					// A repeating event gives one row per day it occurs, and each of those rows
					// carries the event's Id.
					objTable.Rows.Add(new object[] { objOccurrence.Name, objOccurrence.Forecolor, objOccurrence.Backcolor, objOccurrence.Description, objOccurrence.BeginDate, objOccurrence.EndDate, objOccurrence.Id });
				}
			}

			DataSet objDataSet = new DataSet("goldenschedule");
			objDataSet.Tables.Add(objTable);
			return objDataSet;
		}

		public Event GetEvent(int iId)
		{
			using (IGoldenScheduleDataAccess objDataAccess = DataAccessFactory.CreateDataAccess())
			{
				// The event is picked by id among those loaded for the logged user. It is returned
				// after the data access has been disposed.
				return this.GetEvents(objDataAccess)[iId];
			}
		}

		public void AddEvent(string sName, string sDescription, string sRemark, DateTime objBeginDate, bool bIsEndLess, DateTime objEndDate, TimeSpan objTime, double dHourDuration, int iRepeatEvery, PeriodicityType ePeriodicity, MonthStruct objMonths, DayOfWeekOrder objDayOfWeekOrder, DayOfWeek objDayOfWeek, int iDay, string sForeColor, string sBackColor)
		{
			using (IGoldenScheduleDataAccess objDataAccess = DataAccessFactory.CreateDataAccess())
			{
				Events objEvents = this.GetEvents(objDataAccess);
				Event objEvent = new Event();
				// Ownership comes from the logged login, not from a parameter.
				objEvent.Owner = this.sUserName;
				SetEvent(objEvent, sName, sDescription, sRemark, objBeginDate, bIsEndLess, objEndDate, objTime, dHourDuration, iRepeatEvery, ePeriodicity, objMonths, objDayOfWeekOrder, objDayOfWeek, iDay, sForeColor, sBackColor);
				objEvents.AddNewEvent(objEvent);
				// Update writes through objDataAccess, so it must run before the using block
				// disposes it.
				objEvents.Update();
			}
		}

		public void UpdateEvent(int iId, string sName, string sDescription, string sRemark, DateTime objBeginDate, bool bIsEndLess, DateTime objEndDate, TimeSpan objTime, double dHourDuration, int iRepeatEvery, PeriodicityType ePeriodicity, MonthStruct objMonths, DayOfWeekOrder objDayOfWeekOrder, DayOfWeek objDayOfWeek, int iDay, string sForeColor, string sBackColor)
		{
			using (IGoldenScheduleDataAccess objDataAccess = DataAccessFactory.CreateDataAccess())
			{
				Events objEvents = this.GetEvents(objDataAccess);
				// Changes the loaded event in place; Update then stores it.
				SetEvent(objEvents[iId], sName, sDescription, sRemark, objBeginDate, bIsEndLess, objEndDate, objTime, dHourDuration, iRepeatEvery, ePeriodicity, objMonths, objDayOfWeekOrder, objDayOfWeek, iDay, sForeColor, sBackColor);
				objEvents.Update();
			}
		}

		public void RemoveEvent(int iId)
		{
			using (IGoldenScheduleDataAccess objDataAccess = DataAccessFactory.CreateDataAccess())
			{
				Events objEvents = this.GetEvents(objDataAccess);
				objEvents.Remove(iId);
				objEvents.Update();
			}
		}

		/// <summary>
		/// The owner's events whose text holds sText, keyed by the column "id".
		/// </summary>
		public DataSet Search(string sText, string sOwner)
		{
			using (IGoldenScheduleDataAccess objDataAccess = DataAccessFactory.CreateDataAccess())
			{
				// Unlike the other methods, the owner here comes from sOwner rather than from the
				// logged login.
				return objDataAccess.GetEvents(sText, sOwner);
			}
		}

		/// <summary>
		/// All the user's events, whatever their dates.
		/// </summary>
		private Events GetEvents(IGoldenScheduleDataAccess objDataAccess)
		{
			// The interval from MinValue to MaxValue covers any event date, so edits and lookups
			// reach events outside any displayed range.
			return new EventGenerator().GetEvents(new TimeInterval(DateTime.MinValue, DateTime.MaxValue), this.sUserName, objDataAccess);
		}

		private static void SetEvent(Event objEvent, string sName, string sDescription, string sRemark, DateTime objBeginDate, bool bIsEndLess, DateTime objEndDate, TimeSpan objTime, double dHourDuration, int iRepeatEvery, PeriodicityType ePeriodicity, MonthStruct objMonths, DayOfWeekOrder objDayOfWeekOrder, DayOfWeek objDayOfWeek, int iDay, string sForeColor, string sBackColor)
		{
			objEvent.Name = sName;
			objEvent.Description = sDescription;
			objEvent.Remark = sRemark;
			objEvent.BeginDate = objBeginDate;
			objEvent.IsEndLess = bIsEndLess;
			// An endless event stores MinValue as its end. The strategies then take MaxValue as
			// the last day.
			objEvent.EndDate = bIsEndLess ? DateTime.MinValue : objEndDate;
			objEvent.Time = objTime;
			objEvent.HourDuration = dHourDuration;
			// Stored as given. The strategies treat a value below 1 as 1, so 0 repeats every
			// period.
			objEvent.RepeatEvery = iRepeatEvery;
			objEvent.PeriodicityType = ePeriodicity;
			objEvent.Months = objMonths;
			objEvent.DayOfWeekOrder = objDayOfWeekOrder;
			objEvent.DayOfWeek = objDayOfWeek;
			objEvent.Day = iDay;
			objEvent.ForeColor = sForeColor;
			objEvent.BackColor = sBackColor;
		}
	}
}
