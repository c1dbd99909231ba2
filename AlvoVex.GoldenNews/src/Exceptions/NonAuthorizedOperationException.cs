using System;

namespace AlvoVex.GoldenNews.Exceptions
{
	/// <summary>
	/// Exce巫o lan軋da quando um usu嬱io n緌 tem privil嶮ios para executar a opera誽o solicitada.
	/// </summary>
	public class NonAuthorizedOperationException : Exception
	{
		/// <summary>
		/// Thrown by access rules when the user lacks rights; callers catch it to turn a check into
		/// true or false.
		/// </summary>
		public NonAuthorizedOperationException(string sMessage) : base(sMessage){}
	}
}
