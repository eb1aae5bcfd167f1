/*
 * Pushes parking entry and exit records to PYun and turns the reply into a ResResult. Each upload
 * serializes the model only for a debug log. It posts the model itself, with the names of its two
 * image fields, through PYunUtil, then hands the reply string to ParseHttpResponse. A transport
 * exception and a parse exception each end in ResResult(1, message). The parse step runs only when
 * the post produced no result.
 */
using System;
using Newtonsoft.Json;
using tordenia.os.Util;
using tordenia.os.Park.Area;

namespace tordenia.os.Custom.PYun
{
    public class PYunBusiness : PYunService
    {
        #region 停车场车辆入场
        /// <summary>
        /// 上传停车记录(入场记录)
        /// </summary>
        /// <param name="model">IN_PARKING_INFO</param>
        /// <returns></returns>
        public ResResult UploadParkIn(string secret,PYunResquest model)
        {
            ResResult res = null;
            string response = null;

            string url = PYunConfig.UploadParkInAddress;
            string reqData = ObjectFactory.JsonSerializeNoFormat(model);

            Logger.GetRoot().Debug(string.Format("上报停车场入场记录:{0}, \r\n{1}", url, reqData));

            try
            {
                // Unlike the exit upload, this call passes the entry image field names and the
                // entry timeout.
                response = PYunUtil.CreatePostHttpResponse(secret,url, model,new string[]{ "enter_image_file", "enter_plate_image_file" }, PYunConfig.UploadParkInTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上报停车场入场记录时出现错误", ex);
                res = new ResResult(1, ex.Message);
            }

            try
            {
                if (res == null)
                {
                    // A null reply is not treated as an exception here: ParseHttpResponse turns it
                    // into code 1 with a no-answer message.
                    res = ParseHttpResponse(response);
                    if (!res.Success)
                    {
                        Logger.GetRoot().Error(string.Format("上报停车场入场记录失败:{0}", res.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报停车场入场记录的结果", ex);
                res = new ResResult(1, ex.Message);
            }

            return res;
        }

        #endregion

        #region 停车场车辆出场
        /// <summary>
        /// 上传停车记录明细(出场记录)
        /// </summary>
        /// <param name="model">OUT_PARKING_INFO</param>
        /// <returns></returns>
        public ResResult UploadParkOut(string secret,PYunResquest model)
        {
            ResResult res = null;
            string response = null;

            string url = PYunConfig.UploadParkOutAddress;
            string reqData = ObjectFactory.JsonSerializeNoFormat(model);


            Logger.GetRoot().Debug(string.Format("上报停车场出场记录:{0}, \r\n{1}", url, reqData));
            try
            {
                // Same flow as the entry upload, differing only in the address, the leave image
                // field names and the exit timeout.
                response = PYunUtil.CreatePostHttpResponse(secret,url,model, new string[] { "leave_image_file", "leave_plate_image_file" },PYunConfig.UploadParkOutTimeout);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上报停车场出场记录时出现错误", ex);
                res = new ResResult(1, ex.Message);
            }

            try
            {
                if (res == null)
                {
                    res = ParseHttpResponse(response);
                    if (!res.Success)
                    {
                        Logger.GetRoot().Error(string.Format("上报停车场出场记录失败:{0}", res.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报停车场出场记录的结果", ex);
                res = new ResResult(1, ex.Message);
            }

            return res;
        }

        #endregion

        /// <summary>
        /// 解析响应结果
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        private ResResult ParseHttpResponse(string res)
        {
            ResResult ret = new ResResult();
            if (res != null)
            {
                Logger.GetRoot().Info("返回数据：\r\n" + res);
                var resData = ObjectFactory.JsonDeserialize<PYunResponse>(res);
                // Success is decided on the string code: 200, 1000 and 1001 count as accepted.
                // Anything else, including a missing code, is a failure.
                if (resData.ErrCode != null && (resData.ErrCode == "200" || resData.ErrCode== "1000" || resData.ErrCode == "1001"))
                {
                    ret.Success = true;
                }
                else
                {
                    // A missing or 0 code becomes 1, so a failed result never carries 0. A
                    // non-numeric code makes Int32.Parse throw, and the caller's second catch
                    // turns that into ResResult(1, message).
                    if (resData.ErrCode == null || resData.ErrCode == 0.ToString())
                    {
                        ret.ErrCode = 1;
                    }
                    else
                    {
                        ret.ErrCode = Int32.Parse(resData.ErrCode);
                    }

                    // With a hint present, the message becomes hint:message. For example, code
                    // 500, hint X and message Y give ErrCode 500 and ErrMsg X:Y.
                    if (!string.IsNullOrEmpty(resData.Hint))
                    {
                        ret.ErrMsg = string.Format("{0}:{1}", resData.Hint, resData.ErrMsg);
                    }
                    else
                    {
                        ret.ErrMsg = resData.ErrMsg;
                    }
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
