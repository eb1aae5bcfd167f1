/*
 * Reply to a password change: it has the shared status fields and a string Data2.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置设备密码
	/// </summary>
	public class YFSetDevPassResPackage : YFResPackage<string>
	{
		public YFSetDevPassResPackage() : base() { }

		public override string GetPackageName()
		{
			return "设置设备密码";
		}
	}
}
