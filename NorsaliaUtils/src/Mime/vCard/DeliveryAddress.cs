/*
 * Holds vCard delivery addresses: each DeliveryAddress keeps its type flags and seven ADR parts in
 * a fixed order, joined with ';' when written, and the collection builds, appends and returns a
 * new address in one call.
 */
using System.Collections.Generic;

namespace Norsalia.Utils.Mime.vCard
{
	/// <summary>
	/// vCard delivery address (the ADR item): post office box, extended address, street, locality, region,
	/// postal code and country, in that order.
	/// </summary>
	public class DeliveryAddress
	{
		/// <summary>
		/// TypeNames and TypeFlags are parallel, so the name at index i maps to the flag at index i
		/// and both must keep the same order and length; for example, HOME is at index 5 with flag
		/// 0x20.
		/// </summary>
		internal static readonly string[] TypeNames = {"PREF","DOM","INTL","POSTAL","PARCEL","HOME","WORK"};
		internal static readonly int[]    TypeFlags = {0x1,0x2,0x4,0x8,0x10,0x20,0x40};

		private DeliveryAddressType_enum m_Type = DeliveryAddressType_enum.NotSpecified;
		private string[] m_Parts = null;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DeliveryAddress(DeliveryAddressType_enum type,string postOfficeAddress,string extendedAddress,string street,string locality,string region,string postalCode,string country)
		{
			m_Type  = type;
			// This array order fixes both the property indexes below and the field order of the
			// ADR value.
			m_Parts = new string[]{postOfficeAddress,extendedAddress,street,locality,region,postalCode,country};
		}

		/// <summary>
		/// Gets the ADR item value.
		/// </summary>
		internal string ToValueString()
		{
			// A null part becomes an empty field, so the result always has six separators; for
			// example, "PO;;Main St;;;;".
			return string.Join(";",m_Parts);
		}

		#region Properties Implementation

		public DeliveryAddressType_enum AddressType
		{
			get{ return m_Type; }
		}

		public string PostOfficeAddress
		{
			get{ return m_Parts[0]; }
		}

		public string ExtendedAddress
		{
			get{ return m_Parts[1]; }
		}

		public string Street
		{
			get{ return m_Parts[2]; }
		}

		public string Locality
		{
			get{ return m_Parts[3]; }
		}

		public string Region
		{
			get{ return m_Parts[4]; }
		}

		public string PostalCode
		{
			get{ return m_Parts[5]; }
		}

		public string Country
		{
			get{ return m_Parts[6]; }
		}

		#endregion
	}

	/// <summary>
	/// vCard delivery addresses.
	/// </summary>
	public class DeliveryAddressCollection : List<DeliveryAddress>
	{
		public DeliveryAddress Add(DeliveryAddressType_enum type,string postOfficeAddress,string extendedAddress,string street,string locality,string region,string postalCode,string country)
		{
			DeliveryAddress retVal = new DeliveryAddress(type,postOfficeAddress,extendedAddress,street,locality,region,postalCode,country);
			// The returned address is the same object stored in the list.
			Add(retVal);

			return retVal;
		}
	}
}
