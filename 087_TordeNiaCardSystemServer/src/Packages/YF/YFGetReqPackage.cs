/*
 * Base for requests sent as GET. Setting HttpType to Get makes SendCmd append GetRequestData to
 * the URL after '?', so every subclass must return a query string.
 */
using TordeNia.Common;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 向门禁终端发送请求的Get数据包基类
	/// </summary>
	public abstract class YFGetReqPackage : YFReqPackage
	{
		/// <summary>
		/// 请求数据包类型，Get数据包
		/// </summary>
		public override HttpType HttpType
		{
			get { return HttpType.Get; }
		}

		public YFGetReqPackage()
			: base()
		{ }
	}
}
