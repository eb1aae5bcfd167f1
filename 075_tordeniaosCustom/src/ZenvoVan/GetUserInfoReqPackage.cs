/*
 * Request package for fetching user information; its constructor runs the base setup of time and
 * sequence number, then sets CommandCode to "GETUSERINFO".
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZenvoVan
{
	/// <summary>
	/// 获取人员信息请求
	/// </summary>
	[DataContract]
	public class GetUserInfoReqPackage : ZenvoVanClientReqPackage
	{
		public const string PACKAGE_TYPE = "GETUSERINFO";

		public GetUserInfoReqPackage()
			: base()
		{
			//初始化报文体
			CommandCode = PACKAGE_TYPE.ToString();
		}

		#region ReqPackage Members

		public override string GetPackageName()
		{
			return "获取人员信息请求";
		}

		#endregion
	}
}
