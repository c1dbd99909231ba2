using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace GoldenTrackAgent
{
	/// <summary>
	/// Installs the agent as the service GoldenTrackAgent, the name whose key under
	/// System\CurrentControlSet\Services Main gives a description after the install.
	/// </summary>
	[RunInstaller(true)]
	public class ProjectInstaller : System.Configuration.Install.Installer
	{
		private ServiceProcessInstaller objProcessInstaller;
		private ServiceInstaller objServiceInstaller;

		public ProjectInstaller()
		{
			this.objProcessInstaller = new ServiceProcessInstaller();
			this.objProcessInstaller.Account = ServiceAccount.LocalSystem;

			this.objServiceInstaller = new ServiceInstaller();
			this.objServiceInstaller.ServiceName = "GoldenTrackAgent";
			this.objServiceInstaller.DisplayName = "Golden Track Agent";
			this.objServiceInstaller.StartType = ServiceStartMode.Automatic;

			this.Installers.AddRange(new Installer[] { this.objProcessInstaller, this.objServiceInstaller });
		}
	}
}
