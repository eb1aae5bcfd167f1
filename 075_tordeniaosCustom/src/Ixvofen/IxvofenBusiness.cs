/*
 * Talks to a remote service over HTTP. GetToken posts a token request to the configured base URL
 * plus "/system/token" and parses the reply. The four upload methods share one pattern: serialize
 * the request, sign it with an MD5 over length, JSON and key, serialize again with Sign set, post
 * it to UpUrl with the app id and a timeout specific to that upload, then parse the reply. In each
 * method a failure inside its try block comes back as a FAILE result with the exception message,
 * not as a thrown exception.
 */
using System;
using System.Net;
using tordenia.os.Util;
using Newtonsoft.Json;

namespace tordenia.os.Custom.Ixvofen
{
	public class IxvofenBusiness:IxvofenService
	{

		private static string passkey = "";
		private static string token = "";

		/// <summary>
		/// Returns the parsed token. A failure while posting and a failure while reading or parsing
		/// each give a new IxvofenToken with code FAILE and a message, so the caller must check the
		/// code, not catch.
		/// </summary>
		public IxvofenToken GetToken(IxvofenTokenRequest tokenRequest)
		{
			IxvofenToken result = null;

			HttpWebResponse response = null;

			string url = string.Format("{0}{1}", IxvofenConfig.Url, "/system/token");

			string data = ObjectFactory.JsonSerializeWithFormat<IxvofenTokenRequest>(tokenRequest);

			Logger.GetRoot().Info(string.Format("send -> Token : \r\n[url,{0}]", url));

			try
			{
				// The WebException and general catches below do the same thing; keeping
				// WebException first only matters if either branch is ever changed.
				response = HttpHelper.CreatePostHttpResponse(url, data, IxvofenConfig.TokenTimeout, "application/json", null, null, null, null);

			}
			catch (WebException e)
			{
				Logger.GetRoot().Error("服务器无法登录:", e);
				return new IxvofenToken(IxvofenConfig.FAILE,"滨江智慧token获取失败，" + e.Message);
			}
			catch (Exception e)
			{
				Logger.GetRoot().Error("服务器无法登录:", e);
				return new IxvofenToken(IxvofenConfig.FAILE, "滨江智慧token获取失败，" + e.Message);
			}

			try
			{
				string responseString = HttpHelper.GetResponseString(response);
				Logger.GetRoot().Info("receive -> Token");
				// If the reply parses but is not a token, the result is whatever JsonDeserialize
				// yields; no check follows.
				result = ObjectFactory.JsonDeserialize<IxvofenToken>(responseString);
			}
			catch (Exception e)
			{
				Logger.GetRoot().Error("Authenticate -> ERROR 解析登录信息的结果失败！", e);
				return new IxvofenToken(IxvofenConfig.FAILE, "滨江智慧解析token获取信息的结果失败，" + e.Message);
			}

			return result;
		}

		/// <summary>
		/// Sends the lot info. Serialization and signing happen outside the try, so an exception
		/// there propagates to the caller; only posting and parsing are turned into a FAILE result.
		/// </summary>
		public IxvofenResponse UpLoadParkInfo(IxvofenParkingLotInfoRequest request)
		{
			IxvofenResponse result = new IxvofenResponse();
			string url = IxvofenConfig.UpUrl;
			JsonSerializerSettings setting = new JsonSerializerSettings();
			setting.NullValueHandling = NullValueHandling.Ignore;

			// NullValueHandling.Ignore drops null properties, so if Sign is null on entry the
			// signed text leaves it out. The indented whitespace is part of the signed text too.
			string reqDataStr = JsonConvert.SerializeObject(request, Newtonsoft.Json.Formatting.Indented, setting);
			// The hash input is the character count, then the JSON, then the key: a 120-char JSON
			// gives "120" + JSON + key. Sign is written onto the caller's object, so calling again
			// with the same object hashes JSON that already holds the earlier Sign.
			request.Sign = SecurityUtil.MD5Encrypt32(string.Format("{0}{1}{2}", reqDataStr.Length, reqDataStr, IxvofenConfig.Key));
			// This second serialization is what gets sent, and it now includes Sign.
			string data = JsonConvert.SerializeObject(request, Newtonsoft.Json.Formatting.Indented, setting);

			Logger.GetRoot().Info(string.Format("send -> ParkingLotInfo : \r\n[url,{0}]\r\n[data,{1}]", url, data));

			try
			{
				string response = IxvofenUtil.CreatePostHttpResponse(IxvofenConfig.Appid, url, data, IxvofenConfig.ParkingIotInfoTimeout);
				// A null reply leaves the default empty IxvofenResponse as the result.
				if (response != null)
				{
					Logger.GetRoot().Info("receive -> ParkingLotInfo :\r\n " + response);
					result = ObjectFactory.JsonDeserialize<IxvofenResponse>(response);
				}
			}
			catch (Exception e)
			{
				Logger.GetRoot().Error("ParkingLotInfo -> ERROR 解析停车场状态信息上传的结果失败！", e);
				// IxvofenToken is returned through the IxvofenResponse type, so a failed upload is
				// told apart by its FAILE code, not by its type.
				return new IxvofenToken(IxvofenConfig.FAILE, "解析停车场状态信息上传的结果失败，" + e.Message);
			}

			return result;
		}
		/// <summary>
		/// Same sign, post and parse steps as UpLoadParkInfo, with the passage-info timeout; it
		/// also sets Sign on the caller's object.
		/// </summary>
		public IxvofenResponse UploadPassageInfo(IxvofenParkingPassageInfoRequest passageInfo)
		{
			IxvofenResponse result = new IxvofenResponse();
			string url = IxvofenConfig.UpUrl;
			JsonSerializerSettings setting = new JsonSerializerSettings();
			setting.NullValueHandling = NullValueHandling.Ignore;

			string reqDataStr = JsonConvert.SerializeObject(passageInfo, Newtonsoft.Json.Formatting.Indented, setting);
			passageInfo.Sign = SecurityUtil.MD5Encrypt32(string.Format("{0}{1}{2}", reqDataStr.Length, reqDataStr, IxvofenConfig.Key));
			string data = JsonConvert.SerializeObject(passageInfo, Newtonsoft.Json.Formatting.Indented, setting);
        
			Logger.GetRoot().Info(string.Format("send -> ParkingPassageInfo : \r\n[url,{0}]\r\n[data,{1}]", url, data));

			try
			{
				string response = IxvofenUtil.CreatePostHttpResponse(IxvofenConfig.Appid, url, data, IxvofenConfig.ParkingPassageInfoTimeout);
				if (response != null)
				{
					Logger.GetRoot().Info("receive -> ParkingPassageInfo :\r\n " + response);
					result = ObjectFactory.JsonDeserialize<IxvofenResponse>(response);
				}
			}
			catch (Exception e)
			{
				Logger.GetRoot().Error("ParkingPassageInfo -> ERROR 解析通道信息上传的结果失败！", e);
				return new IxvofenToken(IxvofenConfig.FAILE, "解析通道信息上传的结果失败，" + e.Message);
			}

			return result;
		}


