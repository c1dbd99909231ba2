// Stand-in for the Scripting runtime's Dictionary (absent COM library): the members the code calls.
using System;
using System.Collections;

namespace Scripting
{
	public interface Dictionary
	{
		object Keys();
		object Items();
	}

	/// <summary>Keys and items in the order they were added.</summary>
	public class DictionaryClass : ComObjects.ComObject, Dictionary
	{
		static DictionaryClass() { Register(); }

		private ArrayList keys = new ArrayList();
		private ArrayList items = new ArrayList();

		public object this[object Key]
		{
			get
			{
				int i = keys.IndexOf(Key);
				return i < 0 ? null : items[i];
			}
			set
			{
				int i = keys.IndexOf(Key);
				if (i < 0)
				{
					keys.Add(Key);
					items.Add(value);
				}
				else
				{
					items[i] = value;
				}
			}
		}

		public object Keys()
		{
			return keys.ToArray();
		}

		public object Items()
		{
			return items.ToArray();
		}
	}
}
