// Stand-in for the VBA library's Collection (absent COM library): the members the code calls.
using System;
using System.Collections;

namespace VBA
{
	/// <summary>An ordered list of items.</summary>
	public class Collection : ComObjects.ComObject, IEnumerable
	{
		static Collection() { Register(); }

		private ArrayList items = new ArrayList();

		public int Count()
		{
			return items.Count;
		}

		/// <summary>Appends the item; the only caller passes Type.Missing for key, before and after.</summary>
		public void Add(ref object Item, ref object Key, ref object Before, ref object After)
		{
			items.Add(Item);
		}

		/// <summary>Appends one item without key (how the stand-ins fill their collections).</summary>
		public void Add(object Item)
		{
			items.Add(Item);
		}

		/// <summary>Removes the item at the 1-based Index.</summary>
		public void Remove(ref object Index)
		{
			items.RemoveAt(Convert.ToInt32(Index) - 1);
		}

		public IEnumerator GetEnumerator()
		{
			return ((ArrayList) items.Clone()).GetEnumerator();
		}
	}
}
