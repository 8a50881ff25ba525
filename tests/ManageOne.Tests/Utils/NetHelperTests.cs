/*
 * Checks NetHelper's address helpers, GetSocket on IPv4 and IPv6 loopback, and SocketSender's
 * blocking send. Each socket test opens a TcpListener on port 0 and connects to the port it got.
 * BlockingSender pairs a connected sender with the accepted peer socket, and SendReturns runs a
 * send on a background thread, so a send that hangs fails the test after five seconds instead of
 * stopping the run.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Utils
{
    public class NetHelperTests
    {
        [Fact]
        public void DnsAndLocalIp()
        {
            // An address literal comes back unchanged; a name that does not resolve gives an empty
            // string, and the .invalid suffix is reserved so that it never resolves.
            Assert.Equal("127.0.0.1", NetHelper.GetIp("127.0.0.1"));
            Assert.True(NetHelper.IsIPAddress(NetHelper.GetLocalIp()));
            Assert.False(NetHelper.IsIPAddress("1.2.3"));
            Assert.Equal("", NetHelper.GetIp("no-such-host.invalid"));
            // an IPv6 address has no dotted form
            Assert.Equal("", NetHelper.GetIp("::1"));
        }

        [Fact]
        public void SocketConnectsAndSenderDeliversTheText()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // The connection waits in the listener's backlog, so GetSocket can finish before
                // AcceptSocket is called.
                Socket socket = NetHelper.GetSocket("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                Assert.True(socket.Connected);
                Socket peer = listener.AcceptSocket();

                int reported = 0;
                SocketSender sender = new SocketSender(socket);
                sender.ByteEncode = Encoding.UTF8;
                // With ThreadMode off, Send works on the calling thread, so the Sent handler has
                // run and BytesSent is set by the time Send returns.
                sender.ThreadMode = false;
                sender.Sent += (o, n) => reported = n;
                sender.Send("hello");

                byte[] buffer = new byte[16];
                int read = peer.Receive(buffer);
                Assert.Equal("hello", Encoding.UTF8.GetString(buffer, 0, read));
                // "hello" is five UTF-8 bytes, and both the Sent event and BytesSent report that
                // byte count.
                Assert.Equal(5, reported);
                Assert.Equal(5, sender.BytesSent);
                sender.Dispose();
                peer.Close();
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void GetSocketOfAClosedPortGivesNull()
        {
            // Nothing listens on the freshly freed port, so GetSocket gives null rather than
            // throwing.
            Assert.Null(NetHelper.GetSocket("127.0.0.1", new TcpPort().Number));
        }

        [Fact]
        public void GetSocketReachesAnIPv6Server()
        {
            // This test needs IPv6 loopback on the machine; GetSocket takes the ::1 literal as its
            // host.
            TcpListener listener = new TcpListener(IPAddress.IPv6Loopback, 0);
            listener.Start();
            try
            {
                using (Socket socket = NetHelper.GetSocket("::1", ((IPEndPoint)listener.LocalEndpoint).Port))
                    Assert.True(socket.Connected);
            }
            finally
            {
                listener.Stop();
            }
        }

        // Sends on a thread, so that a send that never returns fails the test.
        static bool SendReturns(SocketSender sender, byte[] data)
        {
            Thread send = new Thread(() => sender.Send(data));
            // A background thread cannot keep the process alive if the send never returns.
            send.IsBackground = true;
            send.Start();
            // True when the send finished within five seconds.
            return send.Join(5000);
        }

        // A blocking sender on a new connection to the listener, and the peer's end of it.
        static SocketSender BlockingSender(TcpListener listener, out Socket peer)
        {
            Socket socket = NetHelper.GetSocket("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            // The connect has already completed, so AcceptSocket returns the peer side at once.
            peer = listener.AcceptSocket();
            SocketSender sender = new SocketSender(socket);
            sender.ThreadMode = false;
            return sender;
        }

        [Fact]
        public void BlockingSendReturnsWhenItEndsOrTimesOut()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                // a Sent handler that disposes the sender, as the class sample does
                Socket peer;
                SocketSender sender = BlockingSender(listener, out peer);
                // The handler disposes the sender while that sender's own Send is still running,
                // and Send must return anyway.
                sender.Sent += (o, n) => ((SocketSender)o).Dispose();
                Assert.True(SendReturns(sender, Encoding.ASCII.GetBytes("bye")));
                peer.Close();

                // a peer that has reset the connection
                sender = BlockingSender(listener, out peer);
                // A zero-second linger makes Close reset the connection instead of closing it
                // gracefully; the sleep gives the reset time to reach the sender's socket before
                // the send.
                peer.LingerState = new LingerOption(true, 0);
                peer.Close();
                Thread.Sleep(200);
                Assert.True(SendReturns(sender, Encoding.ASCII.GetBytes("lost")));
                // Nothing is counted as sent after the reset.
                Assert.Equal(0, sender.BytesSent);
                sender.Dispose();

                // a peer that reads nothing: the send times out once and is not repeated
                sender = BlockingSender(listener, out peer);
                sender.TimeOut = 300;
                // 64 << 20 is 67,108,864 bytes, far more than a peer that reads nothing lets
                // through, so the send blocks until TimeOut ends it; returning within five seconds
                // shows it was not retried.
                Assert.True(SendReturns(sender, new byte[64 << 20]));
                sender.Dispose();
                peer.Close();
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
