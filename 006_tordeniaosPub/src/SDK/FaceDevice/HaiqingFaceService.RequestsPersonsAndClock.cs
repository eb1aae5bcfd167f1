/*
 * Turns JSON that face devices post to this server into card-swipe, face-verification and alarm
 * request objects, and builds JSON commands that it posts to a device's /action/{command} endpoint
 * to add or edit a person or set the clock. The three Parse methods read the body through
 * PageParser, take its "info" entry, return null when it is missing, and fill the request from it.
 * If any step throws, they log the raw JSON when it was read and return null, so callers only ever
 * get a filled request or null. The command methods wrap "operator", "info" and, for persons,
 * "picinfo" into one object, post it with the device password, and parse the reply.
 */
using System;
using System.Collections.Generic;
using System.Web;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using PageParser = MELTERIA.Unity.Common.PageParser;
using PageContentType = MELTERIA.Unity.Common.PageContentType;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    public partial class HaiqingFaceService : IFaceService
    {

        /// <summary>
        /// Returns null when "info" is absent or is not a JSON object, because the "as" cast yields
        /// null in both cases. A missing DeviceID or ICCardNum throws inside the try and also ends
        /// in null.
        /// </summary>
        public virtual CardRequest ParseCardRequest(HttpContext context, bool cardReverse)
        {
            CardRequest request = null;
            PageParser parser = null;
            try
            {
                parser = new PageParser(context, PageContentType.Json);
                parser.Parse();
                JObject jh = parser.GetParameter("info") as JObject;
                if (jh == null) return null;

                request = new CardRequest();
                request.SerialNo = jh["DeviceID"].ToString();
                // In mode 0, ICCardNum is read as a decimal number and written as 16 uppercase hex
                // digits, so 305419896 becomes "0000000012345678". Non-numeric text throws and
                // drops the request. In other modes the text is only left-padded to 16 characters
                // and is never cut.
                if (SDKFactory.FaceWGCardNoType == 0)
                {
                    request.CardNo = long.Parse(jh["ICCardNum"].ToString()).ToString("X16");
                }
                else
                {
                    request.CardNo = jh["ICCardNum"].ToString().PadLeft(16, '0');
                }

                // Keeps only characters 8 to 15 and reverses their byte order behind eight zeros,
                // so "0000000012345678" becomes "0000000078563412". Both branches above give at
                // least 16 characters, so these indexes are in range.
                if (cardReverse)
                {
                    request.CardNo = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}", request.CardNo[14], request.CardNo[15], request.CardNo[12], request.CardNo[13], request.CardNo[10], request.CardNo[11], request.CardNo[8], request.CardNo[9]);
                }

                // With no CreateTime, the server's local time is used. Text that
                // Convert.ToDateTime cannot read throws and discards the whole request.
                if (jh["CreateTime"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(jh["CreateTime"].ToString());
                }
                else
                {
                    request.CreateTime = DateTime.Now;
                }

                if (jh["HasPic"] != null)
                {
                    request.HasPic = jh["HasPic"].ToString() == "1";
                }

                if (jh["SanpPic"] != null)
                {
                    request.CapturedImg = jh["SanpPic"].ToString();
                    // Drops everything up to the first comma, which is the data-URL header, and
                    // turns spaces back into '+', which form-style decoding makes of base64 plus
                    // signs. With no comma, IndexOf gives -1, so the whole string is kept.
                    request.CapturedImg = request.CapturedImg.Substring(request.CapturedImg.IndexOf(",") + 1).Replace(" ", "+");
                }
            }
            catch (Exception ex)
            {
                // The parser or its parameters may be null when parsing itself failed, so the raw
                // JSON is logged only when it was actually read.
                if (parser != null && parser.JObjectParameters != null)
                {
                    Logger.GetRoot().Info("接收到的IC卡刷卡的网页请求:" + parser.JObjectParameters.ToString(Newtonsoft.Json.Formatting.None));
                }
                request = null;
                Logger.GetRoot().Error("无法解析接收到的IC卡刷卡的网页请求:", ex);
            }
            return request;
        }

        public virtual FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context, bool cardReverse)
        {
            FaceVerifyRequest request = null;
            JObject parameters = null;
            try
            {
                PageParser parser = new PageParser(context, PageContentType.Json);
                parser.Parse();
                parameters = parser.JObjectParameters;
                // "info" is read as a JToken here. If it is a plain value rather than an object,
                // the key lookups below throw and the method returns null.
                JToken jh = parameters["info"];
                if (jh == null) return null;

                // "1" is the compare type used when the device sends no VerfyType.
                string verfyType = "1";
                decimal similarity = 0;
                request = new FaceVerifyRequest();
                request.SerialNo = jh["DeviceID"].ToString();
                if (jh["Name"] != null)
                {
                    request.UserName = jh["Name"].ToString();
                }
                else
                {
                    request.UserName = string.Empty;
                }

                if (jh["PersonUUID"] != null)
                {
                    request.PersonUUID = jh["PersonUUID"].ToString();
                }
                else
                {
                    request.PersonUUID = string.Empty;
                }

                // Unlike the other fields, the snapshot and registered pictures are read from the
                // top level of the body, not from "info". Both get the same data-URL stripping as
                // in ParseCardRequest.
                if (parameters["SanpPic"] != null)
                {
                    request.CapturedImg = parameters["SanpPic"].ToString();
                    request.CapturedImg = request.CapturedImg.Substring(request.CapturedImg.IndexOf(",") + 1).Replace(" ", "+");
                }

                if (parameters["RegisteredPic"] != null)
                {
                    request.CompareImg = parameters["RegisteredPic"].ToString();
                    request.CompareImg = request.CompareImg.Substring(request.CompareImg.IndexOf(",") + 1).Replace(" ", "+");
                }

                // The time is taken from CreateTime first, then from Time, and only then from the
                // server clock.
                if (jh["CreateTime"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(jh["CreateTime"].ToString());
                }
                else if (jh["Time"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(jh["Time"].ToString());
                }
                else
                {
                    request.CreateTime = DateTime.Now;
                }

                if (jh["IdCard"] != null) 
                {
                    request.IDCard = jh["IdCard"].ToString().Trim();
                }
                // ExistTemperature tells a reading of 0 apart from no reading. float.Parse uses
                // the current culture, and a value it cannot read drops the whole request.
                if (jh["Temperature"] != null)
                {
                    request.ExistTemperature= true;
                    request.Temperature = float.Parse(jh["Temperature"].ToString());
                }

                if (jh["VerfyType"] != null)
                {
                    verfyType = jh["VerfyType"].ToString();
                }
                request.CompareType = ConvertCompareTypeToLocal(verfyType);

                // An empty VerifyStatus is skipped, so the property keeps its default. Device
                // codes 22 and 24 become local 4 and 5, and any other code passes through
                // unchanged.
                if (jh["VerifyStatus"] != null && jh["VerifyStatus"].ToString()!="")
                {
                    request.VerifyStatus = int.Parse(jh["VerifyStatus"].ToString());
                    if (request.VerifyStatus == 22)
                    {
                        request.VerifyStatus = 4;
                    }
                    else if (request.VerifyStatus == 24)
                    {
                        request.VerifyStatus = 5;
                    }
                }
                // FaceContrast is set only for a final status of 1, so the remapped codes 4 and 5
                // never set it.
                if (request.VerifyStatus == 1)
                {
                    request.FaceContrast = true;
                }
                // TryParse is used, so a malformed similarity leaves Similarity unset instead of
                // failing the request.
                if (jh["Similarity1"] != null && decimal.TryParse(jh["Similarity1"].ToString(), out similarity))
                {
                    request.Similarity = similarity;
                }
            }
            catch (Exception ex)
            {
                if (parameters != null)
                {
                    Logger.GetRoot().Info("接收到海清人脸识别认证结果上报的网页请求:" + parameters.ToString(Newtonsoft.Json.Formatting.None));
                }
                request = null;
                Logger.GetRoot().Error("无法解析接收到的海清人脸识别认证结果上报的网页请求:", ex);
            }
            return request;
        }

        /// <summary>
        /// Builds an alarm holding only the device id, the time and the status. Returns null when
        /// "info" is missing or any read throws.
        /// </summary>
        public virtual FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context)
        {
            FaceAlarmRequest request = null;
            JObject parameters = null;
            try
            {
                PageParser parser = new PageParser(context, PageContentType.Json);
                parser.Parse();
                parameters = parser.JObjectParameters;
                JToken jh = parameters["info"];
                if (jh == null) return null;
                request = new FaceAlarmRequest();
                request.SerialNo = jh["DeviceID"].ToString();
                request.CreateTime = DateTime.Now;
                request.Status = 1;
                // The event_time key in info decides whether time and status are read; the
                // values themselves come from info. Without it the alarm keeps the server time and
                // status 1.
                if (jh["event_time"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(jh["event_time"].ToString());
                    // Convert.ToInt32 on a missing "status" gets null and returns 0. An event_time
                    // without a status therefore gives status 0, not 1.
                    request.Status = Convert.ToInt32(jh["status"]);
                }
            }
            catch (Exception ex)
            {
                if (parameters != null)
                {
                    Logger.GetRoot().Info("接收到海清人脸设备告警信息的网页请求:" + parameters.ToString(Newtonsoft.Json.Formatting.None));
                }
                request = null;
                Logger.GetRoot().Error("无法解析接收到的海清人脸设备告警信息的网页请求:", ex);
            }
            return request;
        }

        /// <summary>
        /// Does not catch exceptions, so a non-numeric devid or an invalid hex card number throws
        /// to the caller. Any non-empty reply that is not JSON also throws, from JObject.Parse.
        /// </summary>
        public JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            string cmd = "AddPerson";
            string url = string.Format("http://{0}:{1}/action/{2}", ip, port, cmd);
            JObject result = new JObject();
            JObject data = new JObject();
            JObject info = new JObject();
            info["DeviceID"] = int.Parse(devid);
            info["IdType"] = 2;
            info["PersonUUID"] = uuid;
            info["PersonType"] = persontype;
            info["Name"] = name;
            // The local gender codes 1 and 2 become device codes 0 and 1. Every other value,
            // including 0, is sent as 2.
            if (gender == 1)
            {
                info["Gender"] = 0;
            }
            else if (gender == 2)
            {
                info["Gender"] = 1;
            }
            else
            {
                info["Gender"] = 2;
            }

            info["Nation"] = 0;
            info["CardType"] = 0;
            info["IdCard"] = idcard;
            info["Birthday"] = "";
            info["Telnum"] = telnumber;
            info["Native"] = "";
            info["Address"] = "";
            info["Notes"] = "";
            info["MjCardFrom"] = allowDownFace;
            // The card number is read as hex, so "0000000012345678" sends 305419896, and an empty
            // string sends 0. Only a number exactly 16 characters long also fills RFIDCard with
            // its last 8 characters, here "12345678".
            info["MjCardNo"] = cardno == "" ? (ulong)0 : Convert.ToUInt64(cardno, 16);
            if (!string.IsNullOrEmpty(cardno) && cardno.Length == 16)
            {
                info["RFIDCard"] = cardno.Substring(8, 8);
            }

            info["Tempvalid"] = tempvalid;
            // A date that DateUtil.IsEmpty reports as empty is sent as an empty string. Any other
            // date is sent as local time in the form yyyy-MM-ddTHH:mm:ss, with no zone.
            if (!DateUtil.IsEmpty(starttime))
            {
                info["ValidBegin"] = starttime.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            else
            {
                info["ValidBegin"] = "";
            }

            if (!DateUtil.IsEmpty(expriytime))
            {
                info["ValidEnd"] = expriytime.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            else
            {
                info["ValidEnd"] = "";
            }

            data["operator"] = cmd;
            data["info"] = info;
            // imgdata must be bare base64, because the data-URL header is added here.
            data["picinfo"] = "data:image/jpeg;base64," + imgdata;
            string jsondata = JsonConvert.SerializeObject(data);
            string postData = jsondata;
            // The body is JSON even though the content type says form-urlencoded. An empty reply
            // leaves an empty JObject as the result.
            string sRet = HaiqingHttpHelper.PostHttp(url, postData, "application/x-www-form-urlencoded", pwd);
            if (sRet != "")
            {
                result = JObject.Parse(sRet);
            }

            return result;
        }

        /// <summary>
        /// Builds and posts the same payload as AddPerson under the EditPerson command, with the
        /// same exceptions. The one difference is the four channel-authority fields below.
        /// </summary>
        public JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            string cmd = "EditPerson";
            string url = string.Format("http://{0}:{1}/action/{2}", ip, port, cmd);
            JObject result = new JObject();
            JObject data = new JObject();
            JObject info = new JObject();
            info["DeviceID"] = int.Parse(devid);
            info["IdType"] = 2;
            info["PersonUUID"] = uuid;
            info["PersonType"] = persontype;
            info["Name"] = name;
            if (gender == 1)
            {
                info["Gender"] = 0;
            }
            else if (gender == 2)
            {
                info["Gender"] = 1;
            }
            else
            {
                info["Gender"] = 2;
            }

            info["Nation"] = 0;
            info["CardType"] = 0;
            info["IdCard"] = idcard;
            info["Birthday"] = "";
            info["Telnum"] = telnumber;
            info["Native"] = "";
            info["Address"] = "";
            info["Notes"] = "";
            info["MjCardFrom"] = allowDownFace;
            info["MjCardNo"] = cardno == "" ? (ulong)0 : Convert.ToUInt64(cardno, 16);
            if (!string.IsNullOrEmpty(cardno) && cardno.Length == 16)
            {
                info["RFIDCard"] = cardno.Substring(8, 8);
            }

            info["Tempvalid"] = tempvalid;
            if (!DateUtil.IsEmpty(starttime))
            {
                info["ValidBegin"] = starttime.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            else
            {
                info["ValidBegin"] = "";
            }

            if (!DateUtil.IsEmpty(expriytime))
            {
                info["ValidEnd"] = expriytime.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            else
            {
                info["ValidEnd"] = "";
            }

            // All four channel authorities are sent as the string "1" on every edit. AddPerson
            // does not send these fields.
            info["ChannelAuthority0"] = "1";
            info["ChannelAuthority1"] = "1";
            info["ChannelAuthority2"] = "1";
            info["ChannelAuthority3"] = "1";
            data["operator"] = cmd;
            data["info"] = info;
            data["picinfo"] = "data:image/jpeg;base64," + imgdata;
            string jsondata = JsonConvert.SerializeObject(data);
            string postData = jsondata;
            string sRet = HaiqingHttpHelper.PostHttp(url, postData, "application/x-www-form-urlencoded", pwd);
            if (sRet != "")
            {
                result = JObject.Parse(sRet);
            }

            return result;
        }

        /// <summary>
        /// Sends the date and time parts of the given DateTime exactly as they are, with no
        /// time-zone conversion.
        /// </summary>
        public bool SetTime(string ip, int port, string pwd, string devid, DateTime time)
        {
            string cmd = "SetSysTime";
            string url = string.Format("http://{0}:{1}/action/{2}", ip, port, cmd);
            JObject result = new JObject();
            JObject data = new JObject();
            JObject info = new JObject();
            bool exec = false;

            info["Year"]=time.Year;
            info["Month"]=time.Month;
            info["Day"]=time.Day;
            info["Hour"]=time.Hour;
            info["Minute"]=time.Minute;
            info["Second"]=time.Second;
            data["operator"] = cmd;
            data["info"] = info;
            string jsondata = JsonConvert.SerializeObject(data);
            string postData = jsondata;
            string sRet = HaiqingHttpHelper.PostHttp(url, postData, "application/x-www-form-urlencoded", pwd);
            if (sRet != "")
            {
                result = JObject.Parse(sRet);
                // Returns true only when the reply has an "info" object whose Result is exactly
                // "Ok" (the comparison is case-sensitive). An empty reply, a reply with no "info",
                // or any other Result text gives false.
                if (result.Property("info") != null) 
                {
                    if (result["info"]["Result"].ToString() == "Ok")
                    {
                        exec = true;
                    }
                }
            }

            return exec;
        }
    }
}
