/*
 * An exception that keeps the caller's text; Message returns the base default text, then a
 * newline, then that text, because no message reaches the base constructor.
 */
#region

using System;

#endregion

namespace AlvoVex.GoldenTasks
{
	public class GoldenTasksException : Exception
	{
		private string sMessage;

		public GoldenTasksException(string sMessage)
		{
			this.sMessage = sMessage;
		}

		public override string Message
		{
			get { return base.Message + "\n" + sMessage; }
		}
	}
}
