using System;

namespace AlvoVex.Data.LB.Exceptions
{
	/// <summary>
	/// An error reported by LightBase, with its code.
	/// </summary>
	public class LBException : Exception
	{
		private int iCode;

		public LBException(string sMessage, int iCode) : base(sMessage)
		{
			this.iCode = iCode;
		}

		public int Code
		{
			get { return this.iCode; }
		}
	}
}
