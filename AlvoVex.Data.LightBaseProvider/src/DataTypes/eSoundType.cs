namespace AlvoVex.Data.LightBaseProvider.DataTypes
{
	/// <summary>
	/// Summary description for eSoundType.
	/// </summary>
	public enum eSoundType
	{
		/// <summary>
		/// Zero marks an attribute holding no sound.
		/// </summary>
		stNone = 0,
		stWave = 1,
		stMP3 = 2,
		stMIDI = 3
	}
}
