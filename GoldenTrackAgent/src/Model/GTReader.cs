/*
 * Builds the application, base and process tree for one scan. GetApplications reads apps.gt and
 * loads each application file through getApplication, which loads each base file through getBase.
 * Applications then runs Verify on each application, which queries every timed base for rows in
 * the last interval and turns each row into a GTProcess. SetUsers then fills in each process's
 * users from the application's user base. Errors are logged to the Agent log and the failing item
 * is skipped, so a scan returns whatever loaded.
 */
using System;
using System.Xml;
using AlvoVex.Data.LB;
using System.Data;

namespace GoldenTrackAgent.Model
{
	/// <summary>
	/// Responsável pela leitura da configuração e das bases.
	/// </summary>
	public class GTReader
	{	
		private string m_sInitPath;		
		private GTLog m_objLog;		
		/// <summary>
		/// One adapter is shared by all bases; Verify opens and closes it for each base.
		/// </summary>
		private LBDataAdapter m_objAdapter;

		public GTReader(string sInitPath) 
		{
			m_objAdapter = new LBDataAdapter();
			this.m_sInitPath = sInitPath;		
			this.m_objLog = new GTLog(m_sInitPath + "/Agent/");
		}		

		/// <summary>
		/// Lê Aplicação processos mapeados
		/// </summary>
		/// <returns></returns>
		public GTApplicationCollection Applications()
		{
			// GetApplications returns an empty or partial collection when apps.gt cannot be read.
			GTApplicationCollection m_objApplications = this.GetApplications();
			if(m_objApplications != null)
			{
				foreach(GTApplication m_objAplication in m_objApplications.Values)
				{					
					Verify(m_objAplication);
				}
			}
			return m_objApplications;
		}

		/// <summary>
		/// Only bases whose UseTimedStage is true are queried; an adapter error on one base is
		/// logged and the loop moves to the next.
		/// </summary>
		private void Verify(GTApplication m_objAplication)
		{
			string sConnection;
			DataSet objData;			
			GTProcess m_objProcess;
			foreach(GTBase m_objBase in m_objAplication.Bases.Values)
			{
				if(m_objBase.UseTimedStage)
				{
					try
					{	
						// The connection uses the application's credentials with this base's name.
						sConnection = "server=" + m_objAplication.Server +
										   ";user=" + m_objAplication.User +
										   ";password=" + m_objAplication.Password +
										   ";udb=" + m_objAplication.UDB +
										   ";basename=" + m_objBase.Name;
			  
						m_objAdapter.OpenConection(sConnection);
						m_objAdapter.KeyField = "GT_Key";
						
						// Clearing is needed because the adapter is shared, and criteria from the
						// previous base would otherwise remain.
						m_objAdapter.QBF.Clear();

						// The criteria ask for rows timed today with a time from one interval ago
						// up to now. With SLEEP at one hour and the clock at 14:37, they are
						// ">=13:37" and "<14:37", at minute precision.
						m_objAdapter.QBF.Add("GT_timed_date",DateToString(DateTime.Now));
						m_objAdapter.QBF.Add("GT_timed_time",">="+TimeSpanToString(DateTime.Now.AddMilliseconds(-GTThread.SLEEP).TimeOfDay));
						m_objAdapter.QBF.Add("GT_timed_time","<"+TimeSpanToString(DateTime.Now.TimeOfDay));

						objData = new DataSet(m_objBase.Name);
						m_objAdapter.Fill(objData);
						m_objAdapter.CloseConection();
					
						// Rows are read from the table named after the base, the same name given
						// to the DataSet.
						foreach(DataRow objRow in objData.Tables[m_objBase.Name].Rows)
						{				
							// Each row has its own try, so a row with a bad key, stage or route is
							// logged and the rest are still read.
							try
							{
							m_objProcess = new GTProcess(
								long.Parse(objRow["GT_key"].ToString()),
								objRow["GT_processid"].ToString(),
								m_objBase,
								long.Parse(objRow["GT_actualstage"].ToString()),
								objRow["GT_route"].ToString());

							// Users are resolved before the process is added. SetUsers catches its
							// own errors, so the process is added even if lookup fails.
							this.SetUsers(m_objProcess, objRow["GT_owners"].ToString());						

							m_objBase.Processes.add(m_objProcess);										
							}
							catch(System.Exception objRowEx)
							{
								this.write("Erro lendo processo da base (" + m_objBase.Name + ").  Message:" + objRowEx.Message + " - " + objRowEx.InnerException);
							}
						}
					}
					catch(AlvoVex.Data.LB.Exceptions.LBException objEx)
					{												
						// The connection is closed before logging so the next base can open it
						// again.
						m_objAdapter.CloseConection();
						this.write("Erro LightBase.  Message:" + objEx.Message + " - " + objEx.InnerException + " - Code: " + objEx.Code);
					}
				}
			}
		}

