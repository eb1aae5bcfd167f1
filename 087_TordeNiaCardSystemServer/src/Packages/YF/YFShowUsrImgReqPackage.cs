/*
 * Shows a user-supplied picture on the device by sending a base64 image together with the password
 * to /device/img1. The class does not override HttpType or GetRequestData, so the HTTP verb and
 * body come from its YFPutReqPackage base.
 */
using System.Runtime.Serialization;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 显示用户自定义图片
	/// </summary>
	public class YFShowUsrImgReqPackage : YFPutReqPackage
	{
		public YFShowUsrImgReqPackage() : base() { }

		public YFShowUsrImgReqPackage(string imgData) : this() 
		{
			ImgData = imgData;
		}
		public override string GetPackageName()
		{
			return "显示用户自定义图片";
		}
		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/device/img1", ip, PORT);
		}

		/// <summary>
		/// 密码
		/// </summary>
		[DataMember(Name = "pass")]
		public string Pass { get; set; }

		/// <summary>
		/// 图片转成的base64
		/// </summary>
		[DataMember(Name = "base64")]
		public string ImgData { get; set; }
	}
}
