/*
 * A plain data holder for one holiday: an id, a name, a date and a Repeat flag, each exposed
 * through a get/set property with no checks or change tracking.
 */
using System;

namespace AlvoVex.GoldenSchedule.Business
{
	/// <summary>
	/// Summary description for Holiday.
	/// </summary>
	public class Holiday
	{
		private int holidayId;
		private string holidayname;
		private DateTime holidaydate;
		private bool repeat;


		public int HolidayId
		{
			get{ return holidayId;}
			set{ holidayId= value;}
		}

		public string HolidayName
		{
			get{ return holidayname;}
			set{ holidayname = value;}
		}

		public DateTime HolidayDate
		{
			get{ return holidaydate;}
			set{ holidaydate= value;}
		}
		
		public bool Repeat
		{
			get{ return repeat;}
			set{ repeat = value;}
		}

		public Holiday()
		{
			
		}
	}
}
