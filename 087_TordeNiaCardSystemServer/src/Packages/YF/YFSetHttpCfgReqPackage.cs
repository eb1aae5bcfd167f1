/*
 * Sets the recognition callback with a POST to /setIdentifyCallBack; the JSON body holds pass,
 * callbackUrl and base64Enable.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置Http回调识别相机上传识别信息，以后台Post的方式上自己的服务器
	/// </summary>
	public class YFSetHttpCfgReqPackage : YFPostReqPackage
	{
		public YFSetHttpCfgReqPackage()
			: base()
		{
			// Every instance starts with base64Enable set to 2. The two-argument constructor keeps
			// this value because it chains through this().
			Base64Enable = 2;
		}

		public YFSetHttpCfgReqPackage(bool enableIdentify, string identifyUri)
			: this()
		{
			// When the callback is disabled, an empty string is sent rather than null, so
			// callbackUrl is still present in the body. When it is enabled, a null identifyUri
			// passes through as null.
			if (enableIdentify)
			{
				CallbackUrl = identifyUri;
			}
			else
			{
				CallbackUrl = ""; //关闭识别回调
			}
		}

		public override string GetPackageName()
		{
			return "设置Http识别回调";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/setIdentifyCallBack", ip, PORT);
		}

		/// <summary>
		/// 配置密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }

		/// <summary>
		/// 识别回调地址，开户时识别回调URL
		/// </summary>
		[DataMember(Name = "callbackUrl")]
		public string CallbackUrl { get; set; }

		/// <summary>
		/// Http回调推送识别照片base64启用 0只推送base64、1只推送图片、2都推送
		/// </summary>
		[DataMember(Name = "base64Enable")]
		public int Base64Enable { get; set; }
	}
}
