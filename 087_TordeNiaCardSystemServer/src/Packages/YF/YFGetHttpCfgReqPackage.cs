/*
 * Queries the HTTP callback settings with a GET to /device/callback?pass=... GetRequestData
 * supplies only the password, and SendCmd joins it to the URL with '?'. The reply is read as
 * YFGetHttpCfgResPackage.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 查询Http回调识别相机上传识别信息，以后台Post的方式上自己的服务器
	/// </summary>
	public class YFGetHttpCfgReqPackage : YFGetReqPackage
	{
		public YFGetHttpCfgReqPackage()
			: base()
		{ }

		public override string GetPackageName()
		{
			return "获取Http推送配置";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/device/callback", ip, PORT);
		}

		protected override string GetRequestData()
		{
			return string.Format("pass={0}", Pass);
		}

		/// <summary>
		/// 配置密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }
	}
}
