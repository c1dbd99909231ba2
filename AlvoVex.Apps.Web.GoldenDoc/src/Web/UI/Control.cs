/*
 * Provides an ASP.NET control that shows a GoldenDoc application inside an iframe. On load it
 * registers the named application with the portal manager held in session. When rendering, it
 * shows an iframe to Index.aspx carrying URLParameters. With no HTTP context it shows a
 * placeholder box instead, and if loading failed it shows the captured error.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using AlvoVex.GoldenPortal.Util;
using AlvoVex.GoldenPortal.Connected;
using AlvoVex.GoldenPortal.Exceptions;

namespace AlvoVex.Apps.Web.GoldenDoc.Web.UI
{
	[DefaultProperty("Text"), ToolboxData("<{0}:Control runat=server></{0}:Control>")]
	public class Control : WebControl
	{
		private string m_sApplicationName;
		private string m_sParams;
		/// <summary>
		/// Set by OnLoad; a non-empty value makes Render output error HTML instead of the iframe.
		/// </summary>
		private string sErrorMessage = "";

		public Control(){}
	
		[Category("Behavior"),Bindable(true)]
		public string URLParameters
		{
			get {return m_sParams;}
			set {m_sParams = value;}
		}

		[Bindable(true), Category("Behavior"), DefaultValue("")]
		public string ApplicationName
		{
			get {return m_sApplicationName;}
			set {m_sApplicationName = value;}
		}

		public override Unit Height
		{
			get {return base.Height;}
			set {base.Height = value;}
		}

		public override Unit Width
		{
			get {return base.Width;}
			set {base.Width = value;}
		}

		protected override void OnLoad(EventArgs e)
		{
			sErrorMessage = "";
			try 
			{
				// Without a manager under the "PORTAL" session key, nothing is registered and no
				// error is recorded.
				ConnectedApplicationManager objAppManager = (ConnectedApplicationManager)Page.Session["PORTAL"];

				if (objAppManager != null)
					Util.Initialize(objAppManager, m_sApplicationName);

				base.OnLoad(e);
			}
			catch(Exception objExcp) 
			{
				// If Initialize throws, base.OnLoad is skipped too; the message is kept for
				// Render.
				sErrorMessage = objExcp.Message;
			}
		}

		protected override void Render(HtmlTextWriter output) 
		{
			// With no current HTTP context, a box showing the control ID is drawn in place of the
			// frame.
			if (System.Web.HttpContext.Current == null)  
			{
				string sDisplay = "<p style=\"font-family: verdana; color: #FFFF99; font-size: xx-small; border: outset 1px #000000; padding: 10 10 10 10; background-color: #5a7ab8\">" +
					"<b>GoldenDocControl: \"" + ID + "\"</b><br>" +
					"(c) 2004 - Example Vendor S.A.<br>" +
					"http://www.vendor.example</p>";
				output.Write(sDisplay);
				return;
			}

			if (sErrorMessage != "") 
			{
				output.Write(AlvoVex.GoldenPortal.Util.Util.WriteHtmlError(sErrorMessage));
				return;
			}

			// URLParameters "doc=5" yields "Index.aspx?doc=5", resolved relative to the control,
			// then attribute-encoded.
			output.Write("<iframe frameborder=0 width=100% height=100% src=\"" + System.Web.HttpUtility.HtmlAttributeEncode(ResolveUrl("Index.aspx?" + m_sParams)) + "\"></iframe>");
		}
	}
}
