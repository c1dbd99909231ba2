using System;

namespace AlvoVex.Mail.SmtpAuth
{
	/// <summary>
	/// The user name and password an SMTP server asks for.
	/// </summary>
	public class SmtpAuthToken
	{
		internal string UserName;
		internal string Password;

		public SmtpAuthToken(string userName, string password)
		{
			this.UserName = userName;
			this.Password = password;
		}
	}
}
