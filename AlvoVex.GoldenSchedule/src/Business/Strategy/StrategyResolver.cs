namespace AlvoVex.GoldenSchedule.Business.Strategy
{
	/// <summary>
	/// Gives each event the strategy of its PeriodicityType. The strategies keep no state, so one
	/// instance of each is shared.
	/// </summary>
	public class StrategyResolver
	{
		private static StrategyResolver objInstance = new StrategyResolver();

		private IStrategy objNonPeriodic = new NonPeriodicStrategy();
		private IStrategy objDaily = new DailyStrategy();
		private IStrategy objWeekly = new WeeklyStrategy();
		private IStrategy objMonthly = new MonthlyStrategy();
		private IStrategy objAnnual = new AnnualStrategy();

		private StrategyResolver()
		{
		}

		public static StrategyResolver GetInstance()
		{
			return objInstance;
		}

		public IStrategy GetStrategy(Event objEvent)
		{
			switch(objEvent.PeriodicityType)
			{
				case PeriodicityType.Daily:
					return this.objDaily;
				case PeriodicityType.Weekly:
					return this.objWeekly;
				case PeriodicityType.Monthly:
					return this.objMonthly;
				case PeriodicityType.Annual:
					return this.objAnnual;
				default:
					return this.objNonPeriodic;
			}
		}
	}
}
