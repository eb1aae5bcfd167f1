/*
 * Reports a car park entry or exit: it wraps head and data as {"head":…,"data":…}, posts the JSON
 * to BaseUrl plus "/" plus Passport, and reads the reply. A reply code of "01" or "1" gives
 * ErrCode 0. Any other code gives ErrCode 1 with the reply's message.
 */
using System;
using System.Net;

using tordenia.os.Util;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.Zsl
{
	public class ZslBusiness : ZslService
	{
		public ResResult UploadParkInOut(ZslHead head, ZslData data)
		{
			ResResult resResult = null;
			HttpWebResponse httpWebResponse1 = null;
			string baseUrl = ZslConfig.BaseUrl + "/" + ZslConfig.Passport;
			// Head and data are serialized separately and joined by hand into one object.
			string str = string.Concat(new string[] { "{\"head\":", JsonConvert.SerializeObject(head), ",\"data\":", JsonConvert.SerializeObject(data), "}" });
			Logger.GetRoot().Info(string.Format("params:{0}\r\n{1}", baseUrl, str));
			try
			{
				httpWebResponse1 = HttpHelper.CreatePostHttpResponse(baseUrl, str, ZslConfig.Timeout, "application/json", null, null, null, null);
			}
			catch (Exception exception1)
			{
				Exception exception = exception1;
				Logger.GetRoot().Error("无法上传信息到宅司令", exception);
				// ErrMsg holds the full exception text, stack trace included, not just Message.
				resResult = new ResResult(1, exception.ToString(), null);
			}
			try
			{
				if (resResult == null)
				{
					string responseString = HttpHelper.GetResponseString(httpWebResponse1);
					Logger.GetRoot().Info("返回数据：\r\n" + responseString);
					JObject jObjects = JObject.Parse(responseString);
					// A reply that is not JSON, or that lacks "code" or "message", throws and ends
					// in the catch below as ErrCode 1.
					if (jObjects["code"].ToString() == "01" || jObjects["code"].ToString() == "1")
					{
						Logger.GetRoot().Info("上报成功：\r\n");
						resResult = new ResResult(0, "上报成功", null);
					}
					else
					{
						Logger.GetRoot().Info("无法上传信息到宅司令：" + jObjects["message"].ToString());
						resResult = new ResResult(1, jObjects["message"].ToString(), null);
					}
				}
			}
			catch (Exception exception3)
			{
				Exception exception2 = exception3;
				Logger.GetRoot().Error("无法上传信息到宅司令", exception2);
				resResult = new ResResult(1, exception2.ToString(), null);
			}
			return resResult;
		}
	}
}
