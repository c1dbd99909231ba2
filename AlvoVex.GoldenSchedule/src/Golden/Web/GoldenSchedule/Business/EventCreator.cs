/*
 * Builds a fixed in-memory table of eight sample entries and returns it as a DataView for binding.
 * getDataSource creates a new table on each call, adds five columns, then fills rows. The columns
 * must exist first, because the row indexers look them up by name.
 */
using System;
using System.Collections;
using System.Data;
using Quickwebsoft.Web.UI.WebControls;

using AlvoVex.GoldenSchedule.Business;

namespace Golden.Web.GoldenSchedule.Business
{
	/// <summary>
	/// Summary description for EventCreator.
	/// </summary>
	public class EventCreator
	{
		private DataTable dataTable;


		public EventCreator()
		{
		}

		public ICollection getDataSource()
		{
			dataTable = new DataTable("MyDataTable");

			createFields(dataTable);

			populate(dataTable);

			return new DataView(dataTable);
		}

		private void createFields(DataTable dataTable)
		{ 
			//create the header 
			//header 1 
			DataColumn column; 

			column = new DataColumn(); 
			column.DataType = Type.GetType("System.String"); 
			column.ColumnName = "Title"; 
			dataTable.Columns.Add(column);
			
			//header 2 
			column = new DataColumn(); 
			column.DataType = Type.GetType("System.DateTime"); 
			column.ColumnName = "StartDate"; 
			dataTable.Columns.Add(column); 

			//header 3 
			column = new DataColumn(); 
			column.DataType = Type.GetType("System.DateTime"); 
			column.ColumnName = "EndDate"; 
			dataTable.Columns.Add(column); 

			//header 4 
			column = new DataColumn(); 
			column.DataType = Type.GetType("System.String"); 
			column.ColumnName = "BackColor"; 
			dataTable.Columns.Add(column); //column is just an reference object

			//header 5 
			column = new DataColumn(); 
			column.DataType = Type.GetType("System.String"); 
			column.ColumnName = "Link"; 
			dataTable.Columns.Add(column); //column is just an reference object
		}

		private void populate(DataTable dataTable)
		{
			// Row i runs from today plus i days to the following day, e.g. row 0 spans today to
			// tomorrow, and row 7 ends eight days out.
			for (int i=0; i < 8; i++)
			{
				DataRow row = dataTable.NewRow();

				row["Title"] = "Title " + i;
				row["StartDate"] = DateTime.Today.AddDays(i);
				row["EndDate"] = DateTime.Today.AddDays(i+1);
				// The column holds strings, so the integer 0 is stored as "0".
				row["BackColor"] = 0;
				row["Link"] = "http://www.schedule.example";

				dataTable.Rows.Add(row);
			}
		}
	}
}
