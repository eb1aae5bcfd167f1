/*
 * Changes the device network settings with a POST to /setNetInfo. Unlike most POST packages, it
 * overrides GetRequestData to send a form string instead of JSON.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置网络
	/// </summary>
	public class YFSetNetworkReqPackage : YFPostReqPackage
	{
		public YFSetNetworkReqPackage()
			: base()
		{
			// This is the default DNS value. The four-argument constructor falls back to it when
			// no DNS is given.
			Dns = "114.114.114.114";
		}

		public YFSetNetworkReqPackage(string ip, string netmask, string gateway, string dns)
			: this()
		{
			// Every instance built by this constructor sends isDHCPMod as 2.
			Dhcp = 2;
			IP = ip;
			NetMask = netmask;
			Gateway = gateway;
			Dns = dns;
			Dns1 = "8.8.8.8";

			// this() set the default Dns, but the assignment above replaced it, so a null or empty
			// dns argument restores the default here.
			if (string.IsNullOrEmpty(Dns))
			{
				Dns = "114.114.114.114";
			}
		}

		public override string GetPackageName()
		{
			return "设置网络";
		}

		/// <summary>
		/// 请求地址
		/// </summary>
		/// <param name="ip">目标IP</param>
		/// <returns>请求地址</returns>
		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/setNetInfo", ip, PORT);
		}

		protected override string GetRequestData()
		{
			// The body carries six fields: pass, isDHCPMod, ip, subnetMask, gateway and DNS; Dns1
			// is not among them. Null values are formatted as empty, so a missing Pass gives
			// "pass=&isDHCPMod=2&...".
			return string.Format("pass={0}&isDHCPMod={1}&ip={2}&subnetMask={3}&gateway={4}&DNS={5}", Pass, Dhcp, IP, NetMask, Gateway, Dns);
		}

		/// <summary>
		/// 配置密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }

		/// <summary>
		/// 自动获取ip地址（0）
		/// 使用静态IP(1)
		/// DHCP关闭后系统会使用最近一次DHCP获取的IP、子网掩码、网关地址
		/// </summary>
		[DataMember(Name = "isDHCPMod")]
		public int Dhcp { get; set; }

		/// <summary>
		/// ip地址
		/// </summary>
		[DataMember(Name = "ip")]
		public string IP { get; set; }

		/// <summary>
		/// 子网掩码
		/// </summary>
		[DataMember(Name = "subnetMask")]
		public string NetMask { get; set; }

		/// <summary>
		/// 网关地址
		/// </summary>
		[DataMember(Name = "gateway")]
		public string Gateway { get; set; }

		/// <summary>
		/// Dns
		/// </summary>
		[DataMember(Name = "DNS")]
		public string Dns { get; set; }

		/// <summary>
		/// 备用Dns
		/// </summary>
		[DataMember(Name = "dns1")]
		public string Dns1 { get; set; }
	}
}
