using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Web;
using MELTERIA.Unity.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.Threading;

namespace MELTERIA.BLL.SDK
{
    /// <summary>
    /// Has no fields of its own; the only state it reads is the two configuration-backed retry
    /// properties, which are fetched from ConfigFile on every access.
    /// </summary>
    public class HaiqingFaceService: IFaceService
    {
        /// <summary>
        /// Retry is on only when the configured value is exactly "1"; a missing key, "true", "yes"
        /// or any other text leaves it off.
        /// </summary>
        public bool FaceRetryOnDownloadTimeout
        {
            get
            {
                return "1".Equals(ConfigFile.Get("FaceRetryOnDownloadTimeout"));
            }
        }


        /// <summary>
        /// Number of extra attempts after an empty reply from AddPerson or EditPerson. An empty or
        /// non-numeric setting gives 3. A parsed value of 0 or less is returned as is, so the retry
        /// loop then runs zero times.
        /// </summary>
        public int FaceRetryNumOnDownloadTimeout
        {
            get
            {
                string str = ConfigFile.Get("FaceRetryNumOnDownloadTimeout");
                if(!string.IsNullOrEmpty(str)){
                    try
                    {
                        // int.Parse throws on text such as "abc" or on overflow; the catch below
                        // swallows that so the default of 3 applies.
                        return int.Parse(str);
                    }
                    catch
                    {                        
                    }
                }
                return 3;    
            }
        }

        /// <summary>
        /// 解析刷二维码的网页请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual QrcodeRequest ParseQrcodeRequest(HttpContext context)
        {
            QrcodeRequest request = null;
            try
            {
                PageParser pagePaser = new PageParser(context, PageContentType.Json);
                pagePaser.Parse();
                // The "as" cast yields null when "info" is missing or is not a JSON object, and
                // the method then returns null without logging anything.
                JObject jobj = pagePaser.GetParameter("info") as JObject;
                if (jobj == null)
                {
                    return null;
                }
                request = new QrcodeRequest();
                // A missing DeviceID or QRcodeInfo makes the indexer return null, so ToString
                // throws; the catch logs it and the method returns null.
                request.SerialNo = jobj["DeviceID"].ToString();
                request.Qrcode = jobj["QRcodeInfo"].ToString();                
            }
            catch(Exception ex)
            {
                request = null;
                Logger.Error("无法解析接收到的刷二维码的网页请求:", ex);
            }
            return request;
        }

