/*
 * Requests a snapshot with a POST to /snapStream. The password travels in the URL query and also
 * in the serialized body, and MaskSecret hides it in both places when the request is logged.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 抓拍图片请求包
	/// </summary>
	public class YFImgSnapReqPackage : YFPostReqPackage
	{
		public YFImgSnapReqPackage()
			: base()
		{ }

		public override string GetPackageName()
		{
			return "抓拍图片";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/snapStream?pass={2}", ip, PORT, Pass);
		}

		/// <summary>
		/// 密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }
	}
}
