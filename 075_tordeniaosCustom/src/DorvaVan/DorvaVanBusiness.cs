/*
 * Wraps the DorvaVan HTTP API. Login posts credentials and stores the returned access token in
 * static fields, and the four upload methods send park, space and record data with that token as a
 * bearer header. Every upload follows the same path: it refuses to send without a token,
 * serializes the request to JSON, logs it, sends it through DorvaVanUtil, then reads and
 * deserializes the reply. The token is static and shared by all instances, so Login must succeed
 * before any upload is useful, and a later Login replaces the token for every caller. Send and
 * parse failures are logged and returned as a result with success set to false.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.DorvaVan
{
    /// <summary>
    /// Each public method returns a response object. Errors from the network call, or from reading
    /// and parsing the reply, become success=false instead of being rethrown.
    /// </summary>
    public class DorvaVanBusiness : DorvaVanService
    {
        /// <summary>
        /// token
        /// </summary>
        private static string token = "";
        /// <summary>
        /// passkey
        /// </summary>
        private static string passkey = "";

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="loginInfo">登录信息</param>
        /// <returns></returns>
        public BaseResponse Login(DorvaVanLoginReq loginInfo)
        {
            // b_o doubles as a failure flag. It stays null only when the request succeeded, and
            // the parsing block below runs only in that case.
            BaseResponse b_o = null;
            System.Net.HttpWebResponse response = null;
            string url = DorvaVanConfig.LoginAddr;
            // Unlike the upload methods, Login logs only the url and not the serialized body.
            string data = ObjectFactory.JsonSerializeWithFormat(loginInfo);
            Logger.GetRoot().Info(string.Format("send -> Authenticate : \r\n[url,{0}]", url));
            try
            {
                // Login uses a 5000 ms timeout, not the 3000 ms that DorvaVanUtil applies to the
                // upload calls.
                response = HttpHelper.CreatePostHttpResponse(url, data, 5000, "application/json", null, null, null, null);
            }
            catch (System.Net.WebException webex)
            {
                Logger.GetRoot().Error("服务器无法登录:", webex);
                b_o = new BaseResponse { success = false };
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("服务器无法登录:", ex);
                b_o = new BaseResponse { success = false };
            }

            try
            {
                if (b_o == null)
                {
                    string recText = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("receive -> Authenticate");
                    b_o = ObjectFactory.JsonDeserialize<BaseResponse>(recText);
                    // If the reply has no result object, this line throws and the catch below
                    // returns a failure, while token and passkey keep whatever the previous Login
                    // stored. A null accessToken is stored as is, and it then blocks every upload.
                    token = b_o.result.accessToken;
                    passkey = b_o.result.encryptedAccessToken;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("Authenticate -> ERROR 解析登录信息的结果失败！", ex);
                // This replaces a reply that was already parsed, so the caller gets success=false
                // rather than the server's own fields.
                b_o = new BaseResponse { success = false };
            }
            return b_o;
        }
        /// <summary>
        /// 上传停车场信息
        /// </summary>
        /// <param name="parkInfo">停车场信息</param>
        /// <returns></returns>
        public DorvaVanResult UpLoadParkInfo(DorvaVanParkInfoReq parkInfo)
        {
            DorvaVanResult result_o = null;
            System.Net.HttpWebResponse response = null;
            string url = DorvaVanConfig.ParkinfoAddr;
            // The token check comes before serialization, so without a token nothing is sent and
            // nothing is logged apart from this error.
            if (string.IsNullOrWhiteSpace(token))
            {
                Logger.GetRoot().Error("PostDataProvider -> ERROR token为空！");
                result_o = new DorvaVanResult { success = false };
                return result_o;
            }
            string data = ObjectFactory.JsonSerializeWithFormat(parkInfo);
            Logger.GetRoot().Info(string.Format("send -> PostDataProvider : \r\n[url,{0}]\r\n[data,{1}]", url, data));
            try
            {
                // DorvaVanUtil uses HttpWebRequest.GetResponse, which throws WebException for
                // error status codes such as 401 or 500. Those replies land in the catch below,
                // and their body is never read or deserialized.
                response = DorvaVanUtil.HttpPost(url, data, token);
            }
            catch (System.Net.WebException webex)
            {
                Logger.GetRoot().Error("服务器无法上报停车场信息", webex);
                result_o = new DorvaVanResult { success = false };
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("服务器无法上报停车场信息", ex);
                result_o = new DorvaVanResult { success = false };
            }

            try
            {
                // result_o is still null here only when the POST returned a response. The
                // deserialized reply carries the server's own success flag, so a returned object
                // does not by itself prove success.
                if (result_o == null)
                {
                    string recText = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("receive -> PostDataProvider :\r\n " + recText);
                    result_o = ObjectFactory.JsonDeserialize<DorvaVanResult>(recText);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("PostDataProvider -> ERROR 解析上报停车场信息的结果失败！", ex);
                result_o = new DorvaVanResult { success = false };
            }
            return result_o;
        }
        /// <summary>
        /// 修改停车场信息
        /// </summary>
        /// <param name="parkInfo">停车场信息</param>
        /// <returns></returns>
        public DorvaVanResult ModifyParkInfo(DorvaVanParkInfoReq parkInfo)
        {
            DorvaVanResult result_o = null;
            System.Net.HttpWebResponse response = null;
            string url = DorvaVanConfig.ModifyParkAddr;
            if (string.IsNullOrWhiteSpace(token))
            {
                Logger.GetRoot().Error("PostDataProvider -> ERROR token为空！");
                result_o = new DorvaVanResult { success = false };
                return result_o;
            }
            string data = ObjectFactory.JsonSerializeWithFormat(parkInfo);
            Logger.GetRoot().Info(string.Format("send -> PostDataProvider : \r\n[url,{0}]\r\n[data,{1}]", url, data));
            try
            {
                // Uses the same payload type as UpLoadParkInfo but is sent with PUT to
                // ModifyParkAddr. The log tag PostDataProvider is also shared, so the logged url
                // is what tells the two calls apart.
                response = DorvaVanUtil.HttpPut(url, data, token);
            }
            catch (System.Net.WebException webex)
            {
                Logger.GetRoot().Error("服务器无法修改停车场信息", webex);
                result_o = new DorvaVanResult { success = false };
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("服务器无法修改停车场信息", ex);
                result_o = new DorvaVanResult { success = false };
            }

            try
            {
                // As in the other methods, an exception while reading or parsing, for example from
                // a non-JSON body, is caught below and becomes success=false.
                if (result_o == null)
                {
                    string recText = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("receive -> PostDataProvider :\r\n " + recText);
                    result_o = ObjectFactory.JsonDeserialize<DorvaVanResult>(recText);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("PostDataProvider -> ERROR 解析修改停车场信息的结果失败！", ex);
                result_o = new DorvaVanResult { success = false };
            }
            return result_o;
        }
        /// <summary>
        /// 上传车位信息
        /// </summary>
        /// <param name="spaceInfo">车位信息</param>
        /// <returns></returns>
        public DorvaVanResult UpLoadSpaceInfo(DorvaVanSpaceReq spaceInfo)
        {
            DorvaVanResult result_o = null;
            System.Net.HttpWebResponse response = null;
            // Space data goes to SpaceAddr through the same POST helper and bearer token as the
            // park upload.
            string url = DorvaVanConfig.SpaceAddr;
            if (string.IsNullOrWhiteSpace(token))
            {
                Logger.GetRoot().Error("PostDataRecordSpace -> ERROR token为空！");
                result_o = new DorvaVanResult { success = false };
                return result_o;
            }
            string data = ObjectFactory.JsonSerializeWithFormat(spaceInfo);
            Logger.GetRoot().Info(string.Format("send -> PostDataRecordSpace : \r\n[url,{0}]\r\n[data,{1}]", url, data));
            try
            {
                response = DorvaVanUtil.HttpPost(url, data, token);
            }
            catch (System.Net.WebException webex)
            {
                Logger.GetRoot().Error("服务器无法上报车位信息", webex);
                result_o = new DorvaVanResult { success = false };
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("服务器无法上报车位信息", ex);
                result_o = new DorvaVanResult { success = false };
            }

            try
            {
                if (result_o == null)
                {
                    string recText = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("receive -> PostDataRecordSpace :\r\n " + recText);
                    result_o = ObjectFactory.JsonDeserialize<DorvaVanResult>(recText);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("PostDataRecordSpace -> ERROR 解析上报停车场信息的结果失败！", ex);
                result_o = new DorvaVanResult { success = false };
            }
            return result_o;
        }
        /// <summary>
        /// 上传记录信息
        /// </summary>
        /// <param name="record"></param>
        /// <returns></returns>
        public DorvaVanResult UpLoadRecord(DorvavanRecordReq record)
        {
            DorvaVanResult result_o = null;
            System.Net.HttpWebResponse response = null;
            // Records go to RecordAddr. The error texts in the catch blocks below match those of
            // the space and park uploads, so the tag PostDataRecord and the url identify this call
            // in the logs.
            string url = DorvaVanConfig.RecordAddr;
            if (string.IsNullOrWhiteSpace(token))
            {
                Logger.GetRoot().Error("PostDataRecord -> ERROR token为空！");
                result_o = new DorvaVanResult { success = false };
                return result_o;
            }
            string data = ObjectFactory.JsonSerializeWithFormat(record);
            Logger.GetRoot().Info(string.Format("send -> PostDataRecord : \r\n[url,{0}]\r\n[data,{1}]", url, data));
            try
            {
                response = DorvaVanUtil.HttpPost(url, data, token);
            }
            catch (System.Net.WebException webex)
            {
                Logger.GetRoot().Error("服务器无法上报车位信息", webex);
                result_o = new DorvaVanResult { success = false };
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("服务器无法上报车位信息", ex);
                result_o = new DorvaVanResult { success = false };
            }

            try
            {
                if (result_o == null)
                {
                    string recText = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("receive -> PostDataRecord :\r\n " + recText);
                    // The reply is deserialized as DorvaVanResult, the same type the park and
                    // space uploads return.
                    result_o = ObjectFactory.JsonDeserialize<DorvaVanResult>(recText);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("PostDataRecord -> ERROR 解析上报停车场信息的结果失败！", ex);
                result_o = new DorvaVanResult { success = false };
            }
            return result_o;
        }
    }
}
