using System;
using System.Data;
using System.Linq;
using AlvoVex.Data.LB;
using AlvoVex.Data.LB.Exceptions;
using Xunit;

namespace AlvoVex.Tests
{
	/// <summary>
	/// AlvoVex.Data.LB's adapter over the LightBase stand-in, on the test copy of the schedule's base
	/// (its own owner, so the schedule's tests don't see these rows).
	/// </summary>
	public class DataLBTests
	{
		private const string CONNECTION = "server=localhost;user=goldenschedule;password=goldenschedule;udb=goldenschedule;basename=goldenschedule";

		[Fact]
		public void CriteriaOnOneFieldAreAndedAndUpdateWritesBack()
		{
			LBDataAdapter objAdapter = new LBDataAdapter();
			objAdapter.KeyField = "id";
			objAdapter.OpenConection(CONNECTION);
			DataSet objData = new DataSet();
			objAdapter.QBF.Add("owner", "LBTEST");
			objAdapter.Fill(objData);
			DataTable objTable = objData.Tables["goldenschedule"];
			foreach (DataRow objRow in objTable.Rows)
				objRow.Delete();
			foreach (string sTime in new[] { "08:00", "09:30", "11:00" })
				objTable.Rows.Add(-1, "at " + sTime, "LBTEST", "", "", DateTime.Today, DBNull.Value, true, TimeSpan.Parse(sTime), 1.5, 1, 0, 0, 0, 0, 0, "", "");
			objAdapter.Update(objData);
			Assert.True(objTable.Rows.Cast<DataRow>().All(r => (int)r["id"] > 0));

			objAdapter.QBF.Clear();
			objAdapter.QBF.Add("owner", "LBTEST");
			objAdapter.QBF.Add("time", ">=09:00");
			objAdapter.QBF.Add("time", "<11:00");
			DataSet objFound = new DataSet();
			Assert.Equal(1, objAdapter.Fill(objFound));
			Assert.Equal(new TimeSpan(9, 30, 0), objFound.Tables["goldenschedule"].Rows[0]["time"]);
			objAdapter.CloseConection();
		}

		[Fact]
		public void AFailedLoginThrowsLightBasesCode()
		{
			LBException objError = Assert.Throws<LBException>(() => new LBDataAdapter().OpenConection(CONNECTION.Replace("password=goldenschedule", "password=wrong")));
			Assert.NotEqual(0, objError.Code);
		}
	}
}
