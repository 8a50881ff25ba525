/*
 * Resolves host names to IPv4 addresses with Dns and reads MAC addresses, either by an ARP request
 * through the iphlpapi SendARP import or by querying WMI adapter configurations. It also opens a
 * TCP connection to the first reachable address of a host and works out a web client's address
 * from ASP.NET request variables. Several lookups catch exceptions and report failure as an empty
 * string, null or false instead of throwing.
 */
namespace Norsalia.Utils
{
    using System;
    using System.Management;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using System.Web;

    public class NetHelper
    {
        private NetHelper()
        {
        }

        public static string GetIp(string ServerName)
        {
            try
            {
                // "." stands for the local machine and is replaced by its host name before
                // resolution.
                if (ServerName == ".")
                {
                    ServerName = Dns.GetHostName();
                }
                // The first IPv4 address: an IPv6 one has no dotted form.
                byte[] addressBytes = Array.Find(GetIPHostEntry(ServerName).AddressList, a => a.AddressFamily == AddressFamily.InterNetwork).GetAddressBytes();
                string split = ".";
                string[] values = new string[] { addressBytes[0].ToString(), addressBytes[1].ToString(), addressBytes[2].ToString(), addressBytes[3].ToString() };
                // Any failure ends in the empty string, including a host with no IPv4 address,
                // where Find returns null.
                return StringHelper.LinkString(split, values);
            }
            catch
            {
                return "";
            }
        }

        public static IPHostEntry GetIPHostEntry(string ServerName)
        {
            return Dns.GetHostEntry(ServerName);
        }

        public static string[] GetIpList(string ServerName)
        {
            try
            {
                // The IPv4 addresses, in dotted form.
                IPAddress[] addressList = Array.FindAll(GetIPHostEntry(ServerName).AddressList, a => a.AddressFamily == AddressFamily.InterNetwork);
                // A host with only non-IPv4 addresses gives an empty array; a resolution failure
                // gives null.
                string[] addresses = new string[addressList.Length];
                for (int i = 0; i < addressList.Length; i++)
                {
                    byte[] addressBytes = addressList[i].GetAddressBytes();
                    addresses[i] = StringHelper.LinkString(".", new string[] { addressBytes[0].ToString(), addressBytes[1].ToString(), addressBytes[2].ToString(), addressBytes[3].ToString() });
                }
                return addresses;
            }
            catch
            {
                return null;
            }
        }

        public static string GetLocalIp()
        {
            return SystemProbe.LocalIp;
        }

        public static string GetLocalMacAddress()
        {
            // Does an ARP lookup of the address that SystemProbe reports for this machine.
            return GetMacAddress(GetLocalIp());
        }

        public static string GetLocalMacAddressByMO()
        {
            string macAddress = "";
            // Takes the MACAddress of the first adapter configuration with IPEnabled set, in WMI
            // enumeration order; if there is none, the result stays empty.
            ManagementClass adapterClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection instances = adapterClass.GetInstances();
            using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = instances.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ManagementObject current = (ManagementObject) enumerator.Current;
                    if ((bool) current["IPEnabled"])
                    {
                        macAddress = current["MACAddress"].ToString();
                        break;
                    }
                }
            }
            // Both WMI objects are released after the enumerator, which the using block has
            // already disposed.
            adapterClass.Dispose();
            instances.Dispose();
            return macAddress;
        }

        public static string GetMacAddress(string ipAddress)
        {
            // Parse throws on text that is not an address. Address gives the IPv4 value as the int
            // that SendARP takes.
            IPAddress ipv = IPAddress.Parse(ipAddress);
            byte[] pMacAddr = new byte[6];
            // PhyAddrLen passes in the buffer size of six bytes.
            int phyAddrLen = pMacAddr.Length;
            SendARP((int) ipv.Address, 0, pMacAddr, ref phyAddrLen);
            // Formats the six bytes as hyphen-separated hex pairs, such as 00-1A-2B-3C-4D-5E.
            return BitConverter.ToString(pMacAddr, 0, 6);
        }

        public static Socket GetSocket(string server, int port)
        {
            Socket socket = null;
            try
            {
                IPAddress[] addressList = GetIPHostEntry(server).AddressList;
                // Addresses are tried in resolution order, and the first socket that connects is
                // returned; the caller owns it and must close it. Null comes back when none
                // connects or resolution fails.
                for (int i = 0; i < addressList.Length; i++)
                {
                    IPAddress address = addressList[i];
                    IPEndPoint remoteEP = new IPEndPoint(address, port);
                    Socket candidate = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    try
                    {
                        candidate.Connect(remoteEP);
                    }
                    catch (SocketException)
                    {
                        // This address refuses or cannot be reached: its socket is closed and the next one tried.
                        candidate.Close();
                        continue;
                    }
                    if (!candidate.Connected)
                    {
                        continue;
                    }
                    socket = candidate;
                    break;
                }
                return socket;
            }
            catch
            {
                return null;
            }
        }

        public static string GetWebUserIP()
        {
            // Prefers the X-Forwarded-For header, which a proxy may fill with the client address
            // or with a comma-separated chain of addresses.
            string header = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if ((header != null) && (header != string.Empty))
            {
                // A value without any '.' cannot be an IPv4 address and is dropped.
                if (header.IndexOf(".") == -1)
                {
                    header = null;
                }
                else if (header.IndexOf(",") != -1)
                {
                    header = header.Replace(" ", "").Replace("'", "");
                    // After spaces and single quotes are removed, the entries split on ',' or ';'
                    // are scanned in order. The first well-formed entry outside the 10., 192.168
                    // and 172.16. prefixes is returned.
                    string[] forwarded = header.Split(",;".ToCharArray());
                    for (int i = 0; i < forwarded.Length; i++)
                    {
                        if (((IsIPAddress(forwarded[i]) && (forwarded[i].Substring(0, 3) != "10.")) && (forwarded[i].Substring(0, 7) != "192.168")) && (forwarded[i].Substring(0, 7) != "172.16."))
                        {
                            return forwarded[i];
                        }
                    }
                }
                else if (IsIPAddress(header))
                {
                    return header;
                }
                else
                {
                    header = null;
                }
            }
            // Without a usable forwarded value, REMOTE_ADDR is used, with UserHostAddress as the
            // last resort.
            if ((header == null) || (header == string.Empty))
            {
                header = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            }
            if ((header != null) && !(header == string.Empty))
            {
                return header;
            }
            return HttpContext.Current.Request.UserHostAddress;
        }

        public static bool IsIPAddress(string ipAddress)
        {
            if (((ipAddress != null) && (ipAddress != string.Empty)) && ((ipAddress.Length >= 7) && (ipAddress.Length <= 15)))
            {
                string pattern = @"^\d{1,3}[\.]\d{1,3}[\.]\d{1,3}[\.]\d{1,3}$";
                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
                return regex.IsMatch(ipAddress);
            }
            return false;
        }

        public static bool IsValidServer(string Server)
        {
            try
            {
                // Any resolution exception, such as an unknown host, counts as invalid.
                return (GetIPHostEntry(Server) != null);
            }
            catch
            {
                return false;
            }
        }

        [DllImport("iphlpapi.dll", EntryPoint="SendARP", ExactSpelling=true)]
        public static extern int SendARP(int DestIP, int SrcIP, [Out] byte[] pMacAddr, ref int PhyAddrLen);
    }
}
