/*
 * Registers an area's ad settings with the remote ad service. It builds a JSON request from the
 * model, signs it with the model's Secret, posts it, and reads back the service's park id. The
 * first try block builds and sends the request and turns any exception into an error result. The
 * second block parses the response only when no error result exists yet. On success the park id is
 * returned in ResResult.ErrMsg, with Success set to true.
 */
using System;
using System.ServiceModel;
using tordenia.os.CATone.Area;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace tordenia.os.CATone.Ralvifen
{
	[ServiceContract]
	public interface RalvifenService
	{
		[OperationContract]
		ResResult InitParkInfo(RalvifenAdConfigModel ralvifenAdConfig);
	}

	public class RalvifenBusiness : RalvifenService
	{
		public virtual ResResult InitParkInfo(RalvifenAdConfigModel ralvifenAdConfig)
		{
			// A null model returns error code 1 and sends nothing.
			if (ralvifenAdConfig == null) { return new ResResult(1, "车场信息为空"); }
			ResResult result = null;
			HttpWebResponse resp = null;
			try
			{
				JObject jobj = new JObject();
				jobj["appid"] = ralvifenAdConfig.AppID;
				jobj["parkName"] = ralvifenAdConfig.ParkName;
				jobj["cityId"] = ralvifenAdConfig.CityID;
				StringBuilder adPosIds = new StringBuilder();
				// adPosIds joins "3" for license plate and "4" for pay with '#'. Both flags give
				// "3#4", and neither gives an empty string.
				if (ralvifenAdConfig.EnableInLicensePlate) { adPosIds.Append("3"); }
				if (ralvifenAdConfig.EnableInPay) { if (adPosIds.Length > 0) { adPosIds.Append("#"); } adPosIds.Append("4"); }
				jobj["adPosIds"] = adPosIds.ToString();
				StringBuilder medium = new StringBuilder();
				// medium joins codes 1 to 4 with commas, one per enabled play flag; for example,
				// PlayInMp plus PlayInApp gives "1,3".
				if (ralvifenAdConfig.PlayInMp) { medium.Append("1"); }
				if (ralvifenAdConfig.PlayInMini) { if (medium.Length > 0) { medium.Append(","); } medium.Append("2"); }
				if (ralvifenAdConfig.PlayInApp) { if (medium.Length > 0) { medium.Append(","); } medium.Append("3"); }
				if (ralvifenAdConfig.PlayInFuwu) { if (medium.Length > 0) { medium.Append(","); } medium.Append("4"); }
				jobj["medium"] = medium.ToString();
				byte[] nonceBytes = new byte[4];
				using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) { rng.GetBytes(nonceBytes); }
				// The random 32-bit value modulo 99999 gives a decimal string between 0 and 99998.
				jobj["conceStr"] = (BitConverter.ToUInt32(nonceBytes, 0) % 99999).ToString();
				// The signature is added last so that it is computed over every other field. Sign
				// throws when Secret is empty, and the general catch below turns that into error
				// code 1.
				jobj["sign"] = RalvifenUtil.Sign(jobj, ralvifenAdConfig.Secret);

				string reqJson = jobj.ToString(Formatting.None);
				string url = HttpHelper.CombinePath(RalvifenUtil.InterfaceAddress, "/ab/v2/init/parkInfo");
				Logger.GetRoot().Info(string.Format("正在初始化安泊广告车场信息:{0}\r\n{1}", url, reqJson));
				resp = HttpHelper.CreatePostHttpResponseJson(url, reqJson, RalvifenUtil.InitParkInfoTimeout, null, null, null);
			}
			catch (WebException we)
			{
				Logger.GetRoot().Error("初始化安泊广告车场信息时出现错误", we);
				result = new ResResult(1, we.Message);
			}
			catch (Exception e)
			{
				Logger.GetRoot().Error("初始化安泊广告车场信息时出现错误", e);
				result = new ResResult(1, e.Message);
			}
			try
			{
				// result is still null only when the send step threw nothing.
				if (result == null)
				{
					result = new ResResult();
					if (resp != null)
					{
						string xml = HttpHelper.GetResponseString(resp);
						Logger.GetRoot().Info("返回数据：\r\n" + xml);
						JObject jobj = JObject.Parse(xml);
						// Success requires errorCode to read exactly "0". If data or parkId is
						// missing, the indexer access throws, and the outer catch reports the
						// exception message.
						if (jobj != null && jobj["errorCode"] != null && jobj["errorCode"].ToString() == "0")
						{
							result.Success = true;
							result.ErrMsg = jobj["data"]["parkId"].ToString();
						}
						else
						{
							result.ErrCode = 1;
							// The service's message is appended when the response has one;
							// otherwise the suffix is empty.
							result.ErrMsg = string.Format("初始化安泊广告失败：{0}", jobj == null || jobj["message"] == null ? "" : jobj["message"].ToString());
							Logger.GetRoot().Error(result.ErrMsg);
						}
					}
					else
					{
						result.ErrCode = 1;
						result.ErrMsg = "服务器未应答，初始化安泊广告失败";
						Logger.GetRoot().Error(result.ErrMsg);
					}
				}
			}
			catch (Exception e)
			{
				// This also catches a response body that is not valid JSON.
				Logger.GetRoot().Error("无法解析初始化安泊广告车场信息的结果", e);
				result = new ResResult(1, e.Message);
			}
			return result;
		}
	}
}
