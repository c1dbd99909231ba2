/*
 * Keeps the events loaded by one query together with the DataTable they came from and the data
 * access object that saves them. New events get a detached row from that table, and removals
 * delete their row. Update writes every event back to its row, attaches the new rows, then sends
 * the whole DataSet to the data access layer in one call.
 */
using System.Collections;
using System.Data;

using AlvoVex.GoldenSchedule.DataAccess;

namespace AlvoVex.GoldenSchedule.Business
{
	/// <summary>
	/// Summary description for Events.
	/// </summary>
	public class Events : IUpdatable
	{
		private bool bChanged;
		private IGoldenScheduleDataAccess objDataAccess;
		private DataTable objEventsDataTable;
		/// <summary>
		/// Keyed by event Id, except events added through AddNewEvent, which are keyed by the event itself.
		/// Adding another event with the same Id replaces the earlier entry.
		/// </summary>
		private Hashtable objEvents;

		public Events(DataTable objEventsDataTable, IGoldenScheduleDataAccess objDataAccess)
		{
			this.objDataAccess = objDataAccess;
			this.objEventsDataTable = objEventsDataTable;
			this.bChanged = false;
			this.objEvents = new Hashtable();
		}

		public void AddNewEvent(Event objEvent)
		{
			// The row is created from this table but stays detached until Update adds it.
			objEvent.DataRow = this.objEventsDataTable.NewRow();
			this.objEvents[objEvent] = objEvent;
			bChanged = true;
		}

		public void Add(Event objEvent)
		{
			// Used for loaded events, so it does not set Changed.
			this.objEvents[objEvent.Id] = objEvent;
		}

		public Event Remove(int iId)
		{
			Event objEvent = (Event)this.objEvents[iId];

			this.objEvents.Remove(iId);
			// Delete marks the row so that UpdateEvents removes it. An Id that isn't in the
			// collection leaves objEvent null, and this line throws.
			objEvent.DataRow.Delete();

			this.bChanged = true;

			return objEvent;
		}

		public Event this[int iId]
		{
			get { return (Event)this.objEvents[iId]; }
		}

		public bool Changed
		{
			get { return this.bChanged; }
		}

		public Occurrences GetOccurrences()
		{
			Occurrences objOccurrences = new Occurrences();
			IEnumerator objEnumerator = this.objEvents.Values.GetEnumerator();

			while(objEnumerator.MoveNext())
			{
				Event objEvent = (Event)objEnumerator.Current;
				Occurrences objEventOccurrences = objEvent.GetOccurrences();
				IEnumerator objOccurrenceEnumerator = objEventOccurrences.GetEnumerator();

				while(objOccurrenceEnumerator.MoveNext())
				{
					objOccurrences.Add(objOccurrenceEnumerator.Current);
				}
			}

			return objOccurrences;
		}

		public void Update()
		{
			IEnumerator objEnumerator = this.objEvents.Values.GetEnumerator();

			while(objEnumerator.MoveNext())
			{
				Event objEvent = (Event)objEnumerator.Current;
				objEvent.Update();

				// Id 0 means the event came from AddNewEvent. Its row is filled by the Update call
				// just above and only then attached to the table.
				if(objEvent.Id == 0)
				{
					objEventsDataTable.Rows.Add(objEvent.DataRow);
				}
			}

			this.objDataAccess.UpdateEvents(this.objEventsDataTable.DataSet);
			this.bChanged = false;
		}
	}
}
