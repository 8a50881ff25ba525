namespace Norsalia.Utils.Mime
{
	/// <summary>
	/// Mime header field, for example "Subject: Hello".
	/// </summary>
	public class HeaderField
	{
		private string m_Name  = "";
		private string m_Value = "";

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="name">Header field name with or without ':'; it is stored with ':'.</param>
		/// <param name="value">Header field value.</param>
		public HeaderField(string name,string value)
		{
			m_Name  = name.EndsWith(":") ? name : name + ":";
			m_Value = value;
		}

		#region Properties Implementation

		/// <summary>
		/// Gets header field name, ending with ':'.
		/// </summary>
		public string Name
		{
			get{ return m_Name; }
		}

		/// <summary>
		/// Gets or sets header field value.
		/// </summary>
		public string Value
		{
			get{ return m_Value; }

			set{ m_Value = value; }
		}

		#endregion
	}
}
