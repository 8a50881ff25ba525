/*
 * Holds a vCard TEL entry as a type flag set and a number. There is also a list type whose Add
 * builds and appends an entry. vCard.ParseType ORs the flags of the type names it finds, and
 * vCard.TypeString writes them back, both pairing the two static arrays by index.
 */
using System.Collections.Generic;

namespace Norsalia.Utils.Mime.vCard
{
	/// <summary>
	/// vCard phone number (the TEL item).
	/// </summary>
	public class PhoneNumber
	{
		// TYPE names and their flags.
		internal static readonly string[] TypeNames = {"PREF","HOME","MSG","VOICE","WORK","FAX","CELL","VIDEO","PAGER","BBS","MODEM","CAR","ISDN","PCS"};
		/// <summary>
		/// A flag's value need not follow its position: VOICE at index 3 is 0x10 and WORK at index
		/// 4 is 0x8. The arrays must keep the same length and order.
		/// </summary>
		internal static readonly int[]    TypeFlags = {0x1,0x2,0x4,0x10,0x8,0x20,0x40,0x80,0x100,0x200,0x400,0x800,0x1000,0x2000};

		/// <summary>
		/// Voice is also the type ParseType falls back to when no known type name is present.
		/// </summary>
		private PhoneNumberType_enum m_NumberType = PhoneNumberType_enum.Voice;
		private string               m_Number     = "";

		/// <summary>
		/// Default constructor.
		/// </summary>
		public PhoneNumber(PhoneNumberType_enum numberType,string number)
		{
			m_NumberType = numberType;
			m_Number     = number;
		}

		#region Properties Implementation

		public PhoneNumberType_enum NumberType
		{
			get{ return m_NumberType; }
		}

		public string Number
		{
			get{ return m_Number; }
		}

		#endregion
	}

	/// <summary>
	/// vCard phone numbers.
	/// </summary>
	public class PhoneNumberCollection : List<PhoneNumber>
	{
		/// <summary>
		/// Returns the new entry so the caller can keep a reference to it.
		/// </summary>
		public PhoneNumber Add(PhoneNumberType_enum numberType,string number)
		{
			PhoneNumber retVal = new PhoneNumber(numberType,number);
			Add(retVal);

			return retVal;
		}
	}
}