		/// <summary>
		///  Procura na base os emails dos donos e do usuario
		/// </summary>
		private void SetUsers(GTProcess m_objProcess, string r_sOwners)
		{							
			GTApplication m_objApplication;
			string m_sConnection;
			
			try
			{			
				m_objApplication = m_objProcess.Base.Application;
				
				// Group members are gathered here and added only after the loop, because adding to
				// NotificationUsers while enumerating it would break the enumeration.
				GTUserCollection m_objUsers = new GTUserCollection();
				AlvoVex.Data.LB.LBDataAdapter m_objAdapterUser = new AlvoVex.Data.LB.LBDataAdapter();			
			
				m_sConnection = "server=" + m_objApplication.Server +
							 ";user=" + m_objApplication.User +
							 ";password=" + m_objApplication.Password +
							 ";udb=" + m_objApplication.UDB +
							 ";basename=" + m_objApplication.UserBase;
			
				m_objAdapterUser.KeyField = "login";			
				m_objAdapterUser.OpenConection(m_sConnection);
			
				foreach(GTUser objUser in m_objProcess.NotificationUsers.Values)
				{
					m_objAdapterUser.QBF.Clear();
					m_objAdapterUser.QBF.Add("login",objUser.Login);
				
					DataSet objDataUser = new DataSet(m_objApplication.UserBase);

					m_objAdapterUser.Fill(objDataUser);
				
					foreach(DataRow objRow in objDataUser.Tables[m_objApplication.UserBase].Rows)
					{
						objUser.Name = objRow["nome"].ToString();
						objUser.Mail = objRow["email"].ToString();
					
						if(objRow["goldentype"].ToString().ToUpper() == "GROUP")
						{						
							// The outer rows are already filled into objDataUser, so the adapter's
							// criteria can be replaced here.
							m_objAdapterUser.QBF.Clear();
							m_objAdapterUser.QBF.Add("groups",objUser.Login);
						
							DataSet m_objDataGroups = new DataSet(m_objApplication.UserBase);
							m_objAdapterUser.Fill(m_objDataGroups);
						
							foreach(DataRow objRow2 in m_objDataGroups.Tables[m_objApplication.UserBase].Rows)
							{
								GTUser objUserIn = new GTUser(objRow2["login"].ToString());
								objUserIn.Name = objRow2["nome"].ToString();
								objUserIn.Mail = objRow2["email"].ToString();
							
								m_objUsers.add(objUserIn);							
							}
							// The flag makes the mail addresses and the body skip the group
							// itself, since only its members are mailed.
							objUser.IsGroup = true;
						}
					}				
				}
																
				foreach(GTUser objUser in m_objUsers.Values)
				{										
					m_objProcess.NotificationUsers.add(objUser);
				}

				string[] arrayOwner = r_sOwners.Split(' ');

				foreach(string owner in arrayOwner)
				{					
					m_objAdapterUser.QBF.Clear();
					m_objAdapterUser.QBF.Add("login",owner);
				
					DataSet objDataUser = new DataSet(m_objApplication.UserBase);
					m_objAdapterUser.Fill(objDataUser);
				
					foreach(DataRow objRow in objDataUser.Tables[m_objApplication.UserBase].Rows)
					{
						GTUser objUser = new GTUser(objRow["login"].ToString());
						objUser.Name = objRow["nome"].ToString();
						objUser.Mail = objRow["email"].ToString();

						// Owners are keyed by login, so an owner listed twice is added once.
						m_objProcess.Owners.add(objUser);
					}				
				
				}			
			
				m_objAdapterUser.CloseConection();
			}
			catch(AlvoVex.Data.LB.Exceptions.LBException objEx)
			{					
				m_objAdapter.CloseConection();
				// Errors are logged with the process's base name; users resolved before the
				// failure stay on the process.
				write("Erro Procurando usuários na base de Usuários (" + m_objProcess.Base.Name + ").  Message:" + objEx.Message + " - " + objEx.InnerException + " - Code: " + objEx.Code);
			}
			catch(System.Exception objEx)
			{
				m_objAdapter.CloseConection();
				write("Erro Procurando usuários na base de Usuários (" + m_objProcess.Base.Name + ").  Message:" + objEx.Message + " - " + objEx.InnerException + " - Code: ");
			}
		}

