/*
 * Keeps one schedule event's fields in memory, tied to the DataRow it was loaded from or will be
 * written to, and expands the event into dated occurrences through a strategy object.
 * EventGenerator builds events with the full constructor and attaches a strategy, while Events
 * gives new events a fresh row. Field setters raise a dirty flag, and Update copies every field
 * into the row only while that flag is set.
 */
using System;
using System.Collections;
using System.Data;
using AlvoVex.GoldenSchedule.Business.Strategy;

namespace AlvoVex.GoldenSchedule.Business
{
	/// <summary>
	/// Summary description for Event.
	/// </summary>
	public class Event : IUpdatable
	{
		private DataRow objEventDataRow;
		/// <summary>
		/// Starts true for events made with the parameterless constructor, so they are written on
		/// the first Update. The full constructor leaves it false, so a loaded row is rewritten
		/// only after a setter runs. The Strategy, Buffer and DataRow setters don't raise it.
		/// </summary>
		private bool bChanged;

		private IDictionary objAddFieldsValues;

		private int iId = 0;

		private string sName = "";
		private string sOwner = "";
		private string sDescription = "";
		private string sRemark = "";

		private DateTime objBeginDate;

		private bool bIsEndLess = false;
		/// <summary>
		/// MinValue means no end date: EventGenerator uses it for endless events, and
		/// PopulateDataRow stores it as DBNull.
		/// </summary>
		private DateTime objEndDate;

		private TimeSpan objTime;
		private double dHourDuration = 0.0;

		private int iRepeatEvery = 0;

		private PeriodicityType eTypePeriodicity;

		private MonthStruct objMonth;
		private DayOfWeekOrder objDayOfWeekOrder;
		private DayOfWeek objDayOfWeek;
		private int iDay = 0;

		private string sForeColor = "";
		private string sBackColor = "";

		private IStrategy objStrategy;

		private TimeInterval objBuffer;

		/// <summary>
		/// Creates an unsaved event with Id 0 and empty bit sets but no DataRow. A row must be
		/// assigned before Update, as Events.AddNewEvent does.
		/// </summary>
		public Event()
		{
			this.bChanged = true;
			this.iId = 0;
			this.objAddFieldsValues = new Hashtable();
			this.objDayOfWeek=new DayOfWeek();
			this.objDayOfWeekOrder=new DayOfWeekOrder();
			this.objBuffer = new TimeInterval();
			this.objMonth=new MonthStruct();
		}

		public Event(DataRow objEventDataRow, TimeInterval objBuffer, int iId, string sName, string sOwner, string sDescription, string sRemark, DateTime objBeginDate, bool bIsEndLess, DateTime objEndDate, TimeSpan objTime, double dHourDuration, int iRepeatEvery, PeriodicityType eTypePeriodicity, MonthStruct objMonth, DayOfWeekOrder objDayOfWeekOrder, DayOfWeek objDayOfWeek, int iDay, string sForecolor, string sBackcolor)
		{
			this.objEventDataRow = objEventDataRow;
			this.objBuffer = objBuffer;
			this.iId = iId;
			this.sName = sName;
			this.sOwner = sOwner;
			this.sDescription = sDescription;
			this.sRemark = sRemark;
			this.objBeginDate = objBeginDate;
			this.bIsEndLess = bIsEndLess;
			this.objEndDate = objEndDate;
			this.objTime = objTime;
			this.dHourDuration = dHourDuration;
			this.iRepeatEvery = iRepeatEvery;
			this.eTypePeriodicity = eTypePeriodicity;
			this.objMonth = objMonth;
			this.objDayOfWeekOrder = objDayOfWeekOrder;
			this.objDayOfWeek = objDayOfWeek;
			this.iDay = iDay;
			this.sForeColor = sForecolor;
			this.sBackColor = sBackcolor;

			this.objAddFieldsValues = new Hashtable();
		}

		public int Id
		{
			get { return this.iId; }
			set { this.iId = value; this.bChanged = true;}
		}

		public String Name
		{
			get { return this.sName; }
			set { this.sName = value; this.bChanged = true;}
		}

		public String Owner
		{
			get { return this.sOwner; }
			// Changing this value marks the event changed, so Update will write it.
			set { this.sOwner = value; this.bChanged = true;}
		}
	
		public String Description
		{
			get { return this.sDescription; }
			set { this.sDescription = value; this.bChanged = true;}
		}

		public String Remark
		{
			get { return this.sRemark; }
			set { this.sRemark = value; this.bChanged = true;}
		}

		public DateTime BeginDate
		{
			get { return this.objBeginDate; }
			set { this.objBeginDate = value; this.bChanged = true;}
		}

		public bool IsEndLess
		{
			get { return this.bIsEndLess; }
			set { this.bIsEndLess = value; this.bChanged = true;}
		}

