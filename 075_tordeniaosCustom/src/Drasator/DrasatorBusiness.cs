/*
 * Pushes one parking entry or exit record to a remote endpoint. The record is serialized to JSON
 * without its image, encrypted with the caller's key and posted together with the raw image. The
 * reply is mapped to a ResResult. UploadParkInOut returns a result on every path instead of
 * throwing for transport or parse failures. ParseHttpResponse maps a different reply shape, keyed
 * on a "code" field, into a ResResult.
 */
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;

namespace tordenia.os.Custom.Drasator
{
    /// <summary>
    /// 白云公安业务
    /// </summary>
    public class DrasatorBusiness : DrasatorService
    {
        /// <summary>
        /// 停车场出入口数据实时推送
        /// </summary>
        /// <param name="appid">APPID</param>
        /// <param name="key">密钥</param>
        /// <param name="model">要推送的数据模型</param>
        public ResResult UploadParkInOut(string appid, string key, DrasatorCarIORecord model)
        {
            // The image is detached before serialization so it stays out of the encrypted payload,
            // and it is put back right after so the caller's model keeps it.
            string image = model.Image;
            model.Image = null;

            //返回结果
            ResResult result = null;

            //得到响应结果
            string res = null;
            //post路径
            string urlPath = HttpHelper.CombinePath(DrasatorConfig.Address, "APPID/" + appid);
            string postStr = ObjectFactory.JsonSerializeNoFormat(model);
            model.Image = image;
            Logger.GetRoot().Info(string.Format("发送数据:{0}\r\n{1}", urlPath, postStr));
            string str = DrasatorUtil.Encrypt(key, postStr);
            Logger.GetRoot().Info(string.Format("加密后的发送数据:{0}", str));

            // The body carries the encrypted record under "data" and the unencrypted image under
            // "img".
            JObject j = new JObject();
            j["data"] = str;
            j["img"] = image;
            postStr = j.ToString(Newtonsoft.Json.Formatting.None);
            try
            {
                res = DrasatorUtil.CreatePostHttpResponse(urlPath, postStr, DrasatorConfig.UploadParkInOutTimeout);
                // A null or empty reply returns code 800 at once and skips the parse block below.
                if (string.IsNullOrEmpty(res))
                {
                    return new ResResult(800, "服务器无应答");
                }
            }
            catch (CAException ex)
            {
                Logger.GetRoot().Error("停车场数据推送时出现错误：" + ex.Message);

                // Setting result here makes the parse block below skip its work, so the transport
                // error is what gets returned.
                result = ex.ToResResult();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车场数据推送时出现错误：", ex);

                //构造返回的状态
                result = new ResResult(1, ex.Message);
            }

            try
            {
                if (result == null)
                {
                    Logger.GetRoot().Info("返回数据：\r\n" + res);

                    DrasatorResponse r = ObjectFactory.JsonDeserialize<DrasatorResponse>(res);

                    //判断是否推送成功
                    if (r.ErrCode == 1000)
                    {
                        // Only ErrCode 1000 counts as success and becomes code 0; any other value
                        // returns code 1 with the remote message.
                        result = new ResResult(0, "推送成功");
                    }
                    else
                    {
                        Logger.GetRoot().Error("停车场数据推送失败：" + r.ErrMsg);

                        result = new ResResult(1, r.ErrMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // A reply that fails to deserialize also yields code 1, with the exception text as
                // the message.
                Logger.GetRoot().Error("解析停车场数据推送的结果时出现错误：", ex);

                //构造返回的状态
                result = new ResResult(1, ex.Message);
            }

            return result;
        }

        private ResResult ParseHttpResponse(string res)
        {
            ResResult comRes = new ResResult();
            if (res != null)
            {
                Logger.GetRoot().Info("返回数据：\r\n" + res);

                // JObject.Parse is outside any try here, so text that is not a JSON object throws
                // to the caller of this method.
                JObject json = JObject.Parse(res);
                // The code is compared as text, so both a numeric 200 and a string "200" count as
                // success.
                if (json != null && json["code"] != null && json["code"].ToString() == "200")
                {
                    comRes.Success = true;
                }
                else if (json != null && json["message"] != null)
                {
                    comRes.ErrCode = 1;
                    comRes.ErrMsg = string.Format("推送失败：{0}", json["message"].ToString());
                    Logger.GetRoot().Warn(comRes.ErrMsg);
                }
                else
                {
                    comRes.ErrCode = 1;
                    comRes.ErrMsg = string.Format("推送失败，原因未知");
                    Logger.GetRoot().Error(comRes.ErrMsg);
                }
            }
            else
            {
                comRes.ErrCode = 1;
                comRes.ErrMsg = "服务器未应答，推送失败";

                Logger.GetRoot().Error(comRes.ErrMsg);
            }
            return comRes;
        }
    }
}
