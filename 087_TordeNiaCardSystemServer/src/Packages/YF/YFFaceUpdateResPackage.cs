/*
 * Reply to a face update: Data2 carries a YFPersonInfo, and the msg, result, success and code
 * fields come from YFResPackage.
 */
namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 用于修改已注册的人脸信息
	/// </summary>
	public class YFFaceUpdateResPackage : YFResPackage<YFPersonInfo>
	{
		public YFFaceUpdateResPackage() : base() { }

		public override string GetPackageName()
		{
			return "修改人脸信息";
		}
	}
}
