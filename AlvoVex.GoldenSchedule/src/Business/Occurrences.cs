/*
 * An ArrayList of occurrences. AddOccurrences appends another list's items in their order, keeping
 * duplicates and without sorting.
 */
using System.Collections;

namespace AlvoVex.GoldenSchedule.Business
{
	/// <summary>
	/// Summary description for Occurrences.
	/// </summary>
	public class Occurrences : ArrayList
	{
		public Occurrences()
		{
		}

		public Occurrences(ICollection c) : base(c)
		{
		}

		public void AddOccurrences(Occurrences objOccurrences)
		{
			IEnumerator objEnumerator = objOccurrences.GetEnumerator();

			while(objEnumerator.MoveNext() == true)
			{
				Add(objEnumerator.Current);
			}
		}
	}
}
