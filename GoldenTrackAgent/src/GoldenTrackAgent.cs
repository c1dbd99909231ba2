using System;
using System.ServiceProcess;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;
using AlvoVex.Data.LB;

namespace GoldenTrackAgent
{
	public class GoldenTrackAgent : System.ServiceProcess.ServiceBase
	{
		private GTThread              objGoldenTrackAgent;

		public GoldenTrackAgent()
		{
			InitializeComponent();
		}

		public static void Main(string[] r_Args)
		{
			// With no arguments the process was started by the Service Control Manager, so it runs
			// as a service; any argument means a command-line install or uninstall.
			if (r_Args != null && r_Args.Length > 0)
			{
				if (r_Args[0].ToUpper() == "-I")
				{
					Hashtable savedState = new Hashtable();

					System.Configuration.Install.TransactedInstaller objTransacted = new System.Configuration.Install.TransactedInstaller();

					try
					{
						ProjectInstaller objInstaller = new ProjectInstaller();
						objTransacted.Installers.Add(objInstaller);

						// Esta linha de codigo equivale a entrada em um arquivo de log
						// que é uma especie de diário de bordo do que acontece na instalação.
						objTransacted.Context = new System.Configuration.Install.InstallContext("ServiceInstall.log", new string[] { "assemblypath=" + Assembly.GetExecutingAssembly().Location });
						// The install must finish before the registry edit, since it is the
						// install that creates the service key.
						objTransacted.Install(savedState);
						// If this key is absent, OpenSubKey returns null and SetValue throws,
						// which lands in the catch and rolls the install back.
						Microsoft.Win32.RegistryKey objKeyChave = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Services\\GoldenTrackAgent", true);
						objKeyChave.SetValue("Description", "Notifica usuários do GoldenTrack sobre processos parados por muito tempo");
					}
					catch (Exception)
					{
						// Rollback uses the state that Install filled in savedState; the exception
						// itself is dropped without a message.
						objTransacted.Rollback(savedState);
					}
				}
				else if (r_Args[0].ToUpper() == "-U")
				{
					System.Configuration.Install.TransactedInstaller objTransacted = new System.Configuration.Install.TransactedInstaller();

					ProjectInstaller objInstaller = new ProjectInstaller();
					objTransacted.Installers.Add(objInstaller);

					// Esta linha de codigo equivale a entrada em um arquivo de log
					// que é uma especie de diário de bordo do que acontece na instalação.
					System.Configuration.Install.InstallContext objInstall = new System.Configuration.Install.InstallContext("ServiceInstall.log",
						new string[] { "assemblypath=" + Assembly.GetExecutingAssembly().Location });
					objTransacted.Context = objInstall;
					// No saved state is passed, and with no try block an uninstall failure
					// propagates out of Main.
					objTransacted.Uninstall(null);
				}
				// An unrecognized argument also ends here without running the service.
				return;
			}

			ServiceBase[] objRun = { new GoldenTrackAgent() };
			System.ServiceProcess.ServiceBase.Run(objRun);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CanHandlePowerEvent = true;
			this.CanPauseAndContinue = true;
			this.CanShutdown = true;
			this.ServiceName = "Golden Track Agent";
		}

		/// <summary>
		/// Método disparado na inicialização do serviço.
		/// </summary>
		protected override void OnStart(string[] args)
		{
			try
			{
				objGoldenTrackAgent = GTThread.getInstance();
				objGoldenTrackAgent.Start();
			}
			catch (Exception err)
			{
				// The failure is only logged, so OnStart still returns normally and the worker
				// field may stay null.
				EventLog.WriteEntry("Erro na inicialização do GoldenTrackAgent " +
					"\n Possivelmente não foi encontrado o registro do Windows referente a instalação do GoldenTrack. Detalhe: " 
					+ err.Message + " Pilha: " + err.StackTrace, EventLogEntryType.Error);
			}
		}

		//Este evento métodos será executado quando o serviço for abortado.
		protected override void OnStop()
		{
			try
			{
				// This is null when OnStart failed before the assignment.
				if( objGoldenTrackAgent != null )
				{
					objGoldenTrackAgent.Stop();
				}
			}
			catch(Exception err)
			{
				EventLog.WriteEntry("Erro ao tentar parar o serviço. : " + err.Message + " Pilha: " + err.StackTrace,EventLogEntryType.Error);
			}
		}

		//Este evento será disparado depois que o serviço for retormado de uma pausa.
		protected override void OnContinue()
		{
			try
			{
				if( objGoldenTrackAgent != null )
				{
					objGoldenTrackAgent.Resume();
				}
			}
			catch(Exception err)
			{
				EventLog.WriteEntry("Erro ao tentar continuar o serviço. : " + err.Message + " Pilha: " + err.StackTrace,EventLogEntryType.Error);
			}
		}

		//Este evento será disparado quando o serviço for pausado.
		protected override void OnPause()
		{
			try
			{
				if( objGoldenTrackAgent != null )
				{
					objGoldenTrackAgent.Pause();
				}
			}
			catch(Exception err)
			{
				EventLog.WriteEntry("Erro ao tentar pausar o serviço. : " + err.Message + " Pilha: " + err.StackTrace,EventLogEntryType.Error);
			}
		}
	}
}
