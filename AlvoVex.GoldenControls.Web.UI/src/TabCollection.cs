/*
 * Keeps a typed list of Tab objects on top of CollectionBase. Every member hands off to the
 * inherited untyped List, so only the indexer getter casts items back to Tab.
 */
using System;
using System.Collections;

namespace AlvoVex.GoldenControls.Web.UI
{
	[Serializable]
	public class TabCollection: CollectionBase
	{
		public TabCollection() {}

		public Tab this[int index]
		{
			get
			{
				// This cast throws InvalidCastException if a non-Tab item was added through the
				// untyped IList interface.
				return (Tab)List[index];
			}
			set
			{
				List[index] = value;
			}
		}

		public void Add(Tab Tab)
		{
			List.Add(Tab);
		}
  
		public void Insert(int index, Tab item)
		{
			List.Insert(index, item);
		}
  
		public void Remove(Tab Tab)
		{
			List.Remove(Tab);
		}
  
		public bool Contains(Tab Tab)
		{
			return List.Contains(Tab);
		}

		public int IndexOf(Tab item)
		{
			return List.IndexOf(item);
		}

		public void CopyTo(Tab[] array, int index)
		{
			List.CopyTo(array, index);
		}
	}
}
