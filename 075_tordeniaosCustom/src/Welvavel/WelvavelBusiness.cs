/*
 * Pushes three kinds of messages to the car-owner platform by HTTP POST: in/out records,
 * parking-lot status and QR-scan notices. All three methods follow the same two-phase flow. They
 * build a JObject, log it, and post its compact JSON text with a per-call timeout from
 * WelvavelConfig. They then read the reply only if the send did not fail. A send exception or
 * reply-parsing exception is logged and returned as ResResult(1, message) instead of being thrown.
 * A reply counts as success only when its "code" field is textually "0".
 */
using System;
using System.Linq;
using tordenia.os.Util;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.Welvavel
{
    /// <summary>
    /// 对接业务
    /// </summary>
    public class WelvavelBusiness : WelvavelService
    {
        ///<summary>
        ///上传车辆出入场记录到车主平台。
        ///</summary>
        ///<param name="licensePlate">车牌号。长度【2-15】</param>
        ///<param name="picture">车牌图片URL地址。长度【0-200】</param>
        ///<param name="type">进出类型。0-驶出，1-驶入</param>
        ///<param name="time">进出时间。C#中使用DateTime类型</param>
        public ResResult UploadParkInOut(string licensePlate, string picture, DateTime time, int type)
        {
            // A null result is the signal that the send phase raised no exception, and the second
            // phase runs only in that case.
            ResResult result = null;
            HttpWebResponse response = null;
            var addr = Config.Get("welvavel.upload.parkInOut.address");

            var reqObj = new JObject();

            reqObj["car_plate"] = licensePlate;
            reqObj["picture"] = picture;
            // The in/out type is sent as is under "position": 0 for leaving, 1 for entering, as
            // documented above.
            reqObj["position"] = type;
            // The time is sent as a millisecond timestamp from DateUtil, not as formatted text.
            reqObj["timestamp"] = DateUtil.GetTimestampMs(time);

            // The full request body is logged before sending, so it appears in the log even when
            // the send fails.
            Logger.GetRoot().Info(string.Format("推送进出记录:{0}\r\n{1}", addr, reqObj.ToString(Formatting.None, null)));

            try
            {
                // The body is the compact JSON string, posted with a form-urlencoded content type.
                // The timeout comes from WelvavelConfig.UploadParkInOutTimeout.
                response = HttpHelper.CreatePostHttpResponse(
                    addr, 
                    reqObj.ToString(Formatting.None, null),
                    WelvavelConfig.UploadParkInOutTimeout, 
                    "application/x-www-form-urlencoded", 
                    null, null, null, null);
            }
            catch (WebException e)
            {
                // WebException and other exceptions are handled the same way here: logged, then
                // turned into code 1 with the exception message.
                Logger.GetRoot().Error("推送进出记录时出现错误", e);
                result = new ResResult(1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("推送进出记录时出现错误", e);
                result = new ResResult(1, e.Message);
            }

            try
            {
                // Skipped when the send phase already produced an error result, so that error is
                // returned unchanged.
                if (result == null)
                {
                    // A fresh result only becomes a success when the reply check below passes.
                    result = new ResResult();

                    // A null response with no exception is still treated as a failure, with a
                    // fixed "no reply" message.
                    if (response != null)
                    {
                        string respStr = HttpHelper.GetResponseString(response);
                        Logger.GetRoot().Debug("返回数据：\r\n" + respStr);

                        // An empty or non-object reply makes Parse throw, which the outer catch
                        // turns into code 1.
                        JObject respObj = Newtonsoft.Json.Linq.JObject.Parse(respStr);

                        // The code is compared as text, so both {"code":0} and {"code":"0"} count
                        // as success, while a missing code or any other value does not.
                        if (respObj != null && respObj["code"] != null && respObj["code"].ToString() == "0")
                        {
                            result.Success = true;//推送成功，返回数据：{“code”:0, "msg":””}
                        }
                        else
                        {
                            // When the reply has no msg field, the error text is just the prefix
                            // with nothing after it.
                            result.ErrMsg = string.Format("推送失败：{0}",
                                (respObj != null && respObj["msg"] != null) ? respObj["msg"].ToString() : "");
                            Logger.GetRoot().Error(result.ErrMsg);
                        }
                    }
                    else
                    {
                        result.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析推送进出记录的结果", e);
                // The parse error replaces any partly filled result, including an ErrMsg already
                // set.
                result = new ResResult(1, e.Message);
            }

            return result;
        }


        ///<summary>
        ///上传车位信息到车主平台。
        ///</summary>
        ///<param name="from">停车场名称</param>
        ///<param name="group">车库名称</param>
        ///<param name="floor">所在楼层</param>
        ///<param name="parkLotName">车位编号</param>
        ///<param name="status">是否空闲：0：空闲，1：占用，2：异常</param>
        ///<param name="licensePlate">车牌号</param>
        ///<param name="imgUrl">图片URL</param>
        ///<param name="updateDate">更新时间</param>
        public ResResult UploadParkLotStatus(string from, string group, string floor, string parkLotName, int status,
            string licensePlate, string imgUrl, DateTime updateDate)
        {
            // Same flow as UploadParkInOut, with its own address key, body fields and timeout
            // setting.
            ResResult result = null;
            HttpWebResponse response = null;
            var addr = Config.Get("welvavel.upload.parklotstatus.address");

            var reqObj = new JObject();

            reqObj["from"] = from;
            reqObj["group"] = group;
            reqObj["floor"] = floor;

            // Status is sent as the raw int (0 free, 1 occupied, 2 abnormal per the doc) and the
            // lot number goes under "lot_no".
            reqObj["status"] = status;
            reqObj["lot_no"] = parkLotName;
            reqObj["car_plate"] = licensePlate;
            reqObj["picture"] = imgUrl;
            reqObj["timestamp"] = DateUtil.GetTimestampMs(updateDate);

            Logger.GetRoot().Info(string.Format("推送车位信息:{0}\r\n{1}", addr, reqObj.ToString(Formatting.None, null)));

            try
            {
                // Uses WelvavelConfig.UploadParkLotStatusTimeout, so this call can have a
                // different timeout from the in/out upload.
                response = HttpHelper.CreatePostHttpResponse(
                    addr, 
                    reqObj.ToString(Formatting.None, null),
                    WelvavelConfig.UploadParkLotStatusTimeout, 
                    "application/x-www-form-urlencoded",
                    null, null, null, null);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("推送车位信息时出现错误", e);
                result = new ResResult(1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("推送车位信息时出现错误", e);
                result = new ResResult(1, e.Message);
            }

            try
            {
                // The reply is read only when posting raised no exception, so a send error reaches
                // the caller unchanged.
                if (result == null)
                {
                    result = new ResResult();

                    if (response != null)
                    {
                        string respStr = HttpHelper.GetResponseString(response);
                        Logger.GetRoot().Debug("返回数据：\r\n" + respStr);

                        JObject respObj = Newtonsoft.Json.Linq.JObject.Parse(respStr);

                        // The same textual "0" test as the in/out upload decides success.
                        if (respObj != null && respObj["code"] != null && respObj["code"].ToString() == "0")
                        {
                            result.Success = true;//推送成功，返回数据：{“code”:0, "msg":””}
                        }
                        else
                        {
                            result.ErrMsg = string.Format("推送失败：{0}",
                                (respObj != null && respObj["msg"] != null) ? respObj["msg"].ToString() : "");
                            Logger.GetRoot().Error(result.ErrMsg);
                        }
                    }
                    else
                    {
                        result.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析推送车位信息的结果", e);
                // Any failure while reading or parsing the reply is turned into code 1 with the
                // exception message.
                result = new ResResult(1, e.Message);
            }
            return result;
        }


        ///<summary>
        ///发送二维码扫描通知到车主平台。
        ///</summary>
        public ResResult NoticeQrcodeScan(string noticeDevID)
        {
            // Same flow again; the body is just a fixed "scanned" action and the given device id.
            ResResult result = null;
            HttpWebResponse response = null;
            var addr = Config.Get("welvavel.notice.qrcodeScan.address");

            var reqObj = new JObject();

            reqObj["action"] = "scanned";
            // The device id is passed through unchecked, so a null id becomes a JSON null value.
            reqObj["device_id"] = noticeDevID;

            Logger.GetRoot().Info(string.Format("二维码扫码通知:{0}\r\n{1}", addr, reqObj.ToString(Formatting.None, null)));

            try
            {
                // Uses the NoticeQrcodeScanTimeout setting for this request.
                response = HttpHelper.CreatePostHttpResponse(
                    addr,
                    reqObj.ToString(Formatting.None, null),
                    WelvavelConfig.NoticeQrcodeScanTimeout,
                    "application/x-www-form-urlencoded",
                    null, null, null, null);
            }
            catch (WebException e)
            {
                Logger.GetRoot().Error("二维码扫码通知时出现错误", e);
                result = new ResResult(1, e.Message);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("二维码扫码通知时出现错误", e);
                result = new ResResult(1, e.Message);
            }

            try
            {
                if (result == null)
                {
                    result = new ResResult();

                    if (response != null)
                    {
                        string respStr = HttpHelper.GetResponseString(response);
                        Logger.GetRoot().Debug("返回数据：\r\n" + respStr);

                        JObject respObj = Newtonsoft.Json.Linq.JObject.Parse(respStr);

                        // Success follows the same rule: a "code" field whose text is "0".
                        if (respObj != null && respObj["code"] != null && respObj["code"].ToString() == "0")
                        {
                            result.Success = true;
                        }
                        else
                        {
                            result.ErrMsg = string.Format("推送失败：{0}",
                                (respObj != null && respObj["msg"] != null) ? respObj["msg"].ToString() : "");
                            Logger.GetRoot().Error(result.ErrMsg);
                        }
                    }
                    else
                    {
                        result.ErrMsg = "服务器未应答，推送失败";
                        Logger.GetRoot().Error(result.ErrMsg);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析二维码扫码通知的结果", e);
                // Reply-parsing failures again become code 1 rather than an exception for the
                // caller.
                result = new ResResult(1, e.Message);
            }
            return result;
        }

    }
}
