/*
 * Message-only exception whose constructor forwards the text to Exception.
 */
using System;

namespace AlvoVex.GoldenPortal.Web.UI.Exceptions
{
	public class LoginControlException : Exception
	{
		public LoginControlException(string sMessage) : base(sMessage)
		{
		}
	}
}
