/*
 * Posts visitor access records and visitor-check callbacks to the configured upload service. Both
 * public methods build a URL from PrilafenConfig.PrilafenUploadUrl and pass it to GetResultOBJ.
 * That helper serializes the argument to JSON, posts it, logs what it sends and receives, and
 * turns the reply into a response object. Failures come back as IsSuccess false with an ErrorMsg
 * instead of as exceptions.
 */
using tordenia.os.Util;
using System;
using System.Diagnostics;

namespace tordenia.os.Custom.Prilafen
{
    /// <summary>
    /// 对外接口
    /// </summary>
    public class PrilafenBusiness : PrilafenService
    {

        /// <summary>
        /// 记录进出事件
        /// </summary>
        /// <returns></returns>
        public VRecordResponse UploadVRecord(VInOutRecord vRecord)
        {
            string url = string.Format("{0}/Door/Cbk", PrilafenConfig.PrilafenUploadUrl);
            VRecordResponse result = GetResultOBJ<VRecordResponse, VInOutRecord>(vRecord, url);
            return result;
        }

        /// <summary>
        /// 服务器检查访客是否存在
        /// </summary>
        /// <param name="vCallBack"></param>
        /// <returns></returns>
        public VRecordResponse ServiceCallBack(VServiceCallBack vCallBack)
        {
            string url = string.Format("{0}/SmartAccess/ServiceCallBack", PrilafenConfig.PrilafenUploadUrl);
            VRecordResponse result = GetResultOBJ<VRecordResponse, VServiceCallBack>(vCallBack, url);
            return result;
        }






        /// <summary>
        /// web接口返回信息
        /// </summary>
        private T GetResultOBJ<T,V>(V parm,string url)where T:VRecordResponse,new()
        {
            T vresult = new T();
            try
            {
                // A null argument is posted as an empty body.
                string jsonParm = "";
                if (parm != null)
                {
                     jsonParm = ObjectFactory.JsonSerialize(parm);
                }
                // Frame 1 is the calling method, such as UploadVRecord, which labels both log
                // lines.
                string method = new StackTrace(true).GetFrame(1).GetMethod().Name;
                Logger.GetRoot().Info("send ->" + method + " : " + jsonParm ?? "null");
                var httpResponsed = HttpHelper.CreatePostHttpResponse(url, jsonParm, 5000, "application/json");
                // Any exception from sending or reading ends up in the catch below.
                var verifyText = HttpHelper.GetResponseString(httpResponsed);
                Logger.GetRoot().Info("recieve -> " + method + " : " + verifyText);
                if (!string.IsNullOrWhiteSpace(verifyText))
                {
                    // A body that parses is returned as the service built it, so IsSuccess comes
                    // from the JSON.
                    vresult = ObjectFactory.JsonDeserialize<T>(verifyText);
                }
                else
                {
                    // An empty or whitespace reply is reported as a failure on the default T.
                    vresult.IsSuccess = false;
                    vresult.ErrorMsg = string.Format("请求结果为空。");
                }
                
            }
            catch (Exception exps)
            {
                // If deserialization throws, vresult is still the default T, so these flags go
                // onto that object.
                vresult.IsSuccess = false;
                vresult.ErrorMsg = string.Format("获取结果发生异常->{0}", exps);
            }
            return vresult ?? new T();
        }
    }
}