        /// <summary>
        /// 解析刷卡的网页请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual CardRequest ParseCardRequest(HttpContext context,bool cardReverse)
        {
            CardRequest request = null;

            // Declared outside the try so the catch block can still log the raw parameters after a
            // failure part way through parsing.
            PageParser pagePaser = null;

            try
            {
                pagePaser = new PageParser(context, PageContentType.Json);
                pagePaser.Parse();
                JObject jobj = pagePaser.GetParameter("info") as JObject;
                if (jobj == null)
                {
                    return null;
                }
                request = new CardRequest();
                request.SerialNo = jobj["DeviceID"].ToString();
                string cardNo = null;
                // ICCardNum wins over WGCard_Idno, and an empty string counts as absent. When
                // neither holds a value, the thrown exception makes the whole request come back as
                // null.
                if (jobj["ICCardNum"] != null && jobj["ICCardNum"].ToString() != "")
                {
                    cardNo = jobj["ICCardNum"].ToString();
                }
                else if (jobj["WGCard_Idno"] != null && jobj["WGCard_Idno"].ToString() != "")
                {
                    cardNo = jobj["WGCard_Idno"].ToString();
                }
                else
                {
                    throw new Exception("未找到卡号");
                }
                // With type 0 the card number is read as decimal and written as 16 upper-case hex
                // digits, so "305419896" becomes "0000000012345678"; non-decimal text throws. Any
                // other type keeps the text and only left-pads it with zeros, so "ABCD" becomes
                // "000000000000ABCD". Text longer than 16 characters stays longer.
                if (SDKFactory.FaceWGCardNoType == 0)
                {
                    request.CardNo = long.Parse(cardNo).ToString("X16");
                }
                else
                {
                    request.CardNo = cardNo.PadLeft(16, '0');
                }
                // Keeps only hex digits 8 to 15 and reverses their byte order behind eight zeros,
                // dropping the upper half. For example "0000000012345678" becomes
                // "0000000078563412". The padding above guarantees the length of 16 these indexes
                // need.
                if (cardReverse)
                {
                    request.CardNo = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                        request.CardNo[14], request.CardNo[15], request.CardNo[12], request.CardNo[13], request.CardNo[10], request.CardNo[11],
                        request.CardNo[8], request.CardNo[9]);
                }
                // Convert.ToDateTime parses with the current culture, so an unreadable time
                // discards the whole request. A missing time falls back to this server's clock.
                if (jobj["CreateTime"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(jobj["CreateTime"].ToString());
                }
                else
                {
                    request.CreateTime = DateTime.Now;
                }
                if (jobj["HasPic"] != null)
                {
                    // Only the text "1" sets HasPic; any other value sets false, and an absent key
                    // leaves the object's default.
                    request.HasPic = (jobj["HasPic"].ToString()) == "1";
                }
                if (jobj["SanpPic"] != null)
                {
                    request.CapturedImg = jobj["SanpPic"].ToString();
                    // Drops everything up to the first comma, such as a "data:image/jpeg;base64,"
                    // header; with no comma, IndexOf gives -1 and the whole string is kept. Spaces
                    // become '+' again, because form-style URL decoding turns '+' in base64 into
                    // spaces.
                    request.CapturedImg = request.CapturedImg.Substring(request.CapturedImg.IndexOf(",") + 1).Replace(" ", "+");
                }
            }
            catch (Exception ex)
            {
                // The raw body is logged only when the parser got far enough to hold parameters,
                // so a failure inside Parse itself logs just the exception.
                if (pagePaser != null && pagePaser.JObjectParameters != null)
                {
                    Logger.Info("接收到的IC卡刷卡的网页请求:" + pagePaser.JObjectParameters.ToString(Formatting.None, null));
                }
                request = null;
                Logger.Error("无法解析接收到的IC卡刷卡的网页请求:", ex);
            }
            return request;
        }

