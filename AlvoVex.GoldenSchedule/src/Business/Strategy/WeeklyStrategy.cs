using System;

namespace AlvoVex.GoldenSchedule.Business.Strategy
{
	/// <summary>
	/// The selected weekdays of every RepeatEvery weeks, weeks running Sunday to Saturday and
	/// counted from the week of BeginDate.
	/// </summary>
	public class WeeklyStrategy : BaseStrategy
	{
		protected override bool OccursOn(Event objEvent, DateTime objDay)
		{
			DateTime objFirstWeek = objEvent.BeginDate.Date.AddDays(-(int)objEvent.BeginDate.DayOfWeek);
			return IsWeekDay(objEvent, objDay) && IsRepeated(objEvent, (objDay - objFirstWeek).Days / 7);
		}
	}
}
