/*
 * Ties an ASP.NET page to a login session and to the page's named content regions. A session-wide
 * ConnectedApplicationManager is kept in Session["PORTAL"], and Login, Logout, ChangePassword and
 * IsAuthenticated all work through that stored manager. User holds a cached copy of the manager's
 * logged-in user, which LoadAuthenticatedUser rebuilds on demand and on postbacks. Regions
 * registered with AddRegion are looked up by name, and Update and the Open... methods set their
 * ControlURL from the user's applications or from a given URL. Most session-based members need
 * WebForm set first.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using AlvoVex.GoldenAccess;
using AlvoVex.GoldenControls;
using AlvoVex.GoldenPortal.Connected;
using AlvoVex.GoldenPortal.Connected.Portal;
using AlvoVex.GoldenPortal.Web.UI;
using User = AlvoVex.GoldenPortal.Connected.Portal.User;

namespace AlvoVex.GoldenPortal {
	public class Portal : System.ComponentModel.Component {

		#region Constants
		public const string APPNAME_REQUEST_PARAMETER_NAME = "appname";
		#endregion 
	
		#region Events
		/// <summary>
		/// Raised by Login when the logged-in user has no pending password change; otherwise
		/// NeedChangePassword is raised instead.
		/// </summary>
		public event System.EventHandler AfterLogin;
		/// <summary>
		/// Raised by Logout after the manager logs out and before the session is abandoned, so
		/// handlers can still read the session.
		/// </summary>
		public event System.EventHandler AfterLogout;
		public event System.EventHandler NeedChangePassword;

		/// <summary>
		/// Each On... method invokes handlers only when at least one is attached, since invoking a
		/// null delegate would throw.
		/// </summary>
		protected virtual void OnNeedChangePassword(System.EventArgs e) {
			if (this.NeedChangePassword != null) {
				this.NeedChangePassword(this,e);
			}
		}

		protected virtual void OnAfterLogin(System.EventArgs e){
			if (this.AfterLogin != null) {
				this.AfterLogin(this,e);
			}
		}
		
		protected virtual void OnAfterLogout(System.EventArgs e){
			if (this.AfterLogout != null) {
				this.AfterLogout(this,e);
			}
		}
		#endregion
	
	
		#region Local Fields
		private System.ComponentModel.Container components = null;

		private Settings m_objSettings;
		private string m_sDescription;
		private string m_sPortalName;
		/// <summary>
		/// Cached copy of the session's logged-in user; null until LoadAuthenticatedUser finds one,
		/// and cleared again by Logout.
		/// </summary>
		private User m_objUser;
		/// <summary>
		/// Initialize does not assign it, so it starts false.
		/// </summary>
		private bool m_bAllowAnonymousUser;
		private string m_sApplicationRegion;
		private System.Web.UI.Page m_objPage;

		/// <summary>
		/// Regions keyed by RegionName, filled by AddRegion and read by Update and the Open...
		/// methods.
		/// </summary>
		private System.Collections.Hashtable m_objRegions;
		#endregion

		/// <summary>
		/// This overload adds the component to the given container before the shared setup runs, so
		/// the container can dispose it.
		/// </summary>
		public Portal(System.ComponentModel.IContainer container) {
			container.Add(this);
			InitializeComponent();
			Initialize();
		}

		public Portal() {
			InitializeComponent();
			Initialize ();
		}

		/// <summary>
		/// Sets the defaults shared by both constructors; ApplicationRegion starts empty, so the
		/// Open... methods find a region only after it is set or a region is registered under the
		/// empty name.
		/// </summary>
		protected void Initialize() {
			this.m_objSettings = new Settings();
			this.m_sPortalName = "GoldenPortal";
			this.m_sDescription = "Insira sua descrição";
			this.m_sApplicationRegion = "";
			this.m_objUser = null;
			this.m_objRegions = new Hashtable();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing ) {
				if ( components != null ) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		//--------------------------------------- Properties ---------------------------------------

		/// <summary>
		/// Retorna as informações de usuário autenticado
		/// </summary>
		[CategoryAttribute("Portal")]
		public User User {
			get {
				// Lazy load from the session; the result stays null if no page is set or nobody is
				// logged in, so callers must handle null.
				if (m_objUser==null) {
					LoadAuthenticatedUser();
				}
				return m_objUser;
			}
			set {
				this.m_objUser = value;
			}
		}
		
		[Browsable(false)]
		public Settings Settings {
			get {
				return m_objSettings;
			}
		}
		
		[Browsable(false)]
		public bool IsAuthenticated {
			get {
				if (m_objPage != null) {
					// Reads the session slot directly instead of through the
					// ConnectedApplicationManager property, so checking never creates a manager.
					ConnectedApplicationManager manager = (ConnectedApplicationManager) m_objPage.Session["PORTAL"];
					return (manager != null) && (manager.HasUserLogged);
				} else {
					return false;
				}
			}
		}

	    [CategoryAttribute("Portal")]
		[BindableAttribute(true)]
		public string PortalName {
			get {return this.m_sPortalName; }
			set {this.m_sPortalName = value; }
		}

		/// <summary>
		/// Recupera a Página associada para o GoldenPortal
		/// <note>
		/// Se a página não foi informada ocorrerá uma exceção
		/// </note>
		/// </summary>
    	[CategoryAttribute("Portal"),Description("WebForm associated with object"),BindableAttribute(true)]
		public System.Web.UI.Page WebForm {
			get {
				return this.m_objPage;
			}
			set {
				this.m_objPage = value;
				// Each assignment adds another Load handler to the page, and a null value throws
				// here when the handler is attached.
				this.m_objPage.Load += new System.EventHandler(this.OnLoad);
			}
		}

		[CategoryAttribute("Portal")]
		[BindableAttribute(true)]
		public string ApplicationRegion {
			get {
				return m_sApplicationRegion;
			}
			set {
				m_sApplicationRegion = value;
			}
		}

		[CategoryAttribute("Portal")]
		[BindableAttribute(true)]
		public string Description {
			get {
				return m_sDescription;
			}
			set {
				m_sDescription = value;
			}
		}

		[CategoryAttribute("Portal")]
		[BindableAttribute(true)]
		[DefaultValue(true)]
		public bool AllowAnonymousUser {
			get {
				return m_bAllowAnonymousUser;
			}
			set {
				m_bAllowAnonymousUser = value;
			}
		}
		//--------------------------------------- Methods ---------------------------------------

		public void AddRegion(GenericRegion objRegion) { 
			// Hashtable.Add throws on a duplicate or null RegionName, so each region name can be
			// registered only once.
			this.m_objRegions.Add(objRegion.RegionName, objRegion);
		}
		
		public void ChangePassword(string v_slogin, string v_sOldPassword, string v_sNewPassword)
		{
			// Returns without error and without calling the manager when no user is logged in.
			if (!this.IsAuthenticated) {
				return;
			}	
			ConnectedApplicationManager.ChangePassword(v_slogin, v_sOldPassword, v_sNewPassword, this.Settings.GoldenAccessDBName);	
		}

		public ConnectedApplicationManager ConnectedApplicationManager {
		   get {
				// One manager per session under the key PORTAL: the first access creates and
				// stores it, so this never returns null but needs WebForm set.
				ConnectedApplicationManager manager = (ConnectedApplicationManager) m_objPage .Session["PORTAL"];
              	if (manager == null) {
              		manager = new ConnectedApplicationManager();
			    	m_objPage.Session["PORTAL"] = manager;
	    		}
		    	return manager;
          	}
		}
		
		public void Login(string sUser, string sPassword, string sClientIP) {
			if (m_objPage==null) {
				throw new Exception("É preciso informar o WebForm associado com o portal. Veja o parâmetro Page.");
			}
			ConnectedApplicationManager.Login(sUser, sPassword, sClientIP, this.m_objSettings.GoldenAccessDBName, this.WebForm.Session.SessionID);
			// Refreshes the cached User from the manager right after login so User reflects the
			// new session.
			LoadAuthenticatedUser();
			
			// Exactly one of the two events fires: NeedChangePassword when the account is flagged
			// to change its password, AfterLogin otherwise.
			if (this.ConnectedApplicationManager.User.ChangePassword) {
				this.OnNeedChangePassword(EventArgs.Empty);
			} else {
				this.OnAfterLogin(EventArgs.Empty);
			}
		}
		
		public void Logout() {
			this.ConnectedApplicationManager.Logout();
			// Clearing the cache makes the next User read go back to the session.
			m_objUser = null;
			this.OnAfterLogout(EventArgs.Empty);
			// Abandon comes last so the AfterLogout handlers still see the live session.
			this.WebForm.Session.Abandon();
		}

		public void OpenApplication(string sAppName) {
			// Requires a region registered under ApplicationRegion; the named application becomes
			// the selected one and its URL is loaded into that region.
			GenericRegion objRegion = (GenericRegion) this.m_objRegions[this.m_sApplicationRegion];
			
			UserApplication objApplication = this.User.Applications.SetSelectedApplication(sAppName);
			objRegion.ControlURL = objApplication.URL;
		}

		public void OpenApplicationUrl() {
			GenericRegion objRegion = (GenericRegion) this.m_objRegions[this.m_sApplicationRegion];
			// The application name comes from the appname request parameter.
			string sAppName = m_objPage.Request[APPNAME_REQUEST_PARAMETER_NAME];
			
			UserApplication objApplication = this.User.Applications.SetSelectedApplication(sAppName);
			string sTargetUrl = objApplication.URL;
			// Drops any query string from the application URL and appends the current request's
			// query instead. Example: app URL main.ascx?a=1 with request query ?id=5 gives
			// main.ascx?id=5; with no request query it gives main.ascx.
			sTargetUrl = (sTargetUrl.IndexOf("?")==-1) ? sTargetUrl : sTargetUrl.Substring(0, sTargetUrl.IndexOf("?"));
			objRegion.ControlURL = sTargetUrl + m_objPage.Request.Url.Query;
		}
		
		public void OpenUserControlByUrl(string sUrl)
		{
			GenericRegion objRegion = (GenericRegion) this.m_objRegions[this.m_sApplicationRegion];
			objRegion.ControlURL = sUrl;
		}

		/// <summary>
		/// Atualiza as regiões associadas com as aplicações vinculadas para o usuário.
		/// <note>
		/// Se o usuário logado não obtiver acesso para uma região ela será desativada.
		/// </note>
		/// </summary>
		public void Update () {
			// Runs for a logged-in session, or when anonymous users are allowed and no user is
			// cached yet; in that second case reading User tries the session once more.
			if (this.IsAuthenticated || (this.m_bAllowAnonymousUser && (this.m_objUser==null))) {
				// Atualiza as regiões associadas com as aplicações vinculadas para o usuário.
				if (this.User != null) {
					foreach(UserRegion region in this.User.Regions) {
						UserApplication app = this.User.Applications.GetApplication(region.Application);
						// User regions with no matching registered region are skipped, and
						// registered regions the user has no entry for keep their current
						// ControlURL.
						GenericRegion objRegion = (GenericRegion) this.m_objRegions[region.RegionName];
						if (objRegion != null) {
							objRegion.ControlURL = app.URL;
						}
					}
				}
			} else if (m_bAllowAnonymousUser && (m_objUser==null)) {
				throw new System.InvalidOperationException("É necessário informar o usuário anônimo.");
			}
		}

		protected void OnLoad(object sender, System.EventArgs e) {
			// Only postbacks reload the user here; on a first request User loads lazily when it is
			// read.
			if (m_objPage.IsPostBack) {
				LoadAuthenticatedUser();
			}
		}
		
		protected void LoadAuthenticatedUser ()  {
			if (m_objPage==null) {
				return;
			}

			// Builds a new User from the manager's login, name, IsAdm and ChangePassword values;
			// if nobody is logged in, the cached value is left as it is.
			if ((this.ConnectedApplicationManager != null) && (this.ConnectedApplicationManager.HasUserLogged)) {
				m_objUser = new User(
					this.ConnectedApplicationManager.User.Login,
					this.ConnectedApplicationManager.User.Name,
					this.ConnectedApplicationManager.User.IsAdm,
					this.ConnectedApplicationManager.User.ChangePassword);
			}
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
