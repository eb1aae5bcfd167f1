/*
 * Asks the device for its key with a POST to /getDeviceKey. There is no GetRequestData override,
 * so the body is the serialized package from YFPostReqPackage.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 获取设备序列号
	/// </summary>
	public class YFGetSerialNoReqPackage : YFPostReqPackage
	{
		public YFGetSerialNoReqPackage()
			: base()
		{ }

		public override string GetPackageName()
		{
			return "获取设备序列号";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/getDeviceKey", ip, PORT);
		}
	}
}
