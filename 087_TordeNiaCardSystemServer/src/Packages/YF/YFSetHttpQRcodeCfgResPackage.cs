/*
 * Reply to the QR-code callback setting: Data2 is a string, alongside the shared status fields.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置设置扫码枪扫码结果
	/// </summary>
	public class YFSetHttpQRcodeCfgResPackage : YFResPackage<string>
	{
		public YFSetHttpQRcodeCfgResPackage() : base() { }

		public override string GetPackageName()
		{
			return "设置Http二维码回调";
		}
	}
}
