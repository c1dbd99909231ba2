/*
 * Runs the periodic scan on a background thread, held as a single lazily created instance. The
 * constructor reads the install path from the registry and sets up the log and the reader. It also
 * sets the shared SLEEP interval from apps.gt. Start launches Run, which repeatedly asks GTReader
 * for the processes found in the last interval and mails each one's notification users. Stop,
 * Pause and Resume act on that same thread.
 */
using System;
using System.ServiceProcess;
using System.Configuration.Install;
using GoldenTrackAgent;
using System.Collections;
using GoldenTrackAgent.Model;
using System.Threading;
using System.IO;
using System.Web.Mail;
using System.Xml;

namespace GoldenTrackAgent
{
	public class GTThread
	{
		/// <summary>
		/// One hour in milliseconds; sleeptime in apps.gt is given in hours and scaled by this, and
		/// it is also the fallback interval.
		/// </summary>
		public const int HORA = 3600000;
		private Thread objThread = null;
		private static GTThread objGoldenTrackAgent;		
		
		private ArrayList objListBases;
		
		private GTLog m_objLog;
	
		private GTReader objReader;

		private string m_sGoldenTrackPath;

		private AlvoVex.Data.LB.LBDataAdapter m_objAdapter;

		/// <summary>
		/// Scan interval in milliseconds, set by the constructor; static so GTReader can size its
		/// query window from it.
		/// </summary>
		public static int SLEEP;

		/// <summary>
		/// The path is read first because the log, GetSleep and the reader all build on it. The log
		/// exists before GetSleep so a config error can be logged.
		/// </summary>
		private	GTThread()
		{
			m_sGoldenTrackPath = GoldenTrackPath();
			this.m_objLog = new GTLog(this.m_sGoldenTrackPath + "/Agent/");
			SLEEP = GetSleep();
			this.m_objAdapter = new AlvoVex.Data.LB.LBDataAdapter();
			this.objReader = new GTReader(m_sGoldenTrackPath);
			this.objListBases = new ArrayList();
			this.objThread = new Thread(new ThreadStart(this.Run));			
			this.objThread.IsBackground = true;
		}

		public static GTThread getInstance()
		{
			if(objGoldenTrackAgent == null)
			{
				objGoldenTrackAgent = new GTThread();
			}
			return objGoldenTrackAgent;
		}

		public void Start()
		{
			// Only a thread that has never run is started; a finished thread cannot be restarted,
			// so later calls do nothing.
			if((this.objThread.ThreadState & ThreadState.Unstarted) != 0)
			{
				write("Start");
				this.objThread.Start();		
			}
		}

		public void Stop()
		{			
			// Acts only on a thread that has started and not yet ended; a suspended thread is
			// resumed first so the abort can reach it.
			if((this.objThread.ThreadState & (ThreadState.Unstarted | ThreadState.Stopped)) == 0)
			{										
				if((this.objThread.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested)) != 0)
					this.objThread.Resume();
				this.objThread.Abort();							
				write("Stop");
			}
		}

		public void Pause()
		{
			this.objThread.Suspend();
			write("Pause");
		}

		public void Resume()
		{
			write("Resume");
			this.objThread.Resume();
		}

		public void Run()
		{
			// The first scan waits half an interval: with SLEEP at 3,600,000 this is 30 minutes.
			TimeSpan timeToSleep = DateTime.Now.AddMilliseconds(SLEEP/2)- DateTime.Now;			
			write("Intervalo de espera: (" + (SLEEP/ (double)HORA) + ") horas ou " + (SLEEP/ 60000D) + " minutos");
			while(true)
			{
				try
				{
					// The abort raised by Stop is caught by the empty handler below; the runtime
					// rethrows it at the end of that catch, which ends the loop.
					System.Threading.Thread.Sleep(timeToSleep);
					DateTime inicio = DateTime.Now;				
					write("Scan...");
					GTApplicationCollection objApplications = this.objReader.Applications();				

					foreach(GTApplication m_objApplication in objApplications.Values)
					{
						foreach(GTBase m_objBase in m_objApplication.Bases.Values)
						{									
							foreach(GTProcess m_objProcess in m_objBase.Processes.Values) 
							{
								write("\n\t Tratar processo: " + m_objProcess.ProcessId + " Base: " + m_objBase.Name + " Aplicacao: " + m_objApplication.Name);
								if(m_objProcess.NotificationUsers.Values.Count > 0)
								{
									SendMail(m_objProcess);
								}				
							}						
						}					
					}			
					// The next wait is the interval minus the scan time: SLEEP 3,600,000 and a
					// 90-second scan give 3,510,000 ms. A scan longer than SLEEP makes this
					// negative, and the next Sleep then throws ArgumentOutOfRangeException.
					TimeSpan tempoGasto = DateTime.Now - inicio;
					timeToSleep = DateTime.Now.AddMilliseconds(SLEEP-tempoGasto.TotalMilliseconds) - DateTime.Now;

					write("\tTempo Gasto: (" + tempoGasto.TotalSeconds + ") segundos. Proxima acao em: (" + timeToSleep.TotalHours + ") horas.");					
				}
				catch(System.ArgumentOutOfRangeException objEx)
				{
					// After an overrun the wait drops to about 1 ms, so the next scan starts at
					// once.
					timeToSleep = DateTime.Now.AddMilliseconds(1) - DateTime.Now;					
					write("Aviso: Processamento está demorando. Aumente o Tempo de Parada. Message: (" + objEx.Message + ")");
				}
				catch(System.Threading.ThreadAbortException)
				{
				}
				catch(System.Exception e)
				{
					write("Erro: " + e.Message + "\n" + e.StackTrace);
				}
			}						
		}	

