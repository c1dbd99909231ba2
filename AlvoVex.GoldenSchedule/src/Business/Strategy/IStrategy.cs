namespace AlvoVex.GoldenSchedule.Business.Strategy
{
	/// <summary>
	/// Specifies the method that returns occurrences of an event in an date given interval.
	/// </summary>
	public interface IStrategy
	{
		/// <summary>
		/// Specifies the method that returns occurrences of an event in an date given interval.
		/// </summary>
		/// <param name="objEvent"></param>
		/// <param name="objBuffer"></param>
		/// <returns></returns>
		Occurrences GetOccurrences(Event objEvent, TimeInterval objBuffer);
	}
}
