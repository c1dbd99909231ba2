/*
 * A begin and end date pair, used as the window for loading events and computing occurrences. The
 * parameterless form leaves both at DateTime.MinValue, and nothing checks their order.
 */
using System;

namespace AlvoVex.GoldenSchedule.Business
{

	public class TimeInterval
	{
		private DateTime objInitialDate;
		private DateTime objEndDate;

		public TimeInterval()
		{
			this.objInitialDate = new DateTime();
			this.objEndDate = new DateTime();
		}

		public TimeInterval(DateTime objInitialDate, DateTime objEndDate)
		{
			this.objInitialDate = objInitialDate;
			this.objEndDate = objEndDate;
		}

		public DateTime InitialDate
		{
			set { this.objInitialDate = value; }
			get { return this.objInitialDate; }
		}

		public DateTime EndDate
		{
			set { this.objEndDate = value; }
			get { return this.objEndDate; }
		}
	}
}
