/*
 * Writes the configuration with a POST to /setConfig. The JSON body nests a YFDeviceCfg under
 * config, and because of EmitDefaultValue false, its members left at 0 are not written.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置相机配置
	/// </summary>
	public class YFSetDeviceCfgReqPackage : YFPostReqPackage
	{
		public YFSetDeviceCfgReqPackage()
			: base()
		{ }

		public override string GetPackageName()
		{
			return "设备配置设置";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/setConfig", ip, PORT);
		}

		/// <summary>
		/// 配置密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }

		/// <summary>
		/// 配置内容
		/// </summary>
		[DataMember(Name = "config")]
		public YFDeviceCfg Config { get; set; }
	}
}
