/*
 * Reads and writes events through an LBDataAdapter whose connection is opened in the constructor
 * and stays open until Dispose. Each query sets query-by-form criteria and fills a new DataSet.
 * Every LBException is rethrown as GoldenScheduleException carrying its message and code.
 */
using System;
using System.Data;

using AlvoVex.Data.LB;
using AlvoVex.Data.LB.Exceptions;

using AlvoVex.GoldenSchedule.Exceptions;

namespace AlvoVex.GoldenSchedule.DataAccess
{
	/// <summary>
	/// Summary description for LightBaseDataAccess.
	/// </summary>
	public class LightBaseDataAccess : IGoldenScheduleDataAccess, IDisposable
	{
		private LBDataAdapter objLBAdapter;
	
		public LightBaseDataAccess()
		{
			objLBAdapter = new LBDataAdapter();
			// Merely constructing this class, as DataAccessFactory does, already connects.
			objLBAdapter.OpenConection(GoldenScheduleSettings.ConnectionString);
			objLBAdapter.KeyField = "id";
		}

		public void UpdateEvents(DataSet objDataSet)
		{
			try
			{
				objLBAdapter.Update(objDataSet);
			}
			catch (LBException e)
			{
				throw new GoldenScheduleException("Erro de gravação no LightBase: " + e.Message + " Código: " + e.Code);
			}
		}

		public DataSet GetEvents(DateTime objInitialDate, DateTime objFinalDate, string sOwnerLogin)
		{
			try
			{
				DataSet objDataSet = new DataSet("goldenschedule");

				// Criteria from the previous query are cleared first, so they don't narrow this
				// one.
				objLBAdapter.QBF.Clear();
				objLBAdapter.QBF.Add("owner", sOwnerLogin);

				objLBAdapter.Fill(objDataSet);

				return objDataSet;
			}
			catch (LBException e)
			{
				throw new GoldenScheduleException("Erro de pesquisa no LightBase: " + e.Message + " Código: " + e.Code);
			}
		}

		public DataSet GetEvents(string sSearchQuery, string sOwnerLogin)
		{
			try
			{
				DataSet objDataSet = new DataSet("goldenschedule");

				objLBAdapter.QBF.Clear();
				objLBAdapter.QBF.Add("owner", sOwnerLogin);
				objLBAdapter.QBF.Add("", sSearchQuery);

				objLBAdapter.Fill(objDataSet);

				return objDataSet;
			}
			catch (LBException e)
			{
				throw new GoldenScheduleException("Erro de pesquisa no LightBase: " + e.Message + " Código: " + e.Code);
			}
		}

		public void Dispose()
		{
			this.objLBAdapter.CloseConection();
		}
 	}
}
