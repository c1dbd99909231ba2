/*
 * Keeps the host, port and optional login of one SMTP server, and sends each prepared MailMessage
 * through a new SmtpClient built from them.
 */
using System;
using System.Net;
using System.Net.Mail;
using AlvoVex.Mail.SmtpAuth;

namespace AlvoVex.Mail
{
	/// <summary>
	/// The SMTP server a message is sent through, with the optional login.
	/// </summary>
	public class SmtpServer
	{
		private string host;
		private int port;
		private SmtpAuthToken smtpAuthToken;

		public SmtpServer(string host, int port)
		{
			this.host = host;
			this.port = port;
		}

		public SmtpAuthToken SmtpAuthToken
		{
			get { return this.smtpAuthToken; }
			set { this.smtpAuthToken = value; }
		}

		internal void Send(MailMessage message)
		{
			SmtpClient client = new SmtpClient(this.host, this.port);
			// Credentials are set only when a token is present and its user name is not empty;
			// otherwise the client sends without logging in.
			if (this.smtpAuthToken != null && this.smtpAuthToken.UserName != "")
			{
				client.Credentials = new NetworkCredential(this.smtpAuthToken.UserName, this.smtpAuthToken.Password);
			}
			client.Send(message);
		}
	}
}