        /// <summary>
        /// 解析人脸识别结果上报的网页请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context,bool cardReverse)
        {
            FaceVerifyRequest request = null;
            JObject webData = null;
            try
            {
                PageParser pagePaser = new PageParser(context, PageContentType.Json);
                pagePaser.Parse();
                // Keeps the whole body rather than only "info", because the pictures below sit at
                // the top level. If the parser yields no parameters, the indexer throws, and the
                // catch then has nothing to dump.
                webData = pagePaser.JObjectParameters;
                var jobj = webData["info"];                
                if (jobj == null)
                {
                    return null;
                }
                // The default "1" means a report without VerfyType maps to compare type 1.
                string verifyType = "1";
                decimal temp = 0;
                request = new FaceVerifyRequest();
                request.SerialNo = jobj["DeviceID"].ToString();

                // Name and PersonUUID fall back to empty strings, so later code never sees null
                // for them.
                if (jobj["Name"] != null)
                {
                    request.UserName = jobj["Name"].ToString();
                }
				else
				{
					request.UserName = string.Empty;
				}
				if (jobj["PersonUUID"] != null)
                { 
                    request.PersonUUID = jobj["PersonUUID"].ToString();
                }
				else
				{
					request.PersonUUID = string.Empty;
				}
                // Both pictures are read from the body beside "info", not from inside it, and are
                // stripped and repaired the same way as the card snapshot.
                if (webData["SanpPic"] != null)
                {
                    request.CapturedImg = webData["SanpPic"].ToString();
                    request.CapturedImg = request.CapturedImg.Substring(request.CapturedImg.IndexOf(",") + 1).Replace(" ", "+");
                }
                if (webData["RegisteredPic"] != null)
                {
                    request.CompareImg = webData["RegisteredPic"].ToString();
                    request.CompareImg = request.CompareImg.Substring(request.CompareImg.IndexOf(",") + 1).Replace(" ", "+");
                }
                // CreateTime is preferred, then Time, then this server's current clock.
                if (jobj["CreateTime"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(jobj["CreateTime"].ToString());
                }
                else if (jobj["Time"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(jobj["Time"].ToString());
                }
                else
                {
                    request.CreateTime = DateTime.Now;
                }
                if (jobj["IdCard"] != null)
                {
                    request.IDCard = jobj["IdCard"].ToString().Trim();
                }
                if (jobj["Temperature"] != null)
                {
                    // ExistTemperature records that a reading was sent. float.Parse throws on text
                    // it cannot read, which discards the entire report rather than just the
                    // temperature.
                    request.ExistTemperature = true;
                    request.Temperature = float.Parse(jobj["Temperature"].ToString());
                }
                if (jobj["VerfyType"] != null)
                {
                    verifyType = jobj["VerfyType"].ToString();
                }
                // Runs even without a VerfyType key, using the "1" default above.
                request.CompareType = ConvertCompareTypeToLocal(verifyType);
                if (jobj["VerifyStatus"] != null && jobj["VerifyStatus"].ToString() != "")
                {
                    // Device status 22 becomes 4 and 24 becomes 5, while other numbers pass
                    // through unchanged. A missing or empty value leaves the default, and
                    // non-numeric text throws.
                    request.VerifyStatus = int.Parse(jobj["VerifyStatus"].ToString());
                    if (request.VerifyStatus == 22)//卡+人脸认证成功
                    {
                        request.VerifyStatus = 4;
                    }
                    else if (request.VerifyStatus == 24)//卡+人脸认证失败
                    {
                        request.VerifyStatus = 5;
                    }
                }
                // Tested after the remapping, so only a reported status of 1 sets FaceContrast; a
                // remapped 4 or 5 does not.
                if (request.VerifyStatus == 1)
                {
                    request.FaceContrast = true;
                }
                // TryParse means an unreadable Similarity1 is silently skipped and leaves
                // Similarity at its default instead of failing the report.
                if (jobj["Similarity1"] != null && decimal.TryParse(jobj["Similarity1"].ToString(), out temp))
                {
                    request.Similarity = temp;
                }
            }
            catch (Exception ex)
            {
                if (webData != null)
                {
                    Logger.Info("接收到海清人脸识别认证结果上报的网页请求:" + webData.ToString(Formatting.None, null));
                }
                request = null;
                Logger.Error("无法解析接收到的海清人脸识别认证结果上报的网页请求:", ex);
            }
            return request;
        }

        /// <summary>
        /// 解析人脸告警上报的网页请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context)
        {
            FaceAlarmRequest request = null;
            JObject webData = null;
            try
            {
                PageParser pagePaser = new PageParser(context, PageContentType.Json);
                pagePaser.Parse();
                webData = pagePaser.JObjectParameters;
                var jobj = webData["info"];
                if (jobj == null)
                {
                    return null;
                }
                int alarmCode = 0;
                request = new FaceAlarmRequest();
                request.SerialNo = jobj["DeviceID"].ToString();
                // These defaults stand when the device sends no event_time: the current clock and
                // Status 1.
                request.CreateTime = DateTime.Now;
                request.Status = 1;
                if (jobj["event_time"] != null)
                {
                    try
                    {
                        // event_time is first taken as a millisecond timestamp through
                        // DateUtil.FromTimestampMs. If it is not an integer, the inner catch
                        // parses it as date text, and a failure there reaches the outer catch.
                        request.CreateTime = DateUtil.FromTimestampMs(Convert.ToInt64(jobj["event_time"]));
                    }
                    catch
                    {
                        request.CreateTime = Convert.ToDateTime(jobj["event_time"].ToString());
                    }
                    // status is read only when event_time is present. A missing status key gives a
                    // null token, which Convert.ToInt32 turns into 0.
                    request.Status = Convert.ToInt32(jobj["status"]);
                }

                if (jobj["code"] != null)
                {
                    // Without a code the value stays 0, which matches no case, so EventType keeps
                    // its default.
                    alarmCode = Convert.ToInt32(jobj["code"]);
                }

                // Maps device alarm codes 1 to 8 onto local event types, for example code 1 to 3
                // and code 2 to 6. Codes 3 and 5 also turn status 3 into 2. Unknown codes leave
                // EventType unset.
                switch (alarmCode)
                {
                    //陌生人触发告警
                    case 1:
                        request.EventType = 3;
                        break;
                    //强行闯门告警
                    case 2:
                        request.EventType = 6;
                        break;
                    //门打开超时告警
                    case 3:
                        request.EventType = 4;
                        if (request.Status == 3)
                        {
                            request.Status = 2;
                        }
                        break;
                    //查验体温异常    
                    case 4:
                        request.EventType = 9;
                        break;
                    //有人在门禁区域滞留    
                    case 5:
                        request.EventType = 1;
                        if (request.Status == 3)
                        {
                            request.Status = 2;
                        }
                        break;
                    //徘徊防尾随
                    case 6:
                        request.EventType = 2;
                        break;
                    //死机三次告警    
                    case 7:
                        request.EventType = 10;
                        break;
                    //设备防拆告警
                    case 8:
                        request.EventType = 11;
                        break;
                }
            }
            catch (Exception ex)
            {
                if (webData != null)
                {
                    Logger.Info("接收到海清人脸设备告警信息的网页请求:" + webData.ToString(Formatting.None, null));
                }
                request = null;
                Logger.Error("无法解析接收到的海清人脸设备告警信息的网页请求:", ex);
            }
            return request;
        }

        /// <summary>
        /// 开门
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <returns></returns>
        public virtual bool OpenDoor(string ip, int port, string pwd,string devid)
        {
            bool result = false;
            try
            {
                string opt = "OpenDoor";
                string hostUrl = string.Format("http://{0}:{1}/action/{2}", ip, port, opt);
                JObject requestJObj = new JObject();
                JObject jobj = new JObject();
                // devid must be an integer string; anything else throws inside the try and the
                // method returns false.
                jobj["DeviceID"] = int.Parse(devid);
                jobj["Chn"] = 0;
                requestJObj["operator"] = opt;
                requestJObj["info"] = jobj;
                string sendData = JsonConvert.SerializeObject(requestJObj);
                string reqData = sendData;
                // The body is JSON even though the declared content type is form-urlencoded; pwd
                // is handed to HttpHelper for the device.
                string resData = HttpHelper.PostHttp(hostUrl, reqData, "application/x-www-form-urlencoded", pwd);
                Logger.Info("开门返回数据：\r\n" + resData);
                if (resData != "")
                {
                    JObject resDataJObj = JObject.Parse(resData);
                    // Success needs a JSON reply whose code is "200". An empty reply leaves false,
                    // and a non-JSON reply throws, is logged, and also gives false.
                    result = resDataJObj["code"] != null && resDataJObj["code"].ToString() == "200";
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("开门失败：{0}:{1},{2}", ip, port, devid), ex);
            }
            return result;
        }
        /// <summary>
        /// 传图片及信息
        /// </summary>
        /// <param name="allowDownFace"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="name"></param>
        /// <param name="cardno"></param>
        /// <param name="idcard"></param>
        /// <param name="imgdata"></param>
        /// <param name="uuid"></param>
        /// <param name="userno"></param>
        /// <param name="gender"></param>
        /// <param name="tempvalid"></param>
        /// <param name="starttime"></param>
        /// <param name="expriytime"></param>
        /// <returns></returns>
        public virtual JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber,bool cardReverse)
        {
            // Nothing here is inside a try, so a bad devid, a non-hex card number or a non-JSON
            // reply throws to the caller instead of being logged.
            string opt = "AddPerson";
            string hostUrl = string.Format("http://{0}:{1}/action/{2}", ip, port, opt);
            JObject resultJObj = new JObject(), requestJObj = new JObject(), jobj = new JObject();
            jobj["DeviceID"] = int.Parse(devid);
            jobj["IdType"] = 2;
            jobj["PersonUUID"] = uuid;
            jobj["PersonType"] = persontype;
            jobj["Name"] = name;
            // Local gender 1 becomes device 0 and 2 becomes 1; every other value, including 0,
            // becomes 2.
            if (gender == 1)
            {
                jobj["Gender"] = 0;
            }
            else if (gender == 2)
            {
                jobj["Gender"] = 1;
            }
            else
            {
                jobj["Gender"] = 2;
            }
            jobj["Nation"] = 0;
            jobj["CardType"] = 0;
            jobj["IdCard"] = idcard;
            jobj["Birthday"] = "";
            jobj["Telnum"] = telnumber;
            jobj["Native"] = "";
            jobj["Address"] = "";
            jobj["Notes"] = "";
            // MjCardFrom is left out only when allowDownFace is 2 and there is no card. With
            // allowDownFace 0 and a card it is 2; otherwise it equals allowDownFace. So (0, no
            // card) sends 0, (1, card) sends 1 and (2, card) sends 2.
            if ((allowDownFace != 2 || !string.IsNullOrEmpty(cardno)))
            {
                if (allowDownFace == 0 && !string.IsNullOrEmpty(cardno))
                {
                    jobj["MjCardFrom"] = 2;
                }
                else
                {
                    jobj["MjCardFrom"] = allowDownFace;
                }
            }
            // Only the add call sends WiegandType; EditPerson sends none.
            if (allowDownFace == 2)
            {
                jobj["WiegandType"] = 1;
            }           
            jobj["RFCardMode"] = 1;
            // Card fields are sent only for exactly 16 characters; shorter or longer numbers are
            // left out without an error. The reversal is the same byte swap the card parser
            // applies.
            if (!string.IsNullOrEmpty(cardno) && cardno.Length == 16)
            {
                if (cardReverse)
                {
                    cardno = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                    cardno[14], cardno[15], cardno[12], cardno[13], cardno[10], cardno[11],
                    cardno[8], cardno[9]);
                }
                // MjCardNo is the whole 16-digit hex value and RFIDCard its lower 8 digits.
                // "0000000012345678" gives 305419896 and "12345678"; reversed, "0000000078563412"
                // gives 2018915346 and "78563412". Non-hex digits make Convert.ToUInt64 throw.
                jobj["MjCardNo"] = Convert.ToUInt64(cardno, 16);
                jobj["RFIDCard"] = cardno.Substring(8, 8);
            }
            jobj["Tempvalid"] = tempvalid;
            // Times are sent as local wall-clock text with no zone, such as "2020-01-31T08:00:00".
            jobj["ValidBegin"] = starttime.ToString("yyyy-MM-ddTHH:mm:ss");
            jobj["ValidEnd"] = expriytime.ToString("yyyy-MM-ddTHH:mm:ss");
            requestJObj["operator"] = opt;
            requestJObj["info"] = jobj;
            // imgdata is expected as bare base64; the data URI header is added here.
            requestJObj["picinfo"] = "data:image/jpeg;base64," + imgdata;
            string sendData = JsonConvert.SerializeObject(requestJObj);
            string reqData = sendData;
            Logger.Debug("新增人脸发送数据：\r\n" + reqData);
            string resData = HttpHelper.PostHttp(hostUrl, reqData, "application/x-www-form-urlencoded", pwd);
            Logger.Debug("返回数据：\r\n" + resData);
            // When every attempt returns an empty string, the result is an empty JObject rather
            // than null, so callers must check its contents.
            if (resData!="")
            {
                resultJObj = JObject.Parse(resData);
            }
            else if(FaceRetryOnDownloadTimeout)
            {
                for (int i = 0; i < FaceRetryNumOnDownloadTimeout; i++)
                {
                    // Waits five seconds before each retry, which blocks the calling thread. With
                    // the default of 3 that is at least 15 seconds of sleep before giving up.
                    Thread.Sleep(5000);
                    Logger.Info(string.Format("新增人脸数据第{0}次尝试：【{1}】", i + 1, name));
                    resData = HttpHelper.PostHttp(hostUrl, reqData, "application/x-www-form-urlencoded", pwd);
                    if (resData != "")
                    {
                        resultJObj = JObject.Parse(resData);
                        break;
                    }                    
                }                
            }
            return resultJObj;
        }


