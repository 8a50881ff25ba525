/*
 * Runs a minimal SMTP server on a background thread for the mail test. The constructor starts a
 * loopback listener on a port the OS picks. The thread then serves the given number of sessions
 * one after another and stops the listener, so later connections to Port fail. Each session greets
 * with 220, records every received line in Received and answers each command with a fixed reply.
 * After DATA it stays in data mode until a lone dot, and it ends on QUIT or when the client
 * closes. Wait joins the thread and returns what was recorded; Received is written by the server
 * thread, so read it through Wait.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ManageOne.Tests.Core
{
    // A local SMTP server for a number of sessions (one by default) on a free port of 127.0.0.1; Received holds the
    // commands and the messages. A recipient whose address holds "refused" is refused.
    class SmtpSink
    {
        /// <summary>
        /// Port 0 lets the OS choose a free port; Port reads the one actually bound, which is known
        /// only after Start.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Thread _thread;
        private readonly int _sessions;
        public readonly StringBuilder Received = new StringBuilder();

        /// <summary>
        /// The listener starts before the thread, so Port is valid once the constructor returns and
        /// a client may connect even before AcceptTcpClient runs. The thread is a background one,
        /// so a session that never ends does not keep the test process alive.
        /// </summary>
        public SmtpSink(int sessions = 1)
        {
            _sessions = sessions;
            _listener.Start();
            _thread = new Thread(Serve);
            _thread.IsBackground = true;
            _thread.Start();
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        void Serve()
        {
            for (int i = 0; i < _sessions; i++)
                Session();
            // Stopping after the last session makes further connections fail, which the mail test
            // relies on for its failing send.
            _listener.Stop();
        }

        void Session()
        {
            using (TcpClient client = _listener.AcceptTcpClient())
            using (StreamReader reader = new StreamReader(client.GetStream()))
            using (StreamWriter writer = new StreamWriter(client.GetStream()))
            {
                // Each reply must reach the client at once; a reply left in the writer's buffer
                // would leave the client waiting for it.
                writer.AutoFlush = true;
                writer.Write("220 sink\r\n");
                string line;
                bool data = false;
                while ((line = reader.ReadLine()) != null)
                {
                    Received.AppendLine(line);
                    // In data mode every line is message content, headers and body alike, and only
                    // a lone dot ends it; commands are not recognised there.
                    if (data)
                    {
                        if (line == ".")
                        {
                            data = false;
                            writer.Write("250 queued\r\n");
                        }
                    }
                    else if (line.StartsWith("DATA"))
                    {
                        data = true;
                        writer.Write("354 go on\r\n");
                    }
                    else if (line.StartsWith("QUIT"))
                    {
                        writer.Write("221 bye\r\n");
                        break;
                    }
                    else if (line.StartsWith("RCPT") && line.Contains("refused"))
                        writer.Write("550 no such user\r\n");
                    else
                        writer.Write("250 ok\r\n");
                }
            }
        }

        public string Wait()
        {
            // Join returns after 10 seconds even if the session is still open, so the text
            // returned may then be partial.
            _thread.Join(10000);
            return Received.ToString();
        }
    }
}
