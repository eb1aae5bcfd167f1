/*
 * Reply to the recognition-callback setting: Data2 is a plain string.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置Http回调识别相机上传识别信息
	/// </summary>
	public class YFSetHttpCfgResPackage : YFResPackage<string>
	{
		public YFSetHttpCfgResPackage() : base() { }

		public override string GetPackageName()
		{
			return "设置Http识别回调";
		}
	}
}
