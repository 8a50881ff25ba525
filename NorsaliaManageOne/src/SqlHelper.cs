/*
 * Builds T-SQL statement text for delete, insert, select and update by string formatting, and runs
 * nothing against a database. Callers pass table, column and filter text, which goes into the
 * statement as it is. Values become SQL literals through GetSqlValue and SqlStr. The update
 * overloads and GetSqlValue share the same "SQL:" rule, where text after that prefix is placed raw
 * as an expression. Insert and update can also take their column lists from an
 * XmlFieldCollection's preformatted InsertFormat or UpdateFormat text.
 */
using System;
using Norsalia.ManageOne.XmlObject;

namespace Norsalia.ManageOne
{
    public class SqlHelper
    {
        /// <summary>
        /// The constructor is private and every member is static, so the class is used only through
        /// its static methods.
        /// </summary>
        private SqlHelper()
        {
        }

        /// <summary>
        /// 获取指定'脏记录'表的删除语句
        /// </summary>
        /// <param name="DirtyTable">脏记录表</param>
        /// <param name="KeyTable">脏记录唯一表标识</param>        
        /// <param name="RelativeField">脏记录相关字段</param>
        /// <param name="KeyTableField">唯一表相关字段</param>
        /// <returns>字符串</returns>
        public static string GetDeleteDirtyRecordSqlString(string DirtyTable, string KeyTable, string RelativeField, string KeyTableField)
        {
            // {0} appears three times, so the dirty table is both the delete target and the join's
            // left side. For example ("A","B","x","y") gives "delete A from A join B on A.x =
            // B.y", which removes only those A rows that have a match in B.
            string SqlString = "delete {0} from {0} join {1} on {0}.{2} = {1}.{3}";

            return string.Format(SqlString, DirtyTable, KeyTable, RelativeField, KeyTableField);
        }
        /// <summary>
        /// 获取指定相关任意条件的删除语句
        /// </summary>
        /// <param name="TableName">表名</param>        
        /// <param name="Filter">条件</param>
        /// <returns>字符串</returns>
        public static string GetDeleteSqlString(string TableName, string Filter)
        {
            string SqlString;
            
            // With an empty filter the statement has no where clause and removes every row of the
            // table.
            if (Filter != "")
            {
                SqlString = string.Format("delete from {0} where {1}", TableName, Filter);
            }
            else
                SqlString = "delete from " + TableName;

            return SqlString;
        }

        /// <summary>
        /// 获取数字唯一键项的删除语句
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="IdField">字段名</param>
        /// <param name="IdList">删除对象Id列表</param>
        /// <returns>字符串</returns>
        public static string GetDeleteSqlString(string TableName, string IdField, int[] IdList)
        {
            string StringList = IdField + " in (";
            int i;

            // An empty list deletes nothing, so there is no statement.
            if (IdList.Length == 0)
                return "";

            // A comma goes before every id except the first. For example, ids {3,7} with field
            // "Id" become "Id in (3,7)". The ids are ints, so they are written without quotes.
            for (i = 0; i < IdList.Length; i++)
            {
                if (i > 0)
                    StringList += ",";

                StringList += IdList[i].ToString();
            }
            StringList += ")";

            return string.Format("delete from {0} where {1}", TableName, StringList);
        }

        /// <summary>
        /// 获取指定按顺序删除记录的Sql语句
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="Top">最多记录数</param>
        /// <param name="KeyField">最大或最小键</param>
        /// <param name="Desc">是否逆序</param>
        /// <returns>字符串</returns>
        public static string GetDeleteSqlString(string TableName, int Top, string KeyField, bool Desc)
        {
            string SqlString;

            // Returns an empty string instead of a statement when the table or key name is empty
            // or Top is zero or negative.
            if (TableName == "" || Top <= 0 || KeyField == "")
                return "";
            // The subquery picks the first Top keys in the chosen order, and the outer top caps
            // the rows removed at Top even if key values repeat. For example, Top 5, key "Id" and
            // Desc true give "delete top(5) from T where Id in (select top(5) Id from T order by
            // Id desc)".
            SqlString = string.Format(
                "delete top({0}) from {1} where {2} in (select top({0}) {2} from {1} order by {2} {3})",
                Top, TableName, KeyField, Desc ? "desc" : "asc");

            return SqlString;
        }

