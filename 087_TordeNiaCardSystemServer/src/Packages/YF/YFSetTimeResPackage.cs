/*
 * Reply to a clock change: Data2 is a string, next to the shared status fields.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 设置时间
	/// </summary>
	public class YFSetTimeResPackage : YFResPackage<string>
	{
		public YFSetTimeResPackage()
			: base()
		{
		}

		public override string GetPackageName()
		{
			return "设置时间";
		}
	}
}
