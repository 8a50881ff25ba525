using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Norsalia.Utils {
	/// <summary>
	/// 本机信息。
	/// </summary>
	public class SystemProbe {
		private SystemProbe() {
		}

		/// <summary>
		/// 本机的 IPv4 地址；没有网卡地址时为 127.0.0.1。
		/// </summary>
		public static string LocalIp {
			get {
				foreach(NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces()){
					if(ni.OperationalStatus != OperationalStatus.Up || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
					// The first IPv4 address in enumeration order wins; IPv6 addresses are
					// ignored.
					foreach(UnicastIPAddressInformation ua in ni.GetIPProperties().UnicastAddresses)
						if(ua.Address.AddressFamily == AddressFamily.InterNetwork) return ua.Address.ToString();
				}
				return "127.0.0.1";
			}
		}
	}
}
