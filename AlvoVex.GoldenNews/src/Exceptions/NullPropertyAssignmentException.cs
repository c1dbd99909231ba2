using System;

namespace AlvoVex.GoldenNews.Exceptions
{
	/// <summary>
	/// Exce巫o lan軋da quando uma propriedades n緌 pode receber o valor NULL.
	/// </summary>
	public class NullPropertyAssignmentException : Exception
	{
		/// <summary>
		/// Thrown when a property that must not be null is given null.
		/// </summary>
		public NullPropertyAssignmentException(){}
	}
}