        /// <summary>
        /// 获取指定对象Xml字段插入的Sql语句
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="Fields">字段对象</param>
        /// <returns>字符串</returns>
        public static string GetInsertSqlString(string TableName, XmlFieldCollection Fields)
        {
            // Same as the three-argument overload with identity_insert left off.
            return GetInsertSqlString(TableName, Fields, false);
        }

        /// <summary>
        /// 获取指定对象Xml字段插入的Sql语句
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="Fields">字段对象</param>
        /// <param name="SetIdentityOn">是否可以确定键值</param>
        /// <returns>字符串</returns>
        public static string GetInsertSqlString(string TableName, XmlFieldCollection Fields, bool SetIdentityOn)
        {
            string SqlString = "";

            // The set identity_insert on and off lines wrap the insert, separated by CRLF, so that
            // explicit identity values are accepted. Those lines still hold the {0} placeholder,
            // so they must be appended before the single Format call fills in the table name.
            if (SetIdentityOn)
                SqlString = "set identity_insert {0} on\r\n";

            SqlString += "insert {0} {1}";

            if (SetIdentityOn)
                SqlString += "\r\nset identity_insert {0} off";

            return string.Format(SqlString, TableName, Fields.InsertFormat);
        }

        /// <summary>
        /// 获取指定相关任意条件的插入语句
        /// </summary>
        /// <param name="SourceTable">源表</param>
        /// <param name="DestTable">目标表</param>
        /// <param name="SourceColumns">源表列</param>
        /// <param name="DestColumns">目标表列</param>
        /// <param name="Top">插入最大记录数</param>
        /// <param name="Filter">条件</param>
        /// <returns>字符串</returns>
        public static string GetInsertSqlString(string SourceTable, string DestTable, string SourceColumns, string DestColumns, int Top, string Filter)
        {
            // Placeholder {3} (the top clause) comes before {2} (the source columns). For example
            // ("S","D","a,b","x,y",10,"k>1") gives "insert into D(x,y) select top 10 a,b from S
            // where k>1".
            string SqlString = "insert into {0}{1} select {3}{2} from {4}{5}";

            // Any column list other than "*" is wrapped in parentheses.
            if (DestColumns != "*")
                DestColumns = "(" + DestColumns + ")";

            // A Top of zero still writes "top 0", which copies no rows, while any negative Top
            // leaves out the top clause.
            SqlString = string.Format(SqlString, DestTable, DestColumns, SourceColumns, Top >= 0 ? "top " + Top + " " : "",
                    SourceTable, Filter != "" ? (" where " + Filter) : "");

            return SqlString;
        }

        /// <summary>
        /// 获取指定条件的查询字符串
        /// </summary>
        /// <param name="tableName">表名或视图名</param>
        /// <param name="fieldName">字段</param>
        /// <param name="filter">条件</param>
        /// <returns>字符串</returns>
        public static string GetSelectString(string tableName, string fieldName, string filter)
        {
            // Same as the four-argument overload with no order by.
            return GetSelectString(tableName, fieldName, filter, "");
        }

        /// <summary>
        /// 获取指定查询的Sql语句
        /// </summary>
        /// <param name="tableName">表名或视图名</param>
        /// <param name="fieldName">字段</param>
        /// <param name="filter">条件</param>
        /// <param name="orderBy">排序</param>
        /// <returns>字符串</returns>
        public static string GetSelectString(string tableName, string fieldName, string filter, string orderBy)
        {
            string SqlString;

            SqlString = string.Format("select {0} from {1}", fieldName, tableName);

            if (filter != "")
                SqlString += " where " + filter;

            if (orderBy != "")
                SqlString += " order by " + orderBy;

            return SqlString;
        }

