/*
 * The process is started from the test output folder with the port and the data path as its
 * arguments. The constructor blocks on the first line it prints before connecting, and Entry
 * builds every connection string from the same host,port address. Dispose must run after all
 * tests, since it kills the process and removes its data.
 */
using System;
using System.Diagnostics;
using System.IO;
using Norsalia.Utils;

namespace ManageOne.Tests.Utils
{
    // Starts the SQL Server stand-in (stubs/sqlserver) on a free port of 127.0.0.1 with a fresh data folder,
    // makes the database "jobs", and stops the server after the tests.
    public class SqlServerStandInFixture : IDisposable
    {
        private readonly Process _server;
        /// <summary>
        /// A GUID in the name keeps each fixture's data folder apart.
        /// </summary>
        private readonly string _data = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
        public readonly string Server;

        public SqlServerStandInFixture()
        {
            int port = new TcpPort().Number;
            // Host and port joined by a comma is SqlClient's form for a TCP port.
            Server = "127.0.0.1," + port;
            ProcessStartInfo start = new ProcessStartInfo("mono", "SqlServerStandIn.exe " + port + " " + _data);
            start.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            _server = Process.Start(start);
            // Reading one line blocks until the process writes something, which is taken as the
            // sign that it is ready for the first connection.
            _server.StandardOutput.ReadLine();
            using (SqlEntry master = Entry("master"))
            {
                master.Open();
                master.ExecuteNoQuery("CREATE DATABASE jobs");
            }
        }

        public SqlEntry Entry(string database)
        {
            // Pooling=false makes disposing an entry close its physical connection, so no pooled
            // connection stays open toward the process when it is killed.
            return new SqlEntry("Server=" + Server + ";Initial Catalog=" + database + ";User Id=sa;Password=any;Pooling=false");
        }

        public void Dispose()
        {
            _server.Kill();
            // Waiting for exit lets the process release its files before the folder is deleted
            // recursively.
            _server.WaitForExit();
            Directory.Delete(_data, true);
        }
    }
}