		public DateTime EndDate
		{
			get { return this.objEndDate; }
			set { this.objEndDate = value; this.bChanged = true;}
		}

		public TimeSpan Time
		{
			get { return this.objTime; }
			set { this.objTime = value; this.bChanged = true;}
		}

		public double HourDuration
		{
			get { return this.dHourDuration; }
			set { this.dHourDuration = value; this.bChanged = true;}
		}

		public int RepeatEvery
		{
			get { return this.iRepeatEvery; }
			// Changing this value marks the event changed, so Update will write it.
			set { this.iRepeatEvery = value; this.bChanged = true;}
		}

		public PeriodicityType PeriodicityType
		{
			get { return this.eTypePeriodicity; }
			set { this.eTypePeriodicity = value; this.bChanged = true;}
		}

		public MonthStruct Months
		{
			get { return this.objMonth;}
			set { this.objMonth = value; this.bChanged = true;}
		}

		public DayOfWeekOrder DayOfWeekOrder
		{
			get { return this.objDayOfWeekOrder; }
			set { this.objDayOfWeekOrder = value; this.bChanged = true;}
		}

		public DayOfWeek DayOfWeek
		{
			get { return this.objDayOfWeek; }
			set { this.objDayOfWeek = value; this.bChanged = true;}
		}

		public int Day
		{
			get { return this.iDay; }
			set { this.iDay = value; this.bChanged = true;}
		}

		public string ForeColor
		{
			get { return this.sForeColor; }
			set { this.sForeColor = value; this.bChanged = true;}
		}

		public string BackColor
		{
			get { return this.sBackColor; }
			set { this.sBackColor = value; this.bChanged = true;}
		}

		/// <summary>
		/// Exposes the internal dictionary itself. Entries changed through it don't raise the dirty
		/// flag, and PopulateDataRow doesn't write them.
		/// </summary>
		public IDictionary AdditionalFieldsValues
		{
			get { return this.objAddFieldsValues; }
		}

		public IStrategy Strategy
		{
			set { this.objStrategy = value; }
			get { return this.objStrategy; }
		}

		public TimeInterval Buffer
		{
			set { this.objBuffer = value; }
			get { return this.objBuffer; }
		}

		/// <summary>
		/// Delegates entirely to the strategy, passing this event and its buffer. Strategy must be
		/// set first, or this throws NullReferenceException.
		/// </summary>
		public Occurrences GetOccurrences()
		{
			return this.objStrategy.GetOccurrences(this, this.objBuffer);
		}

		public DataRow DataRow
		{
			set { this.objEventDataRow = value; }
			get { return this.objEventDataRow; }
		}

		/// <summary>
		/// Because the flag is cleared after writing, a second call with no changes in between
		/// writes nothing.
		/// </summary>
		public void Update()
		{
			if(this.bChanged == true)
			{
				PopulateDataRow(this.objEventDataRow);
				this.bChanged = false;
			}
		}

		private void PopulateDataRow(DataRow objDataRow)
		{
			// Id 0 marks an event not yet stored, and the row gets -1 in id. For any other Id the
			// id column is left as it is, so the Id property itself is never copied to the row.
			if(this.iId == 0)
			{
				objDataRow["id"] = -1;
			}

			objDataRow["name"] = this.sName;
			objDataRow["owner"] = this.sOwner;
			objDataRow["description"] = this.sDescription;
			objDataRow["remark"] = this.sRemark;
			objDataRow["begindate"] = this.objBeginDate;
			objDataRow["is_endless"] = this.bIsEndLess;

			// Example: an endless event loaded by EventGenerator carries MinValue, so enddate goes
			// back as DBNull rather than the year 1.
			if(this.objEndDate.Equals(DateTime.MinValue) == true)
			{
				objDataRow["enddate"] = System.DBNull.Value;
			}
			else
			{
				objDataRow["enddate"] = this.objEndDate;
			}

			objDataRow["time"] = this.objTime;
			objDataRow["duration"] = this.dHourDuration;
			objDataRow["repeat_every"] = this.iRepeatEvery;
			// Uses EventGenerator's codes, e.g. Daily is stored as 1 and Annual as 4, matching
			// what CreateEvent reads back.
			objDataRow["periodicity"] = EventGenerator.GetPeriodicityIntValue(this.eTypePeriodicity);
			// Each bit set is stored as its packed integer, the same form its int constructor
			// takes when the row is read again.
			objDataRow["month"] = this.objMonth.IntValue();
			objDataRow["day_of_week_order"] = this.objDayOfWeekOrder.IntValue();
			objDataRow["day_of_week"] = this.objDayOfWeek.IntValue();
			objDataRow["day"] = this.iDay;
			objDataRow["forecolor"] = this.sForeColor;
			objDataRow["backcolor"] = this.sBackColor;
		}
	}
}
