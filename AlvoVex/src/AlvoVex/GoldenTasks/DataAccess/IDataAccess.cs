/*
 * Reads one user's tasks as a DataSet and writes a changed DataSet back.
 */
#region

using System;
using System.Data;

#endregion

namespace AlvoVex.GoldenTasks.DataAccess
{
	public interface IDataAccess : IDisposable
	{
		DataSet GetTasks(string sUserName);

		void UpdateTasks(DataSet objTasksDataSet);
	}
}