        /// <summary>
        /// 修改图片及信息
        /// </summary>
        /// <param name="allowDownFace"></param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="name"></param>
        /// <param name="cardno"></param>
        /// <param name="idcard"></param>
        /// <param name="imgdata"></param>
        /// <param name="uuid"></param>
        /// <param name="userno"></param>
        /// <param name="gender"></param>
        /// <param name="tempvalid"></param>
        /// <param name="starttime"></param>
        /// <param name="expriytime"></param>
        /// <returns></returns>
        public virtual JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber,bool cardReverse)
        {
            // Builds the same person record as AddPerson, except that it sends no WiegandType and
            // adds the four channel flags below.
            string opt = "EditPerson";
            string hostUrl = string.Format("http://{0}:{1}/action/{2}", ip, port, opt);
            JObject resultJObj = new JObject(), requestJObj = new JObject(), jobj = new JObject();
            jobj["DeviceID"] = int.Parse(devid);
            jobj["IdType"] = 2;
            jobj["PersonUUID"] = uuid;
            jobj["PersonType"] = persontype;
            jobj["Name"] = name;
            if (gender == 1)
            {
                jobj["Gender"] = 0;
            }
            else if (gender == 2)
            {
                jobj["Gender"] = 1;
            }
            else
            {
                jobj["Gender"] = 2;
            }
            jobj["Nation"] = 0;
            jobj["CardType"] = 0;
            jobj["IdCard"] = idcard;
            jobj["Birthday"] = "";
            jobj["Telnum"] = telnumber;
            jobj["Native"] = "";
            jobj["Address"] = "";
            jobj["Notes"] = "";
            if ((allowDownFace != 2 || !string.IsNullOrEmpty(cardno)))
            {
                if (allowDownFace == 0 && !string.IsNullOrEmpty(cardno))
                {
                    jobj["MjCardFrom"] = 2;
                }
                else
                {
                    jobj["MjCardFrom"] = allowDownFace;
                }
            }
            // Same 16-character rule, reversal and hex conversion as in AddPerson.
            if (!string.IsNullOrEmpty(cardno) && cardno.Length == 16)
            {
                if (cardReverse)
                {
                    cardno = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                    cardno[14], cardno[15], cardno[12], cardno[13], cardno[10], cardno[11],
                    cardno[8], cardno[9]);
                }
                jobj["MjCardNo"] = Convert.ToUInt64(cardno, 16);
                jobj["RFIDCard"] = cardno.Substring(8, 8);
            }
            jobj["Tempvalid"] = tempvalid;
            jobj["ValidBegin"] = starttime.ToString("yyyy-MM-ddTHH:mm:ss");
            jobj["ValidEnd"] = expriytime.ToString("yyyy-MM-ddTHH:mm:ss");
            // Sets all four channel authority flags to "1" on every edit, whatever they held
            // before.
            jobj["ChannelAuthority0"] = "1";
            jobj["ChannelAuthority1"] = "1";
            jobj["ChannelAuthority2"] = "1";
            jobj["ChannelAuthority3"] = "1";

