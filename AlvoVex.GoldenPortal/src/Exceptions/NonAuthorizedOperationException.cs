/*
 * Message-only exception; its constructor passes the text to Exception.
 */
using System;

namespace AlvoVex.GoldenPortal.Exceptions
{
	public class NonAuthorizedOperationException : Exception
	{
		public NonAuthorizedOperationException(string sMessage) : base(sMessage)
		{
		}
	}
}
