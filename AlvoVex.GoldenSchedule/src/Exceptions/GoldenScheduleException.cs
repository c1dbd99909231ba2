using System;

namespace AlvoVex.GoldenSchedule.Exceptions
{
	/// <summary>
	/// Classe filha de System.Exception usada para ância de erros de aplicação.
	/// </summary>
	public class GoldenScheduleException : Exception
	{
		#region Constructor

		/// <summary>
		/// The message is passed unchanged to Exception.
		/// </summary>
		public GoldenScheduleException(string sMessage) : base (sMessage)
		{
 		 		 
		}

		#endregion
 		 	
	}
}
