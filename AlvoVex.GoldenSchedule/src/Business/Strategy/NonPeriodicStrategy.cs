using System;

namespace AlvoVex.GoldenSchedule.Business.Strategy
{
	/// <summary>
	/// A single occurrence on BeginDate; EndDate plays no part.
	/// </summary>
	public class NonPeriodicStrategy : BaseStrategy
	{
		protected override DateTime GetLastDay(Event objEvent)
		{
			return objEvent.BeginDate.Date;
		}

		protected override bool OccursOn(Event objEvent, DateTime objDay)
		{
			return true;
		}
	}
}
