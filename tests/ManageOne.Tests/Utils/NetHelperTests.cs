using System.Net;
using System.Net.Sockets;
using System.Text;
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Utils
{
    public class NetHelperTests
    {
        [Fact]
        public void DnsAndLocalIp()
        {
            Assert.Equal("127.0.0.1", NetHelper.GetIp("127.0.0.1"));
            Assert.True(NetHelper.IsIPAddress(NetHelper.GetLocalIp()));
            Assert.False(NetHelper.IsIPAddress("1.2.3"));
            Assert.Equal("", NetHelper.GetIp("no-such-host.invalid"));
        }

        [Fact]
        public void SocketConnectsAndSenderDeliversTheText()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                Socket socket = NetHelper.GetSocket("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                Assert.True(socket.Connected);
                Socket peer = listener.AcceptSocket();

                int reported = 0;
                SocketSender sender = new SocketSender(socket);
                sender.ByteEncode = Encoding.UTF8;
                sender.ThreadMode = false;
                sender.Sent += (o, n) => reported = n;
                sender.Send("hello");

                byte[] buffer = new byte[16];
                int read = peer.Receive(buffer);
                Assert.Equal("hello", Encoding.UTF8.GetString(buffer, 0, read));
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
            Assert.Null(NetHelper.GetSocket("127.0.0.1", new TcpPort().Number));
        }
    }
}
