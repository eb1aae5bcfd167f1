/*
 * Resets the device with a POST to /device/reset; the JSON body carries pass and delete.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设备重置
	/// </summary>
	public class YFResetReqPackage : YFPostReqPackage
	{
		public YFResetReqPackage()
			: base()
		{
			// Every instance starts with delete set to true, and it is sent that way unless a
			// caller clears it.
			Delete = true;
		}

		public override string GetPackageName()
		{
			return "设备重置";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/device/reset", ip, PORT);
		}

		/// <summary>
		/// 配置密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }

		/// <summary>
		/// 请求地址重置
		/// </summary>
		[DataMember(Name = "delete")]
		public bool Delete { get; set; }
	}
}
