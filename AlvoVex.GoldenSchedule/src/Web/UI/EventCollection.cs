using System.Collections;

namespace AlvoVex.GoldenSchedule.Web.UI
{
	/// <summary>
	/// Collection of Events.
	/// </summary>
	public class EventCollection : ArrayList
	{
		/// <summary>
		/// Creates an empty collection.
		/// </summary>
		public EventCollection()
		{

		}

		/// <summary>
		/// Copies the items of c in order. The items are not required to be Event instances.
		/// </summary>
		public EventCollection(ICollection c) : base(c)
		{

		}
	}
}
