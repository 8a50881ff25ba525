// Stand-in for Microsoft SQL Server: TDS packets and the tokens of the server's answers.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    // Reads client messages (one or more packets up to end-of-message) and sends answers as tabular-result packets.
    class TdsStream
    {
        public const byte SqlBatch = 1, Rpc = 3, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;

        private NetworkStream _stream;
        public int PacketSize = 4096;

        public TdsStream(NetworkStream stream)
        {
            _stream = stream;
        }

        // Returns the payload and its packet type, or null when the client has gone.
        public byte[] Read(out byte type)
        {
            MemoryStream payload = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!ReadFully(header, 8))
                    return null;
                type = header[0];
                byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(body, body.Length))
                    return null;
                payload.Write(body, 0, body.Length);
            } while ((header[1] & 1) == 0);
            return payload.ToArray();
        }

        private bool ReadFully(byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = _stream.Read(buffer, read, count - read)) <= 0)
                    return false;
            return true;
        }

        public void Send(TdsWriter answer)
        {
            byte[] data = answer.ToArray();
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(PacketSize - 8, data.Length - offset);
                bool last = offset + length == data.Length;
                // Every packet header carries SPID 0 here, where SQL Server puts the process ID of
                // the session.
                _stream.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetId++, 0 }, 0, 8);
                _stream.Write(data, offset, length);
                offset += length;
            } while (offset < data.Length);
        }
    }

    // Builds token streams, little-endian as TDS has them.
    class TdsWriter
    {
        public const byte ColMetadata = 0x81, TabName = 0xA4, ColInfo = 0xA5, Error = 0xAA, Info = 0xAB, ReturnValue = 0xAC,
            LoginAck = 0xAD, ReturnStatus = 0x79, Row = 0xD1, EnvChange = 0xE3, Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
        public const ushort DoneMore = 1, DoneError = 2, DoneCount = 0x10, DoneAttention = 0x20;

        private MemoryStream _data = new MemoryStream();

        public byte[] ToArray() { return _data.ToArray(); }
        public int Position { get { return (int)_data.Position; } }
        public void Byte(int b) { _data.WriteByte((byte)b); }
        public void Bytes(byte[] b) { _data.Write(b, 0, b.Length); }
        public void UShort(int v) { Bytes(BitConverter.GetBytes((ushort)v)); }
        public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }
        public void Long(long v) { Bytes(BitConverter.GetBytes(v)); }
        public void Chars(string s) { Bytes(Encoding.Unicode.GetBytes(s)); }
        public void BVarChar(string s) { Byte(s.Length); Chars(s); }
        public void USVarChar(string s) { UShort(s.Length); Chars(s); }

        // Writes a token whose USHORT length covers what body writes.
        public void Token(byte token, Action body)
        {
            Byte(token);
            long lengthAt = _data.Position;
            UShort(0);
            body();
            long end = _data.Position;
            _data.Position = lengthAt;
            UShort((int)(end - lengthAt - 2));
            _data.Position = end;
        }

        // SqlClient adds the count to its rows affected unless the statement is flagged as a SELECT (0xC1).
        public void DoneToken(byte token, ushort status, long count, bool select = false)
        {
            Byte(token);
            UShort(status);
            UShort(select ? 0xC1 : 0);
            Long(count);
        }

        /// <summary>
        /// State 1, a fixed server name, an empty procedure name and line number 1 are written for
        /// every error, whereas SQL Server fills in its own name and the procedure and line the
        /// error came from.
        /// </summary>
        public void ErrorToken(int number, int severity, string message)
        {
            Token(Error, delegate
            {
                Int(number);
                Byte(1);
                Byte(severity);
                USVarChar(message);
                BVarChar("SQLSTANDIN");
                BVarChar("");
                Int(1);
            });
        }

        public void EnvChangeString(int type, string newValue, string oldValue)
        {
            Token(EnvChange, delegate { Byte(type); BVarChar(newValue); BVarChar(oldValue); });
        }

        public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue)
        {
            Token(EnvChange, delegate { Byte(type); Byte(newValue.Length); Bytes(newValue); Byte(oldValue.Length); Bytes(oldValue); });
        }
    }

    // Reads the little-endian fields of a client payload.
    class TdsReader
    {
        private byte[] _data;
        public int Position;

        public TdsReader(byte[] data, int position)
        {
            _data = data;
            Position = position;
        }

        public bool More { get { return Position < _data.Length; } }
        public byte Byte() { return _data[Position++]; }
        public ushort UShort() { Position += 2; return BitConverter.ToUInt16(_data, Position - 2); }
        public int Int() { Position += 4; return BitConverter.ToInt32(_data, Position - 4); }
        public long Long() { Position += 8; return BitConverter.ToInt64(_data, Position - 8); }
        public byte[] Bytes(int count) { byte[] b = new byte[count]; Array.Copy(_data, Position, b, 0, count); Position += count; return b; }
        public string Chars(int count) { Position += 2 * count; return Encoding.Unicode.GetString(_data, Position - 2 * count, 2 * count); }
        public string BVarChar() { return Chars(Byte()); }
        public string Rest() { return Chars((_data.Length - Position) / 2); }

        // Skips the ALL_HEADERS block that begins batch, RPC and transaction requests.
        public void SkipAllHeaders()
        {
            // The headers are skipped unread, so a transaction descriptor in them has no effect
            // here, while SQL Server uses it to place the request in its transaction.
            Position += BitConverter.ToInt32(_data, Position);
        }
    }
}
