/*
 * Client for a parking API whose base address is read from Config. Data-contract classes describe
 * the request and reply bodies, and CarparkBusiness sends them. Start logs in, keeps the returned
 * token in the static _token, and starts a heartbeat thread that polls the API and logs in again
 * after a network error; Stop aborts that thread. The entry, exit and supplement calls serialize
 * their request objects with camel-case member names and send them through PostJson using POST or
 * PUT. OutPay sends its fields as a GET query through GetJson. Calls made before a successful
 * login carry an empty token.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Threading;
using System.IO;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using tordenia.os.Util;

namespace tordenia.os.Custom.LANVAREN
{
#region 鉴权请求、返回定义
/// <summary>
/// Body of the login request. With the camel-case resolver, its members go out as userName and
/// password.
/// </summary>
[DataContract]
public class ReqAuth
{
    [DataMember]
    public string UserName { get; set; }
    [DataMember]
    public string Password { get; set; }
}
/// <summary>
/// Login reply; Start and IsActive take only Token from it.
/// </summary>
[DataContract]
public class RespAuth : RespBase
{
    [DataMember]
    public string Token { get; set; }
    [DataMember]
    public int AllowSkew { get; set; }
}
#endregion

#region 心跳包请求、返回定义

/// <summary>
/// Heartbeat reply; IsActive only logs CurrentTime.
/// </summary>
[DataContract]
public class RespHeartbeat : RespBase
{
    [DataMember]
    public DateTime CurrentTime { get; set; }
}
#endregion

#region 入场请求、返回定义
/// <summary>
/// Body for entryParking. InImage holds the image bytes in base64 text, not the path the caller
/// passes.
/// </summary>
[DataContract]
public class ReqEntryParking : ReqBase
{
    [DataMember]
    public string InCross { get; set; }
    [DataMember]
    public string InIdentity { get; set; }
    [DataMember]
    public string InOperatorName { get; set; }
    [DataMember]
    public string CarType { get; set; }
    [DataMember]
    public string CarBrand { get; set; }
    [DataMember]
    public string CarColor { get; set; }
    [DataMember]
    public string InImage { get; set; }
}
#endregion

#region 出场请求、返回定义
/// <summary>
/// Body for outParking, sent with PUT.
/// </summary>
[DataContract]
public class ReqOutParking : ReqBase
{
    [DataMember]
    public string OutCross { get; set; }
    [DataMember]
    public string OutOperatorName { get; set; }
    [DataMember]
    public string OutImage { get; set; }
    [DataMember]
    public string OutIdentity { get; set; }
}

[DataContract]
public class RespOutParking : RespBase
{
    [DataMember]
    public string ParkingDuration { get; set; }
    [DataMember]
    public string Payment { get; set; }
}
#endregion

#region 出场抬杆请求、返回定义
/// <summary>
/// OutPay uses this object only to gather the three values it turns into query parameters; the
/// object itself is not serialized.
/// </summary>
[DataContract]
public class ReqOutPay : ReqBase
{
    [DataMember]
    public string OutCross { get; set; }
}
#endregion

#region 补录入场请求、返回定义
/// <summary>
/// Same members as ReqEntryParking plus InTime, which is passed through as the caller's text.
/// </summary>
[DataContract]
public class ReqSupplementEntryParking : ReqBase
{
    [DataMember]
    public string InCross { get; set; }
    [DataMember]
    public string InIdentity { get; set; }
    [DataMember]
    public string InOperatorName { get; set; }
    [DataMember]
    public string CarType { get; set; }
    [DataMember]
    public string CarBrand { get; set; }
    [DataMember]
    public string CarColor { get; set; }
    [DataMember]
    public string InImage { get; set; }
    [DataMember]
    public string InTime { get; set; }
}
#endregion

#region 补录出场请求、返回定义
/// <summary>
/// Body for supplementOutParking, sent with PUT. OutTime, Payment and PaymentMode pass through as
/// text without change.
/// </summary>
[DataContract]
public class ReqSupplementOutParking : ReqBase
{
    [DataMember]
    public string OutCross { get; set; }
    [DataMember]
    public string OutOperatorName { get; set; }
    [DataMember]
    public string OutImage { get; set; }
    [DataMember]
    public string OutIdentity { get; set; }
    [DataMember]
    public string OutTime { get; set; }
    [DataMember]
    public string Payment { get; set; }
    [DataMember]
    public string PaymentMode { get; set; }
}
#endregion

#region 基类
/// <summary>
/// Base of all five request classes, so every request body carries CarNum and RecordCode.
/// </summary>
[DataContract]
public class ReqBase
{
    [DataMember(IsRequired = true)]
    public string CarNum { get; set; }
    [DataMember(IsRequired = true)]
    public string RecordCode { get; set; }
}
/// <summary>
/// Common reply fields shared by RespAuth, RespHeartbeat and RespOutParking.
/// </summary>
[DataContract]
public class RespBase
{
    [DataMember]
    public int Code { get; set; }
    [DataMember]
    public string Description { get; set; }
    [DataMember]
    public string MsgCode { get; set; }
}
#endregion

	public class CarparkBusiness 
		: CarparkService
	{
		/// <summary>
		/// Static, so every instance shares one token. The heartbeat thread overwrites it after
		/// logging in again, and later calls pick up the new value.
		/// </summary>
		private static string _token = string.Empty;
		/// <summary>
		/// Static as well, so one heartbeat thread is shared across instances.
		/// </summary>
		private static Thread _thread;

		public bool Start()
		{
			// Login returns an empty string on a WebException. Deserializing that gives null,
			// which leaves _token as it was.
			string result = Login();
			RespAuth respAuth = JsonConvert.DeserializeObject<RespAuth>(result);
			if (respAuth != null)
			{
				_token = respAuth.Token;
			}
			// The thread starts even when no token was obtained. The return value reports only
			// whether _token is non-empty.
			_thread = new Thread(IsActive);
			_thread.Start();
			if (string.IsNullOrEmpty(_token))
			{
				return false;
			}
			return true;
		}

		public void Stop()
		{
			if (_thread != null)
			{
				_thread.Abort();
				// Clearing the field makes a second Stop do nothing and lets a later Start create
				// a new thread.
				_thread = null;
			}
		}

		public string EntryParking(string carNum, string recordCode, string inCross, string inIdentity, string inOperatorName, string carType, string carBrand, string carColor, string inImage)
		{
			// The endpoint name is appended directly, so the configured address must end with a
			// path separator.
			string url = Config.Get("lanvaren.api.address") + "entryParking";

			ReqEntryParking entryParking = new ReqEntryParking
			{
				CarNum = carNum,
				RecordCode = recordCode,
				InCross = inCross,
				InIdentity = inIdentity,
				InOperatorName = inOperatorName,
				CarType = carType,
				CarBrand = carBrand,
				CarColor = carColor,
				InImage = ConvertToBase64(inImage)
			};
			var setting = new JsonSerializerSettings();
			// The resolver turns the names into camel case, so CarNum goes out as carNum and
			// InImage as inImage.
			setting.ContractResolver = new CamelCasePropertyNamesContractResolver();
			var json = JsonConvert.SerializeObject(entryParking, Newtonsoft.Json.Formatting.None, setting);

			// _token is read at call time, so a token renewed by the heartbeat applies to this
			// call.
			var result = PostJson(_token, url, json, "POST");
			Logger.GetRoot().Info(string.Format("车辆入场：{0}", result));
			return result;
		}

		public string OutParking(string carNum, string recordCode, string outCross, string outOperatorName, string outImage, string outIdentity)
		{
			string url = Config.Get("lanvaren.api.address") + "outParking";

			ReqOutParking outParking = new ReqOutParking
			{
				CarNum = carNum,
				RecordCode = recordCode,
				OutCross = outCross,
				OutOperatorName = outOperatorName,
				OutImage = ConvertToBase64(outImage),
				OutIdentity = outIdentity
			};
			var setting = new JsonSerializerSettings();
			setting.ContractResolver = new CamelCasePropertyNamesContractResolver();
			var json = JsonConvert.SerializeObject(outParking, Newtonsoft.Json.Formatting.None, setting);

			var result = PostJson(_token, url, json, "PUT");
			Logger.GetRoot().Info(string.Format("车辆出场：{0}", result));
			return result;
		}

		public string OutPay(string carNum, string recordCode, string outCross)
		{
			string url = Config.Get("lanvaren.api.address") + "outPay";

			ReqOutPay outPay = new ReqOutPay
			{
				CarNum = carNum,
				RecordCode = recordCode,
				OutCross = outCross
			};


			// OutPay puts its fields in the query string instead of a body, producing a URL of the
			// form outPay?carNum=A&recordCode=B&outCross=C.
			var dic = new Dictionary<string, string>();
			dic.Add("carNum", outPay.CarNum);
			dic.Add("recordCode", outPay.RecordCode);
			dic.Add("outCross", outPay.OutCross);
			var result = GetJson(_token, url, dic);
			Logger.GetRoot().Info(string.Format("出场抬杠：{0}", result));
			return result;
		}

		/// <summary>
		/// 补录入场
		/// </summary>
		/// <param name="carNum"></param>
		/// <param name="recordCode"></param>
		/// <param name="inCross"></param>
		/// <param name="inIdentity"></param>
		/// <param name="inOperatorName"></param>
		/// <param name="carType"></param>
		/// <param name="carBrand"></param>
		/// <param name="carColor"></param>
		/// <param name="inImage"></param>
		/// <param name="inTime"></param>
		/// <returns></returns>
		public string SupplementEntryParking(string carNum, string recordCode, string inCross, string inIdentity, string inOperatorName,
			string carType, string carBrand, string carColor, string inImage, string inTime)
		{
			string url = Config.Get("lanvaren.api.address") + "supplementEntryParking";
			ReqSupplementEntryParking entryParking = new ReqSupplementEntryParking
			{
				CarNum = carNum,
				RecordCode = recordCode,
				InCross = inCross,
				InIdentity = inIdentity,
				InOperatorName = inOperatorName,
				CarType = carType,
				CarBrand = carBrand,
				CarColor = carColor,
				InImage = ConvertToBase64(inImage),
				InTime = inTime
			};
			var setting = new JsonSerializerSettings();
			setting.ContractResolver = new CamelCasePropertyNamesContractResolver();
			var json = JsonConvert.SerializeObject(entryParking, Newtonsoft.Json.Formatting.None, setting);
			var result = PostJson(_token, url, json, "POST");
			Logger.GetRoot().Info(string.Format("补录车辆入场：{0}", result));
			return result;
		}
		
		/// <summary>
		/// 补录出场
		/// </summary>
		/// <param name="carNum"></param>
		/// <param name="recordCode"></param>
		/// <param name="outCross"></param>
		/// <param name="outOperatorName"></param>
		/// <param name="outImage"></param>
		/// <param name="outIdentity"></param>
		/// <param name="outTime"></param>
		/// <param name="payment"></param>
		/// <param name="paymentMode"></param>
		/// <returns></returns>
		public string SupplementOutParking(string carNum, string recordCode, string outCross, string outOperatorName, string outImage,
			string outIdentity, string outTime, string payment, string paymentMode)
		{
			string url = Config.Get("lanvaren.api.address") + "supplementOutParking";
			ReqSupplementOutParking outParking = new ReqSupplementOutParking
			{
				CarNum = carNum,
				RecordCode = recordCode,
				OutCross = outCross,
				OutOperatorName = outOperatorName,
				OutImage = ConvertToBase64(outImage),
				OutIdentity = outIdentity,
				OutTime = outTime,
				Payment = payment,
				PaymentMode= paymentMode
			};
			var setting = new JsonSerializerSettings();
			setting.ContractResolver = new CamelCasePropertyNamesContractResolver();
			var json = JsonConvert.SerializeObject(outParking, Newtonsoft.Json.Formatting.None, setting);
			var result = PostJson(_token, url, json, "PUT");
			Logger.GetRoot().Info(string.Format("补录车辆出场：{0}", result));
			return result;
		}

		/// <summary>
		/// 网络连接请求登录接口
		/// </summary>
		/// <returns>接口返回Json类型字符串</returns>
		private string Login()
		{
			// Only WebException is caught here. In that case the method returns an empty string,
			// which both callers deserialize to null.
			try
			{
				Logger.GetRoot().Info("请求登录...");
				string url = Config.Get("lanvaren.api.address");

				HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(url + "auth");
				request.ContentType = "application/json";
				request.Method = "POST";
				var username = Config.Get("lanvaren.api.username");
				var password = Config.Get("lanvaren.api.password");

				// The writer is disposed before GetResponse, so the full body is written before
				// the request completes.
				using (var streamWriter = new StreamWriter(request.GetRequestStream()))
				{
					//创建请求类对象
					var auth = new ReqAuth { UserName = username, Password = password };
					var setting = new JsonSerializerSettings();
					setting.ContractResolver = new CamelCasePropertyNamesContractResolver();//序列化实体类成员名称样式为 驼峰式命名
					var json = JsonConvert.SerializeObject(auth, Newtonsoft.Json.Formatting.None, setting);
					streamWriter.Write(json);

				}
				// No token header is sent, because this call is what obtains the token.
				var httpResponse = (HttpWebResponse)request.GetResponse();
				var stream = httpResponse.GetResponseStream();
				using (StreamReader reader = new StreamReader(stream))
				{
					return reader.ReadToEnd();
				}
			}
			catch (WebException ex)
			{
				Logger.GetRoot().Error("登录失败。", ex);
				// Closing the error response releases its connection.
				if (ex.Response != null) ex.Response.Close();
				return string.Empty;
			}
		}

		/// <summary>
		/// 心跳包 也可以叫保活。
		/// 由于系统有时效性验证机制，系统会根据时间偏差允许值（AllowSkew）验证上报请求是否过期，
		/// 因此为了保证请求能正常上报，接口会定时发送心跳包，确保保持软、硬件系统通信状态正常。
		/// </summary>
		private void IsActive()
		{
			// The interval is in minutes. A value of 0 ends the thread at once with no heartbeats,
			// and Convert.ToInt32 also gives 0 for a null string.
			var actvivateInterval = Convert.ToInt32(Config.Get("lanvaren.api.heartbeat"));
			if (actvivateInterval == 0) return;

			// The loop has no exit of its own; it ends only when Stop aborts the thread.
			while (true)
			{
				try
				{
					string url = Config.Get("lanvaren.api.address");
					HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(url + "heartbeatPacket");
					// The header is rebuilt on each pass, so it carries the newest _token.
					request.Headers.Add("Huixsoft", "Bearer  " + _token);
					request.ContentType = "application/json";
					request.Method = "GET";
					using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
					{
						using (Stream stream = response.GetResponseStream())
						{
							using (StreamReader resultReader = new StreamReader(stream))
							{
								string result = resultReader.ReadToEnd();
								RespHeartbeat respHeartbeat = JsonConvert.DeserializeObject<RespHeartbeat>(result);
								// An empty body deserializes to null and is not logged.
								if (respHeartbeat != null)
									Logger.GetRoot().Info(string.Format("当前时间：{0}", respHeartbeat.CurrentTime));
							}
						}
					}
				}
				catch (WebException ex)
				{
					// GetResponse raises WebException both on network failure and on error
					// statuses such as 401. Either case leads to a new login, and the token
					// changes only if the reply deserializes.
					Logger.GetRoot().Error("心跳异常重新登录：", ex);
					if (ex.Response != null) ex.Response.Close();
					var result = Login();
					var respAuth = JsonConvert.DeserializeObject<RespAuth>(result);
					if (respAuth != null)
					{
						_token = respAuth.Token;
					}
				}
				catch (JsonException ex)
				{
					// A malformed heartbeat body is only logged; the token is kept and the loop
					// goes on.
					Logger.GetRoot().Error("心跳异常：", ex);
				}
				// A value of 2 sleeps 120000 ms. After a WebException the loop logs in again and
				// waits the same interval.
				Thread.Sleep(60000 * actvivateInterval);
			}
		}

		/// <summary>
		/// GET方法
		/// </summary>
		/// <param name="token"></param>
		/// <param name="url"></param>
		/// <param name="dic"></param>
		/// <returns></returns>
		private static string GetJson(string token, string url, Dictionary<string, string> dic)
		{
			// Builds url?k1=v1&k2=v2 in dictionary order. An empty dictionary leaves the URL
			// without a "?".
			StringBuilder builder = new StringBuilder();
			builder.Append(url);
			if (dic.Count > 0)
			{
				builder.Append("?");
				int i = 0;
				foreach (var item in dic)
				{
					// Puts "&" before every pair except the first.
					if (i > 0)
						builder.Append("&");
					builder.AppendFormat("{0}={1}", item.Key, item.Value);
					i++;
				}
			}

			try
			{
				HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(builder.ToString());
				request.Headers.Add("Huixsoft", "Bearer  " + token);
				request.ContentType = "application/json";

				// Method is not set, so the request uses HttpWebRequest's default of GET.
				var httpResponse = (HttpWebResponse)request.GetResponse();
				using (var stream = httpResponse.GetResponseStream())
				{
					using (StreamReader reader = new StreamReader(stream))
					{
						return reader.ReadToEnd();
					}
				}
			}
			catch (WebException ex)
			{
				// Failures come back as JSON text rather than an exception. An error reply gives
				// its numeric StatusCode, for example 401, with the server's status text. With no
				// reply at all, StatusCode is 0 and StatusDescription is the exception message.
				using (var response = (HttpWebResponse)ex.Response)
				{
					if (response == null)
						return JsonConvert.SerializeObject(new { StatusCode = 0, StatusDescription = ex.Message });
					return JsonConvert.SerializeObject(new { response.StatusCode, response.StatusDescription });
				}
			}
		}

		/// <summary>
		/// //用于发送数据到接口上
		/// </summary>
		/// <param name="token"></param>
		/// <param name="url"></param>
		/// <param name="json"></param>
		/// <param name="action"></param>
		/// <returns></returns>
		private static string PostJson(string token, string url, string json, string action)
		{
			try
			{
				// action sets the HTTP method; this class passes "POST" or "PUT".
				HttpWebRequest request = (HttpWebRequest)System.Net.WebRequest.Create(url);
				request.Headers.Add("Huixsoft", "Bearer  " + token);
				request.ContentType = "application/json";
				request.Method = action;
				using (var streamWriter = new StreamWriter(request.GetRequestStream()))
				{
					streamWriter.Write(json);
				}
				var httpResponse = (HttpWebResponse)request.GetResponse();
				using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
				{
					var response = streamReader.ReadToEnd();
					return response;
				}
			}
			catch (WebException ex)
			{
				// Same failure shape as in GetJson, so callers get a JSON string on every path
				// covered by the catch.
				using (var response = (HttpWebResponse)ex.Response)
				{
					if (response == null)
						return JsonConvert.SerializeObject(new { StatusCode = 0, StatusDescription = ex.Message });
					return JsonConvert.SerializeObject(new { response.StatusCode, response.StatusDescription });
				}
			}
		}
		
		/// <summary>
		/// A path that does not exist, including null or empty, gives an empty string. A file that
		/// is not a readable image makes Image.FromFile throw, and nothing here catches it.
		/// </summary>
		private static string ConvertToBase64(string imgPath)
		{
			if (!File.Exists(imgPath))
			{
				return string.Empty;
			}
			using (Image img = Image.FromFile(imgPath))
			{
				using (MemoryStream ms = new MemoryStream())
				{
					// The image is decoded and saved again in its own format, so the base64 text
					// comes from the re-encoded bytes, not the raw file.
					img.Save(ms, img.RawFormat);
					byte[] arr = ms.ToArray();
					var base64 = Convert.ToBase64String(arr);
					return base64;
				}
			}
		}
	}
}
