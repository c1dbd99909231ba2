using System;

namespace AlvoVex.GoldenNews.Exceptions
{
	/// <summary>
	/// Exce誽o lan軋da caso haja erro na leitura do arquivo de configura誽o.
	/// </summary>
	public class SettingsException : Exception
	{
		/// <summary>
		/// Thrown when the GoldenNews configuration section cannot be read.
		/// </summary>
		public SettingsException(string sMessage) : base(sMessage){}
	}
}
