/*
 * Sets the callback for startup and doorbell events with a POST to /device/eventCallBack; the JSON
 * body holds pass and url.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置相机开机事件、门铃按钮事件的Http推送 
	/// </summary>
	public class YFSetHttpEventCfgReqPackage : YFPostReqPackage
	{
		public YFSetHttpEventCfgReqPackage()
			: base()
		{ }

		/// <summary>
		/// This constructor does not chain to this(), but the parameterless constructor sets
		/// nothing, so the result is the same. When disabled, an empty url is sent instead of null.
		/// </summary>
		public YFSetHttpEventCfgReqPackage(bool enable, string url)
		{
			if (enable)
			{
				Url = url;
			}
			else
			{
				Url = "";  //关闭事件回调
			}
		}

		public override string GetPackageName()
		{
			return "设置Http事件回调";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/device/eventCallBack", ip, PORT);
		}

		/// <summary>
		/// 配置密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }

		/// <summary>
		/// 外网推送回调URL
		/// </summary>
		[DataMember(Name = "url")]
		public string Url { get; set; }
	}
}
