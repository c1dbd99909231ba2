/*
 * Collects the sender, recipients, subject and the text and HTML bodies, then Send builds a
 * System.Net.Mail message from them and passes it to the SmtpServer. Each body that is set becomes
 * one alternate view. The related attachments become linked resources of the HTML view only, so
 * they are not sent when HtmlPart is null. FromAddress must be set before Send, since its address
 * is read there.
 */
using System;
using System.Collections;
using System.IO;
using System.Net.Mail;

namespace AlvoVex.Mail
{
	/// <summary>
	/// A message with a text part and an HTML part whose related attachments (images, style
	/// sheets) travel inline, reached by their ContentId.
	/// </summary>
	public class EmailMessage
	{
		private EmailAddress fromAddress;
		private EmailAddressCollection toAddresses = new EmailAddressCollection();
		private string subject = "";
		private HtmlAttachment htmlPart;
		private TextAttachment textPart;
		private ArrayList relatedAttachments = new ArrayList();

		public EmailAddress FromAddress
		{
			get { return this.fromAddress; }
			set { this.fromAddress = value; }
		}

		public string Subject
		{
			get { return this.subject; }
			set { this.subject = value; }
		}

		public HtmlAttachment HtmlPart
		{
			get { return this.htmlPart; }
			set { this.htmlPart = value; }
		}

		public TextAttachment TextPart
		{
			get { return this.textPart; }
			set { this.textPart = value; }
		}

		public void AddToAddress(string email)
		{
			this.toAddresses.Add(new EmailAddress(email));
		}

		public void AddRelatedAttachment(FileAttachment attachment)
		{
			this.relatedAttachments.Add(attachment);
		}

		public void ClearRelatedAttachments()
		{
			this.relatedAttachments.Clear();
		}

		public void Send(SmtpServer smtpServer)
		{
			using (MailMessage message = new MailMessage())
			{
				message.From = new MailAddress(this.fromAddress.ToDataString());
				message.To.Add(this.toAddresses.ToDataString());
				message.Subject = this.subject;
				if (this.textPart != null)
				{
					// The text view is added before the HTML view; in a multipart/alternative
					// message the last part is the preferred one, so clients that can show HTML
					// show it.
					message.AlternateViews.Add(AlternateView.CreateAlternateViewFromString(this.textPart.Contents, null, "text/plain"));
				}
				if (this.htmlPart != null)
				{
					AlternateView html = AlternateView.CreateAlternateViewFromString(this.htmlPart.Contents, null, "text/html");
					foreach (FileAttachment attachment in this.relatedAttachments)
					{
						// Each call wraps the attachment bytes in a new stream. The ContentId is
						// the name the HTML uses after "cid:". The streams are disposed along with
						// the message when the using block ends.
						LinkedResource resource = new LinkedResource(new MemoryStream(attachment.Contents), attachment.ContentType);
						resource.ContentId = attachment.ContentId;
						html.LinkedResources.Add(resource);
					}
					message.AlternateViews.Add(html);
				}
				smtpServer.Send(message);
			}
		}
	}
}
