/*
 * Holds one application's settings from its config file: the connection values (server, user,
 * password, udb), the names of its user and route bases, and its mail settings. It also holds the
 * application's bases, keyed by name. GTApplicationCollection keys applications by name.
 */
using System;
using System.Collections;
using System.ServiceProcess;


namespace GoldenTrackAgent.Model
{
	/// <summary>
	/// Summary description for Application.
	/// </summary>
	public class GTApplication
	{
		private string m_sName;
		private string m_sUser;
		private string m_sPassword;
		private string m_sUdb;		
		private string m_sServer;
		private string m_sUserBase;
		private string m_sRouteBase;
		private string m_sMailServer;
		private string m_sFrom;
		private string m_sSubject;
		private string m_sMessage;
		private GTBaseCollection m_objBases;

		/// <summary>
		/// Bases starts empty. The mail settings stay null until GTReader.getApplication sets them.
		/// </summary>
		public GTApplication(string sName, string sUser, string sPassword, string sUdb, string sServer, string sUserBase, string sRouteBase)
		{			
			this.Name = sName;			
			this.User = sUser;
			this.Password = sPassword;
			this.UDB = sUdb;			
			this.Server = sServer;
			this.UserBase = sUserBase;
			this.RouteBase = sRouteBase;
			this.m_objBases = new GTBaseCollection();
		}

		/// <summary>
		/// All strings start empty; GTReader creates applications this way and then fills each
		/// property from the config file.
		/// </summary>
		public GTApplication() : this("","","","","","","")
		{
		}

		public string Name
		{
			get
			{
				return m_sName;
			}

			set
			{
				m_sName = value;
			}
		}

		public string User
		{
			get
			{
				return m_sUser;
			}

			set
			{
				m_sUser = value;
			}
		}

		public string Password
		{
			get
			{
				return m_sPassword;
			}

			set
			{
				m_sPassword = value;
			}
		}

		public string UDB
		{
			get
			{
				return m_sUdb;
			}

			set
			{
				m_sUdb = value;
			}
		}

		public string Server
		{
			get
			{
				return m_sServer;
			}

			set
			{
				m_sServer = value;
			}
		}

		public string UserBase
		{
			get
			{
				return m_sUserBase;
			}

			set
			{
				m_sUserBase = value;
			}
		}

		public string RouteBase
		{
			get
			{
				return m_sRouteBase;
			}

			set
			{
				m_sRouteBase = value;
			}
		}

		public string MailServer
		{
		
			get
			{
				return m_sMailServer;
			}

			set
			{
				m_sMailServer = value;
			}
		}

		public string From
		{
			get
			{
				return m_sFrom;
			}

			set
			{
				m_sFrom = value;
			}
		}

		public string Subject
		{
			get
			{
				return m_sSubject;
			}

			set
			{
				m_sSubject = value;
			}
		}

		public string Message
		{
			get
			{
				return m_sMessage;
			}
			set
			{
				m_sMessage = value;
			}
		}

		/// <summary>
		/// There is no setter; callers add bases to the returned collection.
		/// </summary>
		public GTBaseCollection Bases
		{
			get
			{
				return m_objBases;
			}
		}
	}

	/// <summary>
	/// Keyed by Name in a Hashtable, so Values comes back in no set order.
	/// </summary>
	public class GTApplicationCollection
	{
		private IDictionary m_objApllications;

		public GTApplicationCollection()
		{
			this.m_objApllications = new Hashtable();
		}
		
		/// <summary>
		/// A second application with an existing name is ignored, and the first one is kept.
		/// </summary>
		public void add(GTApplication objApplication)
		{

			if(!this.m_objApllications.Contains(objApplication.Name))
			{
				this.m_objApllications.Add(objApplication.Name,objApplication);
			}
		}

		public ICollection Values
		{
			get
			{
				return this.m_objApllications.Values;
			}
		}

		public void Clear()
		{
			this.m_objApllications.Clear();
		}

		public void remover(string key)
		{
			m_objApllications.Remove(key);
		}
	}
}
