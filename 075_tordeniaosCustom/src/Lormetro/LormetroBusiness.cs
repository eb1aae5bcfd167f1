/*
 * Pushes department and employee lists to an endpoint under "/rms" on a given host and port, as
 * JSON POST requests. Both sync methods follow the same steps: serialize, log, post, then parse
 * the JSON reply and treat a "code" of "0" as success. Failures while sending, and failures while
 * reading the reply, end as ErrCode 1 results with the exception message. A reply that arrives but
 * is not success sets only ErrMsg.
 */
using System;
using System.Net;

using Newtonsoft.Json.Linq;

using tordenia.os.Util;

namespace tordenia.os.Custom.Lormetro
{
	public class LormetroBusiness : LormetroService
	{
		/// <summary>同步部门信息</summary>
		/// <param name="ip"></param>
		/// <param name="port"></param>
		/// <param name="deptInfo"></param>
		public ResResult SyncDepInfo(string ip, int port, LormetroDeptInfo[] deptInfo)
		{
			ResResult resResult = null;
			HttpWebResponse httpWebResponse = null;
			// The configured path is appended right after "/rms", so it needs its own leading
			// slash.
			string url = string.Format("http://{0}:{1}/rms{2}", ip, port, LormetroConfig.SyncDepInfoAddress);
			string json = ObjectFactory.JsonSerialize<LormetroDeptInfo[]>(deptInfo);
			Logger.GetRoot().Info(string.Format("发送数据:{0}\r\n{1}", url, json));
			try
			{
				httpWebResponse = LormetroBusiness.CreatePostHttpResponse(url, json, LormetroConfig.SyncDepInfoTimeout);
			}
			catch (WebException webException1)
			{
				WebException webException = webException1;
				Logger.GetRoot().Error("部门信息同步时出现错误", webException);
				resResult = new ResResult(1, webException.Message, null);
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				Logger.GetRoot().Error("部门信息同步时出现错误", exception1);
				resResult = new ResResult(1, exception1.Message, null);
			}
			try
			{
				// A non-null result here means sending already failed, so the reply is not read.
				if (resResult == null)
				{
					resResult = new ResResult();
					if (httpWebResponse != null)
					{
						string responseString = HttpHelper.GetResponseString(httpWebResponse);
						Logger.GetRoot().Info("返回数据：\r\n" + responseString);
						JObject jObjects = JObject.Parse(responseString);
						// The code is compared as text: both a JSON number 0 and the string "0"
						// give "0".
						if (jObjects != null && jObjects["code"] != null && jObjects["code"].ToString() == "0")
						{
							resResult.Success = true;
						}
						else
						{
							// A reply that is not JSON, or that lacks "msg", throws here and is
							// caught below as ErrCode 1.
							resResult.ErrMsg = string.Format("推送失败：{0}", (jObjects == null ? responseString : jObjects["msg"].ToString()));
							Logger.GetRoot().Error(resResult.ErrMsg);
						}
					}
					else
					{
						resResult.ErrMsg = "服务器未应答，推送失败";
						Logger.GetRoot().Error(resResult.ErrMsg);
					}
				}
			}
			catch (Exception exception2)
			{
				Exception exception3 = exception2;
				Logger.GetRoot().Error("无法解析部门信息同步的结果", exception3);
				resResult = new ResResult(1, exception3.Message, null);
			}
			return resResult;
		}

		/// <summary>同步员工信息-含核心部门信息</summary>
		/// <param name="persInfo"></param>
		public ResResult SyncEmployee(string ip, int port, LormetroPersInfoModel[] persInfo)
		{
			ResResult resResult = null;
			HttpWebResponse httpWebResponse = null;
			string url = string.Format("http://{0}:{1}/rms{2}", ip, port, LormetroConfig.SyncEmployeeAddress);
			string json = ObjectFactory.JsonSerialize<LormetroPersInfoModel[]>(persInfo);
			Logger.GetRoot().Info(string.Format("发送数据:{0}\r\n{1}", url, json));
			try
			{
				httpWebResponse = LormetroBusiness.CreatePostHttpResponse(url, json, LormetroConfig.SyncEmployeeTimeout);
			}
			catch (WebException webException1)
			{
				WebException webException = webException1;
				Logger.GetRoot().Error("员工信息同步时出现错误", webException);
				resResult = new ResResult(1, webException.Message, null);
			}
			catch (Exception exception)
			{
				Exception exception1 = exception;
				Logger.GetRoot().Error("员工信息同步时出现错误", exception1);
				resResult = new ResResult(1, exception1.Message, null);
			}
			try
			{
				if (resResult == null)
				{
					resResult = new ResResult();
					if (httpWebResponse != null)
					{
						string responseString = HttpHelper.GetResponseString(httpWebResponse);
						Logger.GetRoot().Info("返回数据：\r\n" + responseString);
						JObject jObjects = JObject.Parse(responseString);
						if (jObjects != null && jObjects["code"] != null && jObjects["code"].ToString() == "0")
						{
							resResult.Success = true;
						}
						else
						{
							resResult.ErrMsg = string.Format("推送失败：{0}", (jObjects == null ? responseString : jObjects["msg"].ToString()));
							Logger.GetRoot().Error(resResult.ErrMsg);
						}
					}
					else
					{
						resResult.ErrMsg = "服务器未应答，推送失败";
						Logger.GetRoot().Error(resResult.ErrMsg);
					}
				}
			}
			catch (Exception exception2)
			{
				Exception exception3 = exception2;
				Logger.GetRoot().Error("无法解析员工信息同步的结果", exception3);
				resResult = new ResResult(1, exception3.Message, null);
			}
			return resResult;
		}

		/// <summary>
		/// Every request uses the application/json content type, with the other optional HttpHelper
		/// arguments passed as null.
		/// </summary>
		private static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
		{
			return HttpHelper.CreatePostHttpResponse(posturl, postData, timeout, "application/json", null, null, null, null);
		}
	}
}
