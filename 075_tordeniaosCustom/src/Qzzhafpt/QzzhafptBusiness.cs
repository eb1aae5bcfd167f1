/*
 * Posts capture-device and capture-record data over HTTP and turns each reply into a ResResult.
 * Both public methods follow the same path. They build the URL from QzzhafptConfig.Address, log
 * the JSON body, post through QzzhafptUtil with their own timeout, then pass the raw reply to
 * ParseHttpResponse. Failures at the send or parse stage are logged and returned as ErrCode 1 with
 * the exception message instead of being thrown, so callers check the result rather than catching.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.Qzzhafpt
{
    /// <summary>
    /// 泉州综合安防平台业务处理类
    /// </summary>
    public class QzzhafptBusiness : QzzhafptService
    {
        /// <summary>
        /// 新增车辆抓拍机
        /// </summary>
        /// <param name="appid">appid</param>
        /// <param name="secret">secret</param>
        /// <param name="model">新增车辆抓拍机数据模型</param>
        /// <returns>处理结果</returns>
        public ResResult AddCarDevice(string appid, string secret, QzzhafptCarDeviceInfo model)
        {
            ResResult result = null;
            string res = null;

            string url = HttpHelper.CombinePath(QzzhafptConfig.Address, "/sender/addCarDevice");
            // Serialized only for the log line; CreatePostHttpResponse receives the model object
            // itself.
            string json = ObjectFactory.JsonSerializeNoFormat<QzzhafptCarDeviceInfo>(model);
            Logger.GetRoot().Info(string.Format("新增车辆抓拍机:{0}, appid={1}\r\n{2}", url, appid, json));

            try
            {
                res = QzzhafptUtil.CreatePostHttpResponse(appid, secret, url, model, QzzhafptConfig.AddCarDeviceTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("新增车辆抓拍机时出现错误", ex);
                // A non-null result here marks the send as failed and makes the parse block below
                // skip.
                result = new ResResult(1, ex.Message);
            }

            try
            {
                // Null means the post did not throw; res may still be null, which
                // ParseHttpResponse reports as no server answer.
                if (result == null)
                {
                    result = ParseHttpResponse(res);
                    if (!result.Success)
                    {
                        Logger.GetRoot().Error(string.Format("新增车辆抓拍机失败:{0}", result.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while parsing the reply is reported as ErrCode 1 with its message.
                Logger.GetRoot().Error("无法解析新增车辆抓拍机的结果", ex);
                result = new ResResult(1, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// 新增车辆抓拍记录
        /// 无牌车不发此请求
        /// </summary>
        /// <param name="appid">appid</param>
        /// <param name="secret">secret</param>
        /// <param name="model">新增车辆抓拍记录数据模型</param>
        /// <returns>处理结果</returns>
        public ResResult AddCarLog(string appid,string secret, QzzhafptCarRecord model)
        {
            ResResult result = null;
            string res = null;

            // Same flow as AddCarDevice, but using the addcarlog path and AddCarLogTimeout.
            string url = HttpHelper.CombinePath(QzzhafptConfig.Address, "/sender/addcarlog");
            string json = ObjectFactory.JsonSerializeNoFormat<QzzhafptCarRecord>(model);
            Logger.GetRoot().Info(string.Format("新增车辆抓拍记录:{0}, appid={1}\r\n{2}", url, appid, json));

            try
            {
                res = QzzhafptUtil.CreatePostHttpResponse(appid, secret, url, model, QzzhafptConfig.AddCarLogTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("新增车辆抓拍记录时出现错误", ex);
                result = new ResResult(1, ex.Message);
            }

            try
            {
                if (result == null)
                {
                    result = ParseHttpResponse(res);
                    if (!result.Success)
                    {
                        Logger.GetRoot().Error(string.Format("新增车辆抓拍记录失败:{0}", result.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析新增车辆抓拍记录的结果", ex);
                result = new ResResult(1, ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Maps the raw reply to a ResResult. A null reply gives ErrCode 1 with a no-answer
        /// message. A body whose ErrCode is 0 sets Success, and any other code is copied through
        /// together with its message.
        /// </summary>
        private ResResult ParseHttpResponse(string res)
        {
            ResResult result = new ResResult();
            if (res != null)
            {
                Logger.GetRoot().Info("返回数据：\r\n" + res);
                QzzhafptResponse closeResponse = ObjectFactory.JsonDeserialize<QzzhafptResponse>(res);
                // If deserialization yields null, reading ErrCode throws, and the caller's catch
                // turns that into ErrCode 1.
                if (closeResponse.ErrCode == 0)
                {
                    result.Success = true;
                }
                else
                {
                    result.ErrCode = closeResponse.ErrCode;
                    result.ErrMsg = closeResponse.ErrMsg;
                }
            }
            else
            {
                result.ErrCode = 1;
                result.ErrMsg = "服务器未应答";
            }
            return result;
        }
    }
}
