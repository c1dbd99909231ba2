/*
 * Lets derived user controls report a message: each helper builds a MessageEventArgs with its own
 * type and passes it up the control hierarchy with RaiseBubbleEvent.
 */
using System;

namespace AlvoVex.Web.UI
{
	/// <summary>
	/// Summary description for MessageRaisingUserControl.
	/// </summary>
	public class MessageRaisingUserControl : System.Web.UI.UserControl
	{
		public MessageRaisingUserControl() : base()
		{
		}

		protected virtual void RaiseExclamationMessage(string message, Exception exc)
		{
			// The text joins both messages, so "Save failed" with an exception message of
			// "Timeout" gives "Save failed Causa: Timeout"; a null exc throws here.
			MessageEventArgs e = new MessageEventArgs(MessageControl.MessageType.mtExclamation, (message + " Causa: " + exc.Message));
			RaiseBubbleEvent(this, e);
		}

		protected virtual void RaiseCriticalMessage(string message, Exception exc)
		{
			MessageEventArgs e = new MessageEventArgs(MessageControl.MessageType.mtCritical, (message + " Causa: " + exc.Message));
			RaiseBubbleEvent(this, e);
		}

		protected virtual void RaiseInformationMessage(string message, Exception exc)
		{
			MessageEventArgs e = new MessageEventArgs(MessageControl.MessageType.mtInformation, (message + " Causa: " + exc.Message));
			RaiseBubbleEvent(this, e);
		}
	}
}
