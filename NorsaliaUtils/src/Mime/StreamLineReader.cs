using System.IO;
using System.Text;

namespace Norsalia.Utils.Mime
{
	/// <summary>
	/// Reads lines from a stream.
	/// </summary>
	public class StreamLineReader
	{
		private Stream m_pSource       = null;
		private bool   m_CRLF_LinesOnly = true;

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="source">Stream from where to read lines.</param>
		public StreamLineReader(Stream source)
		{
			m_pSource = source;
		}

		/// <summary>
		/// Reads a line and decodes it with Encoding.Default, without the line end.
		/// </summary>
		/// <returns>Returns the line, or null at the end of the stream.</returns>
		public string ReadLineString()
		{
			MemoryStream line = new MemoryStream();
			int b = m_pSource.ReadByte();
			if(b == -1){
				return null;
			}
			while(b != -1){
				if(b == '\n' && (!m_CRLF_LinesOnly || (line.Length > 0 && line.GetBuffer()[line.Length - 1] == '\r'))){
					// The CR of a CRLF is not part of the line.
					if(line.Length > 0 && line.GetBuffer()[line.Length - 1] == '\r'){
						line.SetLength(line.Length - 1);
					}
					break;
				}
				line.WriteByte((byte)b);
				b = m_pSource.ReadByte();
			}

			return Encoding.Default.GetString(line.ToArray());
		}

		#region Properties Implementation

		/// <summary>
		/// Gets or sets if only CRLF ends a line; false means a bare LF ends a line too.
		/// </summary>
		public bool CRLF_LinesOnly
		{
			get{ return m_CRLF_LinesOnly; }

			set{ m_CRLF_LinesOnly = value; }
		}

		#endregion
	}
}
