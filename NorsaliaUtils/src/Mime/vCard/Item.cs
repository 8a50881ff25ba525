namespace Norsalia.Utils.Mime.vCard
{
	/// <summary>
	/// Represents one vCard line, for example "TEL;TYPE=HOME:123".
	/// </summary>
	public class Item
	{
		private string m_Name       = "";
		private string m_Parameters = "";
		private string m_Value      = "";

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="name">Item name. Eg. TEL.</param>
		/// <param name="parameters">Item parameters. Eg. 'TYPE=HOME;CHARSET=UTF-8'.</param>
		/// <param name="value">Item value.</param>
		internal Item(string name,string parameters,string value)
		{
			m_Name       = name;
			m_Parameters = parameters;
			m_Value      = value;
		}

		#region Properties Implementation

		/// <summary>
		/// Gets item name.
		/// </summary>
		public string Name
		{
			get{ return m_Name; }
		}

		/// <summary>
		/// Gets item parameters.
		/// </summary>
		public string ParametersString
		{
			get{ return m_Parameters; }
		}

		/// <summary>
		/// Gets or sets item value.
		/// </summary>
		public string Value
		{
			get{ return m_Value; }

			set{ m_Value = value; }
		}

		#endregion
	}
}