		/// <summary>
		/// Same pattern again for plate information, using LicensePlateInfoTimeout; errors raised
		/// before the try still propagate.
		/// </summary>
		public IxvofenResponse UpLoadLicensePlateInfo(IxvofenLicenseplateInfoRequest licenseplateInfo)
		{
			IxvofenResponse result = new IxvofenResponse();
			string url = IxvofenConfig.UpUrl;
			JsonSerializerSettings setting = new JsonSerializerSettings();
			setting.NullValueHandling = NullValueHandling.Ignore;

			string reqDataStr = JsonConvert.SerializeObject(licenseplateInfo, Newtonsoft.Json.Formatting.Indented, setting);
			licenseplateInfo.Sign = SecurityUtil.MD5Encrypt32(string.Format("{0}{1}{2}", reqDataStr.Length, reqDataStr, IxvofenConfig.Key));
			string data = JsonConvert.SerializeObject(licenseplateInfo, Newtonsoft.Json.Formatting.Indented, setting);

			Logger.GetRoot().Info(string.Format("send -> LicensePlateInfo : \r\n[url,{0}]\r\n[data,{1}]", url, data));

			try
			{
				string response = IxvofenUtil.CreatePostHttpResponse(IxvofenConfig.Appid, url, data, IxvofenConfig.LicensePlateInfoTimeout);
				if (response != null)
				{
					Logger.GetRoot().Info("receive -> LicensePlateInfo :\r\n " + response);
					result = ObjectFactory.JsonDeserialize<IxvofenResponse>(response);
				}
			}
			catch (Exception e)
			{
				Logger.GetRoot().Error("LicensePlateInfo -> ERROR 解析车辆信息上传的结果失败！", e);
				return new IxvofenToken(IxvofenConfig.FAILE, "解析车辆信息上传的结果失败，" + e.Message);
			}

			return result;
		}

		/// <summary>
		/// Same pattern for entry and exit records, using VehicleRecordTimeout; a null reply gives
		/// the default empty response.
		/// </summary>
		public IxvofenResponse UpLoadRecord(IxvofenVehicleRecordRequest vehicleRecord)
		{
			IxvofenResponse result = new IxvofenResponse();
			string url = IxvofenConfig.UpUrl;
			JsonSerializerSettings setting = new JsonSerializerSettings();
			setting.NullValueHandling = NullValueHandling.Ignore;

			string reqDataStr = JsonConvert.SerializeObject(vehicleRecord, Newtonsoft.Json.Formatting.Indented, setting);
			vehicleRecord.Sign = SecurityUtil.MD5Encrypt32(string.Format("{0}{1}{2}", reqDataStr.Length, reqDataStr, IxvofenConfig.Key));
			string data = JsonConvert.SerializeObject(vehicleRecord, Newtonsoft.Json.Formatting.Indented, setting);

			Logger.GetRoot().Info(string.Format("send -> VehicleRecord : \r\n[url,{0}]\r\n[data,{1}]", url, data));

			try
			{
				string response = IxvofenUtil.CreatePostHttpResponse(IxvofenConfig.Appid, url, data, IxvofenConfig.VehicleRecordTimeout);
				if (response != null)
				{
					Logger.GetRoot().Info("receive -> VehicleRecord :\r\n " + response);
					result = ObjectFactory.JsonDeserialize<IxvofenResponse>(response);
				}
			}
			catch (Exception e)
			{
				Logger.GetRoot().Error("VehicleRecord -> ERROR 解析车辆出入场记录上传的结果失败！", e);
				return new IxvofenToken(IxvofenConfig.FAILE, "解析车辆出入场记录上传的结果失败，" + e.Message);
			}

			return result;
		}
	}
}
