using System;

namespace AlvoVex.Data.LightBaseProvider.Compiler
{
	/// <summary>
	/// Summary description for iCompiledCommand.
	/// </summary>
	internal interface iCompiledCommand
	{
		/// <summary>
		/// Kind of command the compiled form stands for.
		/// </summary>
		eCommandType Type{get;}
	}
}
