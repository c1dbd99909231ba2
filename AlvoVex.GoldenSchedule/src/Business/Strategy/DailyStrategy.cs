using System;

namespace AlvoVex.GoldenSchedule.Business.Strategy
{
	/// <summary>
	/// Every RepeatEvery days from BeginDate.
	/// </summary>
	public class DailyStrategy : BaseStrategy
	{
		protected override bool OccursOn(Event objEvent, DateTime objDay)
		{
			return IsRepeated(objEvent, (objDay - objEvent.BeginDate.Date).Days);
		}
	}
}
