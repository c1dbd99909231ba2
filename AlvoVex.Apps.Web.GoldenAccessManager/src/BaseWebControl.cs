/*
 * Passes messages up the control tree. Each control calls its direct parent's MessageEventHandle,
 * which by default forwards again, and the chain stops silently at the first parent that is not a
 * BaseWebControl.
 */
using AlvoVex.GoldenControls.Web.UI;
using System.Web.UI;

namespace AlvoVex.Apps.Web.GoldenAccessManager
{
	public class BaseWebControl : System.Web.UI.UserControl
	{
		public virtual void MessageEventHandle(object sender, string sMessage, MessageControl.MessageType udtMessageType)
		{
			RaiseMessageEvent(sMessage, udtMessageType);
		}

		protected void RaiseMessageEvent(string sMessage, MessageControl.MessageType udtMessageType)
		{
			BaseWebControl objParent = this.Parent as BaseWebControl;
			if (objParent != null)
			{
				objParent.MessageEventHandle(this, sMessage, udtMessageType);
			}
		}
	}
}
