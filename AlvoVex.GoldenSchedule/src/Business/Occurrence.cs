/*
 * One dated instance of an event, holding the event's id, name, description and colors plus its
 * own begin and end.
 */
using System;

namespace AlvoVex.GoldenSchedule.Business
{
	/// <summary>
	/// Summary description for Occurrence.
	/// </summary>
	public class Occurrence
	{
		private int iId;
		private string sName;
		private string sDescription;
		private string sForecolor;
		private string sBackcolor;
		private DateTime objBeginDate;
		private DateTime objEndDate;

		public Occurrence()
		{
		}

		public int Id
		{
			get{ return this.iId; }
			set{ this.iId = value; }
		}

		public string Name
		{
			get{ return this.sName; }
			set{ this.sName = value; }
		}

		public string Description
		{
			get{ return this.sDescription; }
			set{ this.sDescription = value; }
		}

		public string Forecolor
		{
			get{ return sForecolor; }
			set{ sForecolor = value; }
		}

		public string Backcolor
		{
			get{ return sBackcolor; }
			set{ sBackcolor = value; }
		}
		public DateTime BeginDate
		{
			get { return this.objBeginDate; }
			set { this.objBeginDate = value; }
		}

		public DateTime EndDate
		{
			get { return this.objEndDate; }
			set { this.objEndDate = value; }
		}

		/// <summary>
		/// Two occurrences are equal when Id, BeginDate and EndDate all match; name, description
		/// and colors are ignored. The cast throws InvalidCastException for any other type, and a
		/// null argument throws NullReferenceException.
		/// </summary>
		public override bool Equals(object obj)
		{
			Occurrence objOccurrence = (Occurrence)obj;

			if(this.iId == objOccurrence.Id && BeginDate.Equals(objOccurrence.BeginDate) && EndDate.Equals(objOccurrence.EndDate))
				return true;
			else
				return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
	}
}
