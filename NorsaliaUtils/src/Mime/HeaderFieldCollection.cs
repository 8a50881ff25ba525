using System;
using System.IO;
using System.Text;
using System.Collections;

namespace Norsalia.Utils.Mime
{
	/// <summary>
	/// This class represents Mime Header fields collection.
	/// </summary>
	/// <example>
	/// <code>
	/// void GetAllToValues(HeaderFieldCollection headerFields)
	/// {
	///     // Get all header "To:" fields
	///     HeaderField[] to = headerFields.Get("To:");
	///     if(to != null){
	///         for(int i=0;i<to.Length;i++){
	///             Console.WriteLine(to[i].Value);
	///         }
	///     }
	/// }
	/// </code>
	/// </example>
	public class HeaderFieldCollection : IEnumerable
	{
		/// <summary>
		/// Fields keep insertion order and may repeat, for example several "To:" fields. Lookups by
		/// name compare case-insensitively.
		/// </summary>
		private ArrayList m_pHeaderFields = new ArrayList();

		/// <summary>
		/// Default constructor.
		/// </summary>
		public HeaderFieldCollection()
		{
		}

		#region method Add

		/// <summary>
		/// Adds new header field to collection.
		/// </summary>
		/// <param name="headerField">Header field to add.</param>
		public void Add(HeaderField headerField)
		{
			this.m_pHeaderFields.Add(headerField);			
		}

		/// <summary>
		/// Adds new header field to collection.
		/// </summary>
		/// <param name="fieldName">Header field name with or without ':'.</param>
		/// <param name="value">Header field value.</param>
		public void Add(string fieldName,string value)
		{
			this.m_pHeaderFields.Add(new HeaderField(fieldName,value));	
		}

		#endregion

		#region method Clear

		/// <summary>
		/// Clears all header fields from collection.
		/// </summary>
		public void Clear()
		{
			this.m_pHeaderFields.Clear();
		}

		#endregion

		#region method Contains

		/// <summary>
		/// Gets if collection contains specified header field.
		/// </summary>
		/// <param name="headerField">Header field to check.</param>
		/// <returns></returns>
		public bool Contains(HeaderField headerField)
		{
			return this.m_pHeaderFields.Contains(headerField);
		}

		/// <summary>
		/// Gets if collection contains specified header field.
		/// </summary>
		/// <param name="fieldName">Header field name to check.</param>
		/// <returns></returns>
		public bool Contains(string fieldName)
		{
			foreach(HeaderField headerField in this.m_pHeaderFields){
				if(headerField.Name.ToLower() == fieldName.ToLower().TrimEnd(':') + ":"){
					return true;
				}
			}

			return false;
		}

		#endregion

		#region method Get

		/// <summary>
		/// Gets specified header fields.
		/// </summary>
		/// <param name="fieldName">Header field name with or without ':'.</param>
		/// <returns>Returns matching header fields, otherwise returns null.</returns>
		public HeaderField[] Get(string fieldName)
		{
			ArrayList retVal = new ArrayList();
			foreach(HeaderField headerField in this.m_pHeaderFields){
				if(headerField.Name.ToLower() == fieldName.ToLower().TrimEnd(':') + ":"){
					retVal.Add(headerField);
				}
			}

			// Returns null, not an empty array, when no field matches, so callers must check for
			// null.
			if(retVal.Count > 0){
				HeaderField[] fields = new HeaderField[retVal.Count];
                retVal.CopyTo(fields);

				return fields;
			}
			else{
				return null;
			}
		}

		#endregion

		#region method GetEnumerator

		/// <summary>
		/// Gets a enumerator what enumerates header fields collection.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			return this.m_pHeaderFields.GetEnumerator();
		}

		#endregion

		#region method GetFirst

		/// <summary>
		/// Gets first header field that matches the specified name.
		/// </summary>
		/// <param name="fieldName">Header field name to match.</param>
		/// <returns></returns>
		public HeaderField GetFirst(string fieldName)
		{
			foreach(HeaderField headerField in this.m_pHeaderFields){
				if(headerField.Name.ToLower() == fieldName.ToLower().TrimEnd(':') + ":"){
					return headerField;
				}
			}

			return null;
		}

		#endregion

		#region method Insert

		/// <summary>
		/// Inserts a new header field to the specified position.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="fieldName">Header field name</param>
		/// <param name="value">Header field value.</param>
		public void Insert(int index,string fieldName,string value)
		{
			// The index may be from 0 to Count; ArrayList throws ArgumentOutOfRangeException
			// outside that range.
			this.m_pHeaderFields.Insert(index,new HeaderField(fieldName,value));
		}

