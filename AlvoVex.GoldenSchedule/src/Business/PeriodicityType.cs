namespace AlvoVex.GoldenSchedule.Business
{
	/// <summary>
	/// Information about how the events is going to be repeated.
	/// </summary>
	public enum PeriodicityType
	{
		/// <summary>
		/// The Event is going to be repeated annually.
		/// </summary>
		Annual,
		/// <summary>
		/// The Event is going to be repeated monthly.
		/// </summary>
		Monthly,
		/// <summary>
		/// The Event is going to be repeated weekly.
		/// </summary>
		Weekly,
		/// <summary>
		/// The Event is going to be repeated daily.
		/// </summary>
		Daily,
		/// <summary>
		/// The Event is just going to be occurred once.
		/// </summary>
		NonPeriodic
	}
}
