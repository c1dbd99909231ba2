namespace AlvoVex.Data.LightBaseProvider.Report
{
	/// <summary>
	/// Relatório do LightBase aberto por LightBaseReports.OpenReport.
	/// </summary>
	public class LightBaseReport
	{
		protected LBCOMLib.ILBCOM_Report report;

		public LightBaseReport(LBCOMLib.ILBCOM_Report report)
		{
			this.report = report;
		}

		/// <summary>
		/// Imprime o relatório; uma falha vira LightBaseReportException.
		/// </summary>
		public void Print()
		{
			if(!PrintReport())
				throw new LightBaseReportException("Error printing Report");
		}

		protected virtual bool PrintReport()
		{
			return report.Print();
		}
	}
}
