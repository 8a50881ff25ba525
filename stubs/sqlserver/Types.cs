// Stand-in for Microsoft SQL Server: TDS column types of result sets and RPC parameters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    // The TDS types the answers use and how SQLite's values are written in them.
    class TdsType
    {
        public const byte IntN = 0x26, BitN = 0x68, FloatN = 0x6D, DateTimeN = 0x6F, NVarChar = 0xE7, VarBinary = 0xA5,
            Binary = 0xAD, VarChar = 0xA7, NChar = 0xEF, Char = 0xAF, Image = 0x22, Text = 0x23, NText = 0x63, DecimalN = 0x6A, NumericN = 0x6C;
        // SQL_Latin1_General_CP1_CI_AS
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static readonly DateTime Base = new DateTime(1900, 1, 1);

        public byte Type;
        public int Length;          // for variable-length types the maximum, 0xFFFF for (max)
        public bool Fixed;          // a NOT NULL column of a fixed-size type, sent as that type without lengths
        public byte[] Collation5;
        public byte Precision, Scale;

        public static TdsType Of(byte type, int length)
        {
            TdsType t = new TdsType();
            t.Type = type;
            t.Length = length;
            // Every character type gets this one fixed collation, whereas SQL Server reports the
            // collation each column actually has.
            if (type == NVarChar || type == VarChar || type == NChar || type == Char || type == Text || type == NText)
                t.Collation5 = Collation;
            return t;
        }

        // From a column's declared type, or, for an expression, from its values.
        public static TdsType ForColumn(string declared, List<object[]> rows, int column)
        {
            string d = (declared ?? "").ToUpper();
            if (d == "")
                foreach (object[] row in rows)
                {
                    object v = row[column];
                    if (v is long)
                        d = (d == "" || d == "INT") && (long)v >= int.MinValue && (long)v <= int.MaxValue ? "INT" : "BIGINT";
                    else if (v is double)
                        return Of(FloatN, 8);
                    else if (v is byte[])
                        return Of(VarBinary, 0xFFFF);
                    else if (v is string)
                        return Of(NVarChar, 0xFFFF);
                }
            if (d.Contains("BIGINT"))
                return Of(IntN, 8);
            if (d.Contains("INT"))
                return Of(IntN, 4);
            if (d.Contains("BIT"))
                return Of(BitN, 1);
            // Decimal, numeric and money columns go out as float and every date or time column as
            // datetime, whereas SQL Server keeps decimal and money exact and sends date, time,
            // datetime2 and datetimeoffset as types of their own.
            if (d.Contains("REAL") || d.Contains("FLOA") || d.Contains("DOUB") || d.Contains("DEC") || d.Contains("NUM") || d.Contains("MONEY"))
                return Of(FloatN, 8);
            if (d.Contains("DATE") || d.Contains("TIME"))
                return Of(DateTimeN, 8);
            if (d.Contains("BLOB") || d.Contains("IMAGE") || d.Contains("BINARY"))
                return Of(VarBinary, 0xFFFF);
            return Of(NVarChar, 0xFFFF);
        }

        // The fixed-size type SQL Server sends for a NOT NULL column of a nullable type.
        private byte FixedType
        {
            get
            {
                switch (Type)
                {
                    case IntN: return Length == 8 ? (byte)0x7F : Length == 4 ? (byte)0x38 : Length == 2 ? (byte)0x34 : (byte)0x30;
                    case BitN: return 0x32;
                    case FloatN: return Length == 8 ? (byte)0x3E : (byte)0x3B;
                    case DateTimeN: return 0x3D;
                }
                return 0;
            }
        }

        public void WriteInfo(TdsWriter w)
        {
            if (Fixed && FixedType != 0)
            {
                w.Byte(FixedType);
                return;
            }
            w.Byte(Type);
            if (Type == Image || Type == Text || Type == NText)
                w.Int(Length);
            else if (Type == NVarChar || Type == VarChar || Type == NChar || Type == Char || Type == VarBinary || Type == Binary)
                w.UShort(Length);
            else
                w.Byte(Length);
            if (Type == DecimalN || Type == NumericN)
            {
                w.Byte(Precision);
                w.Byte(Scale);
            }
            if (Collation5 != null)
                w.Bytes(Collation5);
        }

        public void WriteValue(TdsWriter w, object value)
        {
            if (value is DBNull)
                value = null;
            byte[] bytes = null;
            if (value != null)
            {
                try
                {
                    switch (Type)
                    {
                        case IntN:
                            bytes = Length == 8 ? BitConverter.GetBytes(Convert.ToInt64(value)) : Length == 4 ? BitConverter.GetBytes(Convert.ToInt32(value))
                                : Length == 2 ? BitConverter.GetBytes(Convert.ToInt16(value)) : new byte[] { Convert.ToByte(value) };
                            break;
                        case BitN:
                            bytes = new byte[] { (byte)(Convert.ToBoolean(value) ? 1 : 0) };
                            break;
                        case FloatN:
                            bytes = Length == 4 ? BitConverter.GetBytes(Convert.ToSingle(value)) : BitConverter.GetBytes(Convert.ToDouble(value));
                            break;
                        case DateTimeN:
                            DateTime t = value is DateTime ? (DateTime)value : DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
                            bytes = new byte[8];
                            BitConverter.GetBytes((t.Date - Base).Days).CopyTo(bytes, 0);
                            BitConverter.GetBytes((int)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3)).CopyTo(bytes, 4);
                            break;
                        case NVarChar: case NChar: case NText:
                            bytes = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                            break;
                        case VarChar: case Char: case Text:
                            // Varchar values are encoded as UTF-8, while SQL Server sends varchar
                            // bytes in the code page of the column's collation.
                            bytes = Encoding.UTF8.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                            break;
                        default:
                            // Binary: a row id (see TEXTPTR) goes as its 8 bytes, padded to the type's length.
                            bytes = value is long ? BitConverter.GetBytes((long)value) : value as byte[] ?? Encoding.UTF8.GetBytes(value.ToString());
                            if (Type == Binary && bytes.Length < Length)
                                Array.Resize(ref bytes, Length);
                            break;
                    }
                }
                catch (FormatException)
                {
                    // A value that fails to convert is sent as NULL, or as zero bytes in a NOT
                    // NULL fixed-size column, where SQL Server would report a conversion error
                    // instead.
                    bytes = null;
                }
                catch (InvalidCastException)
                {
                    bytes = null;
                }
            }

            if (Length == 0xFFFF && (Type == NVarChar || Type == VarChar || Type == VarBinary))
            {
                // Partly length-prefixed: total length, one chunk, terminator.
                w.Long(bytes == null ? -1 : bytes.Length);
                if (bytes == null)
                    return;
                if (bytes.Length > 0)
                {
                    w.Int(bytes.Length);
                    w.Bytes(bytes);
                }
                w.Int(0);
            }
            else if (Type == Image || Type == Text || Type == NText)
            {
                w.Int(bytes == null ? -1 : bytes.Length);
                if (bytes != null)
                    w.Bytes(bytes);
            }
            else if (Type == NVarChar || Type == VarChar || Type == NChar || Type == Char || Type == VarBinary || Type == Binary)
            {
                w.UShort(bytes == null ? 0xFFFF : bytes.Length);
                if (bytes != null)
                    w.Bytes(bytes);
            }
            else if (Fixed && FixedType != 0)
                w.Bytes(bytes ?? new byte[Length]);
            else
            {
                w.Byte(bytes == null ? 0 : bytes.Length);
                if (bytes != null)
                    w.Bytes(bytes);
            }
        }

        // Reads a value of this type from an RPC parameter.
        public object ReadValue(TdsReader r)
        {
            byte[] bytes;
            if (Length == 0xFFFF && (Type == NVarChar || Type == VarChar || Type == VarBinary))
            {
                long total = r.Long();
                if (total == -1)
                    return DBNull.Value;
                List<byte> data = new List<byte>();
                for (int chunk = r.Int(); chunk > 0; chunk = r.Int())
                    data.AddRange(r.Bytes(chunk));
                bytes = data.ToArray();
            }
            else if (Type == Image || Type == Text || Type == NText)
            {
                int length = r.Int();
                if (length == -1)
                    return DBNull.Value;
                bytes = r.Bytes(length);
            }
            else if (Type == NVarChar || Type == VarChar || Type == NChar || Type == Char || Type == VarBinary || Type == Binary)
            {
                int length = r.UShort();
                if (length == 0xFFFF)
                    return DBNull.Value;
                bytes = r.Bytes(length);
            }
            else
            {
                int length = r.Byte();
                if (length == 0)
                    return DBNull.Value;
                bytes = r.Bytes(length);
            }

            switch (Type)
            {
                case IntN:
                    return bytes.Length == 8 ? BitConverter.ToInt64(bytes, 0) : bytes.Length == 4 ? BitConverter.ToInt32(bytes, 0)
                        : bytes.Length == 2 ? BitConverter.ToInt16(bytes, 0) : (long)bytes[0];
                case BitN:
                    return bytes[0] != 0;
                case FloatN:
                    return bytes.Length == 4 ? BitConverter.ToSingle(bytes, 0) : BitConverter.ToDouble(bytes, 0);
                case DateTimeN:
                    DateTime t = bytes.Length == 8 ? Base.AddDays(BitConverter.ToInt32(bytes, 0)).AddMilliseconds(BitConverter.ToInt32(bytes, 4) / 0.3)
                        : Base.AddDays(BitConverter.ToUInt16(bytes, 0)).AddMinutes(BitConverter.ToUInt16(bytes, 2));
                    // Datetime parameters are handed on as text in this format, and decimal ones
                    // below as doubles, so a parameter loses the type and exactness it keeps in
                    // SQL Server.
                    return t.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case DecimalN: case NumericN:
                    byte[] magnitude = new byte[12];
                    Array.Copy(bytes, 1, magnitude, 0, Math.Min(12, bytes.Length - 1));
                    return (double)new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4), BitConverter.ToInt32(magnitude, 8), bytes[0] == 0, Scale);
                case NVarChar: case NChar: case NText:
                    return Encoding.Unicode.GetString(bytes);
                case VarChar: case Char: case Text:
                    return Encoding.UTF8.GetString(bytes);
            }
            return bytes;
        }

        public static TdsType ReadInfo(TdsReader r)
        {
            byte type = r.Byte();
            int length;
            if (type == Image || type == Text || type == NText)
                length = r.Int();
            else if (type == NVarChar || type == VarChar || type == NChar || type == Char || type == VarBinary || type == Binary)
                length = r.UShort();
            else
                length = r.Byte();
            TdsType t = Of(type, length);
            if (type == DecimalN || type == NumericN)
            {
                t.Precision = r.Byte();
                t.Scale = r.Byte();
            }
            if (t.Collation5 != null)
                t.Collation5 = r.Bytes(5);
            return t;
        }
    }

    // A result set: its column metadata (with the base tables and keys in browse mode) and its rows.
    class ResultSet
    {
        private SqliteDataReader _reader;
        private List<object[]> _rows;
        private bool _browse;

        public ResultSet(SqliteDataReader reader, List<object[]> rows, bool browse)
        {
            _reader = reader;
            _rows = rows;
            _browse = browse;
        }

        public void Write(TdsWriter w)
        {
            int count = _reader.FieldCount;
            DataTable schema = _reader.GetSchemaTable();
            TdsType[] types = new TdsType[count];
            w.Byte(TdsWriter.ColMetadata);
            w.UShort(count);
            for (int i = 0; i < count; i++)
            {
                types[i] = TdsType.ForColumn(_reader.GetDataTypeName(i), _rows, i);
                DataRow info = schema.Rows[i];
                types[i].Fixed = !true.Equals(info["AllowDBNull"]);
                w.Int(0);
                w.UShort((types[i].Fixed ? 0 : 1) | 0x08 | (true.Equals(info["IsAutoIncrement"]) ? 0x10 : 0));
                types[i].WriteInfo(w);
                w.BVarChar(_reader.GetName(i));
            }

            // Browse mode here describes only the selected columns; SQL Server also appends the
            // key columns the query left out, flagged hidden in COLINFO, which never happens here.
            if (_browse)
            {
                List<string> tables = new List<string>();
                foreach (DataRow info in schema.Rows)
                    if (info["BaseTableName"] is string && (string)info["BaseTableName"] != "" && !tables.Contains((string)info["BaseTableName"]))
                        tables.Add((string)info["BaseTableName"]);
                w.Token(TdsWriter.TabName, delegate
                {
                    foreach (string table in tables)
                    {
                        w.Byte(1);
                        w.USVarChar(table);
                    }
                });
                w.Token(TdsWriter.ColInfo, delegate
                {
                    for (int i = 0; i < count; i++)
                    {
                        DataRow info = schema.Rows[i];
                        int table = tables.IndexOf(info["BaseTableName"] as string) + 1;
                        string baseColumn = info["BaseColumnName"] as string;
                        bool renamed = table > 0 && baseColumn != _reader.GetName(i);
                        w.Byte(i + 1);
                        w.Byte(table);
                        w.Byte((table == 0 ? 0x04 : 0) | (true.Equals(info["IsKey"]) ? 0x08 : 0) | (renamed ? 0x20 : 0));
                        if (renamed)
                            w.BVarChar(baseColumn);
                    }
                });
            }

            foreach (object[] row in _rows)
            {
                w.Byte(TdsWriter.Row);
                for (int i = 0; i < count; i++)
                    types[i].WriteValue(w, row[i]);
            }
        }
    }

    // An RPC parameter: name, output flag, type and value.
    class Parameter
    {
        public string Name;
        public bool Output;
        public TdsType Type;
        public object Value;

        public static Parameter Read(TdsReader r)
        {
            Parameter p = new Parameter();
            p.Name = r.BVarChar();
            p.Output = (r.Byte() & 1) != 0;
            p.Type = TdsType.ReadInfo(r);
            p.Value = p.Type.ReadValue(r);
            return p;
        }

        public void WriteReturnValue(TdsWriter w, int ordinal, object value)
        {
            w.Byte(TdsWriter.ReturnValue);
            w.UShort(ordinal);
            w.BVarChar(Name);
            // Every return value is flagged as an output parameter (status 1), never as a
            // user-defined function's return value, which SQL Server marks with status 2.
            w.Byte(1);
            w.Int(0);
            w.UShort(1);
            Type.WriteInfo(w);
            Type.WriteValue(w, value);
        }
    }
}
