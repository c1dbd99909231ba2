namespace AlvoVex.Data.LightBaseProvider.Compiler
{
	/// <summary>
	/// Summary description for eCommandType.
	/// </summary>
	internal enum eCommandType
	{
		/// <summary>
		/// Values start at 1, so a default of 0 matches no command.
		/// </summary>
		cmdSelect	= 1,
		cmdDelete	= 2,
		cmdUpdate	= 3,
		cmdInsert	= 4,
		cmdDeleteObject = 5,
		cmdCreateClass = 6,
		cmdCreateObject = 7
	}		
}
