/*
 * Holds permission entries and moves them between GoldenDoc application settings and a
 * GoldenAccess member's extra info. PermissionInfo is a plain holder of a base, a directory and
 * seven flags, empty or false by default. Permissions loads GoldenDoc's settings on each call to
 * find the applications whose user base matches a data access name, to list an application's
 * bases, or to find a base's content directory. A member's entries are read as parallel field
 * arrays named BASE, DIRETORIO, LER, EDITAR, INSERIR, EXCLUIR, CONSULTAR, INSERIRDIR and
 * REMOVERDIR. Writes send those same keys in a Hashtable to the matching Management add, update or
 * delete call.
 */
namespace AlvoVex.Apps.Web.GoldenAccessManager {
	using System;
	using System.Collections;
	using AlvoVex.GoldenAccess;
	using IMemberInfo = AlvoVex.GoldenAccess.IMemberInfo;
	using GoldenDoc;

	/// <summary>
	///		Summary description for PermissionInfo.
	/// </summary>
	public class PermissionInfo  {
		/// <summary>
		/// Base and directory identify an entry; the seven flags below are filled from and written
		/// to the member fields listed in the Permissions methods.
		/// </summary>
		protected string sBase;
		protected string sDirectory;
		protected bool bRead;
		protected bool bEdit;
		protected bool bInsert;
		protected bool bDelete;
		protected bool bListDir;
		protected bool bInsertDir;
		protected bool bDeleteDir;

		public PermissionInfo() {
			sBase = "";
			sDirectory = "";
			bRead = false;
			bEdit = false;
			bInsert = false;
			bDelete = false;
			bListDir = false;
			bInsertDir = false;
			bDeleteDir = false;
		}
	
		/// <summary>
		/// Manipulador da propriedade Base
		/// </summary>
		public string Base {
			get { return sBase; }
			set { sBase = value; }
		}		

		/// <summary>
		/// Manipulador da propriedade Directory
		/// </summary>
		public string Directory {
			get { return sDirectory; }
			set { sDirectory = value; }
		}		

		/// <summary>
		/// Manipulador da propriedade Read
		/// </summary>
		public bool Read {
			get { return bRead; }
			set { bRead = value; }
		}		

		/// <summary>
		/// Manipulador da propriedade Edit
		/// </summary>
		public bool Edit {
			get { return bEdit; }
			set { bEdit = value; }
		}		

		/// <summary>
		/// Manipulador da propriedade Insert
		/// </summary>
		public bool Insert {
			get { return bInsert; }
			set { bInsert = value; }
		}		

		/// <summary>
		/// Manipulador da propriedade Delete
		/// </summary>
		public bool Delete {
			get { return bDelete; }
			set { bDelete = value; }
		}		

		/// <summary>
		/// Manipulador da propriedade ListDir
		/// </summary>
		public bool ListDir {
			get { return bListDir; }
			set { bListDir = value; }
		}		

		/// <summary>
		/// Manipulador da propriedade InsertDir
		/// </summary>
		public bool InsertDir {
			get { return bInsertDir; }
			set { bInsertDir = value; }
		}		

		/// <summary>
		/// Manipulador da propriedade DeleteDir
		/// </summary>
		public bool DeleteDir {
			get { return bDeleteDir; }
			set { bDeleteDir = value; }
		}		
	}

	/// <summary>
	///		Summary description for Permissions.
	/// </summary>
	public class Permissions {
		/// <summary>
		/// All member reads and writes go through this Management instance, while application data
		/// comes from GoldenDoc settings.
		/// </summary>
		private AlvoVex.GoldenAccess.Management objGAManagement;

		public Permissions(AlvoVex.GoldenAccess.Management objGAManagement) {
			this.objGAManagement = objGAManagement;
		}

		public ArrayList GetApplications(string sDataAccessName) {
			ApplicationsSettings objGoldenDocAppsSettings;
			ApplicationSettings objGoldenDocAppSettings;
			AppInfo objGoldenDocAppInfo;
			int nAppsCount;
			string sBase;
			ArrayList objApplications = new ArrayList();
			
			// Settings are loaded anew on each call; nothing is cached between calls.
			objGoldenDocAppsSettings = new ApplicationsSettingsClass();
			objGoldenDocAppsSettings.Load();
			nAppsCount = objGoldenDocAppsSettings.Count;
			// The collection is walked from 1 to Count inclusive, so it is indexed from 1; a Count
			// of 3 visits 1, 2 and 3.
			for (int i = 1; i <= nAppsCount; i++) {
				objGoldenDocAppInfo = objGoldenDocAppsSettings[i];
				objGoldenDocAppSettings = new ApplicationSettingsClass();
				objGoldenDocAppSettings.ConfigFile = objGoldenDocAppInfo.Source;
				objGoldenDocAppSettings.Load();
				sBase = objGoldenDocAppSettings.UserBase;
				// Both sides are uppercased, so the comparison ignores case; "Dados" matches
				// "DADOS". Only the application name is collected.
				if (sBase.ToUpper().Equals(sDataAccessName.ToUpper())) {
					objApplications.Add(objGoldenDocAppInfo.Name);
				}
			}

			return objApplications;
		}

