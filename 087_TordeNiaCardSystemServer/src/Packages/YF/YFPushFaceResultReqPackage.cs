using System.Runtime.Serialization;
using System.Web;
using System.Web.Http;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// Http回调推送。
	/// </summary>
	public class YFPushFaceResultReqPackage : YFPostReqPackage
	{
		/// <summary>
		/// Sent as a JSON Post to /person/create with type, flag, deviceKey, pass and per_id.
		/// </summary>
		public YFPushFaceResultReqPackage()
			: base()
		{ }

		public override string GetPackageName()
		{
			return "推送识别结果";
		}

		/// <summary>
		/// 推送类型
		/// </summary>
		[DataMember(Name = "type")]
		public string PushType { get; set; }

		/// <summary>
		/// 事件标识码(0=开机推送、1=常 规识别推送、2=门铃按钮触发推送） 
		/// </summary>
		[DataMember(Name = "flag", IsRequired = false, EmitDefaultValue = false)]
		public string Flag { get; set; }

		/// <summary>
		///设备SN号 
		/// </summary>
		[DataMember(Name = "deviceKey")]
		public string DeviceSN { get; set; }

		/// <summary>
		/// 请求地址
		/// </summary>
		/// <param name="ip">目标IP</param>
		/// <returns>请求地址</returns>
		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/person/create", ip, PORT);
		}

		/// <summary>
		/// 密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }

		/// <summary>
		/// 人员ID
		/// </summary>
		[DataMember(Name = "per_id")]
		public string PerId { get; set; }
	}
}
