// Stand-in for the VBA library's Collection (absent COM library): the members the code calls.
using System;
using System.Collections;

namespace VBA
{
	/// <summary>An ordered list of items, optionally keyed; one-based like its original.</summary>
	public class Collection : ComObjects.ComObject, IEnumerable
	{
		static Collection() { Register(); }

		private ArrayList items = new ArrayList();
		private Hashtable keys = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public int Count()
		{
			return items.Count;
		}

		public void Add(ref object Item, ref object Key, ref object Before, ref object After)
		{
			string sKey = IsMissing(Key) ? null : Key.ToString();
			if (sKey != null)
			{
				if (keys.ContainsKey(sKey))
				{
					throw new ArgumentException("Key is already associated with an element of this collection");
				}
				keys[sKey] = Item;
			}
			if (!IsMissing(Before))
			{
				items.Insert(Index(Before), Item);
			}
			else if (!IsMissing(After))
			{
				items.Insert(Index(After) + 1, Item);
			}
			else
			{
				items.Add(Item);
			}
		}

		/// <summary>Appends one item without key (how the stand-ins fill their collections).</summary>
		public void Add(object Item)
		{
			items.Add(Item);
		}

		public IEnumerator GetEnumerator()
		{
			return ((ArrayList) items.Clone()).GetEnumerator();
		}

		private int Index(object objPosition)
		{
			if (objPosition is string)
			{
				return items.IndexOf(keys[(string) objPosition]);
			}
			return Convert.ToInt32(objPosition) - 1;
		}

		private static bool IsMissing(object obj)
		{
			return obj == null || obj == Type.Missing || obj is System.Reflection.Missing;
		}
	}
}
