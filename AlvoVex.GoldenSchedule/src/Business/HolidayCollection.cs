using System.Collections;

namespace AlvoVex.GoldenSchedule.Business
{
	/// <summary>
	/// Summary description for HolidayCollection.
	/// </summary>
	public class HolidayCollection : ArrayList 
	{
		/// <summary>
		/// Untyped list. Items are not checked to be Holiday.
		/// </summary>
		public HolidayCollection()
		{
		}
		
		public HolidayCollection(ICollection c) : base(c) 
		{
		}
	}
}