            requestJObj["operator"] = opt;
            requestJObj["info"] = jobj;
            requestJObj["picinfo"] = "data:image/jpeg;base64," + imgdata;
            string sendData = JsonConvert.SerializeObject(requestJObj);
            string reqData = sendData;
            Logger.Debug("修改人脸发送数据：\r\n" + reqData);
            string resData = HttpHelper.PostHttp(hostUrl, reqData, "application/x-www-form-urlencoded", pwd);
            Logger.Debug("返回数据：\r\n" + resData);
            if (resData!="")
            {
                resultJObj = JObject.Parse(resData);
            }
            else if (FaceRetryOnDownloadTimeout)
            {
                // Same retry rule and five-second pauses as AddPerson; an empty JObject comes back
                // if every attempt is empty.
                for (int i = 0; i < FaceRetryNumOnDownloadTimeout; i++)
                {
                    Thread.Sleep(5000);
                    Logger.Info(string.Format("修改人脸数据第{0}次尝试：【{1}】", i + 1, name));
                    resData = HttpHelper.PostHttp(hostUrl, reqData, "application/x-www-form-urlencoded", pwd);
                    if (resData != "")
                    {
                        resultJObj = JObject.Parse(resData);
                        break;
                    }
                }                
            }
            return resultJObj;
        }

        /// <summary>
        /// 删除所有人脸信息
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <returns></returns>
        public virtual bool DeleteAllPersons(string ip, int port, string pwd, string devid)
        {
            throw new NotImplementedException("未实现删除所有名单的方法");
        }

        /// <summary>
        /// 删除单个人脸信息
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <returns></returns>
        public virtual JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid)
        {
            string opt = "DeletePerson";
            string hostUrl = string.Format("http://{0}:{1}/action/{2}", ip, port, opt);
            JObject resultJObj = new JObject(), requestJObj = new JObject(), jobj = new JObject();
            List<string> ids = new List<string>();
            ids.Add(uuid);
            // Serializing the one-item list and reading it back as a JArray yields ["uuid"], the
            // array form the device takes for PersonUUID.
            string idsJson = JsonConvert.SerializeObject(ids);
            JArray personsJArr = JsonConvert.DeserializeObject<JArray>(idsJson);
            jobj["DeviceID"] = int.Parse(devid);
            // TotalNum is fixed at 1 to match the single UUID sent.
            jobj["TotalNum"] = 1;
            jobj["IdType"] = 2;
            jobj["PersonUUID"] = personsJArr;
            requestJObj["operator"] = opt;
            requestJObj["info"] = jobj;
            string sendData = JsonConvert.SerializeObject(requestJObj);
            string reqData = sendData;
            string resData = HttpHelper.PostHttp(hostUrl, reqData, "application/x-www-form-urlencoded", pwd);
            // No try here: an empty reply gives an empty JObject, and a non-JSON reply throws to
            // the caller.
            if (resData != "")
            {
                resultJObj = JObject.Parse(resData);
            }
            return resultJObj;
        }

        /// <summary>
        /// Sends one delete call for many UUIDs. totalNum is sent exactly as given and is not
        /// derived from uuidList.Count, so callers must keep the two in step.
        /// </summary>
        public virtual JObject DeletePersonList(string ip, int port, string pwd, string devid,int totalNum, List<string> uuidList)
        {
            string opt = "DeletePerson";
            string hostUrl = string.Format("http://{0}:{1}/action/{2}", ip, port, opt);
            JObject resultJObj = new JObject(), requestJObj = new JObject(), jobj = new JObject();
            // A null or empty list sends nothing and returns an empty JObject.
            if (uuidList != null && uuidList.Count > 0)
            {
                string idsJson = JsonConvert.SerializeObject(uuidList);
                JArray personsJArr = JsonConvert.DeserializeObject<JArray>(idsJson);
                jobj["DeviceID"] = int.Parse(devid);
                jobj["TotalNum"] = totalNum;
                jobj["IdType"] = 2;
                jobj["PersonUUID"] = personsJArr;
                requestJObj["operator"] = opt;
                requestJObj["info"] = jobj;
                string sendData = JsonConvert.SerializeObject(requestJObj);
                string reqData = sendData;
                string resData = HttpHelper.PostHttp(hostUrl, reqData, "application/x-www-form-urlencoded", pwd);
                if (resData != "")
                {
                    resultJObj = JObject.Parse(resData);
                }
            }
            return resultJObj;
        }

        /// <summary>
        /// 抓拍人脸照片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual FaceSnapResponse Snap(FaceSnapRequest request)
        {
            FaceSnapResponse fsr = new FaceSnapResponse(1);
            try
            {
                string opt = "FrontalFaceSnap";
                string hostUrl = string.Format("http://{0}:{1}/action/{2}", request.IP, request.Port, opt);
                JObject requestJObj = new JObject();
                JObject resultJObj = new JObject();
                JObject jobj = new JObject();
                // DeviceID and Overall are copied straight from the request with no parsing,
                // unlike the string devid of the other commands.
                jobj["DeviceID"] = request.DeviceID;
                jobj["Overall"] = request.Overall;
                requestJObj["operator"] = opt;
                requestJObj["info"] = jobj;
                string sendData = JsonConvert.SerializeObject(requestJObj);
                string reqData = sendData;
                string resData = HttpHelper.PostHttp(hostUrl, reqData, "application/x-www-form-urlencoded",
                    request.Password);
                // Code starts at 1 (failure) and becomes 0 only when a reply with FacePic arrives. A
                // response without FacePic throws, and is reported as a snapshot failure.
                if (resData != "")
                {
                    resultJObj = JObject.Parse(resData);
                    fsr.FacePic = resultJObj["FacePic"].ToString();
                    // Strips any data URI header from the picture but, unlike the parsers, does
                    // not turn spaces back into '+'.
                    fsr.FacePic = fsr.FacePic.Substring(fsr.FacePic.IndexOf(",") + 1);
                    fsr.Code = 0;
                }
                else
                {
                    fsr.Message = "抓拍人脸图片应答超时";
                    Logger.Error(string.Format("[{0}]抓拍人脸图片应答超时", request.IP));
                }
            }
            catch (Exception ex)
            {
                fsr.Message = "抓拍人脸图片失败";
                Logger.Error("抓拍人脸图片时出现错误：", ex);
            }
            return fsr;
        }

        /// <summary>
        /// 检验照片中是否存在人脸
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="facePhoto"></param>
        /// <returns></returns>
        public virtual bool ValidateFacePhoto(string ip, int port, string pwd, string facePhoto)
        {
            JObject jsonObj = new JObject();
            JObject resultJObj = new JObject();
            string hostUrl = string.Format("http://{0}:{1}/action/DetectFaceFromPic", ip, port);
            jsonObj["operator"] = "DetectFaceFromPic";
            // facePhoto must be bare base64; the header is added here and the info object is sent
            // empty.
            jsonObj["picinfo"] = "data:image/jpeg;base64," + facePhoto;
            jsonObj["info"] = new JObject();
            string sendData = JsonConvert.SerializeObject(jsonObj);
            string reqData = sendData;
            string resData = HttpHelper.PostHttp(hostUrl, reqData, "application/x-www-form-urlencoded", pwd);
            bool result = false;
            if (resData != "")
            {
                resultJObj = JObject.Parse(resData);
                // True only when info.DetectFace is "1". A reply lacking info or DetectFace throws
                // to the caller, because this method has no try.
                result = resultJObj["info"]["DetectFace"].ToString() == "1";
            }
            return result;
        }

        /// <summary>
        /// 校时
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public virtual bool SetTime(string ip, int port, string pwd, string devid, DateTime time)
        {
            throw new NotImplementedException("未实现校时的方法");
        }

        /// <summary>
        /// Maps VerfyType to a local compare type: "1" to 1, "21" or "24" to 2, "22" to 3 and "2"
        /// to 4. Any other value, including null, keeps 1.
        /// </summary>
        public static short ConvertCompareTypeToLocal(string verfyType)
        {
            short compareType = 1;
            switch (verfyType)
            {
                case "1":
                    compareType = 1;
                    break;
                case "21":
                case "24":
                    compareType = 2;
                    break;
                case "22":
                    compareType = 3;
                    break;
                case "2":
                    compareType = 4;
                    break;
            }
            return compareType;
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual string DownloadImg(FaceImgDownloadRequest request)
        {
            throw new NotImplementedException("未实现下载人脸图片的方法");
        }
    }

    /// <summary>
    /// Adds a Path to the device id, address, port and password that RequestBase holds; the second
    /// constructor passes those four values to the base.
    /// </summary>
    public class FaceImgDownloadRequest : RequestBase
    {
        public FaceImgDownloadRequest()
        {
           
        }

        public FaceImgDownloadRequest(string deviceId, string ip, int port, string password,string path)
            : base(deviceId, ip, port, password)
        {
            Path = path;
        }

        private string path;

        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }
    }
}
