/*
 * Maps integer advertising codes to service instances and to Chinese display labels, and reads the
 * ad image's original pixel size from configuration. The two size getters read Config again on
 * every access, so a configuration change applies on the next read. An unknown vendor makes
 * GetAdService throw, while an unknown code passed to a label lookup returns "未知".
 */
using System;
using tordenia.os.Util;
namespace tordenia.os.CATone.Ad
{
	/// <summary>
	/// 广告工具类。
	/// </summary>
	public class AdUtil
	{
		/// <summary>
		/// 广告原始高度(像素)。
		/// PNG图原始尺寸750X1150。
		/// </summary>
		public static int OriginalAdHeight
		{
			get
			{
				// This default stays in place when the key is missing or empty, and also when
				// Config.Get or int.Parse throws, because the empty catch swallows the exception.
				int height = 1150;
				try
				{
					if (!string.IsNullOrEmpty(Config.Get("Ad.Win.OriginalHeight")))
					{
						height = int.Parse(Config.Get("Ad.Win.OriginalHeight"));
					}
				}
				catch { }
				return height;
			}
		}

		/// <summary>
		/// 广告原始宽度(像素)。
		/// 显示设备主要为400X1280，原始图片取750像素。
		/// </summary>
		public static int OriginalAdWidth
		{
			get
			{
				// Same fallback rule as the height: 750 unless the config value parses as an
				// integer.
				int width = 750;
				try
				{
					if (!string.IsNullOrEmpty(Config.Get("Ad.Win.OriginalWidth")))
					{
						width = int.Parse(Config.Get("Ad.Win.OriginalWidth"));
					}
				}
				catch { }
				return width;
			}
		}

		/// <summary>
		/// 根据指定广告商获取其对应的广告服务实例。
		/// </summary>
		/// <param name="vendor">广告商。</param>
		/// <returns></returns>
		public static AdService GetAdService(int vendor)
		{
			AdService adService = null;
			// Codes 1 to 4 each create a new instance on every call. Any other code throws instead
			// of returning null.
			switch (vendor)
			{
				case 1: adService = new RalvifenAdBusiness(); break;
				case 2: adService = new ZhiquAdBusiness(); break;
				case 3: adService = new ZyAdBusiness(); break;
				case 4: adService = new WanchengAdBusiness(); break;
				default:
					throw new Exception("广告商不存在");
			}
			return adService;
		}

		/// <summary>
		/// 获取广告商名称。
		/// </summary>
		public static string GetAdVendorName(int vendor)
		{
			string vendorName = "未知";
			switch (vendor)
			{
				case 1: vendorName = "安泊"; break;
				case 2: vendorName = "指趣互娱"; break;
				case 3: vendorName = "中移"; break;
				case 4: vendorName = "万城数字"; break;
			}
			return vendorName;
		}

		/// <summary>
		/// 获取广告支持的页面名称。
		/// </summary>
		public static string GetAdPageName(int page)
		{
			string pageName = "未知";
			// Only page code 1 has a name. Every other value falls through to "未知".
			switch (page) { case 1: pageName = "停车缴费"; break; }
			return pageName;
		}

		/// <summary>
		/// 获取广告支持的预留位说明。
		/// </summary>
		public static string GetAdPositionDesc(int position)
		{
			string description = "未知";
			switch (position)
			{
				case 1: description = "界面初始化"; break;
				case 2: description = "页头"; break;
				case 3: description = "页尾"; break;
				case 4: description = "车牌输入"; break;
				case 5: description = "支付成功"; break;
			}
			return description;
		}

		/// <summary>
		/// 获取广告支持的投放方式说明。
		/// </summary>
		public static string GetAdShowTypeDesc(int showType)
		{
			string description = "未知";
			switch (showType)
			{
				case 1: description = "嵌入"; break;
				case 2: description = "弹窗"; break;
				case 3: description = "跳转"; break;
			}
			return description;
		}
	}
}
