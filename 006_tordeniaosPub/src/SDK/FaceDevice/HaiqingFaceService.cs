using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    public class HaiqingFaceService : IFaceService
    {
        #region 解析请求
        /// <summary>
        /// 解析二维码请求参数
        /// </summary>
        /// <returns>QrcodeRequest</returns>
        public QrcodeRequest ParseQrcodeRequest(HttpContext context)
        {
            QrcodeRequest qr = null;
            try
            {

                PageParser parser = new PageParser(context, PageContentType.Json);
                parser.Parse();
                // info must be a JSON object. The "as" cast turns any other shape into null, which
                // the caller sees the same as a missing info.
                JObject para = parser.GetParameter("info") as JObject;
                if (para == null)
                {
                    return null;
                }

                qr = new QrcodeRequest();
                qr.SerialNo = para["DeviceID"].ToString();
                qr.Qrcode = para["QRcodeInfo"].ToString();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析接收到的二维码网页请求信息:", ex);
            }
            return qr;
        }

        /// <summary>
        /// 解析海清刷卡请求参数
        /// </summary>
        /// <returns>CardRequest</returns>
        public virtual CardRequest ParseCardRequest(HttpContext context, bool cardReverse)
        {
            CardRequest cardRequest = null;
            PageParser parser = null;
            try
            {

                parser = new PageParser(context, PageContentType.Json);
                parser.Parse();
                JObject para = parser.GetParameter("info") as JObject;
                if (para == null)
                {
                    return null;
                }

                cardRequest = new CardRequest();
                cardRequest.SerialNo = para["DeviceID"].ToString();

                if (SDKFactory.FaceWGCardNoType == 0)
                {
                    // Type 0 treats the terminal's number as decimal and rewrites it as 16
                    // uppercase hex digits, e.g. "305419896" becomes "0000000012345678". A
                    // non-numeric value throws and the request comes back null. Any other type
                    // keeps the value as sent and only left-pads it with zeros.
                    cardRequest.CardNo = long.Parse(para["ICCardNum"].ToString()).ToString("X16");
                }
                else
                {
                    cardRequest.CardNo = para["ICCardNum"].ToString().PadLeft(16, '0');
                }

                if (cardReverse)
                {
                    // Only characters 8 to 15 are used: their byte pairs are swapped end to end
                    // and zero-padded back to 16 characters, so "0000000012345678" becomes
                    // "0000000078563412". If a raw value padded below is longer than 16
                    // characters, these are not its last eight digits.
                    cardRequest.CardNo = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                                                        cardRequest.CardNo[14],
                                                        cardRequest.CardNo[15],
                                                        cardRequest.CardNo[12],
                                                        cardRequest.CardNo[13],
                                                        cardRequest.CardNo[10],
                                                        cardRequest.CardNo[11],
                                                        cardRequest.CardNo[8],
                                                        cardRequest.CardNo[9]);
                }
                if (para["CreateTime"] != null)
                {
                    cardRequest.CreateTime = Convert.ToDateTime(para["CreateTime"].ToString());
                }
                else
                {
                    cardRequest.CreateTime = DateTime.Now;
                }
                if (para["HasPic"] != null)
                {
                    cardRequest.HasPic = para["HasPic"].ToString() == "1";
                }
                if (para["SanpPic"] != null)
                {
                    cardRequest.CapturedImg = para["SanpPic"].ToString();
                    // Keeps only what follows the first comma, dropping a "data:...;base64,"
                    // prefix. Without a comma, IndexOf gives -1, so the whole string is kept.
                    // Base64 never contains spaces, so each space is taken as a '+' lost in form
                    // decoding and put back.
                    cardRequest.CapturedImg = cardRequest.CapturedImg.Substring(cardRequest.CapturedImg.IndexOf(",") + 1).Replace(" ", "+");
                }
            }
            catch (Exception ex)
            {
                if (parser != null && parser.JObjectParameters != null)
                {
                    // The raw body is logged before the error so the payload that failed can be
                    // inspected. The parser may be null or unparsed if the failure came earlier.
                    Logger.GetRoot().Info("接收到的IC卡刷卡的网页请求:" + parser.JObjectParameters.ToString(Formatting.None));
                }

                cardRequest = null;
                Logger.GetRoot().Error("无法解析接收到的IC卡刷卡的网页请求:", ex);
            }
            return cardRequest;
        }
        /// <summary>
        /// 解析海清人脸认证的请求参数
        /// </summary>
        /// <returns>FaceVerifyRequest</returns>
        public virtual FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context, bool cardReverse)
        {
            FaceVerifyRequest fvr = null;
            JObject jreq = null;
            try
            {
                PageParser parser = new PageParser(context, PageContentType.Json);
                parser.Parse();
                jreq = parser.JObjectParameters;
                JToken para = jreq["info"];
                if (para == null)
                {
                    return null;
                }

                // With no VerfyType in the request, "1" is kept and maps to PersonBase.
                String ver = "1";
                decimal sim = 0;
                fvr = new FaceVerifyRequest();
                fvr.SerialNo = para["DeviceID"].ToString();
                if (para["Name"] != null)
                {
                    fvr.UserName = para["Name"].ToString();
                }
                else
                {
                    fvr.UserName = String.Empty;
                }

                if (para["PersonUUID"] != null)
                {
                    fvr.PersonUUID = para["PersonUUID"].ToString();
                }
                else
                {
                    fvr.PersonUUID = String.Empty;
                }

                // Both images are read from the top-level object, not from info, and get the same
                // prefix stripping and '+' restoring as the card snapshot.
                if (jreq["SanpPic"] != null)
                {
                    fvr.CapturedImg = jreq["SanpPic"].ToString();
                    fvr.CapturedImg = fvr.CapturedImg.Substring(fvr.CapturedImg.IndexOf(",") + 1).Replace(" ", "+");
                }
                if (jreq["RegisteredPic"] != null)
                {
                    fvr.CompareImg = jreq["RegisteredPic"].ToString();
                    fvr.CompareImg = fvr.CompareImg.Substring(fvr.CompareImg.IndexOf(",") + 1).Replace(" ", "+");
                }

                // Time source in order of preference: CreateTime, then Time, then the server clock
                // at parse time.
                if (para["CreateTime"] != null)
                {
                    fvr.CreateTime = Convert.ToDateTime(para["CreateTime"].ToString());
                }
                else if (para["Time"] != null)
                {
                    fvr.CreateTime = Convert.ToDateTime(para["Time"].ToString());
                }
                else
                {
                    fvr.CreateTime = DateTime.Now;
                }
                if (para["IdCard"] != null)
                {
                    fvr.IDCard = para["IdCard"].ToString().Trim();
                }
                if (para["Temperature"] != null)
                {
                    fvr.ExistTemperature = true;
                    // float.Parse, like Convert.ToDateTime here, follows the server's current
                    // culture. An unparsable value drops the whole request.
                    fvr.Temperature = float.Parse(para["Temperature"].ToString());
                }
                if (para["VerfyType"] != null)
                {
                    ver = para["VerfyType"].ToString();
                }
                fvr.CompareType = ConvertCompareTypeToLocal(ver);

                // A missing or empty status leaves VerifyStatus at its default. A non-numeric one
                // throws, and the whole request is returned as null.
                if (para["VerifyStatus"] != null && para["VerifyStatus"].ToString() != "")
                {
                    fvr.VerifyStatus = int.Parse(para["VerifyStatus"].ToString());
                    // Terminal statuses 22 and 24 are stored as local codes 4 and 5. Every other
                    // value is kept as sent.
                    if (fvr.VerifyStatus == 22)
                    {
                        fvr.VerifyStatus = 4;
                    }
                    else if (fvr.VerifyStatus == 24)
                    {
                        fvr.VerifyStatus = 5;
                    }
                }
                // FaceContrast is set only for status 1, checked after the remapping above.
                if (fvr.VerifyStatus == 1)
                {
                    fvr.FaceContrast = true;
                }
                // TryParse lets a bad similarity leave Similarity unset rather than failing the
                // request, unlike Temperature and VerifyStatus, which drop it.
                if (para["Similarity1"] != null && decimal.TryParse(para["Similarity1"].ToString(), out sim))
                {
                    fvr.Similarity = sim;
                }
            }
            catch (Exception ex)
            {
                // jreq is still null when the body itself failed to parse, so only a parsed body
                // is logged.
                if (jreq != null)
                {
                    Logger.GetRoot().Info("接收到海清人脸识别认证结果上报的网页请求:" + jreq.ToString(Formatting.None));
                }

                fvr = null;
                Logger.GetRoot().Error("无法解析接收到的海清人脸识别认证结果上报的网页请求:", ex);
            }
            return fvr;
        }
        /// <summary>
        /// 解析海清人脸报警相关的请求参数
        /// </summary>
        /// <returns>FaceAlarmRequest</returns>
        public virtual FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context)
        {
            FaceAlarmRequest far = null;
            JObject jreq = null;
            try
            {
                PageParser parser = new PageParser(context, PageContentType.Json);
                parser.Parse();
                jreq = parser.JObjectParameters;
                JToken para = jreq["info"];
                if (para == null)
                {
                    return null;
                }

                far = new FaceAlarmRequest();
                far.SerialNo = para["DeviceID"].ToString();
                // Server time and status 1 are the values kept when no event_time is present.
                far.CreateTime = DateTime.Now;
                far.Status = 1;

                if (jreq["event_time"] != null)
                {
                    far.CreateTime = Convert.ToDateTime(para["event_time"].ToString());
                    far.Status = Convert.ToInt32(para["status"]);
                }

            }
            catch (Exception ex)
            {
                if (jreq != null)
                {
                    Logger.GetRoot().Info("接收到海清人脸设备告警信息的网页请求:" + jreq.ToString(Formatting.None));
                }

                far = null;
                Logger.GetRoot().Error("无法解析接收到的海清人脸设备告警信息的网页请求:", ex);
            }
            return far;
        }
        #endregion

        #region 设备操作
        /// <summary>
        /// 开门
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <returns></returns>
        public bool OpenDoor(string ip, int port, string pwd, string devid)
        {
            Boolean flag = false;
            try
            {
                string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, "OpenDoor");

                string strDatas = "OpenDoor";// 参数
                JObject jSendObj = new JObject();
                JObject jSendDeviceObj = new JObject();
                // devid must be a decimal integer. Here the parse is inside the try, so a bad id
                // yields false. In the other commands it throws to the caller.
                jSendDeviceObj["DeviceID"] = int.Parse(devid);
                jSendDeviceObj["Chn"] = 0;
                jSendObj["operator"] = strDatas;
                jSendObj["info"] = jSendDeviceObj;

                string jsonText = JsonConvert.SerializeObject(jSendObj);
                string content = jsonText;
                string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
                Logger.GetRoot().Info("开门返回数据：\r\n" + json);
                if (json != "")
                {
                    JObject rsp = JObject.Parse(json);
                    // Only a reply code of "200" counts as opened. An empty reply gives false, and
                    // unparsable JSON is logged and also gives false.
                    if (rsp["code"] != null && rsp["code"].ToString() == "200")
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("开门失败：{0}:{1},{2}", ip, port, devid), e);
            }
            return flag;
        }

        /// <summary>
        /// Short form: no card, gender 0 (sent as 2), formal list and no validity dates. The
        /// card-reverse flag comes from SDKFactory.
        /// </summary>
        public JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid)
        {
            string cardno = "";
            ulong userno = 0;
            short gender = 0;
            int tempvalid = 0;
            DateTime starttime = new DateTime();
            DateTime expriytime = new DateTime();
            int persontype = 0;
            string telnumber = "";
            return AddPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid, userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// Same defaults as the short form, but with validity dates.
        /// </summary>
        public JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid, DateTime starttime, DateTime expriytime)
        {
            string cardno = "";
            ulong userno = 0;
            short gender = 0;
            int tempvalid = 0;
            int persontype = 0;
            string telnumber = "";
            return AddPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid, userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }
        
        /// <summary>
        /// 增加人员
        /// </summary>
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
        /// <param name="persontype"></param>
        /// <param name="telnumber"></param>
        /// <returns></returns>
        public JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            // Unlike OpenDoor, nothing here is caught. A non-numeric devid, bad card hex or
            // non-JSON reply throws to the caller, while an empty reply returns an empty JObject.
            string op = "AddPerson";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            JObject jSendDeviceObj = new JObject();
            jSendDeviceObj["DeviceID"] = int.Parse(devid);
            jSendDeviceObj["IdType"] = 2;
            jSendDeviceObj["PersonUUID"] = uuid;
            jSendDeviceObj["PersonType"] = persontype;
            jSendDeviceObj["Name"] = name;
            // Local gender 1 is sent as 0 and 2 as 1. Anything else, including the 0 the short
            // overloads pass, is sent as 2.
            if (gender == 1)
            {
                jSendDeviceObj["Gender"] = 0;
            }
            else if (gender == 2)
            {
                jSendDeviceObj["Gender"] = 1;
            }
            else
            {
                jSendDeviceObj["Gender"] = 2;
            }

            jSendDeviceObj["Nation"] = 0;
            jSendDeviceObj["CardType"] = 0;
            jSendDeviceObj["IdCard"] = idcard;
            jSendDeviceObj["Birthday"] = "";
            jSendDeviceObj["Telnum"] = telnumber;
            jSendDeviceObj["Native"] = "";
            jSendDeviceObj["Address"] = "";
            jSendDeviceObj["Notes"] = "";
            jSendDeviceObj["MjCardFrom"] = allowDownFace;

            // The card number is hex text. An empty string sends 0 and non-hex text throws to the
            // caller. "0000000012345678" sends 305419896.
            jSendDeviceObj["MjCardNo"] = (cardno == "" ? 0 : Convert.ToUInt64(cardno, 16));
            // RFIDCard is sent only for exactly 16 digits and carries the last eight, e.g.
            // "12345678". Shorter numbers send MjCardNo alone.
            if (!string.IsNullOrEmpty(cardno) && cardno.Length == 16)
            {
                jSendDeviceObj["RFIDCard"] = cardno.Substring(8, 8);
            }
            //是否设置临时，1表示临时名单,0表示正式名单
            jSendDeviceObj["Tempvalid"] = tempvalid;

            // An empty date is sent as an empty string, not omitted. Set dates carry no offset, so
            // they go out in whatever time base the caller used.
            if (!DateUtil.IsEmpty(starttime))
            {
                jSendDeviceObj["ValidBegin"] = starttime.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            else
            {
                jSendDeviceObj["ValidBegin"] = "";
            }
            if (!DateUtil.IsEmpty(expriytime))
            {
                jSendDeviceObj["ValidEnd"] = expriytime.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            else
            {
                jSendDeviceObj["ValidEnd"] = "";
            }

            jSendObj["operator"] = op;
            jSendObj["info"] = jSendDeviceObj;
            // imgdata must be bare base64. The data URI prefix is added here, so a value that
            // already has one would be sent with two.
            jSendObj["picinfo"] = "data:image/jpeg;base64," + imgdata;

            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string content = jsonText;
            string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
            if (json != "")
            {
                rsp = JObject.Parse(json);

            }
            return rsp;
        }

        /// <summary>
        /// Short form with the same defaults as the matching AddPerson overload.
        /// </summary>
        public JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid)
        {
            string cardno = "";
            ulong userno = 0;
            short gender = 0;
            int tempvalid = 0;
            DateTime starttime = new DateTime();
            DateTime expriytime = new DateTime();
            int persontype = 0;
            string telnumber = "";
            return EditPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid, userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// Same defaults, but with validity dates.
        /// </summary>
        public JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid, DateTime starttime, DateTime expriytime)
        {
            string cardno = "";
            ulong userno = 0;
            short gender = 0;
            int tempvalid = 0;
            int persontype = 0;
            string telnumber = "";
            return EditPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid, userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }
        /// <summary>
        /// 编辑人员
        /// </summary>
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
        /// <param name="persontype"></param>
        /// <param name="telnumber"></param>
        /// <returns></returns>
        public JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            string op = "EditPerson";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            JObject jSendDeviceObj = new JObject();
            jSendDeviceObj["DeviceID"] = int.Parse(devid);
            jSendDeviceObj["IdType"] = 2;
            jSendDeviceObj["PersonUUID"] = uuid;
            jSendDeviceObj["PersonType"] = persontype;
            jSendDeviceObj["Name"] = name;
            if (gender == 1)
            {
                jSendDeviceObj["Gender"] = 0;
            }
            else if (gender == 2)
            {
                jSendDeviceObj["Gender"] = 1;
            }
            else
            {
                jSendDeviceObj["Gender"] = 2;
            }

            jSendDeviceObj["Nation"] = 0;
            jSendDeviceObj["CardType"] = 0;
            jSendDeviceObj["IdCard"] = idcard;
            jSendDeviceObj["Birthday"] = "";
            jSendDeviceObj["Telnum"] = telnumber;
            jSendDeviceObj["Native"] = "";
            jSendDeviceObj["Address"] = "";
            jSendDeviceObj["Notes"] = "";
            jSendDeviceObj["MjCardFrom"] = allowDownFace;

            jSendDeviceObj["MjCardNo"] = (cardno == "" ? 0 : Convert.ToUInt64(cardno, 16));
            if (!string.IsNullOrEmpty(cardno) && cardno.Length == 16)
            {
                jSendDeviceObj["RFIDCard"] = cardno.Substring(8, 8);
            }
            //是否设置临时，1表示临时名单,0表示正式名单
            jSendDeviceObj["Tempvalid"] = tempvalid;

            if (!DateUtil.IsEmpty(starttime))
            {
                jSendDeviceObj["ValidBegin"] = starttime.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            else
            {
                jSendDeviceObj["ValidBegin"] = "";
            }
            if (!DateUtil.IsEmpty(expriytime))
            {
                jSendDeviceObj["ValidEnd"] = expriytime.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            else
            {
                jSendDeviceObj["ValidEnd"] = "";
            }
            // Every edit sets all four channel authorities to "1". AddPerson sends none of them.
            jSendDeviceObj["ChannelAuthority0"] = "1";
            jSendDeviceObj["ChannelAuthority1"] = "1";
            jSendDeviceObj["ChannelAuthority2"] = "1";
            jSendDeviceObj["ChannelAuthority3"] = "1";

            jSendObj["operator"] = op;
            jSendObj["info"] = jSendDeviceObj;
            jSendObj["picinfo"] = "data:image/jpeg;base64," + imgdata;

            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string content = jsonText;
            string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
            if (json != "")
            {
                rsp = JObject.Parse(json);
            }
            return rsp;
        }
        /// <summary>
        /// 删除所有人员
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
        /// 删除单个人员
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid)
        {
            string op = "DeletePerson";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            JObject jSendDeviceObj = new JObject();
            List<string> uuidList = new List<string>();
            // The device takes a UUID array even for one person. TotalNum 1 below matches this
            // single element.
            uuidList.Add(uuid);
            // The round trip through JSON text turns the list into a JArray for the payload. The
            // same pattern is used for the other arrays in this class.
            string tep = JsonConvert.SerializeObject(uuidList);
            JArray uuidArray = JsonConvert.DeserializeObject<JArray>(tep);
            jSendDeviceObj["DeviceID"] = int.Parse(devid);
            jSendDeviceObj["TotalNum"] = 1;
            jSendDeviceObj["IdType"] = 2;
            jSendDeviceObj["PersonUUID"] = uuidArray;

            jSendObj["operator"] = op;
            jSendObj["info"] = jSendDeviceObj;

            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string content = jsonText;
            string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
            if (json != "")
            {
                rsp = JObject.Parse(json);
            }
            return rsp;
        }
        /// <summary>
        /// 删除多个人员
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="uuidList"></param>
        /// <returns></returns>
        public JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum,List<string> uuidList)
        {
            string op = "DeletePerson";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            JObject jSendDeviceObj = new JObject();
            // A null or empty list sends nothing and returns an empty JObject.
            if (uuidList != null && uuidList.Count > 0)
            {
                string tep = JsonConvert.SerializeObject(uuidList);
                JArray uuidArray = JsonConvert.DeserializeObject<JArray>(tep);
                jSendDeviceObj["DeviceID"] = int.Parse(devid);
                // totalNum is sent as given and is not checked against the list length.
                jSendDeviceObj["TotalNum"] = totalNum;
                jSendDeviceObj["IdType"] = 2;
                jSendDeviceObj["PersonUUID"] = uuidArray;

                jSendObj["operator"] = op;
                jSendObj["info"] = jSendDeviceObj;

                string jsonText = JsonConvert.SerializeObject(jSendObj);
                string content = jsonText;
                string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
                if (json != "")
                {
                    rsp = JObject.Parse(json);
                }
            }
            return rsp;
        }
           
        /// <summary>
        /// 发送抓拍请求
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual FaceSnapResponse Snap(FaceSnapRequest request)
        {
            // The response starts at code 1, and only a non-empty reply sets it to 0.
            FaceSnapResponse res = new FaceSnapResponse(1);
            try
            {
                string op = "FrontalFaceSnap";
                string operdata = string.Format("http://{0}:{1}/action/{2}", request.IP, request.Port, op);
                JObject jSendObj = new JObject();
                JObject rsp = new JObject();
                JObject jSendDeviceObj = new JObject();
                jSendDeviceObj["DeviceID"] = request.DeviceID;
                jSendDeviceObj["Overall"] = request.Overall;

                jSendObj["operator"] = op;
                jSendObj["info"] = jSendDeviceObj;

                string jsonText = JsonConvert.SerializeObject(jSendObj);
                string content = jsonText;
                string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", request.Password);
                if (json != "")
                {
                    rsp = JObject.Parse(json);
                    res.Code = 0;
                    // A reply without FacePic throws, and is caught and reported as a failed snap
                    // rather than a timeout.
                    res.FacePic = rsp["FacePic"].ToString();
                    res.FacePic = res.FacePic.Substring(res.FacePic.IndexOf(",") + 1);
                }
                else
                {
                    // Only an empty reply is reported as a timeout.
                    res.Message = "抓拍人脸图片应答超时";
                    Logger.GetRoot().Error(string.Format("[{0}]抓拍人脸图片应答超时", request.IP));
                }
            }
            catch (Exception e)
            {
                res.Message = "抓拍人脸图片失败";
                Logger.GetRoot().Error("抓拍人脸图片时出现错误：", e);
            }
            return res;
        }

        /// <summary>
        /// 验证照片的质量
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="facePhoto"></param>
        /// <returns></returns>
        public virtual bool ValidateFacePhoto(string ip, int port, string pwd, string facePhoto)
        {
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            string operdata = string.Format("http://{0}:{1}/action/DetectFaceFromPic", ip, port);
            jSendObj["operator"] = "DetectFaceFromPic";
            jSendObj["picinfo"] = "data:image/jpeg;base64," + facePhoto;
            jSendObj["info"] = new JObject();
            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string json = HaiqingHttpHelper.PostHttp(operdata, jsonText, "application/x-www-form-urlencoded", pwd);
            var res = false;
            if (json != "")
            {
                rsp = JObject.Parse(json);
                // True only when info.DetectFace is "1". A reply without info throws to the
                // caller, and an empty reply gives false.
                res = rsp["info"]["DetectFace"].ToString() == "1";
            }
            return res;
        }

        #endregion
        #region 其他方法
        /// <summary>
        /// 转换海清认证的验证类型
        /// </summary>
        /// <param name="verfyType"></param>
        /// <returns></returns>
        public static short ConvertCompareTypeToLocal(string verfyType)
        {
            // Unknown or missing codes fall back to PersonBase.
            short ctp = (short)CompareType.PersonBase;//默认1N认证仅人脸

            switch (verfyType)
            {
                case "1":
                    ctp = (short)CompareType.PersonBase;//发送人脸认证结果（1:N）
                    break;
                case "2":
                    ctp = (short)CompareType.OnlyCardVerify;//发送卡认证结果（1:N）
                    break;
                // Codes 21 and 24 both map to card plus face.
                case "21":
                case "24":
                    ctp = (short)CompareType.PersonAndCardVerify;//发送卡认证（1:N）,发送卡人脸认证结果（1:N）
                    break;
                case "22":
                    ctp = (short)CompareType.PersonVerify;//发送人脸认证结果（1:1）
                    break;
                default:
                    break;
            }

            return ctp;
        }
        /// <summary>
        /// 测试连接   
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public JObject TestConn(string ip, int port, string pwd)
        {
            // GetNetParam with an empty body serves as the connectivity probe. An empty JObject
            // back means no reply.
            string op = "GetNetParam";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject rsp = new JObject();
            string content = "";
            string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
            if (json != "")
            {
                rsp = JObject.Parse(json);
            }
            return rsp;
        }
        /// <summary>
        /// 设置时间
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public bool SetTime(string ip, int port, string pwd, string devid, DateTime time)
        {
            string op = "SetSysTime";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            JObject jSendDeviceObj = new JObject();
            bool flag = false;

            // The calendar fields are sent exactly as given. No time-zone conversion is done, and
            // the DateTime's Kind is ignored.
            jSendDeviceObj["Year"] = time.Year;
            jSendDeviceObj["Month"] = time.Month;
            jSendDeviceObj["Day"] = time.Day;
            jSendDeviceObj["Hour"] = time.Hour;
            jSendDeviceObj["Minute"] = time.Minute;
            jSendDeviceObj["Second"] = time.Second;

            jSendObj["operator"] = op;
            jSendObj["info"] = jSendDeviceObj;

            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string content = jsonText;
            string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
            if (json != "")
            {
                rsp = JObject.Parse(json);
                // Success requires info.Result to be exactly "Ok". The Property check covers a
                // reply without info, but an info without Result still throws.
                if (rsp.Property("info") != null &&rsp["info"]["Result"].ToString() == "Ok")
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// 参数恢复出厂默认值
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public JObject SetFactoryDefault(string ip, int port, string pwd)
        {
            string op = "SetFactoryDefault";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            JObject jSendDeviceObj = new JObject();
            // Every Defalt group is requested, including DefaltPerson and DefaltRecord, not just
            // device parameters.
            jSendDeviceObj["DefaltDoorSet"] = 1;
            jSendDeviceObj["DefaltSoundSet"] = 1;
            jSendDeviceObj["DefaltNetPar"] = 1;
            jSendDeviceObj["DefaltCenterPar"] = 1;
            jSendDeviceObj["DefaltCapture"] = 1;
            jSendDeviceObj["DefaltLog"] = 1;
            jSendDeviceObj["DefaltPerson"] = 1;
            jSendDeviceObj["DefaltRecord"] = 1;
            jSendDeviceObj["DefaltMaintainTime"] = 1;
            jSendDeviceObj["DefaltSystemSettings"] = 1;
            jSendDeviceObj["DefaltEnterIPC"] = 1;
            jSendDeviceObj["DefaltServerBasicPara"] = 1;
            jSendDeviceObj["DefaltWorktype"] = 1;
            jSendObj["operator"] = op;
            jSendObj["info"] = jSendDeviceObj;
            
            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string content = jsonText;
            string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
            if (json != "")
            {
                rsp = JObject.Parse(json);
            }
            return rsp;
        }

        /// <summary>
        /// 提取人脸图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual string DownloadImg(FaceImgDownloadRequest request)
        {
            throw new NotImplementedException("未实现下载人脸图片的方法");
        }

        /// <summary>
        /// 下发通行策略
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="faceAccessStrategy"></param>
        /// <returns></returns>
        public JObject AddStrategy(string ip, int port, string pwd, string devid, FaceAccessStrategy faceAccessStrategy)
        {
            string op = "AddAccessStrategy";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            // A null strategy sends nothing and returns an empty JObject.
            if (faceAccessStrategy != null)
            {
                jSendObj["operator"] = op;
                JObject jSendDeviceObj = new JObject();
                jSendDeviceObj["strategyID"] = faceAccessStrategy.StrategyID;
                jSendDeviceObj["strategyName"] = faceAccessStrategy.StrategyName;
                // The access count limit is always sent as 0, whatever the strategy holds.
                jSendDeviceObj["accessNumLimit"] = 0;
                jSendDeviceObj["startDate"] = faceAccessStrategy.StartDate;
                jSendDeviceObj["endDate"] = faceAccessStrategy.EndDate;
                JArray weekMonday = new JArray();
                JArray weekTuesday = new JArray();
                JArray weekWednesday = new JArray();
                JArray weekThursday = new JArray();
                JArray weekFriday = new JArray();
                JArray weekSaturday = new JArray();
                JArray weekSunday = new JArray();
                JArray holidayInfo = new JArray();
                // A day with a null or empty list is left out of info, not sent as an empty array.
                // The same holds for every other day and for holidayInfo.
                if (faceAccessStrategy.Monday != null && faceAccessStrategy.Monday.Any())
                {
                    var tep = JsonConvert.SerializeObject(faceAccessStrategy.Monday);
                    weekMonday = JsonConvert.DeserializeObject<JArray>(tep);
                    jSendDeviceObj["monday"] = weekMonday;
                }
                if (faceAccessStrategy.Tuesday != null && faceAccessStrategy.Tuesday.Any())
                {
                    var tep = JsonConvert.SerializeObject(faceAccessStrategy.Tuesday);
                    weekTuesday = JsonConvert.DeserializeObject<JArray>(tep);
                    jSendDeviceObj["tuesday"] = weekTuesday;
                }
                if (faceAccessStrategy.Wednesday != null && faceAccessStrategy.Wednesday.Any())
                {
                    var tep = JsonConvert.SerializeObject(faceAccessStrategy.Wednesday);
                    weekWednesday = JsonConvert.DeserializeObject<JArray>(tep);
                    jSendDeviceObj["wednesday"] = weekWednesday;
                }
                if (faceAccessStrategy.Thursday != null && faceAccessStrategy.Thursday.Any())
                {
                    var tep = JsonConvert.SerializeObject(faceAccessStrategy.Thursday);
                    weekThursday = JsonConvert.DeserializeObject<JArray>(tep);
                    jSendDeviceObj["thursday"] = weekThursday;
                }

                if (faceAccessStrategy.Friday != null && faceAccessStrategy.Friday.Any())
                {
                    var tep = JsonConvert.SerializeObject(faceAccessStrategy.Friday);
                    weekFriday = JsonConvert.DeserializeObject<JArray>(tep);
                    jSendDeviceObj["friday"] = weekFriday;
                }

                if (faceAccessStrategy.Saturday != null && faceAccessStrategy.Saturday.Any())
                {
                    var tep = JsonConvert.SerializeObject(faceAccessStrategy.Saturday);
                    weekSaturday = JsonConvert.DeserializeObject<JArray>(tep);
                    jSendDeviceObj["saturday"] = weekSaturday;
                }

                if (faceAccessStrategy.Sunday != null && faceAccessStrategy.Sunday.Any())
                {
                    var tep = JsonConvert.SerializeObject(faceAccessStrategy.Sunday);
                    weekSunday = JsonConvert.DeserializeObject<JArray>(tep);
                    jSendDeviceObj["sunday"] = weekSunday;
                }
                if (faceAccessStrategy.HolidayInfo != null && faceAccessStrategy.HolidayInfo.Any())
                {
                    var tep = JsonConvert.SerializeObject(faceAccessStrategy.HolidayInfo);
                    holidayInfo = JsonConvert.DeserializeObject<JArray>(tep);
                    jSendDeviceObj["holidayInfo"] = holidayInfo;
                }
                jSendObj["info"] = jSendDeviceObj;

                string jsonText = JsonConvert.SerializeObject(jSendObj);
                string content = jsonText;
                string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
                if (json != "")
                {
                    rsp = JObject.Parse(json);
                }
            }
            return rsp;
        }

        /// <summary>
        /// 为人脸绑定策略组ID
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="strategy"></param>
        /// <returns></returns>
        public virtual JObject BindStrategy(string ip, int port, string pwd, string devid, FacePersonsBindStrategyID strategy)
        {
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            string operdata = string.Format("http://{0}:{1}/action/PersonsBindStrategyID", ip, port);
            jSendObj["operator"] = "PersonsBindStrategyID";
            JObject jSendDeviceObj = new JObject();
            JArray personArray = new JArray();
            // personsInfo is always sent, as an empty array when there are no persons. The
            // strategy itself must not be null.
            if (strategy.PersonsInfo != null && strategy.PersonsInfo.Any())
            {
                string tep = JsonConvert.SerializeObject(strategy.PersonsInfo);
                personArray = JsonConvert.DeserializeObject<JArray>(tep);
            }
            jSendDeviceObj["personsInfo"] = personArray;
            jSendObj["info"] = jSendDeviceObj;

            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string content = jsonText;
            string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
            if (json != "")
            {
                rsp = JObject.Parse(json);
            }
            return rsp;
        }

        /// <summary>
        /// 取消人脸绑定策略组ID
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="strategy"></param>
        /// <returns></returns>
        public virtual JObject UnbindStrategy(string ip, int port, string pwd, string devid, FacePersonsBindStrategyID strategy)
        {
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            string operdata = string.Format("http://{0}:{1}/action/PersonsUnbindStrategyID", ip, port);
            jSendObj["operator"] = "PersonsUnbindStrategyID";
            JObject jSendDeviceObj = new JObject();
            JArray personArray = new JArray();
            // Same rule as binding: personsInfo is always present, possibly empty.
            if (strategy.PersonsInfo != null && strategy.PersonsInfo.Any())
            {
                string tep = JsonConvert.SerializeObject(strategy.PersonsInfo);
                personArray = JsonConvert.DeserializeObject<JArray>(tep);
            }
            jSendDeviceObj["personsInfo"] = personArray;
            jSendObj["info"] = jSendDeviceObj;

            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string content = jsonText;
            string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
            if (json != "")
            {
                rsp = JObject.Parse(json);
            }
            return rsp;
        }

        /// <summary>
        /// 删除人脸策略组及策略
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="strategyIDs"></param>
        /// <returns></returns>
        public virtual JObject DeleteStrategy(string ip, int port, string pwd, string devid, List<int> strategyIDs)
        {
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            string operdata = string.Format("http://{0}:{1}/action/DelAccessStrategy", ip, port);
            jSendObj["operator"] = "DelAccessStrategy";
            JArray strategyIDArray = new JArray();
            // Unlike DeletePersonList, an empty or null ID list still sends a request, with an
            // empty strategyID array.
            if (strategyIDs != null && strategyIDs.Any())
            {
                var tep = JsonConvert.SerializeObject(strategyIDs);
                strategyIDArray = JsonConvert.DeserializeObject<JArray>(tep);
            }
            JObject jSendDeviceObj = new JObject();
            jSendDeviceObj["strategyID"] = strategyIDArray;
            jSendObj["info"] = jSendDeviceObj;

            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string content = jsonText;
            string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
            if (json != "")
            {
                rsp = JObject.Parse(json);
            }
            return rsp;
        }

        /// <summary>
        /// 查询人脸策略组 id
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <returns></returns>
        public virtual JObject GetFaceStrategyIDList(string ip, int port, string pwd, string devid)
        {
            string op = "QueryAllStrategyID";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            JObject jSendDeviceObj = new JObject();
            // The query takes an empty info object. The result is the device reply as returned.
            jSendObj["operator"] = op;
            jSendObj["info"] = jSendDeviceObj;

            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string content = jsonText;
            string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
            if (json != "")
            {
                rsp = JObject.Parse(json);
            }
            return rsp;
        }
        #endregion
    }
}
