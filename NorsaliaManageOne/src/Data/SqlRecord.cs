using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace Norsalia.ManageOne
{
    /// <summary>
    /// 表中按主键取得的一条记录；主键为 0 时每次保存都插入一条新记录。
    /// 赋值 "NULL" 存为空值，"SQL:表达式" 按表达式存入。
    /// </summary>
    public class SqlRecord : IDisposable
    {
        private readonly string tableName;
        private int id;
        private bool fetched;
        private readonly Hashtable values = new Hashtable(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> changed = new List<string>();
        private string keyField;
        private List<string> columns;
        private readonly List<string> dateColumns = new List<string>();

        public SqlRecord(string TableName, int Id)
        {
            tableName = TableName;
            id = Id;
        }

        /// <summary>
        /// 保存时是否把记录的文本字段合成到 FullText 字段，供全文查找。
        /// </summary>
        public bool SetFullText { get; set; }

        /// <summary>
        /// 字段值；未取过记录时先从数据库取。
        /// </summary>
        public object this[string index]
        {
            get
            {
                // The first read fetches the row and clears every value set before it, so on a
                // saved record a set made before any read is lost. New records (id 0) are never
                // fetched.
                if (!fetched && id != 0)
                    FetchValue();
                // A field the row lacks reads as DBNull, and so does every field when no row
                // matched the id.
                return values.Contains(index) ? values[index] : DBNull.Value;
            }
            set
            {
                values[index] = value;
                if (!changed.Contains(index))
                    changed.Add(index);
            }
        }

        // Reads the table's columns once, and its primary key column: Id when the table has none (as a view).
        private void ReadTableInfo()
        {
            if (columns != null)
                return;
            columns = new List<string>();
            // The key stays Id unless some column reports pk 1; in a composite key that is the
            // key's first column.
            keyField = "Id";
            using (DbDataReader reader = AppObjects.AccessDB.GetDataReader("PRAGMA table_info([" + tableName + "])"))
                while (reader.Read())
                {
                    columns.Add(reader["name"].ToString());
                    // The declared type must read exactly DATETIME for the column to get date
                    // parsing on save.
                    if (reader["type"].ToString() == "DATETIME")
                        dateColumns.Add(reader["name"].ToString());
                    if (Convert.ToInt32(reader["pk"]) == 1)
                        keyField = reader["name"].ToString();
                }
        }

        // A text given to a date column is stored as the date it names, as Jet converts it.
        private bool DateColumn(string name)
        {
            ReadTableInfo();
            return dateColumns.Exists(c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase));
        }

        private string KeyField
        {
            get
            {
                ReadTableInfo();
                return keyField;
            }
        }

        private SqliteCommand Command(string sql)
        {
            SqliteCommand cmd = AppObjects.AccessDB.CreateCommand(sql);
            cmd.Parameters.AddWithValue("@id", id);
            return cmd;
        }

        public void FetchValue()
        {
            values.Clear();
            changed.Clear();
            using (SqliteCommand cmd = Command(string.Format("SELECT * FROM [{0}] WHERE {1} = @id", tableName, KeyField)))
            using (DbDataReader reader = cmd.ExecuteReader())
                if (reader.Read())
                    for (int i = 0; i < reader.FieldCount; i++)
                        values[reader.GetName(i)] = AccessDB.JetValue(reader.GetValue(i));
            fetched = true;
        }

        /// <summary>
        /// 把查询（或本表按条件）的第一行填入 row 中同名的列。
        /// </summary>
        public void FetchRow(DataRow row, string sqlOrFilter)
        {
            // A SELECT is run as given, and any other text is a WHERE condition on this table.
            // Only the first result row is used, and columns missing from row are skipped.
            string sql = sqlOrFilter.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase)
                ? sqlOrFilter : string.Format("SELECT * FROM [{0}] WHERE {1}", tableName, sqlOrFilter);
            using (DbDataReader reader = AppObjects.AccessDB.GetDataReader(sql))
                if (reader.Read())
                    for (int i = 0; i < reader.FieldCount; i++)
                        if (row.Table.Columns.Contains(reader.GetName(i)))
                            row[reader.GetName(i)] = AccessDB.JetValue(reader.GetValue(i));
        }

        public bool Save()
        {
            // This runs before the empty check because setting FullText itself marks a change.
            if (SetFullText)
                SetFullTextValue();
            if (changed.Count == 0)
                return true;
            List<string> assignments = new List<string>();
            List<string> names = new List<string>();
            List<string> sets = new List<string>();
            SqliteCommand cmd = Command("");
            // Each changed field becomes a parameter @p0, @p1 and so on, with three exceptions.
            // "null" in any case is stored as NULL. "SQL:expr" pastes expr into the statement.
            // Text for a DATETIME column goes through DateTime.Parse, which throws on text it
            // cannot read. For example, Unit = "kg" and Total = "SQL:Price*2" on a new record give
            // INSERT INTO [T] ([Unit],[Total]) VALUES (@p0,Price*2).
            for (int i = 0; i < changed.Count; i++)
            {
                object value = values[changed[i]];
                string text = value as string;
                string expression = "@p" + i;
                if (text != null && text.ToLower() == "null")
                    value = DBNull.Value;
                else if (text != null && text.StartsWith("SQL:") && text.Length > 4)
                    expression = text.Substring(4);
                else if (text != null && DateColumn(changed[i]))
                    value = DateTime.Parse(text);
                if (expression.StartsWith("@p"))
                    cmd.Parameters.AddWithValue(expression, value ?? DBNull.Value);
                names.Add("[" + changed[i] + "]");
                assignments.Add(expression);
                sets.Add("[" + changed[i] + "]=" + expression);
            }
            // id is not updated after an INSERT, so each further Save of a changed record inserts
            // another row.
            if (id == 0)
                cmd.CommandText = string.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", tableName, string.Join(",", names.ToArray()), string.Join(",", assignments.ToArray()));
            else
                cmd.CommandText = string.Format("UPDATE [{0}] SET {1} WHERE {2} = @id", tableName, string.Join(",", sets.ToArray()), KeyField);
            using (cmd)
                cmd.ExecuteNonQuery();
            changed.Clear();
            return true;
        }

        // FullText holds the record's texts, a space between them, when the table has that column.
        private void SetFullTextValue()
        {
            ReadTableInfo();
            if (!columns.Exists(c => string.Equals(c, "FullText", StringComparison.OrdinalIgnoreCase)))
                return;
            StringBuilder text = new StringBuilder();
            // Hashtable order is not fixed, so the texts may come in any order. Only values
            // fetched or set on this instance are included; for example, Unit "kg" and Spec "5L"
            // give "kg 5L" or "5L kg".
            foreach (DictionaryEntry entry in values)
                if (entry.Value is string && !string.Equals((string)entry.Key, "FullText", StringComparison.OrdinalIgnoreCase)
                    && ((string)entry.Value).ToLower() != "null" && !((string)entry.Value).StartsWith("SQL:"))
                    text.Append(entry.Value).Append(' ');
            this["FullText"] = text.ToString().Trim();
        }

        public void Delete()
        {
            // Deletes by id only; the values held in memory are kept.
            using (SqliteCommand cmd = Command(string.Format("DELETE FROM [{0}] WHERE {1} = @id", tableName, KeyField)))
                cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 改为表中另一条记录。
        /// </summary>
        public void ChangeId(int Id)
        {
            // The table info is kept because the table stays the same, and the next read fetches
            // the new row.
            id = Id;
            fetched = false;
            values.Clear();
            changed.Clear();
        }

        /// <summary>
        /// 把记录保存的文件写到其 FileName 字段所存的文件名下。
        /// </summary>
        public void SaveFile()
        {
            // Fetching here drops any values set but not yet saved.
            if (!fetched)
                FetchValue();
            string fileName = null;
            byte[] data = null;
            foreach (DictionaryEntry entry in values)
            {
                // A NULL file name reads as an empty string, so nothing is written. With several
                // FileName fields the last one enumerated wins, and data is the first byte array
                // met; without one, an empty file is written.
                if (((string)entry.Key).EndsWith("FileName", StringComparison.OrdinalIgnoreCase))
                    fileName = entry.Value.ToString();
                else if (entry.Value is byte[] && data == null)
                    data = (byte[])entry.Value;
            }
            if (!string.IsNullOrEmpty(fileName))
                File.WriteAllBytes(fileName, data ?? new byte[0]);
        }

        public void Dispose()
        {
            values.Clear();
            changed.Clear();
        }
    }
}