		public ArrayList GetAppBases(string sAppName) {
			ArrayList objBases;

			ApplicationsSettings objGoldenDocAppsSettings = new ApplicationsSettingsClass();
			objGoldenDocAppsSettings.Load();
			// Looks the application up by name rather than by position.
			AppInfo objGoldenDocAppInfo = objGoldenDocAppsSettings[sAppName];				
			ApplicationSettings objGoldenDocAppSettings = new ApplicationSettingsClass();
			objGoldenDocAppSettings.ConfigFile = objGoldenDocAppInfo.Source;
			objGoldenDocAppSettings.Load();
			int nBasesCount = objGoldenDocAppSettings.Bases.Count;
			BaseSettings objBase;
			objBases = new ArrayList();
			for (int i = 1; i <= nBasesCount; i++) {
				objBase = objGoldenDocAppSettings.Bases[i];
				// Names are uppercased so that GetPermissions can match stored bases with Contains
				// regardless of case.
				objBases.Add(objBase.Name.ToUpper());
			}

			return objBases;
		}

		public string GetContentDir(string sAppName, string sBaseName) {
			ApplicationsSettings objGoldenDocAppsSettings = new ApplicationsSettingsClass();
			objGoldenDocAppsSettings.Load();
			AppInfo objGoldenDocAppInfo = objGoldenDocAppsSettings[sAppName];				
			ApplicationSettings objGoldenDocAppSettings = new ApplicationSettingsClass();
			objGoldenDocAppSettings.ConfigFile = objGoldenDocAppInfo.Source;
			objGoldenDocAppSettings.Load();
			// Looks the base up by name within the application and returns only its content
			// directory.
			BaseSettings objBase =  objGoldenDocAppSettings.Bases[sBaseName];
			return objBase.ContentDirectory;
		}
		
		public ArrayList GetPermissions(string sUserLogin, string sAppName) {			
			ArrayList objPermissions = new ArrayList();
			// The application's bases are loaded first, and the member's entries in any other base
			// are dropped.
			ArrayList objBases = GetAppBases(sAppName);	
			IMemberInfo objMemberInfo = objGAManagement.GetMember(sUserLogin);
			PermissionInfo objPermissionInfo;
			// Each field returns one element per stored entry, and position i across the nine
			// arrays forms one entry. BASE {"a","b"} with DIRETORIO {"/x","/y"} gives entries (A,
			// /x) and (B, /y).
			object[] aBases = (object[]) objMemberInfo.Fields("BASE");
			object[] aDirectories = (object[]) objMemberInfo.Fields("DIRETORIO");
			object[] aReads = (object[]) objMemberInfo.Fields("LER");
			object[] aEdits = (object[]) objMemberInfo.Fields("EDITAR");
			object[] aInserts = (object[]) objMemberInfo.Fields("INSERIR");
			object[] aDeletes = (object[]) objMemberInfo.Fields("EXCLUIR");
			object[] aListDirs = (object[]) objMemberInfo.Fields("CONSULTAR");
			object[] aInsertDirs = (object[]) objMemberInfo.Fields("INSERIRDIR");
			object[] aDeleteDirs = (object[]) objMemberInfo.Fields("REMOVERDIR");
			// The length of BASE bounds the loop; the other arrays are read at the same positions.
			int nCount = aBases.Length;
			string sBase;
			for (int i = 0; i < nCount; i++) {
				sBase = (string) aBases[i];
				sBase = sBase.ToUpper();
				if (objBases.Contains(sBase)) {
					objPermissionInfo = new PermissionInfo();
					// The base is kept uppercased, matching the list used by Contains; the
					// directory keeps its stored case.
					objPermissionInfo.Base = sBase;
					objPermissionInfo.Directory = (string) aDirectories[i];
					objPermissionInfo.Read = (bool) aReads[i];
					objPermissionInfo.Edit = (bool) aEdits[i];
					objPermissionInfo.Insert = (bool) aInserts[i];
					objPermissionInfo.Delete = (bool) aDeletes[i];
					objPermissionInfo.ListDir = (bool) aListDirs[i];
					objPermissionInfo.InsertDir = (bool) aInsertDirs[i];
					objPermissionInfo.DeleteDir = (bool) aDeleteDirs[i];
					objPermissions.Add(objPermissionInfo);
				}
			}
			
			return objPermissions;
		}