		/// <summary>
		/// Formats the date as dd/MM/yyyy: day 5 of month 3 gives "05/03/" followed by the year.
		/// </summary>
		private string DateToString(DateTime objDateTime)
		{			
			string sDay = (objDateTime.Day >= 10 ? "" : "0") + objDateTime.Day;						
			string sMonth = (objDateTime.Month >= 10 ? "" : "0") + objDateTime.Month;						

			return sDay + "/" + sMonth + "/" + objDateTime.Year; 						
		}
		
		/// <summary>
		/// Formats hours and minutes as HH:mm and drops seconds: 9 h 5 min gives "09:05".
		/// </summary>
		private string TimeSpanToString(TimeSpan objTime)
		{		
			string sHour = (objTime.Hours >= 10 ? "" : "0") + objTime.Hours;						
			string sMinute = (objTime.Minutes >= 10 ? "" : "0") + objTime.Minutes;

			return sHour + ":" + sMinute;
		}
		
		/// <summary>
		/// Lê Aplicação processos mapeados
		/// </summary>
		/// <returns></returns>
		private GTApplicationCollection GetApplications()
		{
			// Each app element under Applications under Interface names an application and its
			// source file. An application that fails to load comes back null and is skipped. An
			// error in apps.gt itself stops the read, but applications already added are kept.
			GTApplicationCollection m_objApplications = new GTApplicationCollection();

			try
			{
				XmlDocument doc = new XmlDocument(); 
				doc.Load(this.m_sInitPath + "/apps.gt");									
				
				foreach (XmlElement env in doc.GetElementsByTagName("Interface"))
				{					
					foreach (XmlElement x in env.GetElementsByTagName("Applications"))
					{						
						foreach (XmlElement y in x.GetElementsByTagName("app"))
						{
							GTApplication m_objApplication = getApplication(y.GetAttributeNode("name").Value,y.GetAttributeNode("source").Value);

							if(m_objApplication != null)
							{
								m_objApplications.add(m_objApplication);
							}
						}
					}				
				}
			}
			catch(System.Exception objEx)
			{
				write("Error lendo arquivo:(" + this.m_sInitPath + "/apps.gt) - Detalhes:" + objEx.Message + " - " + objEx.StackTrace);
			}

			return m_objApplications;
		}

