/*
 * Gives typed access to Tab items; each member except the constructor forwards directly to
 * CollectionBase's inner List.
 */
using System;
namespace AlvoVex.Web.UI
{
	/// <summary>
	/// Summary description for TabCollection.
	/// </summary>
	[Serializable()]
	public class TabCollection : System.Collections.CollectionBase
	{
		public TabCollection()
		{
		}

		public Tab this[int index]
		{
			// The cast assumes every stored item is a Tab.
			get { return((Tab) List[index]);}
			set { List[index] = value;}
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
			// CollectionBase's list throws ArgumentException when the Tab is absent.
			List.Remove(Tab);
		}

		public  bool Contains(Tab Tab)
		{
			return (List.Contains(Tab));
		}

		public  int IndexOf(Tab item)
		{
			// Returns -1 when the item is absent.
			return  List.IndexOf(item);
		}

		public  void CopyTo(Tab[] array, int index)
		{
			List.CopyTo(array, index);
		}
		
		
	}
}
