namespace AlvoVex.Data.LightBaseProvider.ObjectMap
{
	/// <summary>
	/// Summary description for eMemberType.
	/// </summary>
	internal enum eMemberType
	{
		/// <summary>
		/// Numbering starts at 1; 0 is not a member kind.
		/// </summary>
		mtAttribute	  = 1,
		mtSimpleTypeCollection	= 2,
		mtComplexTypeCollection	= 3,
		mtComplexTypeMember		= 4
	}
}
