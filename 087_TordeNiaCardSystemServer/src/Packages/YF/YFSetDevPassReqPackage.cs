/*
 * Changes the device password with a POST to /setPassWord, carrying oldPass and newPass in the
 * JSON body. MaskSecret matches "pass" in any case, so both values are hidden when SendCmd logs
 * the body.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置设备密码
	/// </summary>
	public class YFSetDevPassReqPackage : YFPostReqPackage
	{
		public YFSetDevPassReqPackage() : base() { }

		public YFSetDevPassReqPackage(string oldPass, string newPass) : this()
		{
			OldPass = oldPass;
			NewPass = newPass;
		}

		public override string GetPackageName()
		{
			return "设置设备密码";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/setPassWord", ip, PORT);
		}

		/// <summary>
		/// 旧密码
		/// </summary>
		[DataMember(Name = "oldPass")]
		public string OldPass { get; set; }

		/// <summary>
		/// 新密码
		/// </summary>
		[DataMember(Name = "newPass")]
		public string NewPass { get; set; }
	}
}
