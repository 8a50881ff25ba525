// Stand-in for the program website's ManageOneService web service (SOAP 1.1, namespace http://tempuri.org/), which
// can't be had here: a small server on 127.0.0.1. GetCurrency converts with the rate table it reads, CheckSnStatus
// refuses every serial, and GetLastBuildVersion answers the version it is started with.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace ManageOneServiceStandIn
{
    class Program
    {
        const string Namespace = "http://tempuri.org/";

        static readonly Dictionary<string, decimal> Rates = new Dictionary<string, decimal>();
        static string buildVersion;

        // Usage: ManageOneServiceStandIn.exe <port> <rate table> <build version>
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
            string rateFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "rates.txt");
            buildVersion = args.Length > 2 ? args[2] : "1";
            foreach (string line in File.ReadAllLines(rateFile))
            {
                string[] columns = line.Split(new[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (columns.Length >= 2 && !line.StartsWith("#"))
                    Rates[columns[0]] = decimal.Parse(columns[1], CultureInfo.InvariantCulture);
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("ManageOneService stand-in listening on http://127.0.0.1:{0}/ManageOneService.asmx", port);
            while (true)
                Answer(listener.GetContext());
        }

        /// <summary>
        /// Every request is taken as a SOAP call whatever its method, path or SOAPAction header,
        /// and the operation is the first element in Body. A GET for the service description, which
        /// an ASP.NET web service answers with WSDL, fails to load as XML and gets a 500 fault
        /// here.
        /// </summary>
        static void Answer(HttpListenerContext context)
        {
            string body;
            try
            {
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                XmlNamespaceManager names = new XmlNamespaceManager(request.NameTable);
                names.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
                names.AddNamespace("m", Namespace);
                XmlElement call = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", names);
                string result;
                switch (call.LocalName)
                {
                    case "GetCurrency":
                        result = Convert(call.SelectSingleNode("m:currency", names).InnerText);
                        break;
                    case "CheckSnStatus":
                        result = "false";
                        break;
                    case "GetLastBuildVersion":
                        result = buildVersion;
                        break;
                    default:
                        throw new ArgumentException("Unknown operation " + call.LocalName);
                }
                body = string.Format("<{0}Response xmlns=\"{1}\"><{0}Result>{2}</{0}Result></{0}Response>", call.LocalName, Namespace, SecurityElement.Escape(result));
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                body = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement.Escape(ex.Message) + "</faultstring></soap:Fault>";
            }
            byte[] data = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + body + "</soap:Body></soap:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
        }

        // The request is the amount, the source currency's ID, "RMB", then the target's ID, all run together, as
        // "1005RMB1" for 100 of currency 5 in currency 1. The source ID is the longest ID in the table that ends
        // the part before "RMB".
        static string Convert(string request)
        {
            int split = request.LastIndexOf("RMB", StringComparison.Ordinal);
            string left = request.Substring(0, split);
            string target = request.Substring(split + 3);
            string source = null;
            foreach (string id in Rates.Keys)
                if (left.Length > id.Length && left.EndsWith(id, StringComparison.Ordinal) && (source == null || id.Length > source.Length))
                    source = id;
            if (source == null || !Rates.ContainsKey(target))
                throw new ArgumentException("Unknown currency in " + request);
            decimal amount = decimal.Parse(left.Substring(0, left.Length - source.Length), CultureInfo.InvariantCulture);
            return Math.Round(amount * Rates[source] / Rates[target], 4).ToString("0.00##", CultureInfo.InvariantCulture);
        }
    }
}
