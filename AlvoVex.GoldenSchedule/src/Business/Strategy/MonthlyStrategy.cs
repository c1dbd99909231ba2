using System;

namespace AlvoVex.GoldenSchedule.Business.Strategy
{
	/// <summary>
	/// Every RepeatEvery months from the month of BeginDate, on the day number or on the ordered
	/// weekdays. A month without the day number (day 31 in April) has no occurrence.
	/// </summary>
	public class MonthlyStrategy : BaseStrategy
	{
		protected override bool OccursOn(Event objEvent, DateTime objDay)
		{
			int iMonths = (objDay.Year - objEvent.BeginDate.Year) * 12 + objDay.Month - objEvent.BeginDate.Month;
			return IsRepeated(objEvent, iMonths) && IsSchemeDay(objEvent, objDay);
		}
	}
}
