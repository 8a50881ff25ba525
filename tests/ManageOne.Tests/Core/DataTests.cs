/*
 * Checks the data layer on the shared database. System settings must survive a reload, and
 * AccessDB must run Jet-style SQL (hash-delimited dates, True and False, TOP) on a table the test
 * creates. SqlRecord must insert, update, read and delete one row, and recycle-table settings must
 * load from the system table. Table creates a fresh table with a fixed set of columns and returns
 * the shared AccessDB, so each test passes a name of its own.
 */
using System;
using System.Data;
using System.Data.Common;
using Norsalia.ManageOne;
using Xunit;

namespace ManageOne.Tests.Core
{
    [Collection("Database")]
    public class DataTests
    {
        static AccessDB Table(string name)
        {
            AccessDB db = AppObjects.AccessDB;
            db.ExecuteNoQuery("CREATE TABLE " + name + " (Id INTEGER PRIMARY KEY, Name TEXT, Amount INT, NextRemindTime DATETIME, Done BIT, Data IMAGE)");
            return db;
        }

        [Fact]
        public void SettingsAreWrittenAndReadBackAfterAReload()
        {
            // These defaults hold only before anything has written these settings.
            Assert.Equal("SKIN_1", SystemSettings.AppSkin);
            Assert.False(SystemSettings.ClipboardMonitor);

            SystemSettings.SetValue("WindowWidth", 1024);
            SystemSettings.SetValue("ClipboardMonitor", true);
            // The apostrophe checks that the value is quoted correctly both on write and on read.
            SystemSettings.SetValue("LastOpenedFolder", "/tmp/a'b");
            // Reloading from the table makes the asserts below read what was stored.
            SystemSettings.LoadValues();

            Assert.Equal(1024, SystemSettings.WindowWidth);
            Assert.True(SystemSettings.ClipboardMonitor);
            Assert.Equal("/tmp/a'b", SystemSettings.GetValue("LastOpenedFolder"));
            Assert.Equal("/tmp/a'b", AppObjects.AccessDB.GetValue("SELECT Value FROM MO_SYSTEM_SET WHERE SysKey='LastOpenedFolder'"));
        }

        [Fact]
        public void AccessDbRunsJetStatementsOnRealRows()
        {
            AccessDB db = Table("Reminders");
            Assert.Equal(1, db.ExecuteNoQuery("INSERT INTO Reminders (Name, Amount, NextRemindTime, Done) VALUES ('early', 5, #12/10/2026#, False)"));
            db.ExecuteNoQuery("INSERT INTO Reminders (Name, Amount, NextRemindTime, Done) VALUES ('due', 7, #12/15/2026 9:30:00#, True)");
            db.ExecuteNoQuery("INSERT INTO Reminders (Name, Amount, NextRemindTime, Done) VALUES ('late', 3, #12/21/2026#, False)");

            // LinkmanForm's reminder filter
            DataTable due = db.GetDataTable("Reminders", "[NextRemindTime]>#12/13/2026# And [NextRemindTime] <#12/20/2026#");
            // Given a table name and a filter, GetDataTable names the result after the table; the
            // filter's range falls between the early and late rows, leaving only 'due'.
            Assert.Equal("Reminders", due.TableName);
            Assert.Equal("due", ((DataRow)Assert.Single(due.Rows))["Name"]);

            // The second argument can also be an ORDER BY clause; 'due' has the largest Amount, 7.
            DataTable sorted = db.GetDataTable("Reminders", "order by Amount desc");
            Assert.Equal("due", sorted.Rows[0]["Name"]);
            // Here the first argument is a whole query, and TOP 2 of the open rows by Id gives
            // early, then late.
            DataTable top = db.GetDataTable("SELECT TOP 2 Name FROM Reminders WHERE Done = False ORDER BY Id", "Open");
            Assert.Equal(new object[] { "early", "late" }, new[] { top.Rows[0][0], top.Rows[1][0] });

            Assert.Equal(3, db.GetValue("SELECT COUNT(*) FROM Reminders"));
            Assert.Equal(7, db.GetMaxValue("Reminders", "Amount"));
            // The second argument is returned when the query finds no row.
            Assert.Equal("none", db.GetValue("SELECT Name FROM Reminders WHERE Amount > 100", "none"));

            // Amount < 6 matches 'early' (5) and 'late' (3), so 2 rows change and 'late' reads
            // Done true below.
            Assert.Equal(2, db.Update("Reminders", "Done", true, "Amount < 6"));
            Assert.Equal(1, db.UpdateBinaryFieldValue("Reminders", "Data", new byte[] { 1, 2, 3 }, "Name='due'"));
            using (DbDataReader reader = db.GetDataReader("SELECT Done, Data FROM Reminders WHERE Name='late'"))
            {
                Assert.True(reader.Read());
                Assert.True(reader.GetBoolean(0));
                // Data was written only for 'due', so 'late' still holds null.
                Assert.True(reader.IsDBNull(1));
            }
            Assert.Equal(new byte[] { 1, 2, 3 }, db.GetValue("SELECT Data FROM Reminders WHERE Name='due'"));
        }

        [Fact]
        public void SqlRecordInsertsUpdatesFetchesAndDeletes()
        {
            Table("Notes");
            int id;
            // Id 0 makes a new record that Save inserts; its Id is then taken as the table's
            // maximum.
            using (SqlRecord record = new SqlRecord("Notes", 0))
            {
                record["Name"] = "first";
                record["Amount"] = 4;
                record["NextRemindTime"] = "SQL:'2026-12-13'";
                Assert.True(record.Save());
                id = Convert.ToInt32(AppObjects.AccessDB.GetMaxValue("Notes", "Id"));
            }

            using (SqlRecord record = new SqlRecord("Notes", id))
            {
                Assert.Equal("first", record["Name"]);
                record["Name"] = "second";
                // The string NULL and the SQL: prefixed value reach the database as SQL, as the
                // DBNull and the DateTime read back show.
                record["Amount"] = "NULL";
                record.Save();
                record.FetchValue();
                Assert.Equal("second", record["Name"]);
                Assert.Equal(DBNull.Value, record["Amount"]);
                Assert.Equal(new DateTime(2026, 12, 13), record["NextRemindTime"]);

                DataTable dt = new DataTable();
                dt.Columns.Add("Name");
                dt.Columns.Add("Other");
                DataRow row = dt.NewRow();
                // FetchRow fills the row's matching columns; Other has no column in Notes and
                // stays DBNull.
                record.FetchRow(row, "Id=" + id);
                Assert.Equal("second", row["Name"]);
                Assert.Equal(DBNull.Value, row["Other"]);

                record.Delete();
            }
            // The deleted row was the table's only one.
            Assert.Equal(0, AppObjects.AccessDB.GetValue("SELECT COUNT(*) FROM Notes"));
        }

        [Fact]
        public void RecycleTablesAreReadFromTheSystemTable()
        {
            RecycleTable customers = RecycleTables.Get("Customer");
            Assert.Equal(new[] { "Order" }, customers.SubTableList);
            Assert.Equal("CustomerID", customers.SubTableRelativeField);
            // A table without sub-tables gives null, not an empty list.
            Assert.Null(RecycleTables.Get("Linkmans").SubTableList);
            // The lookup is case-sensitive: "customer" finds nothing.
            Assert.Null(RecycleTables.Get("customer"));
        }
    }
}
