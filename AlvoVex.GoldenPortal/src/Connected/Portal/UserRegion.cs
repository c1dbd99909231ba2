namespace AlvoVex.GoldenPortal.Connected.Portal
{
	/// <summary>
	/// Uma região do portal preenchida por uma aplicação do usuário
	/// </summary>
	public class UserRegion
	{
		private string m_sApplication;
		private string m_sRegionName;

		public UserRegion(string sApplication, string sRegionName)
		{
			m_sApplication = sApplication;
			m_sRegionName = sRegionName;
		}

		public string Application
		{
			get{return m_sApplication;}
		}

		public string RegionName
		{
			get{return m_sRegionName;}
		}
	}
}
