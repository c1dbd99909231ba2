/*
 * Adapts the news application to the portal's connected-application contract. Its name is its full
 * type name, Authenticate stores the given user and returns true, and SessionId is a plain field
 * set from outside. Logout removes that session's folder under the configured temporary directory,
 * and turns a permission failure into an error asking for write access there.
 */
namespace AlvoVex.Apps.Web.GoldenNews
{
	using System;
	using AlvoVex.GoldenAccess;
	using AlvoVex.GoldenPortal.Connected;
	using System.IO;
	
	/// <summary>
	/// Description of Application.
	/// </summary>
	public class Application : AlvoVex.GoldenNews.GoldenNews, IConnectedApplication {
		
		#region "Propriedades Privadas"
		
		private string sSessionId = "";
		
		#endregion
		
		#region "Construtor"
		
			public Application() {

			}
		
		#endregion
		
		#region "Implementação da Interface IConnectedApplication" 
        public string Name { 
			get { 
				return this.GetType().FullName;
			} 
		} 
		
		public bool Authenticate(User objUser, string sClientIP) { 

			User = objUser;

			return true; 
		} 

		public string SessionId { 

			get { 
			  return sSessionId;
			} 
			
			set { 
			  sSessionId = value;
			} 
		} 
		
		public bool Logout() { 
			try {
				DeleteTempFiles();
			} catch ( UnauthorizedAccessException e){
				throw new Exception( "O Usuário do ASPNET deve ter permissões de escrita no diretório temporário", (Exception) e );
			}
			
			return true;
		} 
		
		private void DeleteTempFiles() {
			string sDirectory = AlvoVex.GoldenNews.Util.GetSettings().TempDirPath + @"\" + SessionId;
			if ( Directory.Exists(sDirectory) ) {
				
				// The delete is recursive, and a folder that was never created is skipped.
				Directory.Delete( sDirectory , true);
			}
		}
		
		#endregion		
	}
}
