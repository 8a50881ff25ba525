/*
 * Runs SqlEntry against a server process that SqlServerStandInFixture starts, checking connection
 * details, queries and their result shapes, transactions with savepoints, schema reads, column
 * changes, chunked blob storage, and error handling. xUnit builds one fixture for the class and
 * passes it to the constructor, so all tests share the database jobs. Table opens an entry on it
 * and creates a new table, and each test uses its own table name so that the CREATE TABLE
 * statements never clash.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Utils
{
    // SqlEntry's jobs against the SQL Server stand-in.
    public class SqlEntryTests : IClassFixture<SqlServerStandInFixture>
    {
        private readonly SqlServerStandInFixture _sql;

        public SqlEntryTests(SqlServerStandInFixture sql)
        {
            _sql = sql;
        }

        /// <summary>
        /// Returns an open entry on jobs with a new table: an identity key Id starting at 1, a
        /// Unicode Name, a float Amount and an image column Data for blobs; the caller disposes it.
        /// </summary>
        SqlEntry Table(string name)
        {
            SqlEntry entry = _sql.Entry("jobs");
            entry.Open();
            entry.ExecuteNoQuery("CREATE TABLE " + name + " (Id int IDENTITY(1,1) PRIMARY KEY, Name nvarchar(50), Amount float, Data image)");
            return entry;
        }

        [Fact]
        public void ConnectsAndReportsTheVersion()
        {
            SqlConnection cn = new SqlConnection("Server=" + _sql.Server + ";Initial Catalog=jobs;User Id=sa;Password=any;Pooling=false");
            // Connected is true before the connection is opened, and cn.Open then succeeds, which
            // SqlConnection would not allow if the constructor had left it open.
            using (SqlEntry entry = new SqlEntry(cn))
            {
                Assert.True(entry.Connected);
                cn.Open();
                Assert.True(entry.Connected);
                Assert.Equal(ConnectionState.Open, cn.State);
                // ServerVersion and ProductVersion describe the same build in two formats, one
                // zero-padded and one with a revision number.
                Assert.Equal("11.00.2100", entry.ServerVersion);
                Assert.Equal("11.0.2100.60", entry.GetSqlVersion().ProductVersion);
                Assert.Equal("jobs", entry.Database);
                Assert.Contains("jobs", entry.DatabaseList.ToArray());
            }
            // A database that does not exist makes Connected false; ConnectRetryCount=0 stops
            // SqlClient from retrying the failed connection.
            Assert.False(new SqlEntry("Server=" + _sql.Server + ";Initial Catalog=missing;User Id=sa;Password=any;ConnectRetryCount=0").Connected);
        }

        [Fact]
        public void ExecutesAndReadsValuesTablesReadersAndRows()
        {
            using (SqlEntry entry = Table("Orders"))
            {
                // ExecuteNoQuery returns the affected row count: one for each INSERT, then two for
                // the UPDATE over both rows.
                Assert.Equal(1, entry.ExecuteNoQuery("INSERT INTO Orders (Name, Amount) VALUES (N'书', 2.5)"));
                Assert.Equal(1, entry.ExecuteNoQuery("INSERT INTO Orders (Name, Amount) VALUES ('pen', 4)"));
                Assert.Equal(2, entry.ExecuteNoQuery("UPDATE Orders SET Amount = Amount * 2"));

                Assert.Equal("书", entry.GetValue("Orders", "Name", "Id=1", ""));
                // After doubling, the amounts are 5 and 8, so the sum is 13 and the maximum is 8.
                Assert.Equal(13.0, entry.Calc("Orders", "Sum", "Amount"));
                Assert.Equal(8.0, entry.GetMaxValue("Orders", "Amount"));
                // The identity key numbers the two rows 1 and 2, so the last id is 2.
                Assert.Equal(2, entry.GetLastId("Orders"));
                Assert.Equal(2, entry.GetDataTable("Orders", "SELECT * FROM Orders").Rows.Count);
                // Only pen, at 8, passes Amount > 6; 书 is at 5.
                using (SqlDataReader reader = entry.GetDataReader("Orders", "Amount > 6"))
                {
                    Assert.True(reader.Read());
                    Assert.Equal("pen", reader["Name"]);
                    Assert.False(reader.Read());
                }
                NameValueCollection row = entry.GetSingleRow("Orders", "Name='pen'");
                // Row values come back as strings, so Id 2 is "2"; a query that finds no row gives
                // null.
                Assert.Equal("2", row["Id"]);
                Assert.Null(entry.GetSingleRow("SELECT * FROM Orders WHERE Id = 9"));
            }
        }

        [Fact]
        public void TransactionsCommitAndRollBack()
        {
            using (SqlEntry entry = Table("Ledger"))
            {
                // A rollback without a name drops everything done since StartTran.
                entry.StartTran();
                entry.ExecuteNoQuery("INSERT INTO Ledger (Name) VALUES ('dropped')");
                Assert.True(entry.InTransaction);
                entry.RollbackTran();
                Assert.False(entry.InTransaction);

                entry.StartTran();
                entry.ExecuteNoQuery("INSERT INTO Ledger (Name) VALUES ('kept')");
                // A named StartTran inside the open transaction sets a savepoint, and rolling back
                // to it undoes only the later insert; CommitTran then keeps 'kept'.
                entry.StartTran("before");
                entry.ExecuteNoQuery("INSERT INTO Ledger (Name) VALUES ('undone')");
                entry.RollbackTran("before");
                entry.CommitTran();

                entry.Open();
                Assert.Equal("kept", entry.GetDataTable("Ledger", "SELECT Name FROM Ledger").Rows[0][0]);
                // A count of one confirms that only 'kept' was saved.
                Assert.Equal(1.0, entry.Calc("SELECT Count(*) FROM Ledger"));
            }
        }

        [Fact]
        public void UserTablesAndSchema()
        {
            using (SqlEntry entry = Table("Clients"))
            {
                Assert.Contains("Clients", entry.UserTables.ToArray());
                // GetKeyField finds the primary key column, Id.
                Assert.Equal("Id", entry.GetKeyField("Clients"));
                DataTable schema = entry.GetSchemaTable("Clients");
                // The schema maps nvarchar to string and float to double.
                Assert.Equal(typeof(string), schema.Columns["Name"].DataType);
                Assert.Equal(typeof(double), schema.Columns["Amount"].DataType);
                Assert.True(entry.GetSchemaDataSet().Tables.Contains("Clients"));
            }
        }

        [Fact]
        public void FieldsAreAddedChangedAndDropped()
        {
            using (SqlEntry entry = Table("Items"))
            {
                entry.AddFeld("Items", "Score", "int", "DEFAULT 0");
                entry.ExecuteNoQuery("ALTER TABLE Items ADD CONSTRAINT df_Items_Score DEFAULT 5 FOR Score");
                // ModifyFieldDefaultValue replaces the column's current default with 7; the server
                // reports it as "(7)", and the new row's Score shows that it took effect.
                entry.ModifyFieldDefaultValue("Items", "Score", "7");
                Assert.Equal("(7)", entry.GetFieldDefaultValue("Items", "Score"));
                entry.ExecuteNoQuery("INSERT INTO Items (Name) VALUES ('a')");
                Assert.Equal(7, entry.GetValue("SELECT Score FROM Items"));

                // Score still carries a default constraint, which SQL Server requires dropping
                // before the column itself, and the test expects the column gone afterwards.
                entry.DeleteField("Items", "Score");
                Assert.False(entry.GetSchemaTable("Items").Columns.Contains("Score"));
            }
        }

        [Fact]
        public void BlobsAreSavedAndLoaded()
        {
            string file = Path.GetTempFileName(), copy = Path.GetTempFileName();
            // Random(1) gives the same bytes on each run; in chunks of 1024, 3000 bytes are
            // written as 1024 + 1024 + 952, so a final partial chunk is included.
            byte[] data = new byte[3000];
            new Random(1).NextBytes(data);
            File.WriteAllBytes(file, data);
            try
            {
                using (SqlEntry entry = Table("Files"))
                {
                    // The arrays give the Name column, its type and its value for the new row; the
                    // return is the new row's Id, 1 in a fresh table.
                    int id = entry.SaveBlob(file, "Files", "Id", "Data", new[] { "Name" }, new[] { SqlDbType.NVarChar }, new object[] { "doc" }, 1024);
                    Assert.Equal(1, id);
                    Assert.True(entry.LoadBlob("Files", "Data", "Id", id, copy));
                    Assert.Equal(data, File.ReadAllBytes(copy));
                    Assert.Equal("doc", entry.GetValue("SELECT Name FROM Files WHERE Id = 1"));
                    // No row has Id 9, so loading reports false.
                    Assert.False(entry.LoadBlob("Files", "Data", "Id", 9, copy));

                    // inside a transaction, whose commands the schema and blob calls join
                    entry.StartTran();
                    Assert.Equal("Id", entry.GetKeyField("Files"));
                    int draft = entry.SaveBlob(file, "Files", "Id", "Data", new[] { "Name" }, new[] { SqlDbType.NVarChar }, new object[] { "draft" }, 1024);
                    Assert.True(entry.LoadBlob("Files", "Data", "Id", draft, copy));
                    Assert.Equal(data, File.ReadAllBytes(copy));
                    entry.RollbackTran();
                }
            }
            finally
            {
                File.Delete(file);
                File.Delete(copy);
            }
        }

        [Fact]
        public void ErrorsAndRefusals()
        {
            using (SqlEntry entry = _sql.Entry("jobs"))
            {
                entry.Open();
                // By default, SQL errors surface as SqlException.
                Assert.Throws<SqlException>(() => entry.ExecuteNoQuery("SELEC 1"));
                entry.EnableThrowException = false;
                // With EnableThrowException off, a failing statement returns 0 and its message is
                // kept in LastExceptionMessage.
                Assert.Equal(0, entry.ExecuteNoQuery("SELECT * FROM NoSuchTable"));
                Assert.Contains("NoSuchTable", entry.LastExceptionMessage);
                // The server refuses both calls, and each reports false instead of throwing; the
                // final Calc shows the entry still works after these failures.
                Assert.False(entry.AddUser("someone", "secret"));
                Assert.False(entry.BackupDatabase("jobs", "device", Path.Combine(Path.GetTempPath(), "jobs.bak")));
                Assert.Equal(1.0, entry.Calc("SELECT 1"));
            }
        }
    }
}
