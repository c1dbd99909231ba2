using System;

namespace AlvoVex.GoldenSchedule.Business.Strategy
{
	/// <summary>
	/// Walks the days shared by the event and the buffer, from BeginDate to EndDate (or without end
	/// when IsEndLess), and makes one occurrence on each day the periodicity selects. Both ends of
	/// the buffer are whole days and are included.
	/// </summary>
	public abstract class BaseStrategy : IStrategy
	{
		public Occurrences GetOccurrences(Event objEvent, TimeInterval objBuffer)
		{
			Occurrences objOccurrences = new Occurrences();

			DateTime objDay = objEvent.BeginDate.Date;
			if (objBuffer.InitialDate.Date > objDay)
				objDay = objBuffer.InitialDate.Date;

			DateTime objLastDay = this.GetLastDay(objEvent);
			if (objBuffer.EndDate.Date < objLastDay)
				objLastDay = objBuffer.EndDate.Date;

			for (; objDay <= objLastDay; objDay = objDay.AddDays(1))
			{
				if (this.OccursOn(objEvent, objDay))
				{
					Occurrence objOccurrence = new Occurrence();
					objOccurrence.Id = objEvent.Id;
					objOccurrence.Name = objEvent.Name;
					objOccurrence.Description = objEvent.Description;
					objOccurrence.Forecolor = objEvent.ForeColor;
					objOccurrence.Backcolor = objEvent.BackColor;
					objOccurrence.BeginDate = objDay.Add(objEvent.Time);
					objOccurrence.EndDate = objOccurrence.BeginDate.AddHours(objEvent.HourDuration);
					objOccurrences.Add(objOccurrence);
				}

				if (objDay == DateTime.MaxValue.Date)
					break;
			}

			return objOccurrences;
		}

		protected virtual DateTime GetLastDay(Event objEvent)
		{
			return objEvent.IsEndLess ? DateTime.MaxValue.Date : objEvent.EndDate.Date;
		}

		/// <summary>
		/// True when objDay is one of the event's days. It is only asked for days from BeginDate on.
		/// </summary>
		protected abstract bool OccursOn(Event objEvent, DateTime objDay);

		/// <summary>
		/// RepeatEvery below 1 (an empty repeat box is stored as 0) repeats every time.
		/// </summary>
		protected static bool IsRepeated(Event objEvent, int iPeriodsSinceBegin)
		{
			int iRepeatEvery = objEvent.RepeatEvery < 1 ? 1 : objEvent.RepeatEvery;
			return iPeriodsSinceBegin % iRepeatEvery == 0;
		}

		/// <summary>
		/// The day scheme of monthly and annual events: the day number when no week order is set,
		/// else a selected weekday in a selected order (first to fourth, or last of the month).
		/// </summary>
		protected static bool IsSchemeDay(Event objEvent, DateTime objDay)
		{
			if (objEvent.DayOfWeekOrder.None)
				return objDay.Day == objEvent.Day;

			return IsWeekDay(objEvent, objDay) && (IsOrder(objEvent.DayOfWeekOrder, (objDay.Day - 1) / 7) || (objEvent.DayOfWeekOrder.Last && objDay.AddDays(7).Month != objDay.Month));
		}

		protected static bool IsWeekDay(Event objEvent, DateTime objDay)
		{
			return (objEvent.DayOfWeek.IntValue() >> (int)objDay.DayOfWeek & 1) == 1;
		}

		private static bool IsOrder(DayOfWeekOrder objOrder, int iIndex)
		{
			switch (iIndex)
			{
				case 0: return objOrder.First;
				case 1: return objOrder.Second;
				case 2: return objOrder.Third;
				case 3: return objOrder.Fourth;
				default: return false;
			}
		}
	}
}
