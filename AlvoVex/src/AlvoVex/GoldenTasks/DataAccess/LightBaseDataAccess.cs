#region

using System;
using System.Data;
using AlvoVex.Data.LB;
using AlvoVex.Data.LB.Exceptions;

#endregion

namespace AlvoVex.GoldenTasks.DataAccess
{
	/// <summary>
	/// Tasks kept in a LightBase base named by the ConnectionString setting; rows are identified by
	/// the id field and belong to the login in owner.
	/// </summary>
	public class LightBaseDataAccess : IDataAccess
	{
		private LBDataAdapter objLBAdapter;

		public LightBaseDataAccess()
		{
			objLBAdapter = new LBDataAdapter();
			objLBAdapter.OpenConection(GoldenTasksSettings.ConnectionString);
			objLBAdapter.KeyField = "id";
		}

		public DataSet GetTasks(string sUserName)
		{
			try
			{
				DataSet objDataSet = new DataSet("goldentasks");

				objLBAdapter.QBF.Clear();
				objLBAdapter.QBF.Add("owner", sUserName);

				objLBAdapter.Fill(objDataSet);

				return objDataSet;
			}
			catch (LBException e)
			{
				throw new GoldenTasksException("Erro de pesquisa no LightBase: " + e.Message + " Código: " + e.Code);
			}
		}

		public void UpdateTasks(DataSet objTasksDataSet)
		{
			try
			{
				objLBAdapter.Update(objTasksDataSet);
			}
			catch (LBException e)
			{
				throw new GoldenTasksException("Erro de gravação no LightBase: " + e.Message + " Código: " + e.Code);
			}
		}

		public void Dispose()
		{
			objLBAdapter.CloseConection();
		}
	}
}
