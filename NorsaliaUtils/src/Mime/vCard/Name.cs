namespace Norsalia.Utils.Mime.vCard
{
	/// <summary>
	/// vCard name (the N item): last name, first name, additional names, prefix and suffix, in that order.
	/// </summary>
	public class Name
	{
		private string m_LastName        = "";
		private string m_FirstName       = "";
		private string m_AdditionalNames = "";
		private string m_HonorificPrefix = "";
		private string m_HonorificSuffix = "";

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Name(string lastName,string firstName,string additionalNames,string honorificPrefix,string honorificSuffix)
		{
			m_LastName        = lastName;
			m_FirstName       = firstName;
			m_AdditionalNames = additionalNames;
			m_HonorificPrefix = honorificPrefix;
			m_HonorificSuffix = honorificSuffix;
		}

		/// <summary>
		/// Parses a name from an N item value.
		/// </summary>
		internal static Name Parse(string value)
		{
			string[] parts = (value + ";;;;").Split(';');
			return new Name(parts[0],parts[1],parts[2],parts[3],parts[4]);
		}

		/// <summary>
		/// Gets the N item value.
		/// </summary>
		internal string ToValueString()
		{
			return m_LastName + ";" + m_FirstName + ";" + m_AdditionalNames + ";" + m_HonorificPrefix + ";" + m_HonorificSuffix;
		}

		#region Properties Implementation

		public string LastName
		{
			get{ return m_LastName; }
		}

		public string FirstName
		{
			get{ return m_FirstName; }
		}

		public string AdditionalNames
		{
			get{ return m_AdditionalNames; }
		}

		public string HonorificPrefix
		{
			get{ return m_HonorificPrefix; }
		}

		public string HonorificSuffix
		{
			get{ return m_HonorificSuffix; }
		}

		#endregion
	}
}
