/*
 * Reply to the callback-settings query: Data2 is deserialized as YFHttpCfg, and every other field
 * comes from YFResPackage.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 查询Http回调识别相机上传识别信息，以后台Post的方式上自己的服务器
	/// </summary>
	public class YFGetHttpCfgResPackage : YFResPackage<YFHttpCfg>
	{
		public YFGetHttpCfgResPackage()
			: base()
		{ }

		public override string GetPackageName()
		{
			return "获取Http推送配置";
		}
	}
}
