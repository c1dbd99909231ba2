using System;

namespace AlvoVex.Mail
{
	/// <summary>
	/// An e-mail address, such as "someone@example.com".
	/// </summary>
	public class EmailAddress
	{
		private string email;

		public EmailAddress(string email)
		{
			this.email = email;
		}

		/// <summary>
		/// The address as it goes into a message header.
		/// </summary>
		public string ToDataString()
		{
			return this.email;
		}
	}
}
