/*
 * Reply to a device reset: Data2 is only a string, next to the shared status fields.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设备重置
	/// </summary>
	public class YFResetResPackage : YFResPackage<string>
	{
		public YFResetResPackage() : base() { }

		public override string GetPackageName()
		{
			return "设备重置";
		}
	}
}
