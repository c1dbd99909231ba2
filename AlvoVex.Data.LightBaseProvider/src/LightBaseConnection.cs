/*
 * Holds one LightBase COM session plus a cache of opened bases keyed by lowercased name, and
 * serves as the IDbConnection for LightBase commands. ConnectionString is parsed into login,
 * password, udb and server fields, which Open passes to Login. Close closes and releases every
 * cached base, logs out and releases the session. In between, OpenBase runs a query on a cached
 * base and stores the result under a numbered view name. SaveAutoIncrementalValues keeps the
 * current auto-numbered values of a cursor's members for later reads, and State is derived from
 * the live session rather than stored.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using AlvoVex.Data.LightBaseProvider.ObjectMap;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using LBCOMLib;

namespace AlvoVex.Data.LightBaseProvider
{
	/// <summary>
	/// Represents a Light Connection with LightBase. This class cannot be inherited.
	/// </summary>
	[DesignerCategoryAttribute("Code")]
	[ToolboxBitmap(typeof(LightBaseConnection))]
	public sealed class LightBaseConnection : System.ComponentModel.Component,
		System.Data.IDbConnection
    {
		private string sLogin;
		private string sPassword;
		private string sUDB;
		private string sServerName;
		private Hashtable objBases;
		private string sConnectionString = null;
		/// <summary>
		/// SaveAutoIncrementalValues fills this and Reset empties it, so saved values do not
		/// survive Open or Close.
		/// </summary>
		private NameValueCollection objPreviousAutoIncValues = new NameValueCollection();
		LBCOMLib.LBCOM_Session objSession = null;
        private System.ComponentModel.Container components = null;
		/// <summary>
		/// Counter for GetUniqueViewName, set back to zero by Reset.
		/// </summary>
		private int iViewCount=0;
        #region constructors
        public LightBaseConnection(System.ComponentModel.IContainer container)
		{			
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
			Initialize();
		}
        public LightBaseConnection()
		{			
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
			Initialize();
		}
        public LightBaseConnection(string sConnString)
		{			
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
			Initialize();
			ConnectionString = sConnString;
		}
		/// <summary>
		/// Calls Close, which does nothing unless the session still reports being logged in.
		/// </summary>
		~LightBaseConnection()
		{
			Close();
		}
        #endregion
        #region initialization methods
        protected override void Dispose( bool disposing )
		{
			if (State == System.Data.ConnectionState.Open)
				Close();
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void Initialize()
		{			
			objBases = new Hashtable();			
		}
		private void Reset()
		{            
			iViewCount = 0;			
			objBases.Clear();
			objPreviousAutoIncValues.Clear();
		}                
        #endregion
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Data")]
		public string ConnectionString
		{
			get {
					// Returns an empty string until a value is set. At design time the raw string
					// comes back; otherwise the string is rebuilt from user, udb and server and
					// leaves out the password.
					if(sConnectionString != null)
					{
						if(DesignMode)
						{
							return sConnectionString;
						}
						return "user=" + sLogin + ";udb=" + sUDB + ";server=" + sServerName;					
					}
					return "";
				}
			set {
                    sConnectionString = value;                                        
					int iPointer = 0; //iterator
                    // Splits on ';' and reads each piece as key=value with the key lowercased. For
                    // "user=u1; UDB=main" the pieces are "user=u1" and "UDB=main", which set
                    // sLogin to u1 and sUDB to main. Unknown keys are ignored, a repeated key
                    // keeps its last value, and a non-empty piece without '=' makes Substring
                    // throw.
                    while(iPointer <= value.Length)
					{
						string sPart;
						if(value.IndexOf(";", iPointer) == -1)
						{
							sPart = value.Substring(iPointer, value.Length - iPointer).Trim();							
						}
						else
						{
							sPart = value.Substring(iPointer, value.IndexOf(";",iPointer) - iPointer).Trim();
						}
						// Moves past the untrimmed piece plus one separator.
						iPointer = (value.IndexOf(";", iPointer) == -1) ? value.Length + 1 : value.IndexOf(";", iPointer) + 1;
						// Empty pieces, as from a trailing ';' or from ';;', are skipped.
						if(sPart.Length > 0)
						{
							string sKey = sPart.Substring(0, sPart.IndexOf("=")).ToLower();
							sPart = sPart.
								Substring(sPart.IndexOf("=") + 1, sPart.Length - (sPart.IndexOf("=") + 1));
							if(sKey == "user")
								sLogin = sPart;
							if(sKey == "password")
								sPassword = sPart;
							if(sKey == "udb")
								sUDB = sPart;							
							if(sKey == "server")
								sServerName = sPart;
						}						
					}					
				}
		}
		#region IDbConnection properties
		public int ConnectionTimeout 
		{
			get	{						
						//only local login -> return 0
						return 0;
					}				
		}
		public string Database 
		{
			get	{
					return sUDB;
				}
		}
		public System.Data.ConnectionState State
		{
			get {
					try
					{
						// A session whose COM object has been separated from its wrapper throws
						// InvalidComObjectException; the session is then dropped and the
						// connection reports Closed.
						if(objSession != null && objSession.IsLogged())
						{
							return ConnectionState.Open;
						}
					}
					catch(InvalidComObjectException)
					{						
						objSession = null;						
					}					
					return ConnectionState.Closed;
				}
		}

		public IDbTransaction BeginTransaction()
		{	

			throw new System.NotSupportedException();
		}
		public IDbTransaction BeginTransaction(IsolationLevel level)
		{
			throw new NotSupportedException();
		}
		public void ChangeDatabase(string dbName)
		{
			throw new NotSupportedException();
		}
		public void Open()
		{
			if(State == System.Data.ConnectionState.Open)
			{
				throw new System.InvalidOperationException("Connections already is open!");
			}
			// Clears the base cache, view counter and saved values before logging in.
			Reset();															
			// Create/Instantiate LBSession object
			objSession = new LBCOMLib.LBCOM_SessionClass();
			bool bLoginRes = objSession.Login(sLogin, sPassword, sUDB, sServerName);
			if(!bLoginRes)
			{
				string sError = objSession.ErrorDescription;
				int errCode = objSession.ErrorCode;
				Marshal.ReleaseComObject(objSession);
				objSession = null;
				throw new LightBaseException(sError, errCode);					
			}
		}
		public void Close()
		{			
			if(State == System.Data.ConnectionState.Open)
			{
				foreach(LBCOM_Base obj in objBases.Values)
				{
					obj.Close();						
					Marshal.ReleaseComObject(obj);					
				}
				objBases.Clear();
				if(objSession != null)
				{
					try
					{
						// A failed or throwing Logout is swallowed so that the session is still
						// released and nulled.
						if(!objSession.Logout())
							throw new LightBaseException(objSession.ErrorDescription, objSession.ErrorCode);
					}
					catch
					{//ignore exception and release COM object
					}
					Marshal.ReleaseComObject(objSession);
					objSession=null;
				}
				Reset();
			}
		}

		IDbCommand IDbConnection.CreateCommand()
		{
			return CreateCommand();
		}

		public LightBaseCommand CreateCommand()
		{
				LightBaseCommand cmd = new LightBaseCommand();
				cmd.Connection = this;
				return cmd;
		}
		#endregion
		internal void SaveAutoIncrementalValues(ObjectCursor objCursor)
		{
			// Each call replaces the saved values. Auto-numbered attribute members and
			// auto-numbered items inside complex collection members are recorded by name as
			// strings, and a repeated name adds a second value under that name.
			objPreviousAutoIncValues.Clear();
			foreach(IObjectMember member in objCursor.Members)
			{
				if (member is AlvoVex.Data.LightBaseProvider.ObjectMap.AttributeMember
					&& ((AttributeMember)member).IsAutoNumbered)
				{						
					objPreviousAutoIncValues.Add(member.Name, member.Value.ToString());
				}
				if(member is AlvoVex.Data.LightBaseProvider.ObjectMap.ComplexCollectionMember)
				{
					foreach(ComplexCollectionItem item in ((ComplexCollectionMember)member).Members)
					{
						if(item.IsAutoNumbered)
						{
							objPreviousAutoIncValues.Add(item.Name, item.Value.ToString());
						}
					}
				}
			}
		}
		internal NameValueCollection SavedAutoIncrementalValues
		{
			get {
					return objPreviousAutoIncValues;
				}
		}
		// using user/password authentication.
		public string Login
		{
			get {
					return sLogin;
				}
		}
		internal LBCOM_Session LBSession
		{
			get {
					return objSession;
				}
		}
		internal LBCOMLib.LBCOM_Base OpenBase(string sBaseName, string sQuery, bool FilterChildren)
		{
			LBCOMLib.LBCOM_Base objBase = null;
			string sErrorDescription = "";
			// GetBase returns the cached base or opens and caches it. A null result means the
			// session could not open the base, and the session's error is thrown.
			objBase = GetBase(sBaseName);
			if(objBase == null)
			{
				if(sErrorDescription!="")
				{
					throw new InvalidOperationException(sErrorDescription);
				}
				else
				{
					throw new LightBaseException("LightBase Error: " + objSession.ErrorDescription, objSession.ErrorCode);
				}
			}
			objBase.BrowseMultivalOccurrencesOnly = FilterChildren;
			// An empty query becomes "*", so the query below always runs.
			if(sQuery == "")
			{
				sQuery = "*"; 				
			}
			if(sQuery != "")
			{
				if(objBase.RunQuery(sQuery)==false)
				{
					// Error code -303 is not treated as a failure: the base is kept and returned
					// after StoreOL("NOVIEW"), without using up a view number.
					if (objBase.ErrorCode == -303)
					{
						objBase.StoreOL("NOVIEW");
						return objBase;                            
					}
					if (objBase.ErrorCode != -303)
					{
						sErrorDescription = "LightBase Error: " + objBase.ErrorDescription;
						int iErrorCode = objBase.ErrorCode;
						// Any other query failure removes the base from the cache, then closes and
						// releases it before throwing, so the next OpenBase call for that name
						// opens it again.
						objBases.Remove(sBaseName.ToLower());
						objBase.Close();
						Marshal.ReleaseComObject(objBase);
						objBase = null;
						throw new LightBaseException(sErrorDescription, iErrorCode);
					}
				}
			}
			// Each successful query gets a new name; the first two become VIEW1 and VIEW2.
			objBase.StoreOL(GetUniqueViewName());
			return objBase;
		}
		private string GetUniqueViewName()
		{
			iViewCount++;
			return "VIEW" + iViewCount.ToString();
		}
		internal LBCOMLib.LBCOM_Base GetBase(string sBaseName)
		{
			// Names are matched without regard to case by lowercasing them, so "Docs" and "docs"
			// share one base.
			if(objBases.Contains(sBaseName.ToLower()))
			{
				return (LBCOMLib.LBCOM_Base)objBases[sBaseName.ToLower()];
			}
			LBCOMLib.LBCOM_Base objBase = null;
			objBase = objSession.OpenBase(sBaseName, false, false);
			// A null result is not cached, so a later call tries to open the base again.
			if(objBase != null)
			{
				objBase.UseFormulas = true;
				objBases.Add(sBaseName.ToLower(), objBase);
			}
			return objBase;
		}
		internal bool CloseBase(string sBaseName)
		{
			if (objBases.Contains(sBaseName.ToLower()))
			{
				LBCOMLib.LBCOM_Base objBase = (LBCOMLib.LBCOM_Base)objBases[sBaseName.ToLower()];
				// When Close fails, the base stays cached and false is returned; a name not in the
				// cache counts as closed.
				if (objBase.Close())
				{
					Marshal.ReleaseComObject(objBase);
					objBase = null;
					objBases.Remove(sBaseName.ToLower());
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return true;
			}
		}
		public string Server
		{
			get{
					return sServerName;
				}
		}		
		internal LBCOMLib.LBCOM_BaseStruct GetStruct(string sBaseName)
		{
			return objSession.get_GetBaseStruct(sBaseName);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		
		
    }
}
