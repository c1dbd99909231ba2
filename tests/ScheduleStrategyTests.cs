using System;
using System.Linq;
using AlvoVex.GoldenSchedule.Business;
using AlvoVex.GoldenSchedule.Business.Strategy;
using Xunit;
using DayOfWeek = AlvoVex.GoldenSchedule.Business.DayOfWeek;

namespace AlvoVex.Tests
{
	public class ScheduleStrategyTests
	{
		// Days on which the event occurs from dFrom to dTo, as "MM-dd".
		private static string[] Days(Event objEvent, DateTime dFrom, DateTime dTo)
		{
			objEvent.Strategy = StrategyResolver.GetInstance().GetStrategy(objEvent);
			objEvent.Buffer = new TimeInterval(dFrom, dTo);
			return objEvent.GetOccurrences().Cast<Occurrence>().Select(o => o.BeginDate.ToString("MM-dd")).ToArray();
		}

		private static Event New(PeriodicityType ePeriodicity, DateTime dBegin, int iRepeatEvery)
		{
			Event objEvent = new Event();
			objEvent.PeriodicityType = ePeriodicity;
			objEvent.BeginDate = dBegin;
			objEvent.IsEndLess = true;
			objEvent.RepeatEvery = iRepeatEvery;
			objEvent.Time = new TimeSpan(9, 0, 0);
			objEvent.HourDuration = 1.5;
			return objEvent;
		}

		[Fact]
		public void DailyRepeatsEveryNDaysUntilItsEndDate()
		{
			Event objEvent = New(PeriodicityType.Daily, new DateTime(2026, 3, 1), 3);
			objEvent.IsEndLess = false;
			objEvent.EndDate = new DateTime(2026, 3, 10);
			Assert.Equal(new[] { "03-01", "03-04", "03-07", "03-10" }, Days(objEvent, new DateTime(2026, 2, 1), new DateTime(2026, 4, 1)));

			Occurrence objFirst = (Occurrence)objEvent.GetOccurrences()[0];
			Assert.Equal(new DateTime(2026, 3, 1, 10, 30, 0), objFirst.EndDate);
		}

		[Fact]
		public void BufferEdgesAreWholeDaysIncluded()
		{
			Event objEvent = New(PeriodicityType.Daily, new DateTime(2026, 3, 1), 1);
			Assert.Equal(new[] { "03-05", "03-06" }, Days(objEvent, new DateTime(2026, 3, 5), new DateTime(2026, 3, 6)));
			Assert.Empty(Days(New(PeriodicityType.NonPeriodic, new DateTime(2026, 3, 4), 0), new DateTime(2026, 3, 5), new DateTime(2026, 3, 6)));
		}

		[Fact]
		public void WeeklyTakesTheChosenWeekdaysOfEveryNthWeek()
		{
			Event objEvent = New(PeriodicityType.Weekly, new DateTime(2026, 3, 3), 2);
			objEvent.DayOfWeek = new DayOfWeek("monday,thursday");
			Assert.Equal(new[] { "03-05", "03-16", "03-19", "03-30" }, Days(objEvent, new DateTime(2026, 3, 1), new DateTime(2026, 3, 31)));
		}

		[Fact]
		public void MonthlyOnDay31SkipsShorterMonthsAndOnLastFridayFindsIt()
		{
			Event objEvent = New(PeriodicityType.Monthly, new DateTime(2026, 1, 1), 1);
			objEvent.Day = 31;
			Assert.Equal(new[] { "01-31", "03-31", "05-31" }, Days(objEvent, new DateTime(2026, 1, 1), new DateTime(2026, 6, 30)));

			objEvent.DayOfWeekOrder = new DayOfWeekOrder("last");
			objEvent.DayOfWeek = new DayOfWeek("friday");
			Assert.Equal(new[] { "01-30", "02-27", "03-27" }, Days(objEvent, new DateTime(2026, 1, 1), new DateTime(2026, 3, 31)));
		}

		[Fact]
		public void AnnualTakesTheChosenMonthsOfEveryNthYear()
		{
			Event objEvent = New(PeriodicityType.Annual, new DateTime(2026, 1, 1), 2);
			objEvent.Months = new MonthStruct("march,november");
			objEvent.DayOfWeekOrder = new DayOfWeekOrder("second");
			objEvent.DayOfWeek = new DayOfWeek("tuesday");
			string[] sDays = Days(objEvent, new DateTime(2026, 1, 1), new DateTime(2028, 12, 31));
			Assert.Equal(new[] { "03-10", "11-10", "03-14", "11-14" }, sDays);
		}
	}
}
