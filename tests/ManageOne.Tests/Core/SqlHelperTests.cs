/*
 * Checks the SQL text that SqlHelper builds, comparing each string exactly. The first test covers
 * single values: strings in N'...' with quotes doubled, null and the text Null as NULL, an "SQL:"
 * prefix passing the rest through raw, booleans as 1 and dates in ISO form. The second test feeds
 * one field list to the insert and update builders and checks the delete and select builders as
 * well.
 */
using System;
using Norsalia.ManageOne;
using Norsalia.ManageOne.XmlObject;
using Xunit;

namespace ManageOne.Tests.Core
{
    public class SqlHelperTests
    {
        /// <summary>
        /// A new collection for each call. The apostrophe in O'Neil checks quote doubling, and the
        /// note "null" checks that this text is written as NULL and not as a string.
        /// </summary>
        static XmlFieldCollection Fields()
        {
            XmlFieldCollection fields = new XmlFieldCollection();
            fields.Add(new XmlField("Name", "O'Neil"));
            fields.Add(new XmlField("Amount", 12));
            fields.Add(new XmlField("Note", "null"));
            return fields;
        }

        [Fact]
        public void SqlValuesAreWrittenForEachType()
        {
            DateTime date = new DateTime(2026, 12, 13, 8, 0, 0);
            Assert.Equal("N'O''Neil'", SqlHelper.GetSqlValue("O'Neil"));
            Assert.Equal("NULL", SqlHelper.GetSqlValue(null));
            // "Null" here and "null" in Fields() both become NULL, so the text is matched without
            // regard to case.
            Assert.Equal("NULL", SqlHelper.GetSqlValue("Null"));
            Assert.Equal("getdate()", SqlHelper.GetSqlValue("SQL:getdate()"));
            Assert.Equal("1", SqlHelper.GetSqlValue(true));
            Assert.Equal("N'2026-12-13T08:00:00'", SqlHelper.GetSqlValue(date));
            Assert.Equal("2.5", SqlHelper.GetSqlValue(2.5));
            Assert.Equal("N''", SqlHelper.SqlStr(""));
        }

        [Fact]
        public void BuildersWriteTheStatements()
        {
            Assert.Equal("insert Linkmans (Name,Amount,Note) values (N'O''Neil',12,NULL)", SqlHelper.GetInsertSqlString("Linkmans", Fields()));
            // With the identity flag true, the insert is wrapped in identity_insert on and off
            // lines joined by CRLF.
            Assert.Equal("set identity_insert T on\r\ninsert T (Name,Amount,Note) values (N'O''Neil',12,NULL)\r\nset identity_insert T off",
                SqlHelper.GetInsertSqlString("T", Fields(), true));
            Assert.Equal("insert into B(x,y) select top 5 a,b from A where a>1", SqlHelper.GetInsertSqlString("A", "B", "a,b", "x,y", 5, "a>1"));
            // With "*" columns and a top of -1, no column list or top clause appears, and the "*"
            // is appended straight after the target table name.
            Assert.Equal("insert into B* select * from A", SqlHelper.GetInsertSqlString("A", "B", "*", "*", -1, ""));

            Assert.Equal("update T set Name=N'O''Neil',Amount=12,Note=NULL where Id=3", SqlHelper.GetUpdateSqlString("T", Fields(), "Id=3"));
            Assert.Equal("update T set Done = 0 where Id=3", SqlHelper.GetUpdateSqlString("T", "Done", false, "Id=3"));
            Assert.Equal("update T set Name = N'x'", SqlHelper.GetUpdateSqlString("T", "Name", "x", ""));
            Assert.Equal("update T set Made = N'" + DateTime.Today.ToString("yyyy-MM-ddTHH:mm:ss") + "'", SqlHelper.GetUpdateSqlString("T", "Made", DateTime.Today, ""));
            // The count and key give a subquery taking that many rows ordered by the key,
            // descending when the last argument is true.
            Assert.Equal("update T set Done = 1 where Id in (select top(2) Id from T order by Id desc)",
                SqlHelper.GetUpdateSqlString("T", "Done", true, 2, "Id", true));

            Assert.Equal("delete from T where Id=1", SqlHelper.GetDeleteSqlString("T", "Id=1"));
            Assert.Equal("delete from T", SqlHelper.GetDeleteSqlString("T", ""));
            Assert.Equal("delete from T where Id in (1,2)", SqlHelper.GetDeleteSqlString("T", "Id", new[] { 1, 2 }));
            Assert.Equal("delete top(3) from T where Id in (select top(3) Id from T order by Id asc)", SqlHelper.GetDeleteSqlString("T", 3, "Id", false));
            // A count of 0 yields an empty string, not a statement.
            Assert.Equal("", SqlHelper.GetDeleteSqlString("T", 0, "Id", false));
            Assert.Equal("delete D from D join K on D.KId = K.Id", SqlHelper.GetDeleteDirtyRecordSqlString("D", "K", "KId", "Id"));
            Assert.Equal("select Name from T where Id>1 order by Name", SqlHelper.GetSelectString("T", "Name", "Id>1", "Name"));
        }
    }
}
