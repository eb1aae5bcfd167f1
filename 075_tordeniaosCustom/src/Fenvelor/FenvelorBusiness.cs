/*
 * Sends vehicle entry and exit events and alarm records as JSON POST requests to addresses taken
 * from Config, and turns each reply into a ResResult. Both public methods follow the same steps.
 * They build a JObject, log it, send it through CreatePostHttpResponse, and then read the reply.
 * If sending throws, response is set to a failure result with code 1. The parsing block runs only
 * while response is still null, so a send failure skips parsing.
 */
using System;
using System.Net;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using tordenia.os.Util;

namespace tordenia.os.Custom.Fenvelor
{
	public class FenvelorBusiness : FenvelorService
	{
		/// <summary>
		/// 车辆入场或出场实时推送
		/// </summary>
		/// <param name="parkId"></param>
		/// <param name="vehicleNumber"></param>
		/// <param name="picture"></param>
		/// <param name="parkingType"></param>
		/// <param name="time"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public ResResult UploadParkInOut(string parkId, string vehicleNumber, string picture, string parkingType, DateTime time, int type)
		{
			ResResult response = null;
			HttpWebResponse res = null;

			string url = Config.Get("fenvelor.upload.parkInOut.address");
			JObject root = new JObject();
			root["parkId"] = parkId;
			root["vehicleNumber"] = vehicleNumber;
			root["picture"] = picture;
			root["parkingType"] = parkingType;
			root["time"] = DateUtil.Format(time);
			root["type"] = type;

			// The body is logged before sending, so it is in the log even when the request fails.
			Logger.GetRoot().Info("data:\r\n" + root.ToString(Formatting.None));
			try
			{
				// The timeout comes from FenvelorConfig; the helper's default of 10000 is used
				// only when a call leaves the argument out.
				res = CreatePostHttpResponse(url, root.ToString(Formatting.None), FenvelorConfig.UploadParkInOutTimeout);
			}
			catch (WebException ex)
			{
				Logger.GetRoot().Error("车辆入场或出场实时推送时出现错误", ex);
				response = new ResResult(1, ex.Message);
			}
			catch (Exception ex)
			{
				Logger.GetRoot().Error("车辆入场或出场实时推送时出现错误", ex);
				response = new ResResult(1, ex.Message);
			}

			try
			{
				// Still null here only when the send returned without throwing.
				if (response == null)
				{
					// Success is set only by the check below, so every path that skips it reports
					// failure through ErrMsg.
					response = new ResResult();
					if (res != null)
					{
						string responseText = HttpHelper.GetResponseString(res);
						Logger.GetRoot().Info("返回数据：\r\n" + responseText);

						// JObject.Parse throws when the body is not a JSON object, for example
						// plain text or an array. The outer catch turns that into code 1 with the
						// parser's message.
						JObject jRes = JObject.Parse(responseText);
						// Success means that a "success" member exists, is not empty text and is
						// not false.
						if (jRes != null && jRes["success"] != null && jRes["success"].ToString() != "" && !string.Equals(jRes["success"].ToString(), "false", StringComparison.OrdinalIgnoreCase))
						{
							// For example, {"success":true} turns into the text "True" and passes.
							// {"success":false} gives "False", which the case-insensitive compare
							// rejects.
							response.Success = true;
						}
						else
						{
							response.ErrMsg = string.Format("推送失败：{0}", responseText);
							Logger.GetRoot().Error(response.ErrMsg);
						}
					}
					else
					{
						// Reached when the helper returned no response object and did not throw.
						response.ErrMsg = "服务器未应答，推送失败";
						Logger.GetRoot().Error(response.ErrMsg);
					}
				}
			}
			catch (Exception ex)
			{
				// Covers failures while reading the body as well as parse errors.
				Logger.GetRoot().Error("无法解析车辆入场或出场实时推送的结果", ex);
				response = new ResResult(1, ex.Message);
			}
			return response;
		}

		/// <summary>
		/// 实时告警推送
		/// </summary>
		/// <param name="time"></param>
		/// <param name="content"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public ResResult UploadAlarmData(DateTime time, string content, string type)
		{
			ResResult response = null;
			HttpWebResponse res = null;

			string url = Config.Get("fenvelor.upload.warningData.address");
			JObject root = new JObject();
			root["time"] = DateUtil.Format(time);	//记录时间
			root["content"] = content;				//告警内容
			root["type"] = type;					//告警类型

			Logger.GetRoot().Info("data:\r\n" + root.ToString(Formatting.None));
			try
			{
				res = CreatePostHttpResponse(url, root.ToString(Formatting.None), FenvelorConfig.UploadParkInOutTimeout);
			}
			catch (WebException ex)
			{
				Logger.GetRoot().Error("实时报警信息推送时出现错误", ex);
				response = new ResResult(1, ex.Message);
			}
			catch (Exception ex)
			{
				Logger.GetRoot().Error("实时报警信息推送时出现错误", ex);
				response = new ResResult(1, ex.Message);
			}

			// Same parsing rules as the entry and exit push: a non-empty "success" member that is
			// not false means success.
			try
			{
				if (response == null)
				{
					response = new ResResult();
					if (res != null)
					{
						string responseText = HttpHelper.GetResponseString(res);
						Logger.GetRoot().Info("返回数据：\r\n" + responseText);

						JObject jRes = JObject.Parse(responseText);
						if (jRes != null && jRes["success"] != null && jRes["success"].ToString() != "" && !string.Equals(jRes["success"].ToString(), "false", StringComparison.OrdinalIgnoreCase))
						{
							response.Success = true;
						}
						else
						{
							response.ErrMsg = string.Format("推送失败：{0}", responseText);
							Logger.GetRoot().Error(response.ErrMsg);
						}
					}
					else
					{
						response.ErrMsg = "服务器未应答，推送失败";
						Logger.GetRoot().Error(response.ErrMsg);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.GetRoot().Error("无法解析实时报警信息推送的结果", ex);
				response = new ResResult(1, ex.Message);
			}
			return response;
		}

		/// <summary>
		/// Every request from this class goes through here, with a JSON content type and the extra
		/// X-Requested-With header. The other HttpHelper arguments are passed as null.
		/// </summary>
		static HttpWebResponse CreatePostHttpResponse(string posturl, string postData, int timeout = 10000)
		{
			WebHeaderCollection webHeader = new WebHeaderCollection();
			webHeader.Add("X-Requested-With", "Hiwie-Fetch");
			return HttpHelper.CreatePostHttpResponse(posturl, postData,
				timeout, "application/json", null, null, webHeader, null);
		}
	}
}
