/*
 * Wraps one SQLite connection for the program. Every statement goes through CreateCommand, which
 * rewrites the Jet SQL with JetSql.ToSqlite and binds the ? values in order. Results are shaped as
 * Jet gives them, with whole numbers as Int32 both in DataTables and in scalar values through
 * JetValue. GetDataTable(string, string) builds a SELECT from a table name and a filter or sort
 * order, then hands it to the three-argument overload.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using JetStandIn;
using Mono.Data.Sqlite;

namespace Norsalia.ManageOne
{
    /// <summary>
    /// 程序数据库：原为 Access 数据库，这里是同名成员的 SQLite 实现。给定的 Jet SQL 在执行前由 JetSql 改写。
    /// </summary>
    public class AccessDB : IDisposable
    {
        private SqliteConnection cn;

        /// <summary>
        /// 打开数据库；文件不存在时按 ManageOne.sql 新建。
        /// </summary>
        public AccessDB(string fileName)
        {
            // The file is checked before Open because opening creates an empty database file when
            // none exists.
            bool fresh = !File.Exists(fileName);
            cn = new SqliteConnection("Data Source=" + fileName);
            cn.Open();
            if (fresh)
            {
                // The embedded script runs whole as one command to build the schema of a new file.
                using (StreamReader reader = new StreamReader(typeof(AccessDB).Assembly.GetManifestResourceStream("Norsalia.ManageOne.ManageOne.sql")))
                using (SqliteCommand cmd = new SqliteCommand(reader.ReadToEnd(), cn))
                    cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            if (cn != null)
            {
                cn.Dispose();
                // Setting the field to null makes a second Dispose do nothing.
                cn = null;
            }
        }

        // The ? marks of the statement take the values in order, as OLE DB's do.
        internal SqliteCommand CreateCommand(string sql, params object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(JetSql.ToSqlite(sql), cn);
            foreach (object value in values)
                cmd.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
            return cmd;
        }

        // Jet gives whole numbers that fit as Integer (Int32), as COUNT(*) does.
        internal static object JetValue(object value)
        {
            // For example, 5L becomes 5, while 3000000000L is beyond Int32 and stays a long.
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            return value;
        }

        public DbDataReader GetDataReader(string sql)
        {
            return CreateCommand(sql).ExecuteReader();
        }

        /// <summary>
        /// 取数据表：第一个参数为查询语句时第二个参数为表名，否则为表名和条件、order by 子句或排序字段表。
        /// </summary>
        public DataTable GetDataTable(string sqlOrTable, string tableNameOrFilter)
        {
            string sql = sqlOrTable;
            string tableName = tableNameOrFilter;
            // Any text not starting with select is a table name. ('Product', 'ProductName') gives
            // SELECT * FROM [Product] ORDER BY ProductName. ('Customer', "Category = 'A'") gives a
            // WHERE clause, and an empty second argument adds no clause.
            if (!sqlOrTable.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase))
            {
                sql = "SELECT * FROM [" + sqlOrTable + "]";
                // Only bare word names separated by commas count as a sort list, so a lone column
                // name is always read as ORDER BY and never as a condition. A trailing comma is
                // dropped.
                if (tableNameOrFilter.TrimStart().StartsWith("order by", StringComparison.OrdinalIgnoreCase))
                    sql += " " + tableNameOrFilter;
                else if (Regex.IsMatch(tableNameOrFilter, @"^\s*\w+(\s*,\s*\w+)*\s*,?\s*$"))
                    sql += " ORDER BY " + tableNameOrFilter.Trim().TrimEnd(',');
                else if (tableNameOrFilter.Trim() != "")
                    sql += " WHERE " + tableNameOrFilter;
                tableName = sqlOrTable;
            }
            return GetDataTable(sql, tableName, new object[0]);
        }

        /// <summary>
        /// 取查询的数据表，语句中的 ? 依次取 values 的值。
        /// </summary>
        public DataTable GetDataTable(string sql, string tableName, params object[] values)
        {
            DataTable dt = new DataTable(tableName);
            using (SqliteCommand cmd = CreateCommand(sql, values))
            using (DbDataReader reader = cmd.ExecuteReader())
            {
                // Whole-number columns come as Integer (Int32), as JetValue gives them. A computed column has no
                // declared type and SQLite types each of its values alone, so it is typed below by all of them.
                for (int i = 0; i < reader.FieldCount; i++)
                    if (!dt.Columns.Contains(reader.GetName(i)))
                        dt.Columns.Add(reader.GetName(i), string.IsNullOrEmpty(reader.GetDataTypeName(i)) ? typeof(object)
                            : reader.GetFieldType(i) == typeof(long) ? typeof(int) : reader.GetFieldType(i));
                dt.Load(reader);
            }
            // A column's DataType cannot change once the table holds rows, so an empty clone is
            // retyped and the rows are loaded into it again.
            DataTable typed = dt.Clone();
            foreach (DataColumn column in typed.Columns)
                if (column.DataType == typeof(object))
                    column.DataType = ValuesType(dt, column.ColumnName);
            typed.Load(dt.CreateDataReader());
            return typed;
        }

        // A column with a decimal or a text value holds decimals or text; with whole numbers only, Integer.
        private static Type ValuesType(DataTable dt, string column)
        {
            // Rows are scanned in order, and once double or string is reached the type stays. For
            // example, 3, 2.5, 4 gives double. A column whose values are all NULL stays object.
            Type type = typeof(object);
            foreach (DataRow row in dt.Rows)
                if (!row.IsNull(column) && type != typeof(double) && type != typeof(string))
                    type = row[column] is long ? typeof(int) : row[column].GetType();
            return type;
        }

        public object GetValue(string sql)
        {
            return GetValue(sql, null);
        }

        /// <summary>
        /// 取第一行第一列的值，没有记录时返回 DefaultValue。
        /// </summary>
        public object GetValue(string sql, object DefaultValue)
        {
            using (SqliteCommand cmd = CreateCommand(sql))
            {
                // ExecuteScalar gives null only when no row comes back. A NULL first value arrives
                // as DBNull and is returned as is, so MAX over an empty table gives DBNull.Value
                // rather than DefaultValue.
                object value = cmd.ExecuteScalar();
                return value == null ? DefaultValue : JetValue(value);
            }
        }

        public object GetMaxValue(string tableName, string field)
        {
            // Only the table name is bracketed; the field goes in as written.
            return GetValue(string.Format("SELECT MAX({0}) FROM [{1}]", field, tableName));
        }

        public int ExecuteNoQuery(string sql, params object[] values)
        {
            using (SqliteCommand cmd = CreateCommand(sql, values))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 修改字段值，条件为空时修改全部记录。
        /// </summary>
        public int Update(string tableName, string field, object value, string filter)
        {
            // The value is bound as the named @value parameter, so byte arrays and nulls need no
            // quoting. The filter is pasted in as SQL text.
            string sql = string.Format("UPDATE {0} SET {1} = @value", tableName, field);
            if (filter != "")
                sql += " WHERE " + filter;
            using (SqliteCommand cmd = CreateCommand(sql))
            {
                cmd.Parameters.AddWithValue("@value", value ?? DBNull.Value);
                return cmd.ExecuteNonQuery();
            }
        }

        public int UpdateBinaryFieldValue(string tableName, string field, byte[] data, string filter)
        {
            return Update(tableName, field, data, filter);
        }
    }
}
