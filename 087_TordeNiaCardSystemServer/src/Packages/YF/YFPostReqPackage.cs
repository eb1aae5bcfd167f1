/*
 * Base for POST requests. HttpType Post makes SendCmd send GetRequestData as the body, and the
 * default body is ToString(), which YFPackage defines as the package serialized to unformatted
 * JSON.
 */
using System.Web;
using System.Web.Http;
using TordeNia.Common;
using TordeNia.Common.Log;

namespace TordeNia.CardSystem.Server.Packages.YF
{
	/// <summary>
	/// 向门禁终端发送请求的Post数据包基类
	/// </summary>
	public abstract class YFPostReqPackage : YFReqPackage
	{
		/// <summary>
		/// 请求数据包类型，Post数据包
		/// </summary>
		public override HttpType HttpType
		{
			get { return HttpType.Post; }
		}

		public YFPostReqPackage()
			: base()
		{ }

		/// <summary>
		/// 获取数据体字符串
		/// </summary>
		/// <returns>数据体字符串</returns>
		protected override string GetRequestData()
		{
			// Subclasses such as YFSetNetworkReqPackage override this to send a form string
			// instead.
			return ToString();
		}
	}
}
