/*
 * Looks up a member by plate number on a configured service. Each lookup first fetches a fresh
 * token, then posts a query URL built from config values. Failures are folded into a WSResult with
 * Code -1, so the caller always gets a JSON string, never an exception.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;

namespace tordenia.os.Custom.TordeLio
{
    public class PlateBusiness:PlateService
    {
        /// <summary>
        /// 挂车和非挂车不需要过滤使用
        /// 检测车牌状态
        /// </summary>
        /// <param name="plateNo">车牌号码</param>
        /// <returns></returns>
        /// <remarks>2016-10-10 20:38:22</remarks>
        public string GetDetailByplateNo(string plateNo)
        {
            WSResult wsResult = new WSResult();
            try
            {
                // All four settings are read on every call, so config changes take effect without
                // a restart.
                string address = Config.Get("tordeliolong.aip.address");
                string version = Config.Get("tordeliolong.aip.version");
                // A new token is requested for every lookup; nothing is cached.
                string accessToken = GetToken();
                string tenantId = Config.Get("tordeliolong.aip.tenantId");
                PlateModel plateModel = new PlateModel();
                plateModel.PlateNo = plateNo;
                // The plate is sent as a serialized PlateModel object in the query string, not as
                // a bare value.
                string data = JsonConvert.SerializeObject(plateModel);
                StringBuilder sb = new StringBuilder();
                sb.Append(address);
                sb.Append("/member/getDetailByplateNo");
                sb.Append("?");
                sb.Append("version=" + version);
                sb.Append("&accessToken=" + accessToken);
                sb.Append("&tenantId=" + tenantId);
                sb.Append("&data= " + data);
                // Everything goes in the URL; the call takes no request body.
                string result = tordenia.os.Util.CaCenter.PostHttpResponse.PostHttpResponseJson(sb.ToString());
                if (!string.IsNullOrWhiteSpace(result))
                {

                    // A non-empty reply is taken as the result, whatever code the service put in
                    // it.
                    wsResult = JsonConvert.DeserializeObject<WSResult>(result);
                }
                else
                {
                    wsResult.Code = -1;
                    wsResult.Msg = "获取会员信息失败";
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取会员信息时出现错误。", ex);
                // The exception message becomes Msg, so the caller gets the error text with Code
                // -1.
                wsResult.Code = -1;
                wsResult.Msg = ex.Message;
            }
            var returnResult = JsonConvert.SerializeObject(wsResult);
            return returnResult;
        }

        /// <summary>
        /// Returns an empty string on any failure, and GetDetailByplateNo still puts that empty
        /// value in its query string.
        /// </summary>
        private string GetToken()
        {
            string result = "";
            try
            {
                string address = Config.Get("tordeliolong.aip.address");
                string grant_type = Config.Get("tordeliolong.aip.grant_type");
                string appid = Config.Get("tordeliolong.aip.appid");
                string secret = Config.Get("tordeliolong.aip.secret");
                StringBuilder sb = new StringBuilder();
                sb.Append(address);
                sb.Append("/token");
                sb.Append("?");
                sb.Append("grant_type=" + grant_type);
                sb.Append("&appid=" + appid);
                sb.Append("&secret=" + secret);
                string r = tordenia.os.Util.CaCenter.PostHttpResponse.PostHttpResponseJson(sb.ToString());
                if (!string.IsNullOrWhiteSpace(r))
                {
                    TokenModel tokenResult = JsonConvert.DeserializeObject<TokenModel>(r);
                    // A non-empty Msg is thrown only to reach the catch below, which logs it and
                    // leaves the result empty.
                    if (!string.IsNullOrEmpty(tokenResult.Msg))
                    {
                        throw new Exception(tokenResult.Msg);
                    }
                    result = tokenResult.AccessToken;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取会员信息Token时出现错误。", ex);
            }
            return result;
        }

    }
}
