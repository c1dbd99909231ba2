using System;
using System.Data;

using MySqlConnector;

using AlvoVex.GoldenSchedule.Exceptions;

namespace AlvoVex.GoldenSchedule.DataAccess
{
	/// <summary>
	/// Events kept in the MySQL table "event" (schema in sql/goldenschedule.sql). The connection
	/// string is the ConnectionString setting; values always travel as parameters.
	/// </summary>
	public class MySqlDataAccess : IGoldenScheduleDataAccess, IDisposable
	{
		private const string COLUMNS = "name, owner, description, remark, begindate, enddate, is_endless, time, duration, repeat_every, periodicity, month, day_of_week_order, day_of_week, day, forecolor, backcolor";

		private MySqlConnection objConnection;

		/// <summary>
		/// Opens the connection on construction and Dispose closes it.
		/// </summary>
		public MySqlDataAccess()
		{
			try
			{
				objConnection = new MySqlConnection(GoldenScheduleSettings.ConnectionString);
				objConnection.Open();
			}
			catch (MySqlException e)
			{
				throw new GoldenScheduleException("Erro de conexão no MySQL: " + e.Message);
			}
		}

		/// <summary>
		/// Inserts the added rows (the database gives the id), updates the modified ones and
		/// deletes the deleted ones, all by id.
		/// </summary>
		public void UpdateEvents(DataSet objDataSet)
		{
			string[] sColumns = COLUMNS.Split(new string[] { ", " }, StringSplitOptions.None);
			string[] sAssignments = new string[sColumns.Length];
			for (int i = 0; i < sColumns.Length; i++)
			{
				sAssignments[i] = sColumns[i] + " = @" + sColumns[i];
			}
			MySqlDataAdapter objAdapter = new MySqlDataAdapter();

			objAdapter.InsertCommand = this.CreateCommand("INSERT INTO event (" + COLUMNS + ") VALUES (@" + String.Join(", @", sColumns) + ")", sColumns);
			objAdapter.UpdateCommand = this.CreateCommand("UPDATE event SET " + String.Join(", ", sAssignments) + " WHERE id = @id", sColumns);
			objAdapter.DeleteCommand = this.CreateCommand("DELETE FROM event WHERE id = @id", new string[0]);

			try
			{
				objAdapter.Update(objDataSet.Tables[0]);
			}
			catch (MySqlException e)
			{
				throw new GoldenScheduleException("Erro de gravação no MySQL: " + e.Message + " Código: " + e.Number);
			}
		}

		/// <summary>
		/// The owner's events that begin by objFinalDate and have not ended before objInitialDate.
		/// </summary>
		public DataSet GetEvents(DateTime objInitialDate, DateTime objFinalDate, string sOwnerLogin)
		{
			MySqlCommand objCommand = this.CreateCommand("SELECT id, " + COLUMNS + " FROM event WHERE owner = @owner AND begindate <= @final AND (is_endless = 1 OR enddate >= @initial)", new string[0]);
			objCommand.Parameters.AddWithValue("@owner", sOwnerLogin);
			objCommand.Parameters.AddWithValue("@initial", objInitialDate);
			objCommand.Parameters.AddWithValue("@final", objFinalDate);
			return this.Fill(objCommand);
		}

		/// <summary>
		/// The owner's events whose name, description or remark holds the search text.
		/// </summary>
		public DataSet GetEvents(string sSearchQuery, string sOwnerLogin)
		{
			MySqlCommand objCommand = this.CreateCommand("SELECT id, " + COLUMNS + " FROM event WHERE owner = @owner AND (name LIKE @text OR description LIKE @text OR remark LIKE @text)", new string[0]);
			objCommand.Parameters.AddWithValue("@owner", sOwnerLogin);
			objCommand.Parameters.AddWithValue("@text", "%" + sSearchQuery + "%");
			return this.Fill(objCommand);
		}

		public void Dispose()
		{
			this.objConnection.Close();
		}

		private DataSet Fill(MySqlCommand objCommand)
		{
			try
			{
				DataSet objDataSet = new DataSet("goldenschedule");
				new MySqlDataAdapter(objCommand).Fill(objDataSet, "event");
				return objDataSet;
			}
			catch (MySqlException e)
			{
				throw new GoldenScheduleException("Erro de pesquisa no MySQL: " + e.Message + " Código: " + e.Number);
			}
		}

		/// <summary>
		/// Each named column becomes a parameter read from the row's column of the same name; the
		/// id parameter reads the row's original id.
		/// </summary>
		private MySqlCommand CreateCommand(string sCommandText, string[] sColumns)
		{
			MySqlCommand objCommand = new MySqlCommand(sCommandText, this.objConnection);

			foreach (string sColumn in sColumns)
			{
				MySqlParameter objParameter = new MySqlParameter("@" + sColumn, null);
				objParameter.SourceColumn = sColumn;
				objCommand.Parameters.Add(objParameter);
			}

			if (sCommandText.IndexOf("@id") != -1)
			{
				MySqlParameter objId = new MySqlParameter("@id", null);
				objId.SourceColumn = "id";
				objId.SourceVersion = DataRowVersion.Original;
				objCommand.Parameters.Add(objId);
			}

			return objCommand;
		}
	}
}
