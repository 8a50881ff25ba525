using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Norsalia.Utils.Mime.vCard
{
	/// <summary>
	/// vCard file (versions 2.1 and 3.0). Values that are not plain ASCII are written in UTF-8 with the CHARSET
	/// and QUOTED-PRINTABLE parameters; values are read in the CHARSET they name, quoted-printable or not.
	/// </summary>
	public class vCard
	{
		private ItemCollection            m_pItems          = new ItemCollection();
		private PhoneNumberCollection     m_pPhoneNumbers   = new PhoneNumberCollection();
		private DeliveryAddressCollection m_pAddresses      = new DeliveryAddressCollection();
		private EmailAddressCollection    m_pEmailAddresses = new EmailAddressCollection();

		/// <summary>
		/// Default constructor.
		/// </summary>
		public vCard()
		{
		}

		#region method Parse

		/// <summary>
		/// Parses the vCard from the specified file. Existing values are cleared.
		/// </summary>
		/// <param name="file">vCard file.</param>
		public void Parse(string file)
		{
			m_pItems.Clear();
			m_pPhoneNumbers.Clear();
			m_pAddresses.Clear();
			m_pEmailAddresses.Clear();

			// Bytes are kept one to one in a Latin-1 string until each value's charset is known.
			Encoding latin1 = Encoding.GetEncoding(28591);
			string[] lines = latin1.GetString(File.ReadAllBytes(file)).Replace("\r\n","\n").Split('\n');
			for(int i=0;i<lines.Length;i++){
				string line = lines[i];
				// A folded line goes on in a line starting with a space or tab, a quoted-printable value after a '=' at the end.
				while(i + 1 < lines.Length){
					if(lines[i+1].StartsWith(" ") || lines[i+1].StartsWith("\t")){
						line += lines[++i].Substring(1);
					}
					else if(line.EndsWith("=") && line.IndexOf(':') > 0 && line.Substring(0,line.IndexOf(':')).ToUpper().Contains("QUOTED-PRINTABLE")){
						line = line.Substring(0,line.Length - 1) + lines[++i];
					}
					else{
						break;
					}
				}

				int colon = line.IndexOf(':');
				if(colon < 1){
					continue;
				}
				string[] head = line.Substring(0,colon).Split(';');
				// A group prefix such as "item1." is dropped.
				string name = head[0].Substring(head[0].IndexOf('.') + 1).ToUpper();
				string charset = "utf-8";
				bool quotedPrintable = false;
				StringBuilder parameters = new StringBuilder();
				for(int k=1;k<head.Length;k++){
					string parameter = head[k].ToUpper();
					if(parameter.StartsWith("CHARSET=")){
						charset = head[k].Substring(8);
					}
					else if(parameter == "QUOTED-PRINTABLE" || parameter == "ENCODING=QUOTED-PRINTABLE"){
						quotedPrintable = true;
					}
					else{
						parameters.Append((parameters.Length > 0 ? ";" : "") + head[k]);
					}
				}
				string value = line.Substring(colon + 1);
				value = Encoding.GetEncoding(charset).GetString(quotedPrintable ? Core.QDecode(value) : latin1.GetBytes(value));

				switch(name){
					case "BEGIN":
					case "END":
					case "VERSION":
						break;
					case "TEL":
						m_pPhoneNumbers.Add((PhoneNumberType_enum)ParseType(parameters.ToString(),PhoneNumber.TypeNames,PhoneNumber.TypeFlags,(int)PhoneNumberType_enum.Voice),value);
						break;
					case "EMAIL":
						m_pEmailAddresses.Add((EmailAddressType_enum)ParseType(parameters.ToString(),EmailAddress.TypeNames,EmailAddress.TypeFlags,(int)EmailAddressType_enum.Internet),value);
						break;
					case "ADR":
						string[] parts = (value + ";;;;;;").Split(';');
						m_pAddresses.Add((DeliveryAddressType_enum)ParseType(parameters.ToString(),DeliveryAddress.TypeNames,DeliveryAddress.TypeFlags,0),parts[0],parts[1],parts[2],parts[3],parts[4],parts[5],parts[6]);
						break;
					default:
						m_pItems.Add(name,parameters.ToString(),value);
						break;
				}
			}
		}

		/// <summary>
		/// Gets the flags of the type names in the parameters (TYPE=HOME,VOICE or HOME;VOICE), or defaultType when none is named.
		/// </summary>
		private static int ParseType(string parameters,string[] names,int[] flags,int defaultType)
		{
			int retVal = 0;
			foreach(string parameter in parameters.ToUpper().Replace("TYPE=","").Split(';',',')){
				int index = Array.IndexOf(names,parameter.Trim());
				if(index >= 0){
					retVal |= flags[index];
				}
			}

			return retVal == 0 ? defaultType : retVal;
		}

		#endregion

		#region method ToFile

		/// <summary>
		/// Writes the vCard to the specified file.
		/// </summary>
		/// <param name="file">vCard file.</param>
		public void ToFile(string file)
		{
			StringBuilder retVal = new StringBuilder("BEGIN:VCARD\r\nVERSION:2.1\r\n");
			foreach(Item item in m_pItems){
				AppendItem(retVal,item.Name,item.ParametersString,item.Value);
			}
			foreach(PhoneNumber number in m_pPhoneNumbers){
				AppendItem(retVal,"TEL",TypeString((int)number.NumberType,PhoneNumber.TypeNames,PhoneNumber.TypeFlags),number.Number);
			}
			foreach(DeliveryAddress address in m_pAddresses){
				AppendItem(retVal,"ADR",TypeString((int)address.AddressType,DeliveryAddress.TypeNames,DeliveryAddress.TypeFlags),address.ToValueString());
			}
			foreach(EmailAddress email in m_pEmailAddresses){
				AppendItem(retVal,"EMAIL",TypeString((int)email.EmailType,EmailAddress.TypeNames,EmailAddress.TypeFlags),email.Email);
			}
			retVal.Append("END:VCARD\r\n");

			File.WriteAllText(file,retVal.ToString(),Encoding.ASCII);
		}

		/// <summary>
		/// Appends one line; a value that is not plain ASCII text goes in UTF-8, quoted-printable.
		/// </summary>
		private static void AppendItem(StringBuilder b,string name,string parameters,string value)
		{
			b.Append(name + (parameters != "" ? ";" + parameters : ""));
			foreach(char c in value){
				if(c > 126 || c == '\r' || c == '\n'){
					b.Append(";CHARSET=UTF-8;ENCODING=QUOTED-PRINTABLE:" + Core.QEncode(Encoding.UTF8.GetBytes(value)) + "\r\n");
					return;
				}
			}
			b.Append(":" + value + "\r\n");
		}

		/// <summary>
		/// Gets the type names of the flags in value, each flag once, as "HOME;VOICE".
		/// </summary>
		private static string TypeString(int value,string[] names,int[] flags)
		{
			StringBuilder retVal = new StringBuilder();
			int written = 0;
			for(int i=0;i<names.Length;i++){
				if((value & flags[i]) == flags[i] && (written & flags[i]) == 0){
					retVal.Append((retVal.Length > 0 ? ";" : "") + names[i]);
					written |= flags[i];
				}
			}

			return retVal.ToString();
		}

		#endregion

		private string GetValue(string name)
		{
			Item item = m_pItems.GetFirst(name);

			return item == null ? null : item.Value;
		}

		#region Properties Implementation

		/// <summary>
		/// Gets or sets the name, null when the card has none.
		/// </summary>
		public Name Name
		{
			get{ return GetValue("N") == null ? null : Name.Parse(GetValue("N")); }

			set{ m_pItems.SetValue("N",value == null ? null : value.ToValueString()); }
		}

		public string NickName
		{
			get{ return GetValue("NICKNAME"); }

			set{ m_pItems.SetValue("NICKNAME",value); }
		}

		public string Title
		{
			get{ return GetValue("TITLE"); }

			set{ m_pItems.SetValue("TITLE",value); }
		}

		public string Organization
		{
			get{ return GetValue("ORG"); }

			set{ m_pItems.SetValue("ORG",value); }
		}

		public string HomeURL
		{
			get{ return GetValue("URL"); }

			set{ m_pItems.SetValue("URL",value); }
		}

		/// <summary>
		/// Gets or sets the note, null when the card has none.
		/// </summary>
		public string NoteText
		{
			get{ return GetValue("NOTE"); }

			set{ m_pItems.SetValue("NOTE",value); }
		}

		/// <summary>
		/// Gets or sets the birth date, DateTime.MinValue when the card has none.
		/// </summary>
		public DateTime BirthDate
		{
			get{
				DateTime retVal;
				string value = GetValue("BDAY");
				if(value != null && DateTime.TryParseExact(value.Trim().Split('T')[0],new string[]{"yyyy-MM-dd","yyyyMMdd"},CultureInfo.InvariantCulture,DateTimeStyles.None,out retVal)){
					return retVal;
				}

				return DateTime.MinValue;
			}

			set{ m_pItems.SetValue("BDAY",value == DateTime.MinValue ? null : value.ToString("yyyy-MM-dd",CultureInfo.InvariantCulture)); }
		}

		public PhoneNumberCollection PhoneNumbers
		{
			get{ return m_pPhoneNumbers; }
		}

		public DeliveryAddressCollection Addresses
		{
			get{ return m_pAddresses; }
		}

		public EmailAddressCollection EmailAddresses
		{
			get{ return m_pEmailAddresses; }
		}

		#endregion
	}
}
