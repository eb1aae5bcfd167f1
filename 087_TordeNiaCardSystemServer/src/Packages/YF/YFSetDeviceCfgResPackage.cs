/*
 * Reply to a configuration write: Data2 is deserialized as YFDeviceCfg, as in the query reply.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置相机配置
	/// </summary>
	public class YFSetDeviceCfgResPackage : YFResPackage<YFDeviceCfg>
	{
		public YFSetDeviceCfgResPackage() : base() { }

		public override string GetPackageName()
		{
			return "设备配置设置";
		}
	}
}