		private void write(string sMessage)
		{
			if(m_objLog != null)
			{
				m_objLog.write(sMessage);				
			}
		}

		/// <summary>
		/// The first address from GetCCMails becomes To and the rest become Cc: [a@x, b@x, c@x]
		/// gives To a@x and Cc "b@x,c@x". A send failure is logged and not rethrown, so the scan
		/// goes on.
		/// </summary>
		private void SendMail(GTProcess m_objProcess)
		{			
			MailMessage objMail = new MailMessage();
			try
			{
				IEnumerator m_objEnumUsers = m_objProcess.NotificationUsers.Values.GetEnumerator();
				m_objEnumUsers.MoveNext();

				string[] cc = GetCCMails(m_objProcess);

				objMail.From = m_objProcess.Base.Application.From;
				objMail.To = cc[0];				

				objMail.Subject =  m_objProcess.Base.Application.Subject;

				string sub_cc = "";
				for(int i=1; i<cc.Length;i++)
				{							
					sub_cc += cc[i] + ((i == cc.Length-1 ) ? (""):(","));					
				}
				objMail.Cc = sub_cc;
				
				objMail.Body =	GetEmailMessage(m_objProcess);

				// SmtpServer is static, so it is set before each send to this application's
				// server.
				SmtpMail.SmtpServer=m_objProcess.Base.Application.MailServer;									
				SmtpMail.Send(objMail);				
				
				write("\n \t Email-Enviado");
			}
			catch(Exception e)
			{			
				write("\n \t Erro: Nao foi possivel enviar email - Verifique se nao ha e-mail invalido nessa lista: (" + objMail.To + "," + objMail.Cc + ") " + e.Message + "-");				
			}			
		}

		/// <summary>
		/// Group entries are left out of both lists, since their members were added individually by
		/// GTReader.SetUsers.
		/// </summary>
		private string GetEmailMessage(GTProcess r_objProcess)
		{
			string email = "";
			email += "Mensagem gerada automaticamente pelo Goldentrack. \n \n";
			email += "O processo (" + r_objProcess.ProcessId + ") ultrapassou o tempo máximo de permanência \n";
			email += "Sistema: " + r_objProcess.Base.Application.Name + "\n";
			email += "Tipo de Processo: " + r_objProcess.Base.Name + "\n";
			email += "O processo se encontra atualmente com: \n";
			foreach(GTUser objUser in r_objProcess.Owners.Values)
			{
				if(!objUser.IsGroup)
				{
					email += "\t - " +	objUser.Name + " \n";
				}
			}
			email += "Essa mensagem foi enviada para:\n";
			foreach(GTUser objUser in r_objProcess.NotificationUsers.Values)
			{
				if(!objUser.IsGroup)
				{
					email += "\t - " + objUser.Name + " \n";
				}
			}
			return email;
		}

		/// <summary>
		/// Collects the mail of each non-group user with a non-empty address, each prefixed by a
		/// comma, then drops the first comma and splits: ",a@x,b@x" becomes [a@x, b@x].
		/// </summary>
		private string[] GetCCMails(GTProcess m_objProcess)
		{			
			string mail_cc = "";
			foreach(GTUser objUser in m_objProcess.NotificationUsers.Values)
			{
				if(!objUser.IsGroup && objUser.Mail != "")
				{					
					mail_cc += "," + objUser.Mail;
				}
			}
			mail_cc = mail_cc.Substring(1,mail_cc.Length-1);
			
			return mail_cc.Split(',');
		}

		/// <summary>
		/// Reads sleeptime, in hours with invariant-culture parsing, from an Applications element
		/// in apps.gt: "0.5" gives 1,800,000 ms. A missing attribute, a bad number or an unreadable
		/// file gives one hour.
		/// </summary>
		private int GetSleep()
		{						
			string path = m_sGoldenTrackPath + "/apps.gt";
				
			try
			{
				XmlDocument doc = new XmlDocument(); 
				doc.Load(path);									
				
				foreach (XmlElement env in doc.GetElementsByTagName("Interface"))
				{					
					foreach (XmlElement x in env.GetElementsByTagName("Applications"))
					{
						if(x.GetAttributeNode("sleeptime") != null)
						{
							try
							{
							return (int)(HORA * double.Parse(x.GetAttributeNode("sleeptime").Value, System.Globalization.CultureInfo.InvariantCulture));								
							}
							catch(System.Exception objEx)
							{
								write("Error lendo arquivo:(" + path + ") - Detalhes: Atributo 'sleeptime' não encontrado. Exception:" + objEx.Message);
								return HORA;
							}
						}
					}				
				}
				return HORA;
			}
			catch(System.Exception objEx)
			{
				write("Error lendo arquivo:(" + path + ") - Detalhes:" + objEx.Message + " - " + objEx.StackTrace);
				return HORA;
			}
		}
		
		/// <summary>
		/// Reads the Path value of a registry key under LocalMachine; apps.gt and the Agent log
		/// folder sit beneath this path.
		/// </summary>
		private string GoldenTrackPath()
		{			
			string sPath = "";
			
			Microsoft.Win32.RegistryKey objRegistry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\AlvoVex\\Golden\\Track",true);									
			
			sPath = objRegistry.GetValue("Path").ToString();

			return sPath;
		}
	}		
}
