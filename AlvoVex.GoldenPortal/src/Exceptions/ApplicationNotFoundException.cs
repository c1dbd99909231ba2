/*
 * Message-only exception for a requested application name that isn't registered.
 */
using System;

namespace AlvoVex.GoldenPortal.Exceptions
{
	public class ApplicationNotFoundException : Exception
	{
		public ApplicationNotFoundException(string sMessage) : base(sMessage)
		{

		}
	}
}
