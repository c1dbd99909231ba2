using System;

namespace AlvoVex.GoldenSchedule.Web.UI
{
	/// <summary>
	/// Gerenciador de eventos de registros editados.
	/// </summary>
	public delegate void EditRecordEventHandler(object sender, EditRecordEventArgs e);

	/// <summary>
	/// Summary description for EditRecordEventArgs.
	/// </summary>
	public class EditRecordEventArgs : EventArgs
	{
		#region Business Variable

		private string sRecordKey;

		#endregion

		#region Constructor

		public EditRecordEventArgs()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// DataKey returns the value of the key of the node in XML.
		/// </summary>
		public string RecordKey
		{
			// This holds the key as text. SearchControl fills it from CommandArgument, and
			// ScheduleWebControl parses it to an int.
			get { return this.sRecordKey; }
			set { this.sRecordKey = value; }
		}

		#endregion
	}
}
