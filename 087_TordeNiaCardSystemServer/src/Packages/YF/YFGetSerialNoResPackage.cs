/*
 * Reply to the device-key request: Data2 holds the value as a plain string.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 获取设备序列号
	/// </summary>
	public class YFGetSerialNoResPackage : YFResPackage<string>
	{
		public YFGetSerialNoResPackage() : base() { }

		public override string GetPackageName()
		{
			return "获取设备序列号";
		}
	}
}
