/*
 * Runs HttpHelper's GET and POST against a one-shot HttpListener on a free loopback port, checks
 * the error text for a port nobody listens on, and checks URL extensions and charset detection on
 * a local file. Serve starts the listener, answers a single request on its own thread with the
 * method and body, and hands the page URL to the call under test. TcpPort supplies the free port
 * numbers for both the listener and the closed-port case.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Norsalia.Utils;
using Xunit;

namespace ManageOne.Tests.Utils
{
    public class HttpHelperTests
    {
        // Answers one request with its method and body on a listener the test starts on 127.0.0.1.
        static string Serve(Func<string, string> call)
        {
            TcpPort port = new TcpPort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port.Number + "/");
            listener.Start();
            Thread server = new Thread(() =>
            {
                // GetContext blocks until the request sent by call arrives.
                HttpListenerContext ctx = listener.GetContext();
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                // The reply is the method, a colon and the raw body, for example "GET:" for a GET
                // with no body, so each test checks both in one string.
                byte[] answer = Encoding.UTF8.GetBytes(ctx.Request.HttpMethod + ":" + body);
                ctx.Response.OutputStream.Write(answer, 0, answer.Length);
                ctx.Response.Close();
            });
            server.Start();
            try
            {
                return call("http://127.0.0.1:" + port.Number + "/page");
            }
            finally
            {
                // Waits at most five seconds for the server thread to finish its answer, then
                // closes the listener whether or not it did.
                server.Join(5000);
                listener.Close();
            }
        }

        [Fact]
        public void GetReadsThePage()
        {
            Assert.Equal("GET:", Serve(url => HttpHelper.Get(url, Encoding.UTF8)));
        }

        [Fact]
        public void PostEncodesEachQueryRun()
        {
            // The space becomes a plus sign and the non-ASCII character becomes its UTF-8 bytes as
            // lowercase percent escapes, while = and & are kept as separators.
            Assert.Equal("POST:n=a+b&x=%e4%b8%ad", Serve(url => HttpHelper.Post(url, "n=a b&x=中", Encoding.UTF8)));
        }

        [Fact]
        public void GetOfAClosedPortReportsAnError()
        {
            // The port was free a moment ago and nothing listens on it, so the request fails;
            // HttpHelper is expected to return text starting "Error:" instead of throwing.
            Assert.StartsWith("Error:", HttpHelper.Get("http://127.0.0.1:" + new TcpPort().Number + "/", Encoding.UTF8));
        }

        [Fact]
        public void UrlFileExtensionIsThatOfTheLastPathPart()
        {
            // Only the last path part counts: the dot in the query value 1.5 is ignored, and a
            // part with no dot gives an empty string.
            Assert.Equal("htm", HttpHelper.GetUrlFileExtension("http://www.host.com/a/b.htm?x=1.5"));
            Assert.Equal("", HttpHelper.GetUrlFileExtension("http://www.host.com/a/page"));
            Assert.Equal("", HttpHelper.GetUrlFileExtension("/a/page?x=1.5"));
        }

        [Fact]
        public void LocalPageIsReadAgainInItsDeclaredCharset()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, Encoding.GetEncoding("gb2312").GetBytes("<meta content=\"text/html; charset=gb2312\">中文"));
            try
            {
                // The bytes are gb2312, which ASCII would garble, so the expected ending shows
                // that with true the page is decoded again in the charset its meta tag declares.
                Assert.EndsWith("中文", HttpHelper.GetLocalPage(file, Encoding.ASCII, true));
                Assert.Equal("gb2312", HttpHelper.EstimateEncoding("<meta charset=\"gb2312\">"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }

    // A free TCP port on 127.0.0.1, taken from the system.
    class TcpPort
    {
        public readonly int Number;

        public TcpPort()
        {
            // Port 0 lets the system pick a port; stopping the listener frees it, and only its
            // number is kept for a later listener.
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Number = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
        }
    }
}
