/*
 * Represents one process row found in a timed base: its key, process id, current stage, route XML
 * and owning base. At construction it parses the route and adds the logins listed for the current
 * stage as notification users. GTReader.SetUsers later fills in their names and mail, and adds
 * group members and owners. GTProcessCollection keys processes by Key.
 */
using System;
using System.Xml;

namespace GoldenTrackAgent.Model
{
	/// <summary>
	/// Armazena um processo. E tem informção, como:
	/// Migrado por, Email dos migrados por, Dono, Email dos donos, 
	/// Base que contem esse processo, nome
	/// </summary>
	public class GTProcess
	{
		private long m_lKey;
		private string m_sProcessId;				
		private GTUserCollection m_objUsers;
		private GTUserCollection m_objOwners;			
		private GTBase m_objBase;		
		private long m_lActualStage;
		private string m_sXmlRoute;
		
		/// <summary>
		/// makeMails runs last because it needs the route and the stage. Invalid route XML or a
		/// stage or user element without its attribute makes the constructor throw. GTReader
		/// catches that per row.
		/// </summary>
		public	GTProcess(long key, string r_sProcessId, GTBase m_objBase, long r_sActualStage, string r_sRoute)
		{			
			m_lKey = key;
			m_sProcessId = r_sProcessId;			
			this.m_objBase = m_objBase;			
			m_lActualStage = r_sActualStage;
			m_sXmlRoute = r_sRoute;
			m_objUsers = new GTUserCollection();
			m_objOwners = new GTUserCollection();
			makeMails();
		}		

		public long Key
		{
			get
			{
				return m_lKey;
			}	
		}
		
		public GTUserCollection NotificationUsers
		{
			get
			{
				return m_objUsers;
			}		
		}

		public GTUserCollection Owners
		{
			get
			{
				return this.m_objOwners;
			} 
		}

		public GTBase Base
		{
			get
			{
				return this.m_objBase;
			}		
		}

		public long ActualStage
		{
			get
			{
				return m_lActualStage;
			}		
		}

		public string XmlRoute
		{
			get 
			{
				return	this.m_sXmlRoute;
			}		
		}

		public string ProcessId
		{
			get
			{
				return m_sProcessId;
			}		
		
			set
			{
				this.m_sProcessId = value;
			}			
		}

		

		/// <summary>
		///  Préenche a colection dos e-mails do proximo grupo a receber o processo (Golden)
		/// </summary>		
		private void makeMails()
		{			
			XmlDocument xml = new XmlDocument();
			
			xml.LoadXml(XmlRoute);
	
			foreach (XmlElement workflow in xml.GetElementsByTagName("workflow"))
			{				
				foreach (XmlElement stage in workflow.GetElementsByTagName("stage"))
				{				
					string stageId = stage.GetAttributeNode("id").Value;
					// Each stage id is parsed as a long and compared with the current stage; every
					// matching stage in every workflow adds its users.
					if(long.Parse(stageId) == this.ActualStage)
					{	
						foreach (XmlElement notificationUsers in stage.GetElementsByTagName("notificationUsers"))
						{
							foreach (XmlElement user in notificationUsers.GetElementsByTagName("user"))
							{
								string login = user.GetAttributeNode("login").Value;										
								// A login already present is skipped by the collection, so it is
								// listed once.
								this.NotificationUsers.add(new GTUser(login));
							}
						}
					}
				}
			}
		}
	}

	public class GTProcessCollection
	{		
		private System.Collections.IDictionary m_objProcesses;		
		public GTProcessCollection()
		{
			this.m_objProcesses = new System.Collections.Hashtable();
		}

		/// <summary>
		/// Keyed by the numeric Key; a process with a duplicate key is ignored.
		/// </summary>
		public void add(GTProcess objProcesso)
		{			
			if(!this.m_objProcesses.Contains(objProcesso.Key))
			{
				this.m_objProcesses.Add(objProcesso.Key,objProcesso);	
			}
		}
			
		public System.Collections.ICollection Values
		{
			get
			{
				return this.m_objProcesses.Values;
			}
		}

		public void Clear()
		{
			this.m_objProcesses.Clear();
		}

		public void Remover(string key)
		{
			m_objProcesses.Remove(key);
		}
	}
}
