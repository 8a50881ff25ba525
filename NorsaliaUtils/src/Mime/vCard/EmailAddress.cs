/*
 * Holds a vCard EMAIL entry as a type flag set and an address. There is also a list type whose Add
 * builds and appends an entry. vCard uses the parallel TypeNames and TypeFlags arrays to read and
 * write TYPE parameters.
 */
using System.Collections.Generic;

namespace Norsalia.Utils.Mime.vCard
{
	/// <summary>
	/// vCard e-mail address (the EMAIL item).
	/// </summary>
	public class EmailAddress
	{
		/// <summary>
		/// Names and flags pair up by index; "PREF;INTERNET" parses to 0x1|0x2 = 3.
		/// </summary>
		internal static readonly string[] TypeNames = {"PREF","INTERNET","X400"};
		internal static readonly int[]    TypeFlags = {0x1,0x2,0x4};

		private EmailAddressType_enum m_Type  = EmailAddressType_enum.Internet;
		private string                m_Email = "";

		/// <summary>
		/// Default constructor.
		/// </summary>
		public EmailAddress(EmailAddressType_enum type,string email)
		{
			m_Type  = type;
			m_Email = email;
		}

		#region Properties Implementation

		public EmailAddressType_enum EmailType
		{
			get{ return m_Type; }
		}

		public string Email
		{
			get{ return m_Email; }
		}

		#endregion
	}

	/// <summary>
	/// vCard e-mail addresses.
	/// </summary>
	public class EmailAddressCollection : List<EmailAddress>
	{
		/// <summary>
		/// Returns the new entry so the caller can keep a reference to it.
		/// </summary>
		public EmailAddress Add(EmailAddressType_enum type,string email)
		{
			EmailAddress retVal = new EmailAddress(type,email);
			Add(retVal);

			return retVal;
		}
	}
}
