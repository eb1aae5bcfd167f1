/*
 * Supplies the ad service settings, each read from Config on every access with a built-in
 * fallback, and the MD5 request signature that RalvifenBusiness attaches to its requests.
 */
using System;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;

namespace tordenia.os.CATone.Ralvifen
{
	public class RalvifenUtil
	{
		/// <summary>
		/// 广告服务器的交互接口地址
		/// </summary>
		public static string InterfaceAddress
		{
			get
			{
				string res = Config.Get("Ralvifen.interface.address");
				if (string.IsNullOrEmpty(res))
				{ res = "http://adm.anbokeji.net/ads"; }
				return res;
			}
		}
		/// <summary>
		/// js地址：用于嵌入到网页里
		/// </summary>
		public static string JsAddress
		{
			get
			{
				string res = Config.Get("Ralvifen.js.address");
				if (string.IsNullOrEmpty(res))
				{ res = "http://adm.anbokeji.net/adv/index.js"; }
				return res;
			}
		}

		public static int InitParkInfoTimeout
		{
			get
			{
				int timeout = 10;
				try
				{
					// The setting is in seconds, and an unparsable value keeps the default of 10.
					// The getter returns milliseconds, so "30" gives 30000 and no setting gives
					// 10000.
					if (!string.IsNullOrEmpty(Config.Get("Ralvifen.InitParkInfo.timeout"))) { timeout = int.Parse(Config.Get("Ralvifen.InitParkInfo.timeout")); }
				}
				catch { }
				return timeout * 1000;
			}
		}

		public static string Sign(Newtonsoft.Json.Linq.JObject data, string key)
		{
			// An empty key throws instead of producing a signature.
			if(string.IsNullOrEmpty(key)) { throw new Exception("密钥为空"); }
			// The JSON fields are turned into URL-style parameters, "&key=" and the secret are
			// appended, and the MD5 hash of that string is returned in uppercase.
			string strA = string.Format("{0}&key={1}", ObjectFactory.ConvertToUrlParams(data), key);
			return SecurityUtil.Md5Hash(strA).ToUpper();
		}

	}
}
