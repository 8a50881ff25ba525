using System;

namespace Norsalia.Utils.Mime
{
	/// <summary>
	/// Represents header field's paramter(like: text/plain; charset="utf-8", 
	/// where charset is paramter for header field (Content-Type) value text/plain).
	/// </summary>
	public class HeaderFieldParameter
	{
		private string m_Name  = "";
		private string m_Value = "";

		/// <summary>
		/// Default contructor.
		/// </summary>
		/// <param name="parameterName">Parameter name.</param>
		/// <param name="parameterValue">Parameter value.</param>
		public HeaderFieldParameter(string parameterName,string parameterValue)
		{
			// Both values are stored exactly as passed. Nothing is trimmed or checked, so a null
			// argument makes the matching property return null.
			m_Name  = parameterName;
			m_Value = parameterValue;
		}

		#region Properties Implementation

		/// <summary>
		/// Gets parameter name.
		/// </summary>
		public string Name
		{
			get{ return m_Name; }
		}

		/// <summary>
		/// Gets parameter value.
		/// </summary>
		public string Value
		{
			get{ return m_Value; }
		}

		#endregion
	}
}
