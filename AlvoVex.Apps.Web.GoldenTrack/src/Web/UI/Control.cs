/*
 * Makes sure the named GoldenTrack application is registered with the portal manager stored under
 * the session key "PORTAL", then renders an iframe to Index.aspx. OnLoad calls Util.Initialize
 * with ApplicationName and stores any exception message in sErrorMessage. Render checks that
 * message first and writes it as an HTML error in place of the iframe. So ApplicationName must be
 * set before OnLoad and URLParameters before Render.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using AlvoVex.GoldenPortal;
using AlvoVex.GoldenPortal.Connected;
using AlvoVex.GoldenPortal.Util;
using AlvoVex.GoldenPortal.Web;
using AlvoVex.GoldenPortal.Web.UI;

namespace AlvoVex.Apps.Web.GoldenTrack.Web.UI
{
	/// <summary>
	///		Summary description for Control.
	/// </summary>
	[ ToolboxDataAttribute("<{0}:Control runat=server></{0}:Control>") ]
	[ DefaultPropertyAttribute("Text") ]
	public class Control : PlaceHolder
	{
		private String m_sApplicationName;

		public Control()
		{ }
		private String m_sParams;

		[
		Category("Behavior"),
		Bindable(true)
		]
		public String URLParameters {
			get {
				return m_sParams;
			}
			set {
				m_sParams = value;
			}
		}

		/// <summary>
		/// Cleared on each load; a non-empty value makes Render skip the iframe.
		/// </summary>
		private String sErrorMessage = "";
		protected override void OnLoad(EventArgs e)
		{
			sErrorMessage = "";
			try {
				ConnectedApplicationManager objAppManager = (ConnectedApplicationManager)Page.Session["PORTAL"];
				// With no manager in session nothing is registered and no error is recorded, so
				// the iframe still renders.
				if (objAppManager != null) {
					Util.Initialize( objAppManager, m_sApplicationName);
				}
				
				// Because this call is inside the try, exceptions from Load handlers also end up
				// in sErrorMessage.
				base.OnLoad (e);
			} catch (Exception ex) {
				sErrorMessage = ex.Message;			
			}
		}
		[
			Category("Behavior"),
			DefaultValue(""),
			Bindable(true)
		]
		public String ApplicationName {
			get {
				return m_sApplicationName;
			}
			set {
				m_sApplicationName = value;
			}
		}

		protected override void Render(System.Web.UI.HtmlTextWriter output) {
			if (sErrorMessage != "")
			{
				output.Write( AlvoVex.GoldenPortal.Util.Util.WriteHtmlError( sErrorMessage ) );
				return;
			}
			
			if (System.Web.HttpContext.Current != null) {
				// Example: URLParameters "a=1&b=2" resolves "Index.aspx?a=1&b=2" and
				// attribute-encodes it, so "&" becomes "&amp;". A null value gives "Index.aspx?".
				output.Write( "<iframe frameborder=0 width=100% height=100% src=\"" + HttpUtility.HtmlAttributeEncode( this.ResolveUrl( "Index.aspx?" + m_sParams ) ) + "\"></iframe>" );
			}
			else {
				// With no HTTP context, such as in a designer, a fixed box showing the control ID
				// is written.
				String html = "<p style=\"font-family: verdana; color: #FFFF99; font-size: xx-small; border: outset 1px #000000; padding: 10 10 10 10; background-color: #5a7ab8\"><b>GoldenTrackControl: \"" + this.ID + "\"</b><br>(c) 2004 - Example Systems S.A.<br>http://www.examplesystems.example</p>";
				output.Write( html );
			}
		}

	}
}
