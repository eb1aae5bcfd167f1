/*
 * Pushes parking-lot events to a hub platform over HTTP and turns each reply into a ResResult.
 * Every public method follows the same two-stage pattern. It builds the URL from
 * HznpscConfig.Address, serializes the payload, logs it, and posts it through
 * HznpscUtil.CreatePostHttpResponse with the caller's sign and a timeout for that operation. If
 * the post throws, the result is code 1 with the exception message. Otherwise the raw reply goes
 * to ParseHttpResponse, and an exception while parsing also becomes code 1. Send and parse
 * failures come back as a ResResult instead of being thrown.
 */
using System;
using tordenia.os.Park.Area;
using tordenia.os.Util;

namespace tordenia.os.Custom.Hznpsc
{
    /// <summary>
    /// 枢纽平台业务类
    /// </summary>
    public class HznpscBusiness : HznpscService
    {
        /// <summary>
        /// 推送心跳信息
        /// </summary>
        /// <returns></returns>
        public ResResult PushHeartbeat(string sign)
        {
            // Res stays null only while nothing has failed. The second try block checks this to
            // decide whether there is a reply to parse.
            ResResult Res = null;
            string ResStr = null;
            string url = HttpHelper.CombinePath(HznpscConfig.Address, "/Market/Chean/parkHeartbeat");

            // The heartbeat posts an empty body, so only the URL, sign and timeout carry
            // information.
            string data = string.Empty;
            Logger.GetRoot().Info(string.Format("推送心跳信息:{0}, sign={1}", url, sign));
            try
            {
                ResStr = HznpscUtil.CreatePostHttpResponse(url, sign, data, HznpscConfig.PushHeartbeatTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("推送心跳信息时出现错误", ex);
                // Code 1 is this class's generic failure code, used for exceptions, parse errors
                // and a missing reply alike.
                Res = new ResResult(1, ex.Message);
            }
            try
            {
                // This is skipped when the post threw, so the transport error set above is
                // returned unchanged.
                if (Res == null)
                {
                    // ParseHttpResponse turns a null ResStr into code 1. Malformed JSON throws and
                    // lands in the catch below instead.
                    Res = ParseHttpResponse(ResStr);
                    if (!Res.Success)
                    {
                        Logger.GetRoot().Error(string.Format("推送心跳信息失败:{0}", Res.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析推送心跳信息的结果", ex);
                Res = new ResResult(1, ex.Message);
            }

            return Res;
        }


        /// <summary>
        /// 推送车辆入场前信息
        /// </summary>
        /// <returns></returns>
        public ResResult PushParkIn(string sign, HznpscCarRecord model)
        {
            ResResult Res = null;
            string ResStr = null;
            string url = HttpHelper.CombinePath(HznpscConfig.Address, "/Market/Chean/openGateReq");

            // The model is serialized as compact JSON, and the same text is written to the info
            // log in full.
            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info(string.Format("推送车辆入场前信息:{0}, sign={1}\r\n{2}", url, sign, data));
            try
            {
                ResStr = HznpscUtil.CreatePostHttpResponse(url, sign, data, HznpscConfig.PushParkInTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("推送车辆入场前信息时出现错误", ex);
                Res = new ResResult(1, ex.Message);
            }
            try
            {
                if (Res == null)
                {
                    Res = ParseHttpResponse(ResStr);
                    if (!Res.Success)
                    {
                        Logger.GetRoot().Error(string.Format("推送车辆入场前信息失败:{0}", Res.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析推送车辆入场前信息的结果", ex);
                Res = new ResResult(1, ex.Message);
            }

            return Res;
        }

        /// <summary>
        /// 推送车辆出场前信息
        /// </summary>
        /// <returns></returns>
        public ResResult PushParkOut(string sign, HznpscCarRecord model)
        {
            ResResult Res = null;
            string ResStr = null;
            // This posts to the same openGateReq endpoint as PushParkIn. Only the
            // PushParkOutTimeout setting and the log wording differ.
            string url = HttpHelper.CombinePath(HznpscConfig.Address, "/Market/Chean/openGateReq");

            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info(string.Format("推送车辆出场前信息:{0}, sign={1}\r\n{2}", url, sign, data));
            try
            {
                ResStr = HznpscUtil.CreatePostHttpResponse(url, sign, data, HznpscConfig.PushParkOutTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("推送车辆出场前信息时出现错误", ex);
                Res = new ResResult(1, ex.Message);
            }
            try
            {
                if (Res == null)
                {
                    Res = ParseHttpResponse(ResStr);
                    if (!Res.Success)
                    {
                        Logger.GetRoot().Error(string.Format("推送车辆出场前信息失败:{0}", Res.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析推送车辆出场前信息的结果", ex);
                Res = new ResResult(1, ex.Message);
            }

            return Res;
        }


        /// <summary>
        /// 推送车辆进出场图片信息
        /// </summary>
        /// <returns></returns>
        public ResResult PushParkInOutImage(string sign, HznpscParkInOutImage model)
        {
            ResResult Res = null;
            string ResStr = null;
            // Images go to their own uploadCarPic endpoint with a separate
            // PushParkInOutImageTimeout.
            string url = HttpHelper.CombinePath(HznpscConfig.Address, "/Market/Chean/uploadCarPic");

            string data = ObjectFactory.JsonSerializeNoFormat(model);
            Logger.GetRoot().Info(string.Format("推送车辆进出场图片信息:{0}, sign={1}\r\n{2}", url, sign, data));
            try
            {
                ResStr = HznpscUtil.CreatePostHttpResponse(url, sign, data, HznpscConfig.PushParkInOutImageTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("推送车辆进出场图片信息时出现错误", ex);
                Res = new ResResult(1, ex.Message);
            }
            try
            {
                if (Res == null)
                {
                    Res = ParseHttpResponse(ResStr);
                    if (!Res.Success)
                    {
                        Logger.GetRoot().Error(string.Format("推送车辆进出场图片信息失败:{0}", Res.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析推送车辆进出场图片信息的结果", ex);
                Res = new ResResult(1, ex.Message);
            }

            return Res;
        }

        /// <summary>
        /// 解析应答数据
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        private ResResult ParseHttpResponse(string res)
        {
            // Maps the platform's reply onto a new ResResult. ErrCode 200 means success; any other
            // code is copied along with its message. A null reply yields code 1 with a no-response
            // message. Deserialization errors are not caught here; they propagate to the caller's
            // second try block.
            ResResult ret = new ResResult();
            if (res != null)
            {
                Logger.GetRoot().Info("返回数据：\r\n" + res);
                HznpscResponse r = ObjectFactory.JsonDeserialize<HznpscResponse>(res);
                if (r.ErrCode == 200)
                {
                    ret.Success = true;
                }
                else
                {
                    // A reply code of 0 is reported as 1, so a failure never carries 0. For
                    // example, ErrCode 0 gives 1, while ErrCode 404 stays 404.
                    ret.ErrCode = (r.ErrCode == 0) ? 1 : r.ErrCode;
                    ret.ErrMsg = r.ErrMsg;
                }
            }
            else
            {
                ret.ErrCode = 1;
                ret.ErrMsg = "服务器未应答";
            }
            return ret;
        }

    }
}
