/*
 * Reply to a network change: Data2 is a string.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置网络
	/// </summary>
	public class YFSetNetworkResPackage : YFResPackage<string>
	{
		public YFSetNetworkResPackage() : base() { }

		public override string GetPackageName()
		{
			return "设置网络";
		}
	}
}
