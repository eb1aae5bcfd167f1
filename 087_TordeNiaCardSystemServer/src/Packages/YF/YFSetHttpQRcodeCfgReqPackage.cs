/*
 * Reuses the event-callback request as it is, including Pass, Url and the rule that an empty url
 * switches the callback off, but posts to /device/setQRCodeCallback instead.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置扫码枪扫码结果的Http推送 
	/// </summary>
	public class YFSetHttpQRcodeCfgReqPackage : YFSetHttpEventCfgReqPackage
	{
		public YFSetHttpQRcodeCfgReqPackage()
			: base()
		{ }

		public YFSetHttpQRcodeCfgReqPackage(bool enable, string url)
			: base(enable, url)
		{
		}

		public override string GetPackageName()
		{
			return "设置Http二维码回调";
		}

		protected override string GetRequestUrl(string ip)
		{
			return string.Format("http://{0}:{1}/device/setQRCodeCallback", ip, PORT);
		}
	}
}