		public PermissionInfo GetPermission(string sUserLogin, string sBase, string sDirectory) {
			PermissionInfo objPermissionInfo;
			IMemberInfo objMemberInfo = objGAManagement.GetMember(sUserLogin);
			object[] aBases = (object[]) objMemberInfo.Fields("BASE");
			object[] aDirectories = (object[]) objMemberInfo.Fields("DIRETORIO");
			object[] aReads = (object[]) objMemberInfo.Fields("LER");
			object[] aEdits = (object[]) objMemberInfo.Fields("EDITAR");
			object[] aInserts = (object[]) objMemberInfo.Fields("INSERIR");
			object[] aDeletes = (object[]) objMemberInfo.Fields("EXCLUIR");
			object[] aListDirs = (object[]) objMemberInfo.Fields("CONSULTAR");
			object[] aInsertDirs = (object[]) objMemberInfo.Fields("INSERIRDIR");
			object[] aDeleteDirs = (object[]) objMemberInfo.Fields("REMOVERDIR");
			int nCount = aBases.Length;
			string sGetBase;
			string sGetDir;
			// Base and directory are both uppercased, so the match ignores case, and the first
			// matching position is returned.
			for (int i = 0; i < nCount; i++) {
				sGetBase = (string) aBases[i];
				sGetBase = sGetBase.ToUpper();
				sGetDir = (string) aDirectories[i];
				sGetDir = sGetDir.ToUpper();
				if (sGetBase.Equals(sBase.ToUpper()) && sGetDir.Equals(sDirectory.ToUpper())) {
					objPermissionInfo = new PermissionInfo();
					// The returned entry carries the caller's base and directory text rather than
					// the stored spelling.
					objPermissionInfo.Base = sBase;
					objPermissionInfo.Directory = sDirectory;
					objPermissionInfo.Read = (bool) aReads[i];
					objPermissionInfo.Edit = (bool) aEdits[i];
					objPermissionInfo.Insert = (bool) aInserts[i];
					objPermissionInfo.Delete = (bool) aDeletes[i];
					objPermissionInfo.ListDir = (bool) aListDirs[i];
					objPermissionInfo.InsertDir = (bool) aInsertDirs[i];
					objPermissionInfo.DeleteDir = (bool) aDeleteDirs[i];
					return objPermissionInfo;
				}
			}
			
			// Reached when no position matches, including for a member with zero entries.
			throw new Exception("A permissão não foi encontrada");
		}

		public void AddPermission(string sUserLogin, PermissionInfo objPermissionInfo) {
			// The keys are the same field names that GetPermissions reads, so an added entry shows
			// up in later reads.
			Hashtable htPermission = new Hashtable();
			htPermission.Add("BASE", objPermissionInfo.Base);
			htPermission.Add("DIRETORIO", objPermissionInfo.Directory);
			htPermission.Add("LER", objPermissionInfo.Read);
			htPermission.Add("EDITAR", objPermissionInfo.Edit);
			htPermission.Add("INSERIR", objPermissionInfo.Insert);
			htPermission.Add("EXCLUIR", objPermissionInfo.Delete);
			htPermission.Add("CONSULTAR", objPermissionInfo.ListDir);
			htPermission.Add("INSERIRDIR", objPermissionInfo.InsertDir);
			htPermission.Add("REMOVERDIR", objPermissionInfo.DeleteDir);
			objGAManagement.AddMemberExtraInfo(sUserLogin, htPermission);
		}

		public void UpdatePermission(string sUserLogin, string sBase, string sDirectory, PermissionInfo objPermissionInfo) {
			// The old entry is identified only by base and directory, while the new table carries
			// all nine fields, so base and directory can change too.
			Hashtable htOldPermission = new Hashtable();
			htOldPermission.Add("BASE", sBase);
			htOldPermission.Add("DIRETORIO", sDirectory);
			Hashtable htNewPermission = new Hashtable();
			htNewPermission.Add("BASE", objPermissionInfo.Base);
			htNewPermission.Add("DIRETORIO", objPermissionInfo.Directory);
			htNewPermission.Add("LER", objPermissionInfo.Read);
			htNewPermission.Add("EDITAR", objPermissionInfo.Edit);
			htNewPermission.Add("INSERIR", objPermissionInfo.Insert);
			htNewPermission.Add("EXCLUIR", objPermissionInfo.Delete);
			htNewPermission.Add("CONSULTAR", objPermissionInfo.ListDir);
			htNewPermission.Add("INSERIRDIR", objPermissionInfo.InsertDir);
			htNewPermission.Add("REMOVERDIR", objPermissionInfo.DeleteDir);
			objGAManagement.UpdateMemberExtraInfo(sUserLogin, htOldPermission, htNewPermission);
		}

		public void DeletePermission(string sUserLogin, string sBase, string sDirectory) {
			// Deletion identifies the entry only by base and directory, the same pair
			// UpdatePermission uses to find the old entry.
			Hashtable htDeletePermission = new Hashtable();
			htDeletePermission.Add("BASE", sBase);
			htDeletePermission.Add("DIRETORIO", sDirectory);
			objGAManagement.DeleteMemberExtraInfo(sUserLogin, htDeletePermission);
		}

	}
}
