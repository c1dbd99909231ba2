using System;
using System.Text;
using System.Collections;

namespace AlvoVex.Mail
{
	/// <summary>
	/// Strongly typed collection of EmailAddress objects.
	/// </summary>
	public class EmailAddressCollection : CollectionBase
	{
	    /// <summary>
		/// Custom email address collection class to contain a set of EmailAddress objects.		  
		/// </summary>
		public EmailAddressCollection()
		  : base()
		{}
  				
		/// <summary>
		/// Add a new strongly typed EmailAddress to the collection
		/// </summary>		
		public int Add(EmailAddress emailaddress)
		{
			return List.Add(emailaddress);
		}
		
		/// <summary>
		/// Add all the email addresses in another collection to this one
		/// </summary>
		public void AddCollection(EmailAddressCollection emailaddresses)
		{
		    // Passing this collection itself changes the list while it is being enumerated, which
		    // throws InvalidOperationException.
		    foreach (EmailAddress email in emailaddresses)
		        List.Add(email);
		}
		
		/// <summary>
		/// locate a type safe EmailAddress in current collection		
		/// </summary>		
		public int IndexOf(EmailAddress value)
		{			
			// Returns -1 when the address is not in the list.
			return(List.IndexOf(value));
		}

		/// <summary>
		/// Inserts a type safe EmailAddress into the current collection		
		/// </summary>		
		public void Insert(int index, EmailAddress emailaddress)
		{
			List.Insert(index, emailaddress);
		}

		/// <summary>
		/// Removes a type safe EmailAddress from the current collection
		/// </summary>
		public void Remove(EmailAddress emailaddress)
		{
			// Only the first equal entry is removed.
			List.Remove(emailaddress);			
		}
		
		public string ToDataString()
		{
			StringBuilder buffer = new StringBuilder();
			// The flag starts false, so the separator goes before every address but the first;
			// three addresses give "a, b, c", and an empty list gives an empty string.
			bool first = false;
			foreach (EmailAddress email in this.List)
			{
				if (first == false)
					first = true;
				else 
					buffer.Append(", ");
				buffer.Append(email.ToDataString());
			}
			return buffer.ToString();
		}
		
		public override string ToString()
		{
		    return ToDataString();
		}
	}
}
