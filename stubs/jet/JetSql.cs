// Stand-in for the Microsoft Jet (Access) engine's SQL dialect, which exists only on Windows: rewrites what Jet SQL
// uses and SQLite lacks, just before the statement runs on SQLite. Text inside quotes is left as it is.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace JetStandIn
{
    public static class JetSql
    {
        private static readonly string[] DateFormats =
        {
            "M/d/yyyy", "M/d/yyyy H:m:s", "M/d/yyyy h:m:s tt", "yyyy-M-d", "yyyy-M-d H:m:s", "yyyy/M/d", "yyyy/M/d H:m:s"
        };

        // #date# literals become 'yyyy-MM-dd HH:mm:ss' text, TOP n a LIMIT, True and False 1 and 0, Now() and Date() SQLite's
        // date functions, @@IDENTITY the last inserted row's key, and N'' literals plain ones.
        public static string ToSqlite(string sql)
        {
            StringBuilder result = new StringBuilder();
            int limit = -1;
            int i = 0;
            bool first = true;
            while (i < sql.Length)
            {
                int quote = sql.IndexOf('\'', i);
                string code = quote < 0 ? sql.Substring(i) : sql.Substring(i, quote - i);
                result.Append(Rewrite(code, first, ref limit));
                first = false;
                if (quote < 0)
                    break;
                int end = quote + 1;
                while (end < sql.Length && (sql[end] != '\'' || (end + 1 < sql.Length && sql[end + 1] == '\'')))
                    end += sql[end] == '\'' ? 2 : 1;
                result.Append(sql, quote, Math.Min(end + 1, sql.Length) - quote);
                i = end + 1;
            }
            if (limit >= 0)
                result.Append(" LIMIT " + limit);
            return result.ToString();
        }

        private static string Rewrite(string code, bool first, ref int limit)
        {
            code = Regex.Replace(code, @"#([^#]+)#", delegate(Match m)
            {
                DateTime date;
                if (!DateTime.TryParseExact(m.Groups[1].Value.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AllowInnerWhite, out date))
                    return m.Value;
                return "'" + date.ToString(date.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            });
            if (first)
            {
                Match top = Regex.Match(code, @"^(\s*select\s+(?:distinct\s+)?)top\s+(\d+)\s+", RegexOptions.IgnoreCase);
                if (top.Success)
                {
                    limit = int.Parse(top.Groups[2].Value);
                    code = top.Groups[1].Value + code.Substring(top.Length);
                }
            }
            code = Regex.Replace(code, @"\btrue\b", "1", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\bfalse\b", "0", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\bnow\s*\(\s*\)", "datetime('now','localtime')", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\bdate\s*\(\s*\)", "date('now','localtime')", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"@@identity\b", "last_insert_rowid()", RegexOptions.IgnoreCase);
            code = Regex.Replace(code, @"\bN$", "");
            return code;
        }
    }
}
