// Stand-in for Microsoft SQL Server: one client connection. Statements are rewritten where T-SQL and SQLite differ
// and run on the current database's SQLite file; results go back as TDS tokens.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    // An error the server reports to the client with its SQL Server number.
    class SqlError : Exception
    {
        public readonly int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    class Session
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        // SQL Server 2012 (11.0.2100), which speaks TDS 7.4.
        static readonly byte[] Version = { 11, 0, 0x08, 0x34 };

        private TcpClient _client;
        private TdsStream _tds;
        private string _dataFolder;
        private SqliteConnection _db;
        private string _database;
        private Dictionary<string, object> _variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private bool _fmtOnly;
        private bool _browse;
        private byte[] _transaction;
        private long _transactions;

        public Session(TcpClient client, string dataFolder)
        {
            _client = client;
            _dataFolder = dataFolder;
        }

        public void Run()
        {
            try
            {
                _tds = new TdsStream(_client.GetStream());
                byte type;
                byte[] message;
                while ((message = _tds.Read(out type)) != null)
                {
                    TdsWriter answer = new TdsWriter();
                    switch (type)
                    {
                        case TdsStream.PreLogin:
                            PreLogin(answer);
                            break;
                        case TdsStream.Login7:
                            if (!Login(message, answer))
                            {
                                _tds.Send(answer);
                                return;
                            }
                            break;
                        case TdsStream.SqlBatch:
                            TdsReader batch = new TdsReader(message, 0);
                            batch.SkipAllHeaders();
                            _variables.Clear();
                            Batch(batch.Rest(), answer, TdsWriter.Done, false);
                            break;
                        case TdsStream.Rpc:
                            Rpc(new TdsReader(message, 0), answer);
                            break;
                        case TdsStream.TransactionManager:
                            TransactionRequest(new TdsReader(message, 0), answer);
                            break;
                        case TdsStream.Attention:
                            answer.DoneToken(TdsWriter.Done, TdsWriter.DoneAttention, 0);
                            break;
                    }
                    _tds.Send(answer);
                }
            }
            catch (Exception e)
            {
                // The client went away or sent what this stand-in does not read; only this session ends.
                if (!(e is IOException))
                    Console.Error.WriteLine(e);
            }
            finally
            {
                if (_db != null)
                    _db.Dispose();
                _client.Close();
            }
        }

        #region Pre-login and login

        // Version, no encryption, no instance check, no MARS.
        private void PreLogin(TdsWriter answer)
        {
            byte[][] options = { new byte[] { Version[0], Version[1], Version[2], Version[3], 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                answer.Bytes(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length });
                offset += options[i].Length;
            }
            answer.Byte(0xFF);
            foreach (byte[] option in options)
                answer.Bytes(option);
        }

        // Any user and password are taken; the database must exist.
        private bool Login(byte[] message, TdsWriter answer)
        {
            TdsReader login = new TdsReader(message, 8);
            _tds.PacketSize = Math.Max(512, Math.Min(32767, login.Int()));
            login.Position = 68;
            int databaseAt = login.UShort(), databaseLength = login.UShort();
            login.Position = databaseAt;
            string database = databaseLength > 0 ? login.Chars(databaseLength) : "master";
            try
            {
                Use(database, answer);
            }
            catch (SqlError e)
            {
                answer.ErrorToken(4060, 11, e.Message);
                answer.DoneToken(TdsWriter.Done, TdsWriter.DoneError, 0);
                return false;
            }
            answer.Token(TdsWriter.LoginAck, delegate
            {
                answer.Byte(1);
                answer.Bytes(new byte[] { 0x74, 0, 0, 4 });
                answer.BVarChar("Microsoft SQL Server");
                answer.Bytes(Version);
            });
            // The collation change is sent with an empty value, where SQL Server sends the
            // database's 5-byte collation.
            answer.EnvChangeBytes(7, TdsType.Collation, new byte[0]);
            answer.EnvChangeString(2, "us_english", "");
            answer.EnvChangeString(4, _tds.PacketSize.ToString(), "4096");
            answer.DoneToken(TdsWriter.Done, 0, 0);
            return true;
        }

        #endregion

        #region Databases

        private string DatabaseFile(string name)
        {
            return Path.Combine(_dataFolder, name + ".db");
        }

        // Opens a database, makes the catalog views SqlEntry reads, and tells the client of the change.
        private void Use(string name, TdsWriter answer)
        {
            // Only master is matched without regard to case. Other names must match a .db file as
            // the file system compares names, where SQL Server with its default case-insensitive
            // collation ignores case.
            if (name.ToLower() != "master" && !File.Exists(DatabaseFile(name)))
                throw new SqlError(911, string.Format("Database '{0}' does not exist. Make sure that the name is entered correctly.", name));
            SqliteConnection db = new SqliteConnection("Data Source=" + DatabaseFile(name));
            db.Open();
            Execute(db, "CREATE TABLE IF NOT EXISTS __default_constraints(name TEXT PRIMARY KEY, tbl TEXT, col TEXT, definition TEXT);"
                + "CREATE TEMP VIEW sysobjects AS SELECT rowid AS id, name, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS xtype"
                + " FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' AND name NOT LIKE '\\_\\_%' ESCAPE '\\';"
                + "CREATE TEMP TABLE sysdatabases(name TEXT);");
            // The database list is filled once per USE. A database created later in the session is
            // missing from sysdatabases until the next USE, unlike SQL Server's live view.
            foreach (string file in Directory.GetFiles(_dataFolder, "*.db"))
                Execute(db, "INSERT INTO sysdatabases VALUES (@name)", "@name", Path.GetFileNameWithoutExtension(file));
            if (_db != null)
                _db.Dispose();
            string old = _database ?? "master";
            _db = db;
            _database = name;
            answer.EnvChangeString(1, name, old);
        }

        private static void Execute(SqliteConnection db, string sql, params object[] parameters)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, db))
            {
                for (int i = 0; i < parameters.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                cmd.ExecuteNonQuery();
            }
        }

        #endregion

        #region Batches and statements

        // Runs the statements of a batch, each answered with doneToken; the first error ends the batch.
        private bool Batch(string sql, TdsWriter answer, byte doneToken, bool moreAfter)
        {
            List<string> statements = Split(sql);
            if (statements.Count == 0)
                answer.DoneToken(doneToken, moreAfter ? TdsWriter.DoneMore : (ushort)0, 0);
            for (int i = 0; i < statements.Count; i++)
            {
                ushort more = (i < statements.Count - 1 || moreAfter) ? TdsWriter.DoneMore : (ushort)0;
                try
                {
                    Statement(statements[i], answer, doneToken, more);
                }
                catch (Exception e)
                {
                    SqlError error = e as SqlError;
                    // A SQLite error that is not matched by its text gets 50000, the number SQL
                    // Server gives a RAISERROR message that has none.
                    int number = error != null ? error.Number : (e.Message.Contains("no such table") ? 208 : (e.Message.Contains("syntax") ? 102 : 50000));
                    answer.ErrorToken(number, 16, e.Message);
                    answer.DoneToken(doneToken, (ushort)(TdsWriter.DoneError | (moreAfter ? TdsWriter.DoneMore : 0)), 0);
                    return false;
                }
            }
            return true;
        }

        // Splits at semicolons outside quotes and brackets, and before the SET options SqlClient appends.
        private static List<string> Split(string sql)
        {
            // Statements are split only at semicolons and before these SET options. Two T-SQL
            // statements run together without a semicolon reach SQLite as one, where SQL Server
            // runs them separately.
            sql = Regex.Replace(sql, @"\s+(?=SET\s+(FMTONLY|NO_BROWSETABLE)\s)", ";", RegexOptions.IgnoreCase);
            List<string> statements = new List<string>();
            StringBuilder current = new StringBuilder();
            char quote = '\0';
            foreach (char c in sql)
            {
                if (quote != '\0')
                {
                    if (c == quote)
                        quote = '\0';
                }
                else if (c == '\'' || c == '"')
                    quote = c;
                else if (c == '[')
                    quote = ']';
                else if (c == ';')
                {
                    if (current.ToString().Trim() != "")
                        statements.Add(current.ToString().Trim());
                    current.Length = 0;
                    continue;
                }
                current.Append(c);
            }
            if (current.ToString().Trim() != "")
                statements.Add(current.ToString().Trim());
            return statements;
        }

        private void Statement(string sql, TdsWriter answer, byte doneToken, ushort more)
        {
            Match m;
            // CREATE DATABASE on an existing name just opens that file and succeeds, where SQL
            // Server reports error 1801. The sp_ and maintenance statements matched below are
            // refused whatever the login, where SQL Server decides by its permissions.
            if ((m = Regex.Match(sql, @"^use\s+\[?([^\]\s]+)\]?$", I)).Success)
                Use(m.Groups[1].Value, answer);
            else if ((m = Regex.Match(sql, @"^set\s+(\w+)\s+(?:\S+\s+)?(on|off)$", I)).Success)
            {
                // Only FMTONLY and NO_BROWSETABLE change what is answered; IDENTITY_INSERT and the like need nothing.
                bool on = m.Groups[2].Value.ToLower() == "on";
                // SET NOCOUNT ON also lands here and is ignored, so row counts still go back after
                // INSERT, UPDATE and DELETE, where SQL Server would leave them out.
                if (m.Groups[1].Value.ToLower() == "fmtonly")
                    _fmtOnly = on;
                else if (m.Groups[1].Value.ToLower() == "no_browsetable")
                    _browse = on;
            }
            else if (Regex.IsMatch(sql, @"^(exec(ute)?\s+)?sp_(add|drop|grant|revoke|password|attach|detach|addumpdevice)|^(backup|restore|shutdown|dbcc|alter\s+database)\b", I))
                throw new SqlError(15247, "User does not have permission to perform this action.");
            else if ((m = Regex.Match(sql, @"^create\s+database\s+\[?(\w+)\]?", I)).Success)
                using (SqliteConnection db = new SqliteConnection("Data Source=" + DatabaseFile(m.Groups[1].Value)))
                    db.Open();
            else if ((m = Regex.Match(sql, @"^alter\s+table\s+\[?(\w+)\]?\s+drop\s+constraint\s+\[?(\w+)\]?$", I)).Success)
                SetDefault(m.Groups[1].Value, m.Groups[2].Value, null, null);
            else if ((m = Regex.Match(sql, @"^alter\s+table\s+\[?(\w+)\]?\s+add\s+constraint\s+\[?(\w+)\]?\s+default\s+(.+)\s+for\s+\[?(\w+)\]?$", I)).Success)
                SetDefault(m.Groups[1].Value, m.Groups[2].Value, m.Groups[4].Value, m.Groups[3].Value);
            else if ((m = Regex.Match(sql, @"^select\s+@(\w+)\s*=\s*(.+)$", I)).Success)
            {
                // Assigns a variable, as "SELECT @v = expr [FROM ...]" does.
                using (SqliteCommand cmd = Command("SELECT " + Translate(m.Groups[2].Value)))
                    _variables["@" + m.Groups[1].Value] = cmd.ExecuteScalar();
            }
            else
            {
                Query(Translate(sql), answer, doneToken, more);
                return;
            }
            answer.DoneToken(doneToken, more, 0);
        }

        // The T-SQL that SqlEntry sends and SQLite lacks, in SQLite's words.
        private string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"^select\s+top\s*\(?\s*(\d+)\s*\)?\s+(.*)$", "SELECT $2 LIMIT $1", I);
            sql = Regex.Replace(sql, @"\bN'", "'", RegexOptions.IgnoreCase);
            // An identity key is SQLite's auto-incremented row id.
            sql = Regex.Replace(sql, @"\b(?:big|small|tiny)?int\s+identity\s*(?:\(\s*\d+\s*,\s*\d+\s*\))?(\s+not\s+null)?\s+primary\s+key\b", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            // IDENT_CURRENT becomes the largest row id now in the table, which goes down once the
            // newest row is deleted, whereas SQL Server keeps returning the last identity value
            // generated.
            sql = Regex.Replace(sql, @"\bident_current\s*\(\s*'([^']+)'\s*\)", "(SELECT max(rowid) FROM [$1])", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bscope_identity\s*\(\s*\)|@@identity\b", "last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bserverproperty\s*\(\s*'(\w+)'\s*\)", delegate(Match p)
            {
                switch (p.Groups[1].Value.ToLower())
                {
                    case "productversion": return "'11.0.2100.60'";
                    case "productlevel": return "'RTM'";
                    case "edition": return "'SQL Server stand-in (SQLite)'";
                }
                return "NULL";
            }, RegexOptions.IgnoreCase);
            // TEXTPTR yields the row id, a number, where SQL Server gives a 16-byte varbinary
            // pointer.
            sql = Regex.Replace(sql, @"\btextptr\s*\(\s*\[?\w+\]?\s*\)", "rowid", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bsys\.default_constraints\b", "__default_constraints", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\b0x([0-9a-f]+)\b", p => "X'" + (p.Groups[1].Value.Length % 2 == 1 ? "0" : "") + p.Groups[1].Value + "'", RegexOptions.IgnoreCase);
            // UPDATETEXT table.column pointer offset deleteLength data: the pointer is the row's id (see TEXTPTR).
            sql = Regex.Replace(sql, @"^updatetext\s+\[?(\w+)\]?\.\[?(\w+)\]?\s+(@\w+)\s+(@\w+|\d+)\s+(@\w+|\d+)\s+(@\w+)$",
                "UPDATE [$1] SET [$2] = CAST(substr(coalesce([$2], X''), 1, $4) || $6 || substr(coalesce([$2], X''), $4 + $5 + 1) AS BLOB) WHERE rowid = $3_rowid", I);
            return sql;
        }

        private SqliteCommand Command(string sql)
        {
            SqliteCommand cmd = new SqliteCommand(sql, _db);
            foreach (KeyValuePair<string, object> variable in _variables)
            {
                if (sql.IndexOf(variable.Key + "_rowid", StringComparison.OrdinalIgnoreCase) >= 0)
                    cmd.Parameters.AddWithValue(variable.Key + "_rowid", BitConverter.ToInt64((byte[])variable.Value, 0));
                else if (Regex.IsMatch(sql, Regex.Escape(variable.Key) + @"\b", RegexOptions.IgnoreCase))
                    cmd.Parameters.AddWithValue(variable.Key, variable.Value);
            }
            return cmd;
        }

        private void Query(string sql, TdsWriter answer, byte doneToken, ushort more)
        {
            using (SqliteCommand cmd = Command(sql))
            {
                if (!Regex.IsMatch(sql, @"^(select|with|pragma)\b", I))
                {
                    if (_fmtOnly)
                    {
                        answer.DoneToken(doneToken, more, 0);
                        return;
                    }
                    int count = cmd.ExecuteNonQuery();
                    bool rows = Regex.IsMatch(sql, @"^(insert|update|delete)\b", I);
                    answer.DoneToken(doneToken, (ushort)(more | (rows ? TdsWriter.DoneCount : 0)), rows ? count : 0);
                    return;
                }
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    List<object[]> rows = new List<object[]>();
                    while (!_fmtOnly && reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    new ResultSet(reader, rows, _browse).Write(answer);
                    answer.DoneToken(doneToken, (ushort)(more | TdsWriter.DoneCount), rows.Count, true);
                }
            }
        }

        // Records a named default in __default_constraints (read as sys.default_constraints) and writes it into the
        // table's definition, as SQLite's documentation allows for changing a default; a null column drops it.
        private void SetDefault(string table, string name, string column, string definition)
        {
            if (column == null)
            {
                // The constraint is found by name alone, and the table named in the statement is
                // not compared with the stored one, which SQL Server checks.
                using (SqliteCommand cmd = Command("SELECT col FROM __default_constraints WHERE name = @name"))
                {
                    cmd.Parameters.AddWithValue("@name", name);
                    column = cmd.ExecuteScalar() as string;
                }
                if (column == null)
                    throw new SqlError(3733, string.Format("Constraint '{0}' does not belong to table '{1}'.", name, table));
                Execute(_db, "DELETE FROM __default_constraints WHERE name = @name", "@name", name);
            }
            else
                Execute(_db, "INSERT INTO __default_constraints VALUES (@name, @tbl, @col, @definition)",
                    "@name", name, "@tbl", table, "@col", column, "@definition", "(" + definition + ")");

            string create;
            using (SqliteCommand cmd = Command("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @tbl COLLATE NOCASE"))
            {
                cmd.Parameters.AddWithValue("@tbl", table);
                create = cmd.ExecuteScalar() as string;
            }
            if (create == null)
                throw new SqlError(4902, string.Format("Cannot find the object \"{0}\".", table));
            // The column's definition runs to the next comma outside parentheses, or to the closing parenthesis.
            Match col = Regex.Match(create, @"([(,]\s*\[?" + Regex.Escape(column) + @"\]?\s)((?:[^,()]|\([^()]*\))*)", RegexOptions.IgnoreCase);
            if (!col.Success)
                throw new SqlError(1752, string.Format("Column '{0}' in table '{1}' is invalid for creating a default constraint.", column, table));
            string rest = Regex.Replace(col.Groups[2].Value, @"\s+default\s+(\([^()]*\)|'[^']*'|\S+)", "", RegexOptions.IgnoreCase);
            if (definition != null)
                rest = rest.TrimEnd() + " DEFAULT (" + definition + ")";
            create = create.Substring(0, col.Groups[2].Index) + rest + create.Substring(col.Groups[2].Index + col.Groups[2].Length);
            int version;
            using (SqliteCommand cmd = Command("PRAGMA schema_version"))
                version = Convert.ToInt32(cmd.ExecuteScalar());
            Execute(_db, "PRAGMA writable_schema = ON");
            Execute(_db, "UPDATE sqlite_master SET sql = @sql WHERE type = 'table' AND name = @tbl COLLATE NOCASE", "@sql", create, "@tbl", table);
            Execute(_db, "PRAGMA schema_version = " + (version + 1));
            Execute(_db, "PRAGMA writable_schema = OFF");
        }

        #endregion

        #region Remote procedure calls

        // sp_executesql (procedure 10) with its statement, declarations and parameters; output parameters are returned.
        private void Rpc(TdsReader rpc, TdsWriter answer)
        {
            rpc.SkipAllHeaders();
            int nameLength = rpc.UShort();
            string procedure = nameLength == 0xFFFF ? rpc.UShort().ToString() : rpc.Chars(nameLength);
            rpc.UShort();
            List<Parameter> parameters = new List<Parameter>();
            while (rpc.More)
                parameters.Add(Parameter.Read(rpc));
            // Only sp_executesql runs. Any other procedure, whether called by name or by number,
            // gets error 2812 as if it did not exist.
            if (procedure != "10" && procedure.ToLower() != "sp_executesql")
            {
                answer.ErrorToken(2812, 16, string.Format("Could not find stored procedure '{0}'.", procedure));
                answer.DoneToken(TdsWriter.DoneProc, TdsWriter.DoneError, 0);
                return;
            }
            _variables.Clear();
            for (int i = 2; i < parameters.Count; i++)
                _variables[parameters[i].Name] = parameters[i].Value;
            bool ok = Batch((string)parameters[0].Value, answer, TdsWriter.DoneInProc, true);
            answer.Byte(TdsWriter.ReturnStatus);
            answer.Int(ok ? 0 : -6);
            for (int i = 2; i < parameters.Count; i++)
                if (parameters[i].Output)
                    parameters[i].WriteReturnValue(answer, i, _variables[parameters[i].Name]);
            answer.DoneToken(TdsWriter.DoneProc, ok ? (ushort)0 : TdsWriter.DoneError, 0);
        }

        #endregion

        #region Transactions

        private void TransactionRequest(TdsReader request, TdsWriter answer)
        {
            request.SkipAllHeaders();
            int type = request.UShort();
            // SqlClient gives the lengths of transaction and save-point names in bytes.
            try
            {
                // Request types other than these four, such as promotion to a distributed
                // transaction, do nothing and are answered with a plain DONE.
                switch (type)
                {
                    case 5: // begin
                        // The isolation level byte is skipped and the transaction name is never
                        // read, so SQLite's own locking applies whatever level the client asked
                        // for.
                        request.Byte();
                        Execute(_db, "BEGIN");
                        _transaction = BitConverter.GetBytes(++_transactions);
                        answer.EnvChangeBytes(8, _transaction, new byte[0]);
                        break;
                    case 7: // commit
                        Execute(_db, "COMMIT");
                        answer.EnvChangeBytes(9, new byte[0], _transaction);
                        _transaction = null;
                        break;
                    case 8: // rollback, of all or to a save point
                        string savePoint = request.Chars(request.Byte() / 2);
                        if (savePoint != "")
                            Execute(_db, "ROLLBACK TO [" + savePoint + "]");
                        else
                        {
                            Execute(_db, "ROLLBACK");
                            answer.EnvChangeBytes(10, new byte[0], _transaction);
                            _transaction = null;
                        }
                        break;
                    case 9: // save point
                        Execute(_db, "SAVEPOINT [" + request.Chars(request.Byte() / 2) + "]");
                        break;
                }
                answer.DoneToken(TdsWriter.Done, 0, 0);
            }
            catch (SqliteException e)
            {
                answer.ErrorToken(3902, 16, e.Message);
                answer.DoneToken(TdsWriter.Done, TdsWriter.DoneError, 0);
            }
        }

        #endregion
    }
}
