using System.ComponentModel;
using System.Web.UI;

namespace AlvoVex.GoldenPortal.Web.UI
{
	/// <summary>
	/// A UserControlLoader whose ControlURL property can be configured
	/// to serve different controls depending on runtime context.
	/// </summary>
	[
	ToolboxData("<{0}:GenericRegion runat=server></{0}:GenericRegion>"),
	DefaultProperty("ControlURL")
	]
	public class GenericRegion : UserControlLoader 
	{
		#region Member variables
		private string m_sName;
		private Portal m_objPortal;
		#endregion

		#region ctor
		public GenericRegion()
		{
			this.m_sName = "";
		}
		#endregion

		#region Public properties

		/// <summary>
		///	Name of the portal region.
		/// </summary>
		[
		Category("Portal"),
		DefaultValue(""),
		Description("Defines a portal region unique name"),
		Bindable(true)
		]
		public string RegionName
		{
			get
			{
				return m_sName;
			}
			set
			{
				m_sName = value;
				// The name is also kept in ViewState under the key "AppName".
				ViewState["AppName"] = value;
			}
		}
		#endregion


		[Browsable(false)]
		public Portal Portal
		{
			get{return m_objPortal;}
			set
			{
				m_objPortal = value; 
				// Each assignment calls AddRegion again, and assigning null throws here.
				m_objPortal.AddRegion(this);
			}
		}

		/// <summary>
		/// Controls restored from state get IsCreate false, and Portal must already be set before
		/// this runs.
		/// </summary>
		protected override void DoAfterRestore(System.Web.UI.UserControl objControlToBeSet)
		{
			//If this loaded UserControl inherits from PortalUserControl, informs it's already set.
			if (objControlToBeSet is PortalUserControl) ((PortalUserControl) objControlToBeSet).Set(this.Portal, false);
		}

		/// <summary>
		/// Controls loaded for the first time get IsCreate true.
		/// </summary>
		protected override void DoAfterCreate(System.Web.UI.UserControl objControlToBeSet)
		{
			//If this loaded UserControl inherits from PortalUserControl, informs it's already set.
			if (objControlToBeSet is PortalUserControl) ((PortalUserControl) objControlToBeSet).Set(this.Portal, true);
		}
	}
}
