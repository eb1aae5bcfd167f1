/*
 * The form-based calls name their fields as the platform expects and send them through PostForm.
 * PostForm URL-encodes the values, logs, posts with the given timeout, and returns the reply text
 * or null on error. ToResResult turns that text into ResResult. The photo upload goes out as
 * multipart through CreatePostHttpResponse4File and, like GetTime, returns raw text. On error it
 * builds a JSON reply in the same result/message shape.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using HttpPostData = TordeNia.Common.HttpPostData;

namespace tordenia.os.Custom.Nbcg
{
    /// <summary>
    /// 停车场平台上报：车辆进出、进出照片、心跳、校时。参数按接口的字段名以表单 POST，
    /// 平台以 JSON 应答（result 为 "0" 表示成功，message 为说明）。
    /// </summary>
    public class NbcgBusiness : NbcgService
    {
        /// <summary>
        /// 上传车辆进出
        /// </summary>
        public ResResult UploadParkInOut(string portname, string portpwd, string parkpotid, long businessid, string businesstype, string vehnum, string vehtype, string parktime, string leavetime, string freeparklotcount)
        {
            // A null value is sent as an empty field by PostForm rather than left out.
            var form = new Dictionary<string, string>
            {
                { "portname", portname }, { "portpwd", portpwd }, { "parkpotid", parkpotid },
                { "businessid", businessid.ToString() }, { "businesstype", businesstype }, { "vehnum", vehnum },
                { "vehtype", vehtype }, { "parktime", parktime }, { "leavetime", leavetime }, { "freeparklotcount", freeparklotcount },
            };
            return ToResResult(PostForm(NbcgConfig.UploadParkInOutAddress, form, NbcgConfig.UploadParkInOutTimeout, "车辆进出"));
        }

        /// <summary>
        /// 上传车辆进出照片（file 为照片文件路径），返回平台的应答原文
        /// </summary>
        public string UploadParkInOutPic(string portname, string portpwd, string parkpotid, long businessid, string businesstype, int imgIndex, string imageHash, string takeTimee, string file = null)
        {
            var postData = new List<HttpPostData>();
            foreach (var kv in new Dictionary<string, string>
            {
                { "portname", portname }, { "portpwd", portpwd }, { "parkpotid", parkpotid },
                { "businessid", businessid.ToString() }, { "businesstype", businesstype }, { "imgindex", imgIndex.ToString() },
                { "imagehash", imageHash }, { "taketime", takeTimee },
            })
            {
                // Text fields go in as Type 0 entries, and the photo path goes in as a single Type
                // 1 entry named file.
                postData.Add(new HttpPostData { Type = 0, Prop = kv.Key, Value = kv.Value });
            }
            // Without a file, only the text fields are sent.
            if (!string.IsNullOrEmpty(file))
            {
                postData.Add(new HttpPostData { Type = 1, Prop = "file", Value = file });
            }
            try
            {
                Logger.GetRoot().Info(string.Format("上传车辆进出照片，url:{0}, 业务ID:{1}, 照片:{2}", NbcgConfig.UploadBusinessImg, businessid, file));
                using (HttpWebResponse res = HttpHelper.CreatePostHttpResponse4File(NbcgConfig.UploadBusinessImg, postData, NbcgConfig.UploadParkInOutPic))
                {
                    string body = HttpHelper.GetResponseString(res);
                    Logger.GetRoot().Info("上传车辆进出照片返回数据：" + body);
                    return body;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("上传车辆进出照片时出现错误", ex);
                // The fallback reply is compact JSON with result "1" and the exception message,
                // the same shape ToResResult reads.
                return new JObject { ["result"] = "1", ["message"] = ex.Message }.ToString(Newtonsoft.Json.Formatting.None);
            }
        }

        /// <summary>
        /// 上传心跳
        /// </summary>
        public ResResult UploadHeathInfo(string portname, string portpwd, string parkpotid)
        {
            var form = new Dictionary<string, string> { { "portname", portname }, { "portpwd", portpwd }, { "parkpotid", parkpotid } };
            // The heartbeat and the time query reuse the in/out upload timeout.
            return ToResResult(PostForm(NbcgConfig.HeartThrob, form, NbcgConfig.UploadParkInOutTimeout, "心跳"));
        }

        /// <summary>
        /// 获取平台时间，返回平台的应答原文
        /// </summary>
        public string GetTime(string portname, string portpwd, string parkpotid)
        {
            var form = new Dictionary<string, string> { { "portname", portname }, { "portpwd", portpwd }, { "parkpotid", parkpotid } };
            return PostForm(NbcgConfig.TimeURL, form, NbcgConfig.UploadParkInOutTimeout, "校时");
        }

        private static string PostForm(string url, Dictionary<string, string> form, int timeout, string desc)
        {
            var parts = new List<string>();
            foreach (var kv in form)
            {
                // Keys are sent as they are and only values are encoded. For example, a plate
                // number with Chinese characters goes through HttpHelper.UrlEncode.
                parts.Add(kv.Key + "=" + HttpHelper.UrlEncode(kv.Value ?? string.Empty));
            }
            string data = string.Join("&", parts);
            Logger.GetRoot().Info(string.Format("上传{0}，url:{1}, data:{2}", desc, url, data));
            try
            {
                using (HttpWebResponse res = HttpHelper.CreatePostHttpResponse(url, data, timeout))
                {
                    string body = HttpHelper.GetResponseString(res);
                    Logger.GetRoot().Info(string.Format("上传{0}返回数据：{1}", desc, body));
                    return body;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传{0}时出现错误", desc), ex);
                // Returning null is what ToResResult reports as no reply, and GetTime passes the
                // null straight to its caller.
                return null;
            }
        }

        private static ResResult ToResResult(string body)
        {
            if (string.IsNullOrEmpty(body))
            {
                return new ResResult(1, "服务器无应答");
            }
            try
            {
                JObject jo = JObject.Parse(body);
                // The result is read through ToString and trimmed, so a numeric 0 and a string " 0
                // " both count as success. A missing result counts as failure.
                string result = jo["result"] == null ? null : jo["result"].ToString().Trim();
                string message = jo["message"] == null ? null : jo["message"].ToString();
                return new ResResult(result == "0" ? 0 : 1, message) { Success = result == "0" };
            }
            catch (Exception ex)
            {
                // A body that is not a JSON object makes JObject.Parse throw, and the call then
                // returns code 1.
                Logger.GetRoot().Error("解析应答时出现错误：" + body, ex);
                return new ResResult(1, "无法解析应答：" + ex.Message);
            }
        }
    }
}
