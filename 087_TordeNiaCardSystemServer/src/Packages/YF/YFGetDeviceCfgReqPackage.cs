/*
 * Reads the device configuration with a GET to /device/config. SendCmd joins the query built here
 * to the URL with '?', giving /device/config?pass=..., and the reply is read as
 * YFGetDeviceCfgResPackage.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 查询相机配置
	/// </summary>
	public class YFGetDeviceCfgReqPackage : YFGetReqPackage
	{
		public YFGetDeviceCfgReqPackage()
			: base()
		{ }

		public override string GetPackageName()
		{
			return "设备配置查询";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/device/config", ip, PORT);
		}

		protected override string GetRequestData()
		{
			// A null Pass is formatted as empty, giving just "pass=".
			return string.Format("pass={0}", Pass);
		}

		/// <summary>
		/// 配置密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }
	}
}
