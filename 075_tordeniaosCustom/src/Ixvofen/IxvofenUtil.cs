/*
 * Helpers for the Ixvofen integration: MD5 hashing, two separate mappings from plate colour names
 * to codes, and a JSON POST that carries an access token in its headers.
 */
using System;
using System.Linq;
using System.Net;
using tordenia.os.Util;

namespace tordenia.os.Custom.Ixvofen
{
	public class IxvofenUtil
	{
		public static string Hash(string data) {
			return SecurityUtil.Md5Hash(data);
		}

		/// <summary>
		/// 获取车牌颜色代码。
		/// </summary>
		/// <param name="color"></param>
		/// <returns></returns>
		public static string GetPlateColorCode(string color) {
			// The checks run in order and use Contains, so the first colour word found wins: "黄绿"
			// gives "2" because yellow is tested before green.
			if (string.IsNullOrWhiteSpace(color))
				return "-1";

			if (color.Contains("蓝"))
				return "0";

			if (color.Contains("黄"))
				return "2";

			if (color.Contains("白"))
				return "3";

			if (color.Contains("黑"))
				return "1";

			if (color.Contains("绿"))
				return "4";

			return "-1";
		}

		public static string CreatePostHttpResponse(string appId, string posturl, string data, int timeout = 10000) {
			IxvofenToken token = IxvofenAccessTokenManager.GetManager().GetAccessToken(appId);
			// A missing or failed token throws, while failures of the request below are only
			// logged and return null.
			if (token == null || token.ErrCode != IxvofenConfig.SUCCESS || string.IsNullOrEmpty(token.Data.Token)) {
				throw new Exception("无法获取安全凭证");
			}
			WebHeaderCollection headers = new WebHeaderCollection();
			headers.Add("appid", appId);
			headers.Add("token", token.Data.Token);
			HttpWebResponse webResponse = null;
			try {
				webResponse = HttpHelper.CreatePostHttpResponse(posturl, data, timeout, "application/JSON", null, null, headers);
				if (webResponse == null) {
					Logger.GetRoot().Error("无应答内容。");
					return null;
				}
				return HttpHelper.GetResponseString(webResponse);
			} catch (Exception ex) {
				Logger.GetRoot().Error("发送请求时出现错误。", ex);
			}
			return null;
		}

		/// <summary>
		/// Needs an exact match, unlike GetPlateColorCode, and uses its own numbering: yellow is
		/// "1" here but "2" there, and anything else, null included, gives "5".
		/// </summary>
		public static string GetColor(string plateColor) {
			switch (plateColor) {
				case "蓝":
					return "0";
				case "黄":
					return "1";
				case "白":
					return "2";
				case "黑":
					return "3";
				case "绿":
					return "4";
				default:
					return "5";
			}
		}
	}
}
