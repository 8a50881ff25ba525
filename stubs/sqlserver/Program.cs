// Stand-in for Microsoft SQL Server, which no registry serves: a server on 127.0.0.1 that speaks enough TDS 7.4
// for Mono's SqlClient (pre-login without encryption, login, SQL batches, sp_executesql calls, transactions) and
// hands each statement to SQLite. Each database is the file <name>.db in the data folder; master always exists.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    class Program
    {
        // Usage: SqlServerStandIn.exe <port> <data folder>
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            string dataFolder = Path.GetFullPath(args.Length > 1 ? args[1] : "sqldata");
            Directory.CreateDirectory(dataFolder);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, data in {1}", port, dataFolder);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread session = new Thread(() => new Session(client, dataFolder).Run());
                session.IsBackground = true;
                session.Start();
            }
        }
    }
}
