/*
 * Holds the portal user's login data and, on first use, the catalog applications granted to the
 * user's groups. Applications is filled lazily from the GoldenAccess user of the
 * ConnectedApplicationManager in the current session: it gathers application ids from each group
 * and keeps the catalog entries with those ids. Regions is derived from Applications on every
 * read.
 */
using System.Collections;
using System.Web;
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenPortal.Applications;

namespace AlvoVex.GoldenPortal.Connected.Portal
{
	/// <summary>
	/// O usuário logado na sessão do portal, com as aplicações dadas aos seus grupos.
	/// </summary>
	public class User
	{
		private string m_sLogin;
		private string m_sName;
		private bool m_bIsAdm;
		private bool m_bNeedChangePassword;
		/// <summary>
		/// Null until Applications is first read; after that it is kept for the life of this
		/// object.
		/// </summary>
		private Applications m_objApplications;

		public User(string sLogin, string sName, bool bIsAdm, bool bNeedChangePassword)
		{
			m_sLogin = sLogin;
			m_sName = sName;
			m_bIsAdm = bIsAdm;
			m_bNeedChangePassword = bNeedChangePassword;
		}

		public string Login
		{
			get{return m_sLogin;}
		}

		public string Name
		{
			get{return m_sName;}
		}

		public bool IsAdm
		{
			get{return m_bIsAdm;}
		}

		public bool NeedChangePassword
		{
			get{return m_bNeedChangePassword;}
		}

		public Applications Applications
		{
			get
			{
				if (m_objApplications == null)
				{
					// Needs HttpContext.Current and a session holding the manager under
					// SESSION_KEY. The ids come from the manager's user, not from this object's
					// fields.
					ConnectedApplicationManager objManager = (ConnectedApplicationManager) HttpContext.Current.Session[ConnectedApplicationManager.SESSION_KEY];
					m_objApplications = new Applications(LoadApplications(objManager.User, new Settings().ApplicationCatalog));
				}
				return m_objApplications;
			}
		}

		/// <summary>
		/// As regiões que as aplicações do usuário preenchem
		/// </summary>
		public ArrayList Regions
		{
			get
			{
				ArrayList objRegions = new ArrayList();
				foreach (UserApplication objApplication in this.Applications)
				{
					// XmlElement.GetAttribute returns an empty string for a missing attribute, so
					// catalog entries without a region attribute are left out.
					if (objApplication.Region != "")
					{
						objRegions.Add(new UserRegion(objApplication.Name, objApplication.Region));
					}
				}
				return objRegions;
			}
		}

		/// <summary>
		/// As aplicações dadas aos grupos do usuário, na ordem do catálogo
		/// </summary>
		public static ArrayList LoadApplications(AlvoVex.GoldenAccess.User objGoldenAccessUser, string sCatalogFile)
		{
			ArrayList objIds = new ArrayList();
			Management objManagement = new Management(objGoldenAccessUser);
			try
			{
				// Ids may repeat across groups. The catalog filter still keeps each matching
				// catalog entry once, in catalog order.
				foreach (string sGroup in objGoldenAccessUser.Groups)
				{
					GroupInfo objGroup = objManagement.GetGroup(sGroup, false);
					objIds.AddRange(objGroup.ApplicationsIds);
					objGroup.Dispose();
				}
			}
			finally
			{
				// Disposed in finally, so a failing GetGroup still releases the management object.
				objManagement.Dispose();
			}
			ArrayList objApplications = new ArrayList();
			foreach (System.Xml.XmlElement objEntry in ApplicationCatalog.GetApplications(sCatalogFile, objIds))
			{
				objApplications.Add(new UserApplication(objEntry.GetAttribute("name"), objEntry.GetAttribute("title"),
					objEntry.GetAttribute("url"), objEntry.GetAttribute("image"), objEntry.GetAttribute("region")));
			}
			return objApplications;
		}
	}
}
