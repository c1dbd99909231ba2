namespace AlvoVex.GoldenSchedule.Business
{
	/// <summary>
	/// Provides the ability to update objects.
	/// </summary>
	public interface IUpdatable
	{
		/// <summary>
		/// Specifies the method that updates objects.
		/// </summary>
		void Update();
	}
}
