/*
 * Reply to the event-callback setting: Data2 is a string, and the status fields come from
 * YFResPackage.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置相机开机事件、门铃按钮事件
	/// </summary>
	public class YFSetHttpEventCfgResPackage : YFResPackage<string>
	{
		public YFSetHttpEventCfgResPackage() : base() { }

		public override string GetPackageName()
		{
			return "设置Http事件回调";
		}
	}
}
