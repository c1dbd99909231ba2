namespace AlvoVex.Data.LightBaseProvider.Compiler
{
	using System;
	using System.Collections.Specialized;

	/// <summary>
	/// Erros da compilação corrente. O estado é por thread, para que requisições simultâneas não
	/// misturem seus erros.
	/// </summary>
	internal class Errors
	{
		[ThreadStatic]
		public static int count;
		[ThreadStatic]
		private static StringCollection objErrors;

		public static void Init()
		{
			count = 0;
			objErrors = new StringCollection();
		}

		public static void SynErr(int line, int col, string sMessage)
		{
			count++;
			objErrors.Add("-- line " + line + " col " + col + ": " + sMessage);
		}

		public static StringCollection ErrorList
		{
			get
			{
				return objErrors;
			}
		}
	}
}
