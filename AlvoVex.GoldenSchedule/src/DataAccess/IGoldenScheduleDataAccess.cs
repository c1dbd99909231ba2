using System;
using System.Data;
using AlvoVex.GoldenSchedule.Exceptions;

namespace AlvoVex.GoldenSchedule.DataAccess
{
	/// <summary>
	/// Assigns which funcions every data provider must implements.
	/// </summary>
	public interface IGoldenScheduleDataAccess : IDisposable
	{
		/// <summary>
		/// Updates events in the XML.
		/// </summary>
		/// <param name="objDataSet">A DataSet with tblEvents to be stored</param>
		void UpdateEvents(DataSet objDataSet);

		/// <summary>
		/// Gets events from the XML.
		/// </summary>
		/// <param name="objInitialDate">The initial date of the events to be selected</param>
		/// <param name="objFinalDate">The final date of the events to be selected</param>
		/// <param name="sOwnerLogin">The Login of the one who has scheduled the event</param>
		/// <returns>Returns a DataSet with tblEvents from the XML filterd by the period
		/// of objInitialDate and objFinalDate</returns>
		DataSet GetEvents(DateTime objInitialDate, DateTime objFinalDate, string sOwnerLogin);

		/// <summary>
		/// Selects events from the XML according to the given textual search criteria
		/// </summary>
		/// <param name="sSearchQuery">Textual description of the criteria for the search</param>
		/// <param name="sOwnerLogin">The Login of the one who has scheduled the event</param>
		/// <returns>DataSet with tblEvents from the XML</returns>
		DataSet GetEvents(string sSearchQuery, string sOwnerLogin);
	}
}
