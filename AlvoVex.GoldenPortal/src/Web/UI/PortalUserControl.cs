/*
 * Lets a caller push a Portal and a created-or-restored flag into a user control and into every
 * nested PortalUserControl that can be reached through Panel and PlaceHolder containers.
 */
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using AlvoVex.GoldenPortal.Web.UI.Exceptions;

namespace AlvoVex.GoldenPortal.Web.UI
{
	public class PortalUserControl : UserControl
	{
		private Portal objPortal;
		private bool bIsCreate;

		internal void Set(Portal objPortal, bool bIsCreate)
		{
			this.Set(this,objPortal, bIsCreate);
		}
 
		private void Set(Control objControl, Portal objPortal, bool bIsCreate)
		{
			// Descent stops at any other control type, so a PortalUserControl inside a Table under
			// this control keeps its old values.
			if (objControl is PortalUserControl || objControl is Panel || objControl is PlaceHolder)
			{
				if (objControl is PortalUserControl)
				{
					(objControl as PortalUserControl).objPortal = objPortal;
					(objControl as PortalUserControl).bIsCreate = bIsCreate;
				}
				foreach (Control objChild in objControl.Controls)
				{
					Set(objChild, objPortal, bIsCreate);
				}
			}
			
		}
		public Portal Portal
		{
			get{return objPortal;}
		}

		public bool IsCreate
		{
			get{return bIsCreate;}
		}
	}
}
