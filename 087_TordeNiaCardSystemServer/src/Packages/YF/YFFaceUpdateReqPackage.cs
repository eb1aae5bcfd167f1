/*
 * Reuses the face-add request as it is and changes only the package name and the device path, so
 * updates are sent to /person/update on PORT.
 */
using Newtonsoft.Json;
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 用于修改已注册的人脸信息
	/// </summary>
	public class YFFaceUpdateReqPackage : YFFaceAddReqPackage
	{
		public YFFaceUpdateReqPackage() : base() { }

		public override string GetPackageName()
		{
			return "修改人脸信息";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/person/update", ip, PORT);
		}
	}
}
