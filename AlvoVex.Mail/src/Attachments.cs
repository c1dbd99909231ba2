using System;
using System.Text;

namespace AlvoVex.Mail
{
	/// <summary>
	/// The text/plain body of a message.
	/// </summary>
	public class TextAttachment
	{
		internal string Contents;

		public TextAttachment(string contents)
		{
			this.Contents = contents;
		}
	}

	/// <summary>
	/// The text/html body of a message; related attachments are reached from it by "cid:ContentId".
	/// </summary>
	public class HtmlAttachment : TextAttachment
	{
		public HtmlAttachment(string contents) : base(contents)
		{}
	}

	/// <summary>
	/// A file sent with a message, from its bytes or from its text.
	/// </summary>
	public class FileAttachment
	{
		internal byte[] Contents;
		private string contentId;
		private string contentType = "application/octet-stream";

		public FileAttachment(byte[] contents)
		{
			this.Contents = contents;
		}

		public FileAttachment(string contents) : this(Encoding.UTF8.GetBytes(contents))
		{}

		public string ContentId
		{
			get { return this.contentId; }
			set { this.contentId = value; }
		}

		public string ContentType
		{
			get { return this.contentType; }
			set { this.contentType = value; }
		}
	}
}
