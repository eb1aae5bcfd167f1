/*
 * Uploads one face-comparison record to a configured HTTP endpoint as a multipart post and turns
 * the outcome into a ResResult. UploadIoRecord reads fields from the JObject record and builds a
 * small JSON summary and a query string. CreatePostHttpResponse then packs two images and that
 * JSON into three form parts and posts them. An exception from the post becomes a failed result
 * carrying its message. Otherwise the response text decides success, and an exception while
 * reading it also becomes a failure.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using System.Net;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.Custom.VELROTIX
{
    public class VelrotixBusiness : VelrotixService
    {
        public ResResult UploadIoRecord(JObject record, int iotype)
        {
            ResResult result = null;
            HttpWebResponse res = null;

            String url = Config.Get("velrotix.upload.inOutRecord.address");

            // The caller's record is changed in place: recordtype is set to the given I/O type
            // before any field is read.
            record["recordtype"] = iotype;


            JObject liveinfo = new JObject();
            // The record must contain name, compareDateTime, faceContrast, location, serialno,
            // autoId, similarity, compareImg and capturedImg. A missing key gives null, and
            // ToString on it throws outside the try blocks.
            liveinfo["sName"] = record["name"].ToString();
            liveinfo["sNation"] = "";
            liveinfo["sBirthDate"] = "";
            liveinfo["sAddress"] = "";
            liveinfo["sIdNumber"] = "";
            liveinfo["sStartDate"] = "";
            liveinfo["sEndDate"] = "";
            liveinfo["sCheckDate"] = record["compareDateTime"].ToString();
            // iResult is 0 only when faceContrast prints as exactly False, as a JSON boolean false
            // does; any other value counts as 1.
            liveinfo["iResult"] = record["faceContrast"].ToString() == "False" ? 0 : 1;//false为0， true为1
            liveinfo["bAlarm"] = "";
            liveinfo["sRec"] = "";

            var location = 0;
            // A location that is not an integer falls back to channel 0.
            if (int.TryParse(record["location"].ToString(), out location))
            {
                 
            }
            else
            {
                location = 0;
            }

            // The comparison time is parsed again and formatted as 14 digits followed by four
            // literal zeros, so 2013-12-01 16:30:00 becomes 201312011630000000. The same value is
            // used as zptime in the query and in the file name.
            var random = DateTime.Parse(DateTime.Parse(record["compareDateTime"].ToString()).ToString()).ToString("yyyyMMddHHmmss0000");

            url += string.Format("?puid={0}&chan={1}&zptime={2}&faceid={3}&facescore={4}&x=0&y=0&width=0&height=0&age=0&sex=0&glass=0&end=0&stay=0&picnum=2&gpsEW=E&longitude=&gpsNS=N&latitude=&remark=0", record["serialno"].ToString(), location, random, record["autoId"].ToString(), record["similarity"].ToString());

            // The file name joins serial number, channel, timestamp and auto id with underscores;
            // each image part adds _1 or _2 to it.
            var filename = string.Format("{0}_{1}_{2}_{3}", record["serialno"].ToString(), location, random, record["autoId"].ToString());
            try
            {
                res = CreatePostHttpResponse(url, filename, record["compareImg"].ToString(), record["capturedImg"].ToString(), liveinfo.ToString(Newtonsoft.Json.Formatting.None), VelrotixConfig.UploadInOutRecordTimeout);
            }
            catch (WebException webEx)
            {
                Logger.GetRoot().Error(string.Format("{0}推送时出现错误", "人脸识别记录"), webEx);
                result = new ResResult(1, webEx.Message);
            }
            catch(Exception ex)
            {
                Logger.GetRoot().Error(string.Format("{0}推送时出现错误", "人脸识别记录"), ex);
                result = new ResResult(1, ex.Message);
            }

            try
            {
                // result is still null only when the post threw nothing, so the response is read
                // only on that path.
                if (result == null)
                {
                    result = new ResResult();
                    if (res != null)
                    {
                        var msg = HttpHelper.GetResponseString(res);
                        // Success requires the body to equal this exact text. Any other reply is
                        // logged and returned with that reply in ErrMsg.
                        if (msg == "UploadResult: Result=1")
                        {
                            result.Success = true;
                        }
                        else
                        {
                            result.ErrMsg = string.Format("推送失败：{0}", msg);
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
            catch(Exception ex)
            {
                Logger.GetRoot().Error(string.Format("无法解析{0}推送的结果", "人脸识别记录"), ex);
                result = new ResResult(1, ex.Message);
            }

            return result;
        }
        /// <summary>
        /// Builds three form parts in this order: compare image, captured image, then the JSON
        /// summary. piclen and datalen hold each string's character count, not a byte count.
        /// </summary>
        static HttpWebResponse CreatePostHttpResponse(string posturl, string filename, string postImgData1, string postImgData2, string postJsonData, int timeout = 10000)
        {
            List<HttpPostData> posts = new List<HttpPostData>();

            HttpPostData imgph1 = new HttpPostData();
            HttpPostData imgph2 = new HttpPostData();
            HttpPostData postData = new HttpPostData();
            imgph1.Type = 2;
            imgph1.Prop = string.Format("Content-Disposition: form-data; name=\"userfile\"; pictype=0&isurl=0&piclen={0};filename=\"{1}.jpg\"\r\nContent-Type: image/pjpeg", postImgData1.Length, filename + "_1");
            imgph1.Value = postImgData1;
            posts.Add(imgph1);

            imgph2.Type = 2;
            imgph2.Prop = string.Format("Content-Disposition: form-data; name=\"userfile\"; pictype=0&isurl=0&piclen={0};filename=\"{1}.jpg\"\r\nContent-Type: image/pjpeg", postImgData2.Length, filename + "_2");
            imgph2.Value = postImgData2;
            posts.Add(imgph2);

            postData.Type = 2;
            postData.Prop = string.Format("Content-Disposition: form-data; name=\"userfile\"; datatype=json&datalen={0}\r\nContent-Type: text/plain", postJsonData.Length);
            postData.Value = postJsonData;
            posts.Add(postData);

            // UploadIoRecord passes the configured upload timeout, which replaces the 10000
            // default.
            return HttpHelper.CreatePostHttpResponse4File(posturl, posts, timeout);
        }
    }
}