        /// <summary>
        /// 将变量转换为Sql所使用的格式字符串
        /// </summary>
        /// <param name="Value">变量对象</param>
        /// <returns>格式化字符串</returns>
        public static string GetSqlValue(object Value)
        {
            DateTime aDate;
            string aStr;
            string Result;

            // A null reference and the string "null" in any letter case both become the SQL
            // keyword NULL.
            if (Value == null)
            {
                Result = "NULL";
            }
            else if (Value is string)
            {
                aStr = Value.ToString();
                if (aStr.ToLower() == "null")
                    Result = "NULL";
                else if (aStr.StartsWith("SQL:") && aStr.Length > 4)
                    Result = aStr.Substring(4);
                else
                    Result = SqlStr(aStr);
            }
            else if (Value is bool)
            {
                // Booleans map to 1 and 0, as stored in a bit column.
                if ((bool)Value)
                    Result = "1";
                else
                    Result = "0";
            }
            else if (Value is DateTime)
            {
                aDate = (DateTime)Value;
                // ISO 8601, which the server reads the same whatever its date format.
                Result = SqlStr(aDate.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                // Any other type is written with its own ToString output and no quotes.
                Result = Value.ToString();
            }

            return Result;
        }

        /// <summary>
        /// 获取指定对象Xml字段修改的Sql过程字符串
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="Fields">字段对象</param>
        /// <param name="Filter">查询字符串</param>
        /// <returns>字符串</returns>
        public static string GetUpdateSqlString(string TableName, XmlFieldCollection Fields, string Filter)
        {
            string SqlString;
            
            SqlString = string.Format("update {0} set {1}", TableName, Fields.UpdateFormat);
            if (Filter != "")
                SqlString += " where " + Filter;

            return SqlString;
        }

        /// <summary>
        /// 获取修改Sql语句
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="Field">修改字段</param>
        /// <param name="Value">修改值</param>
        /// <param name="Filter">条件</param>
        public static string GetUpdateSqlString(string TableName, string Field, object Value, string Filter)
        {
            string SqlString;
            string aStr;

            // Value must not be null, because ToString runs before any type check.
            aStr = Value.ToString();
            // Strings are handled here rather than by GetSqlValue. The "SQL:" prefix still gives
            // raw text, but "null" is quoted as N'null' instead of becoming NULL.
            if (Value is string)
            {
                if (aStr.StartsWith("SQL:") && aStr.Length > 4)
                    aStr = aStr.Substring(4);
                else
                    aStr = SqlStr(aStr);
            }
            else
                aStr = GetSqlValue(Value);

            // With an empty filter the assignment applies to every row.
            SqlString = string.Format("update {0} set {1} = {2}", TableName, Field, aStr);
            if (Filter != "")
                SqlString += " where " + Filter;

            return SqlString;
        }

        /// <summary>
        /// 获取按序修改Sql语句
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="Field">修改字段名</param>
        /// <param name="Value">修改值</param>
        /// <param name="Top">最多记录数</param>
        /// <param name="KeyField">最大或最小键</param>
        /// <param name="Desc">是否逆序</param>
        public static string GetUpdateSqlString(string TableName, string Field, object Value, int Top, string KeyField, bool Desc)
        {
            string SqlString;
            string aStr;

            // Value must not be null, because ToString is called before the type check.
            aStr = Value.ToString();
            if (Value is string)
            {
                if (aStr.StartsWith("SQL:") && aStr.Length > 4)
                    aStr = aStr.Substring(4);
                else
                    aStr = SqlStr(aStr);
            }
            else
                aStr = GetSqlValue(Value);

            // {0} and {4} each appear twice, so the table and key fill both the update and its
            // subquery. For example, Field "F", Value true, Top 3 and key "Id" ascending give
            // "update T set F = 1 where Id in (select top(3) Id from T order by Id asc)". Unlike
            // the ordered delete, an empty table name, empty key or zero Top is not turned into an
            // empty string here.
            SqlString = string.Format(
                "update {0} set {1} = {2} where {4} in (select top({3}) {4} from {0} order by {4} {5})",
                TableName, Field, aStr, Top, KeyField, Desc ? "desc" : "asc");

            return SqlString;
        }

        /// <summary>
        /// 将原始字符串转换为Sql存储可用的格式
        /// </summary>
        /// <param name="str">原始字符串</param>
        /// <returns>新的字符串</returns>
        public static string SqlStr(string str)
        {
            string SqlString;

            if (str != "")
            {
                // Each quote is doubled so the text stays inside one literal. For example, O'Neil
                // becomes N'O''Neil'.
                str = str.Replace("'", "''");

                // The N prefix makes the literal an nvarchar (Unicode) value in T-SQL.
                SqlString = "N'" + str + "'";
            }
            else
               SqlString = "N''";

            return SqlString;
        }
    }
}