		private GTApplication getApplication(string sAppName, string sPath)
		{
			GTApplication m_objApplication; 

			try
			{
				m_objApplication = new GTApplication();
				m_objApplication.Name = sAppName;
			
				// A source path that exists as given is used directly; otherwise it is taken
				// relative to the install path, so "app1.xml" becomes the install path plus
				// "/app1.xml".
				string m_sPath = (System.IO.File.Exists(sPath)) ? sPath : this.m_sInitPath + "/" + sPath;

				XmlDocument doc = new XmlDocument();
				doc.Load(m_sPath);

				// The element name is spelled "Aplication" here, and the config files must use
				// that spelling.
				foreach(XmlElement env in doc.GetElementsByTagName("Aplication"))
				{					
					foreach(XmlElement x in env.GetElementsByTagName("LightBase"))
					{
						// The first user, password, udb, server and routeBase children supply the
						// connection values; userBase is an attribute of the outer element.
						m_objApplication.User = x.GetElementsByTagName("user").Item(0).InnerText;
						m_objApplication.Password = x.GetElementsByTagName("password").Item(0).InnerText;
						m_objApplication.UDB = x.GetElementsByTagName("udb").Item(0).InnerText;						
						m_objApplication.Server = x.GetElementsByTagName("server").Item(0).InnerText;
						m_objApplication.UserBase = env.GetAttributeNode("userBase").Value;
						m_objApplication.RouteBase = x.GetElementsByTagName("routeBase").Item(0).InnerText;
					}
					foreach(XmlElement x in env.GetElementsByTagName("email"))
					{
						m_objApplication.MailServer = x.GetAttributeNode("mailserver").Value;
						m_objApplication.From = x.GetAttributeNode("from").Value;
						m_objApplication.Subject = x.GetElementsByTagName("subject").Item(0).InnerText;
						m_objApplication.Message = x.GetElementsByTagName("message").Item(0).InnerText;
					}

					foreach(XmlElement x in env.GetElementsByTagName("Bases"))
					{
						foreach(XmlElement x2 in x.GetElementsByTagName("Base"))
						{ 													
							string IDbase = x2.GetAttributeNode("gtb").Value;
							// Base files are found next to the application file: "C:\gt\app.xml"
							// with gtb "b1.gtb" gives "C:\gt/b1.gtb".
							GTBase m_objBase = getBase(this.getPath(m_sPath) + "/" + IDbase, m_objApplication);					

							if(m_objBase!=null)
							{
								m_objApplication.Bases.add(m_objBase);							
							}
						}
					}										
				}

				return m_objApplication;
			}
			catch(System.Exception objEx)
			{				
				write("Error lendo arquivo: (" + sPath + ") Detalhe: " + objEx.Message + " - " + objEx.StackTrace);
				// Any missing element or attribute, or an unreadable file, makes this return null,
				// and the application is skipped.
				return null;
			}
		}

		private GTBase getBase(string sPath, GTApplication m_objApplication)
		{		
			// The name starts empty and is replaced by the text of Database/Name; if several
			// exist, the last one wins.
			GTBase m_objBase = new GTBase("",m_objApplication);

			try
			{	
				XmlDocument doc = new XmlDocument();  
				doc.Load(sPath);

				foreach(XmlElement env in doc.GetElementsByTagName("base"))
				{	
					if(env.GetAttributeNode("UseTimedStage") != null)
					{
						// bool.Parse accepts "true" or "false" in any case; any other value throws
						// and the base is skipped.
						m_objBase.UseTimedStage = bool.Parse(env.GetAttributeNode("UseTimedStage").Value);
					}
					else
					{
						m_objBase.UseTimedStage = false;
					}

					foreach (XmlElement x in env.GetElementsByTagName("Database"))
					{
						foreach (XmlElement x2 in x.GetElementsByTagName("Name"))
						{						
							m_objBase.Name = x2.InnerText;													
						}
					}
				}

				return m_objBase;
			}
			catch(System.Exception objEx)
			{								
				write("Error lendo arquivo: (" + sPath + ") Detalhe: " + objEx.Message + "\n" + objEx.StackTrace);
				// On error the base is logged and returned as null, so getApplication leaves it
				// out.
				return null;
			}
		}

		private string getPath(string sPath)
		{
			// Cuts at whichever separator comes last, backslash or slash: "C:\gt\apps/a.xml" gives
			// "C:\gt\apps".
			int sla1 = sPath.LastIndexOf("\\");	
		
			int sla2 = sPath.LastIndexOf("/");
			
			if(sla1 > sla2)
			{
				return sPath.Substring(0, sla1);
			}
			return sPath.Substring(0, sla2);
		}	

		private void write(string sMessage)
		{
			if(m_objLog != null)
			{
				m_objLog.write(sMessage);
			}
		}
	}
}
