using AlvoVex.Data.LB;
using AlvoVex.Data.LB.Exceptions;
using Xunit;

namespace AlvoVex.Tests
{
	/// <summary>
	/// AlvoVex.Data.LB's adapter over the LightBase stand-in, on the test copy of the schedule's base.
	/// </summary>
	public class DataLBTests
	{
		private const string CONNECTION = "server=localhost;user=goldenschedule;password=goldenschedule;udb=goldenschedule;basename=goldenschedule";

		[Fact]
		public void AFailedLoginThrowsLightBasesCode()
		{
			LBException objError = Assert.Throws<LBException>(() => new LBDataAdapter().OpenConection(CONNECTION.Replace("password=goldenschedule", "password=wrong")));
			Assert.NotEqual(0, objError.Code);
		}
	}
}
