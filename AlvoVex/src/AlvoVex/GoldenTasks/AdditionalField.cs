/*
 * Holds the name, display label and Type of one extra field; the constructor sets them once and
 * read-only properties expose them.
 */
#region

using System;

#endregion

namespace AlvoVex.GoldenTasks
{
	public class AdditionalField
	{
		private string sName;
		private string sLabel;
		private Type objType;

		public AdditionalField(string sName, string sLabel, Type objType)
		{
			this.sName = sName;
			this.sLabel = sLabel;
			this.objType = objType;
		}

		public string Name
		{
			get { return sName; }
		}

		public string Label
		{
			get { return sLabel; }
		}

		public Type Type
		{
			get { return objType; }
		}
	}
}
