/*
 * Wraps two HTTP calls that go through NorvoliaUtil.CreatePostHttpResponse and returns the outcome
 * as a ResResult. Both methods follow the same sequence: build a JObject body, log it, send it,
 * then parse a JSON reply whose "code" field decides success. A send failure and a parse failure
 * are each caught separately and turned into ResResult(1, message), so neither method lets those
 * exceptions escape.
 */
using tordenia.os.Util;
using System;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.Norvolia
{
    public class NorvoliaBusiness : NorvoliaService
    {
        /// <summary>
        /// Checks arguments before any request is made. For example, recordNum 0 or 1001 returns
        /// the 1~1000 error, while 1 and 1000 pass.
        /// </summary>
        public ResResult DownloadUser(string bidNo, int id, int recordNum, int userType)
        {
            if (string.IsNullOrEmpty(bidNo))
            {
                return new ResResult(1, "闸机序列号为空");
            }
            else if (recordNum > 1000 || recordNum < 1)
            {
                return new ResResult(1, "记录条数在1~1000之间");
            }
            else if (userType != 1 && userType != 2)
            {
                return new ResResult(1, "人员类别只能为1或2");
            }

            // A null retval after the send step means the send did not throw, and it is the signal
            // to go on and parse the reply.
            ResResult retval = null;
            System.Net.HttpWebResponse httpWebResponse = null;

            // 准备请求
            string url = "/gate/updUser";
            JObject requestUrl = new JObject();
            requestUrl["load_type"] = "1";
            requestUrl["id"] = id;
            requestUrl["bid_no"] = bidNo;
            requestUrl["record_num"] = recordNum;
            requestUrl["userType"] = userType;
            Logger.GetRoot().Info("准备在基建人员实名制管理系统中下载人员数据:\r\n" + requestUrl.ToString(Newtonsoft.Json.Formatting.None));

            // 向基建人员实名制系统发送请求
            try
            {
                // bidNo is passed to the helper and also placed in the body. Any exception raised
                // while sending sets retval, which skips the parsing block below.
                httpWebResponse = NorvoliaUtil.CreatePostHttpResponse(bidNo, url, requestUrl, NorvoliaConfig.DownloadUserTimeout, false);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("下载人员数据时出现错误", e);
                retval = new ResResult(1, e.Message);
            }

            // 处理基建人员实名制系统返回的数据
            try
            {
                if (retval == null)
                {
                    retval = new ResResult();

                    // A null response creates a ResResult with only ErrMsg set and does not set
                    // Success.
                    if (httpWebResponse != null)
                    {
                        string resp = HttpHelper.GetResponseString(httpWebResponse);
                        Logger.GetRoot().Info("下载人员数据返回数据：\r\n" + resp);

                        JObject jsonObj = JObject.Parse(resp);

                        // Only the string "200" counts as success, and in that case "result" is
                        // passed back as Data.
                        if (jsonObj["code"].ToString() == "200")
                        {
                            retval.Success = true;
                            retval.Data = jsonObj["result"];
                        }
                        else
                        {
                            // For example, code "500" sets ErrCode to 500. A non-numeric code, or
                            // a missing "code" or "msg" key, throws and is handled by the catch
                            // below.
                            retval.ErrCode = int.Parse(jsonObj["code"].ToString());
                            retval.ErrMsg = jsonObj["msg"].ToString();
                            Logger.GetRoot().Error(string.Format("下载人员数据失败：{0}", retval.ErrMsg));
                        }
                    }
                    else
                    {
                        retval.ErrMsg = "服务器未应答，下载人员数据失败";
                        Logger.GetRoot().Error(retval.ErrMsg);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析下载人员数据的结果", e);
                // This replaces any partly filled retval with ResResult(1, message).
                retval = new ResResult(1, e.Message);
            }

            return retval;
        }

        /// <summary>
        /// Has no argument checks. Unlike DownloadUser, bidNo is given only to the HTTP helper and
        /// is not added to the body.
        /// </summary>
        public ResResult UploadRecords(string bidNo, string name, string identity, int type, DateTime recordTime, int userType)
        {
            ResResult retval = null;
            System.Net.HttpWebResponse httpWebResponse = null;

            string url = "/gate/uploadRecords";
            JObject requestUrl = new JObject();
            requestUrl["identity"] = identity;
            requestUrl["name"] = name;
            requestUrl["type"] = type;
            // DateUtil.Format turns recordTime into the string sent as record_time. device_type is
            // always "ZJ".
            requestUrl["record_time"] = DateUtil.Format(recordTime);
            requestUrl["device_type"] = "ZJ";
            requestUrl["userType"] = userType;
            Logger.GetRoot().Info("准备在基建人员实名制管理系统中上传打卡记录:\r\n" + requestUrl.ToString(Newtonsoft.Json.Formatting.None));

            try
            {
                // The timeout here comes from NorvoliaConfig.DownloadUserTimeout.
                httpWebResponse = NorvoliaUtil.CreatePostHttpResponse(bidNo, url, requestUrl, NorvoliaConfig.DownloadUserTimeout, false);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("上传打卡记录时出现错误", e);
                retval = new ResResult(1, e.Message);
            }

            try
            {
                if (retval == null)
                {
                    retval = new ResResult();

                    if (httpWebResponse != null)
                    {
                        string resp = HttpHelper.GetResponseString(httpWebResponse);
                        Logger.GetRoot().Info("上传打卡记录返回数据：\r\n" + resp);

                        JObject jsonObj = JObject.Parse(resp);

                        // A successful upload sets only Success and leaves Data unset.
                        if (jsonObj["code"].ToString() == "200")
                        {
                            retval.Success = true;
                        }
                        else
                        {
                            retval.ErrCode = int.Parse(jsonObj["code"].ToString());
                            retval.ErrMsg = jsonObj["msg"].ToString();
                            Logger.GetRoot().Error(string.Format("上传打卡记录失败：{0}", retval.ErrMsg));
                        }
                    }
                    else
                    {
                        retval.ErrMsg = "服务器未应答，上传打卡记录失败";
                        Logger.GetRoot().Error(retval.ErrMsg);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error("无法解析上传打卡记录的结果", e);
                retval = new ResResult(1, e.Message);
            }

            return retval;
        }
    }
}
