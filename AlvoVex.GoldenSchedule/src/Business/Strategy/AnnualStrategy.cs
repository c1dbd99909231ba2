using System;

namespace AlvoVex.GoldenSchedule.Business.Strategy
{
	/// <summary>
	/// Every RepeatEvery years from the year of BeginDate, in the selected months, on the day
	/// number or on the ordered weekdays.
	/// </summary>
	public class AnnualStrategy : BaseStrategy
	{
		protected override bool OccursOn(Event objEvent, DateTime objDay)
		{
			bool bMonth = (objEvent.Months.IntValue() >> (objDay.Month - 1) & 1) == 1;
			return bMonth && IsRepeated(objEvent, objDay.Year - objEvent.BeginDate.Year) && IsSchemeDay(objEvent, objDay);
		}
	}
}
