/*
 * Holds the type and text of a message as event data; both are set once in the constructor and
 * read through get-only properties.
 */
using System;

namespace AlvoVex.Web.UI
{
	/// <summary>
	/// Summary description for MessageEventArgs.
	/// </summary>
	public class MessageEventArgs : EventArgs
	{
		private MessageControl.MessageType _type;
		private string _text;

		public MessageEventArgs(MessageControl.MessageType type, string text) : base()
		{
			_type = type;
			_text = text;
		}

		public MessageControl.MessageType Type
		{
			get { return _type; }
		}

		public string Text
		{
			get { return _text; }
		}
	}
}
