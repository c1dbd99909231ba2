using System;

namespace AlvoVex.GoldenNews.DataAccess.Exceptions
{
	/// <summary>
	/// Exce巫o lecan巰da quando o objeto n緌 foi recuperado da base de dados.
	/// </summary>
	public class ObjectNotFoundException : Exception
	{
		/// <summary>
		/// Reports a lookup in storage that returned no object.
		/// </summary>
		public ObjectNotFoundException(string sMessage) : base(sMessage){}
	}
}
