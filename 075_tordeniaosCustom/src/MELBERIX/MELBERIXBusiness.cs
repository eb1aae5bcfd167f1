/*
 * Reports one vehicle entry or exit to the configured MELBERIX upload address and turns the reply
 * into a ResResult. UploadParkInOut fills a MELBERIXCarInOutInfo from its arguments and embeds the
 * picture as Base64 when the file exists. It posts the info as GBK JSON with the timeout from
 * MELBERIXConfig, then maps the reply's ResultCode to a ResResult. A non-null res after the send
 * step marks a failure and skips parsing, so each stage runs only when the one before it
 * succeeded.
 */
using System;
using System.Net;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.MELBERIX
{
    public class MELBERIXBusiness : MELBERIXService
    {
        public ResResult UploadParkInOut(string userCode, string carId, DateTime inOutTime, string picturePath, string deviceId,
            int inOutFlag)
        {
            ResResult res = null;
            HttpWebResponse response = null;
            string url = MELBERIXConfig.UploadParkInOutAddress;
            MELBERIXCarInOutInfo info = new MELBERIXCarInOutInfo();
            info.UserCode = userCode;
            info.CarId = carId;
            // The time is sent as text with second precision in 24-hour form, so 2:05:09 PM is
            // written as 14:05:09 after the date part.
            info.CreatTime = inOutTime.ToString("yyyy-MM-dd HH:mm:ss");
            if (System.IO.File.Exists(picturePath))
            {
                using (
                    System.IO.FileStream fs = new System.IO.FileStream(picturePath, System.IO.FileMode.Open,
                        System.IO.FileAccess.Read) )
                {
                    // The buffer is sized from the file length, but only the readLen bytes
                    // actually returned are encoded, so a short read gives a shorter picture
                    // rather than trailing zero bytes.
                    byte[] bt = new byte[fs.Length];
                    int readLen = fs.Read(bt, 0, bt.Length);
                    info.CarPic = Convert.ToBase64String(bt, 0, readLen);
                    fs.Close();
                }
            }
            else
            {
                // A nonexistent picture path sends an empty picture instead of failing the upload.
                info.CarPic = "";
            }
            info.DeviceId = deviceId;
            info.OutType = inOutFlag;
            try
            {
                string param = ObjectFactory.JsonSerialize(info);
                Logger.GetRoot().Info(string.Format("params:{0}\r\n{1}", url, param));
                response = HttpHelper.CreatePostHttpResponse(url, param, MELBERIXConfig.UploadParkInOutTimeout, "application/json;charset=GBK",
                    null,
                    null,
                    null, Encoding.GetEncoding("GBK"));
            }
            catch (WebException exWeb)
            {
                Logger.GetRoot().Error("无法上报停车场进出记录", exWeb);
                // Network failures pass the WebException message to the caller; other errors get a
                // fixed message.
                res = new ResResult(1, exWeb.Message);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法上报停车场进出记录", ex);
                res = new ResResult(1, "无法上报停车场进出记录");
            }
            try
            {
                // Skipped when sending failed, because res then already holds that failure.
                if (res == null)
                {
                    string respstr = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Info("返回数据：\r\n" + respstr);
                    MELBERIXResponse melberixResponse = ObjectFactory.JsonDeserialize<MELBERIXResponse>(respstr);
                    // 200 maps to code 0, while 201 and 202 map to code 1. Any other ResultCode
                    // matches no case and leaves res null, which the method then returns.
                    switch (melberixResponse.ResultCode)
                    {
                        case "200":
                            res = new ResResult(0, "上报成功");
                            break;
                        case "201":
                            res = new ResResult(1, "上报失败");
                            break;
                        case "202":
                            res = new ResResult(1, "格式有误");
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析上报停车场进出记录的结果", ex);
                // A reply that cannot be read or deserialized, including one that deserializes to
                // null, ends here with code 1.
                res = new ResResult(1, "无法解析上报停车场进出记录的结果");
            }

            return res;
        }
    }
}
