namespace AlvoVex.GoldenSchedule.Business
{
	/// <summary>
	/// The status of a Event in relation of time.
	/// </summary>
	public enum EventStatus
	{
		/// <summary>
		/// The Event is running in the current date and time.
		/// </summary>
		InProgress,
		/// <summary>
		/// The Event is finished in the current date and time.
		/// </summary>
		Finished
	}
}
