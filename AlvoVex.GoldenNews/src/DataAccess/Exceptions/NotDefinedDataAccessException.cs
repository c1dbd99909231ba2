using System;

namespace AlvoVex.GoldenNews.DataAccess.Exceptions
{
	/// <summary>
	/// Exceção lan軋da quando n緌 existe "dataAccessor" definido no arquivo de configura誽o.
	/// </summary>
	public class NotDefinedDataAccessException : Exception
	{
		/// <summary>
		/// Raised when IDataAccessClassName is missing from configuration or the configured data
		/// access assembly or class cannot be loaded.
		/// </summary>
		public NotDefinedDataAccessException(string sMessage) : base(sMessage){}
	}
}