		#endregion

		#region method Parse

		/// <summary>
		/// Parses header fields from the specified stream.
		/// Exsisting header fields are cleared from collection.
		/// </summary>
		/// <param name="stream">Stream from where to parse header fields.</param>
		public void Parse(Stream stream)
		{
			this.m_pHeaderFields.Clear();

			StreamLineReader reader = new StreamLineReader(stream);
			reader.CRLF_LinesOnly = false;

			string line = reader.ReadLineString();
			while(line != null){
				// Empty line, all header fields parsed
				if(line == ""){
					// The first empty line ends the header, and lines after it are not parsed.
					// Without one, parsing runs to the end of the stream.
					return;
				}
				// field
				else{
					// Add first line
					string headerLine = line;
					// This reads ahead to find folded lines; the line that ends the fold is the
					// one the outer loop handles next, so no line is skipped.
					line = reader.ReadLineString();
	
					// Append fields ares folded lines
					while(line != null){
						// A line starting with a tab or space continues the previous field and is
						// appended with its leading whitespace, so "Subject: Hello" followed by "
						// World" gives "Subject: Hello World".
						if(line.StartsWith("\t") || line.StartsWith(" ")){
							headerLine += line;
						
							line = reader.ReadLineString();
						}					
						else{
							break;
						}
					}

					// we have full field header and it's value, parse it
					// Split field by ':'
					string[] fileds = headerLine.Split(new char[] {':'},2);
					// The split is at the first colon only, so "Date: Mon, 1 Jan 10:00" keeps
					// "Mon, 1 Jan 10:00" as the value; a line with no colon gives one part and is
					// dropped.
					if(fileds.Length == 2){
						// The colon removed by the split is put back on the name, and the value is
						// trimmed before decoding.
						this.Add(fileds[0] + ":",Core.CanonicalDecode(fileds[1].Trim()));
					}
				}
			}
		}

		/// <summary>
		/// Parses header fields from the specified string.
		/// Exsisting header fields are cleared from collection.
		/// </summary>
		/// <param name="headerString">String where from to parse header fields.</param>
		public void Parse(string headerString)
		{
			// The text is turned into bytes with Encoding.Default before parsing, so characters
			// that encoding cannot represent are not kept.
			this.Parse(new MemoryStream(System.Text.Encoding.Default.GetBytes(headerString)));
		}

		#endregion

		#region method Remove

		/// <summary>
		/// Removes header field from the collection.
		/// </summary>
		/// <param name="field">Reference to header field.</param>
		public void Remove(HeaderField field)
		{
			this.m_pHeaderFields.Remove(field);
		}

		/// <summary>
		/// Removes the header field at the specified index of the collection.
		/// </summary>
		/// <param name="index"></param>
		public void Remove(int index)
		{
			this.m_pHeaderFields.RemoveAt(index);
		}

		/// <summary>
		/// Removes all specified header fields from collection.
		/// </summary>
		/// <param name="fieldName"></param>
		public void RemoveAll(string fieldName)
		{
			for(int i=0;i<this.m_pHeaderFields.Count;i++){
				HeaderField field = (HeaderField)this.m_pHeaderFields[i];
				if(field.Name.ToLower() == fieldName.ToLower().TrimEnd(':') + ":"){
					// Remove takes out the first equal item, and i-- rechecks the slot the
					// following fields shift into, so adjacent matches are all removed.
					this.m_pHeaderFields.Remove(field);

					i--;
				}
			}
		}

		#endregion

		#region method ToHeaderString

		/// <summary>
		/// Gets header fields as string.
		/// </summary>
		/// <param name="encodingCharSet">Encoding to use to encode header fields.</param>
		/// <returns></returns>
		public string ToHeaderString(string encodingCharSet)
		{
			StringBuilder retVal  = new StringBuilder();
			foreach(HeaderField headerField in this){
				// Each field is written as its name, a space and the encoded value, ending in
				// CRLF; no blank line is added after the last field.
				retVal.Append(headerField.Name + " " + MimeUtils.EncodeHeaderField(headerField.Value) + "\r\n");
			}

			return retVal.ToString();
		}

		#endregion


		#region Properties Implementation

		/// <summary>
		/// Gets number of header fields in the collection.
		/// </summary>
		public int Count
		{
			get{ return this.m_pHeaderFields.Count; }
		}

		/// <summary>
		/// Gets the header field at the specified index of the collection.
		/// </summary>
		public HeaderField this[int index]
		{
			get{ return (HeaderField)this.m_pHeaderFields[index]; }
		}

		#endregion

	}
}
