namespace AlvoVex.GoldenPortal.Connected.Portal
{
	/// <summary>
	/// Uma aplicação do catálogo dada ao usuário: o menu mostra Title e ImageURL e abre Name;
	/// URL é o controle que a região da aplicação carrega.
	/// </summary>
	public class UserApplication
	{
		private string m_sName;
		private string m_sTitle;
		private string m_sURL;
		private string m_sImageURL;
		private string m_sRegion;
		private bool m_bSelected;

		public UserApplication(string sName, string sTitle, string sURL, string sImageURL, string sRegion)
		{
			m_sName = sName;
			m_sTitle = sTitle;
			m_sURL = sURL;
			m_sImageURL = sImageURL;
			m_sRegion = sRegion;
		}

		public string Name
		{
			get{return m_sName;}
		}

		public string Title
		{
			get{return m_sTitle;}
		}

		public string URL
		{
			get{return m_sURL;}
		}

		public string ImageURL
		{
			get{return m_sImageURL;}
		}

		public string Region
		{
			get{return m_sRegion;}
		}

		public bool Selected
		{
			get{return m_bSelected;}
			set{m_bSelected = value;}
		}
	}
}
