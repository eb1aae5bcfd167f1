/*
 * Reply to a Wiegand type change: Data2 is a plain string.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置韦根协议
	/// </summary>
	public class YFSetWGProtocolResPackage : YFResPackage<string>
	{
		public YFSetWGProtocolResPackage() : base() { }

		public override string GetPackageName()
		{
			return "设置韦根协议类型";
		}
	}
}
