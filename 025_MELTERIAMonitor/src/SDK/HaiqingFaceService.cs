using System;
using System.Collections.Generic;
using MELTERIA.BLL;
using MELTERIA.Entity;
using MELTERIA.Unity.Common;
using System.Web;
using System.Threading;
using MELTERIA.Unity;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace MELTERIA.Monitor.SDK
{
    /// <summary>
    /// 海清人脸服务
    /// </summary>
    public class HaiqingFaceService : IFaceService
    {
        #region 接收上报解析

        /// <summary>
        /// 解析扫码请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual QrcodeRequest ParseQrcodeRequest(HttpContext context)
        {
            // Stays null on every failure path, so callers only need a null check to detect an
            // unusable push.
            QrcodeRequest request = null;
            try
            {
                PageParser pp = new PageParser(context, MELTERIA.Unity.Common.PageContentType.Json);
                pp.Parse();
                // The "as" cast means an "info" value that is not a JSON object also gives null,
                // and the method returns null without logging anything.
                var o = pp.GetParameter("info") as JObject;
                if (o == null) { return null; }
                request = new QrcodeRequest();
                // DeviceID and QRcodeInfo are required: a missing key yields a null token,
                // ToString then throws, and the catch logs the error and returns null.
                request.SerialNo = o["DeviceID"].ToString();
                request.Qrcode = o["QRcodeInfo"].ToString();
            }
            catch (Exception ex)
            {
                request = null;
                Logger.Error("无法解析接收到的刷二维码的网页请求:", ex);
            }
            return request;
        }
        /// <summary>
        /// 解析IC卡刷卡请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual CardRequest ParseCardRequest(HttpContext context)
        {
            CardRequest request = null;
            // Declared outside the try so the catch can log the raw body even when a later field
            // fails to convert.
            PageParser pp = null;
            try
            {
                pp = new PageParser(context, MELTERIA.Unity.Common.PageContentType.Json);
                pp.Parse();
                var o = pp.GetParameter("info") as JObject;
                if (o == null) { return null; }
                request = new CardRequest();
                request.SerialNo = o["DeviceID"].ToString();
                // With type 0 the value is parsed as a decimal number and rewritten as 16
                // uppercase hex digits, so "305419896" becomes "0000000012345678". Any other type
                // keeps the text as sent and left-pads it with zeros, so "12345678" also becomes
                // "0000000012345678". In type 0 a non-numeric value throws and the request is
                // discarded.
                if (SDKFactory.FaceWGCardNoType == 0)
                {
                    request.CardNo = Convert.ToInt64(o["ICCardNum"].ToString()).ToString("X16");
                }
                else
                {
                    request.CardNo = o["ICCardNum"].ToString().PadLeft(16, '0');
                }
                // CreateTime and HasPic are required here, unlike in the face-verify push; a
                // missing or unparsable value throws and the whole card request is dropped.
                request.CreateTime = Convert.ToDateTime(o["CreateTime"].ToString());
                request.HasPic = o["HasPic"].ToString() == "1";
                if (o["SanpPic"] != null)
                {
                    request.CapturedImg = o["SanpPic"].ToString();
                    // Keeps only the text after the first comma, which drops a data-URI prefix
                    // such as "data:image/jpeg;base64,". With no comma, IndexOf returns -1 and the
                    // whole string is kept. Spaces become '+' again, restoring base64 characters
                    // that arrive as spaces.
                    request.CapturedImg = request.CapturedImg.Substring(request.CapturedImg.IndexOf(",") + 1).Replace(" ", "+");
                }
            }
            catch (Exception ex)
            {
                if (pp != null && pp.JObjectParameters != null)
                {
                    Logger.Info("接收到的IC卡刷卡的网页请求:" + pp.JObjectParameters.ToString(Formatting.None));
                }
                request = null;
                Logger.Error("无法解析接收到的IC卡刷卡的网页请求:", ex);
            }
            return request;
        }
        /// <summary>
        /// 解析人脸识别认证结果上报请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context)
        {
            FaceVerifyRequest request = null;
            // Declared outside the try so the catch can log the full body for diagnosis.
            JObject json = null;
            try
            {
                PageParser pp = new PageParser(context, MELTERIA.Unity.Common.PageContentType.Json);
                pp.Parse();
                json = pp.JObjectParameters;
                // Read through the indexer rather than cast, so a missing "info" key returns null.
                // If the parser produced no JObject at all, this line throws, and the catch skips
                // the raw-body log because json is still null.
                var o = json["info"];
                if (o == null) { return null; }
                // Default used when the device sends no VerfyType; it maps to local compare type
                // 1.
                string verfyType = "1";
                decimal similarity1 = 0;
                request = new FaceVerifyRequest();
                request.SerialNo = (o["DeviceID"]).ToString();
                // Name and PersonUUID are optional and fall back to empty strings rather than
                // null.
                if (o["Name"] != null)
                {
                    request.UserName = (o["Name"]).ToString();
                }
                else
                {
                    request.UserName = string.Empty;
                }
                if (o["PersonUUID"] != null)
                {
                    request.PersonUUID = (o["PersonUUID"]).ToString();
                }
                else
                {
                    request.PersonUUID = string.Empty;
                }
                // Both images are read from the top level of the body, not from "info" like every
                // other field here; the same prefix stripping and space repair as in the card
                // request applies.
                if (json["SanpPic"] != null)
                {
                    request.CapturedImg = (json["SanpPic"]).ToString();
                    request.CapturedImg = request.CapturedImg.Substring(request.CapturedImg.IndexOf(",") + 1).Replace(" ", "+");
                }
                if (json["RegisteredPic"] != null)
                {
                    request.CompareImg = (json["RegisteredPic"]).ToString();
                    request.CompareImg = request.CompareImg.Substring(request.CompareImg.IndexOf(",") + 1).Replace(" ", "+");
                }
                // Timestamp precedence is CreateTime, then Time, then the server clock at parse
                // time.
                if (o["CreateTime"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(o["CreateTime"].ToString());
                }
                else if (o["Time"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(o["Time"].ToString());
                }
                else
                {
                    request.CreateTime = DateTime.Now;
                }
                // When IdCard is absent, IDCard is left untouched rather than set to an empty
                // string.
                if (o["IdCard"] != null)
                {
                    request.IDCard = (o["IdCard"]).ToString().Trim();
                }
                if (o["Temperature"] != null)
                {
                    request.ExistTemperature = true;
                    // Unlike Similarity1, a non-numeric temperature throws and discards the whole
                    // request, not just the temperature.
                    request.Temperature = float.Parse((o["Temperature"]).ToString());
                }
                if (o["VerfyType"] != null)
                {
                    verfyType = (o["VerfyType"]).ToString();
                }
                request.CompareType = ConvertCompareTypeToLocal(verfyType);
                // Absent or empty values leave VerifyStatus unchanged. Device codes 22 and 24 are
                // renumbered to 4 and 5, and every other value is kept as sent.
                if (o["VerifyStatus"] != null && o["VerifyStatus"].ToString() != "")
                {
                    request.VerifyStatus = int.Parse(o["VerifyStatus"].ToString());
                    if (request.VerifyStatus == 22) { request.VerifyStatus = 4; }
                    else if (request.VerifyStatus == 24) { request.VerifyStatus = 5; }
                }
                // Checked after the renumbering, so only a status of 1 sets FaceContrast; no path
                // sets it to false explicitly.
                if (request.VerifyStatus == 1)
                {
                    request.FaceContrast = true;
                }
                // TryParse means a malformed similarity is simply skipped instead of rejecting the
                // request.
                if (o["Similarity1"] != null && decimal.TryParse(o["Similarity1"].ToString(), out similarity1))
                {
                    request.Similarity = similarity1;
                }
            }
            catch (Exception ex)
            {
                if (json != null)
                {
                    Logger.Info("接收到海清人脸识别认证结果上报的网页请求:" + json.ToString(Formatting.None));
                }
                request = null;
                Logger.Error("无法解析接收到的海清人脸识别认证结果上报的网页请求:", ex);
            }
            return request;
        }
        /// <summary>
        /// 解析人脸识别设备告警信息上报请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context)
        {
            FaceAlarmRequest request = null;
            JObject json = null;
            try
            {
                PageParser pp = new PageParser(context, MELTERIA.Unity.Common.PageContentType.Json);
                pp.Parse();
                json = pp.JObjectParameters;
                // Same lookup as in the face-verify parser: a missing "info" returns null, and a
                // body that did not parse throws into the catch.
                var o = json["info"];
                if (o == null) { return null; }
                request = new FaceAlarmRequest();
                request.SerialNo = (o["DeviceID"]).ToString();
                // These defaults, the current server time and status 1, stand when event_time is
                // missing.
                request.CreateTime = DateTime.Now;
                request.Status = 1;
                // Presence is checked on event_time in "info", where the values are read from.
                if (o["event_time"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(o["event_time"].ToString());
                    // Convert.ToInt32 on a missing "status" token receives null and returns 0, so
                    // an event time without a status yields status 0 rather than an error.
                    request.Status = Convert.ToInt32(o["status"]);
                }
            }
            catch (Exception ex)
            {
                if (json != null)
                {
                    Logger.Info("接收到海清人脸设备告警信息的网页请求:" + json.ToString(Formatting.None));
                }
                request = null;
                Logger.Error("无法解析接收到的海清人脸设备告警信息的网页请求:", ex);
            }
            return request;
        }
        #endregion

        #region 命令请求
        /// <summary>
        /// 远程开门
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <returns></returns>
        public virtual bool OpenDoor(string ip, int port, string pwd, string devid)
        {
            // Stays false on any exception, on an empty reply, or on a reply whose code is not
            // "200".
            bool ret = false;
            try
            {
                string method = "OpenDoor";
                string httpaddr = string.Format("http://{0}:{1}/action/{2}", ip, port, method);//带参数
                JObject json = new JObject();
                JObject userInfo = new JObject();
                // devid must be an integer string; otherwise the FormatException is caught and the
                // method returns false.
                userInfo["DeviceID"] = int.Parse(devid);
                // The channel is always 0, so only that channel is requested.
                userInfo["Chn"] = 0;
                json["operator"] = method;
                json["info"] = userInfo;
                string jsonStr = JsonConvert.SerializeObject(json);
                string poststr = jsonStr;
                // The serialized JSON is sent as the body, and pwd is handed to HttpHelper with
                // it.
                string html = HttpHelper.PostHttp(httpaddr, poststr, "application/x-www-form-urlencoded", pwd);
                Logger.Info("开门返回数据：\r\n" + html);
                // An empty reply skips parsing. Success needs a "code" field whose text is exactly
                // "200", so a numeric 200 or the string "200" both pass.
                if (html != "")
                {
                    JObject retjson = JObject.Parse(html);
                    ret = retjson["code"] != null && retjson["code"].ToString() == "200";
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("开门失败：{0}:{1},{2}", ip, port, devid), ex);
            }
            return ret;
        }
        /// <summary>
        /// 新增一个人脸身份
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="name"></param>
        /// <param name="cardno"></param>
        /// <param name="idcard"></param>
        /// <param name="imgdata"></param>
        /// <returns></returns>
        public virtual JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber)
        {
            // There is no try/catch: failures of int.Parse, the hex card conversion, the HTTP call
            // or JObject.Parse all reach the caller. An empty reply returns an empty JObject.
            var method = "AddPerson";
            string httpaddr = string.Format("http://{0}:{1}/action/{2}", ip, port, method);//带参数
            JObject json = new JObject();

            JObject result = new JObject();
            JObject devject = new JObject();
            devject["DeviceID"] = int.Parse(devid);
            devject["IdType"] = 2;
            devject["PersonUUID"] = uuid;
            devject["PersonType"] = persontype;
            devject["Name"] = name;
            // Local gender 1 is sent as 0, 2 as 1, and any other value as 2.
            if (gender == 1)
                devject["Gender"] = 0;
            else if (gender == 2)
                devject["Gender"] = 1;
            else
                devject["Gender"] = 2;
            devject["Nation"] = 0;
            devject["CardType"] = 0;
            devject["IdCard"] = idcard;
            devject["Birthday"] = "";
            devject["Telnum"] = telnumber;
            devject["Native"] = "";
            devject["Address"] = "";
            devject["Notes"] = "";

            // MjCardFrom is omitted only when allowDownFace is 2 and there is no card. For
            // allowDownFace 0 with a card it is 2. Otherwise it equals allowDownFace, so 1 gives
            // 1, 0 without a card gives 0, and 2 with a card gives 2.
            if (!(allowDownFace == 2 && string.IsNullOrEmpty(cardno)))
            {
                if (allowDownFace == 0 && !string.IsNullOrEmpty(cardno))
                {
                    devject["MjCardFrom"] = 2;
                }
                else
                {
                    devject["MjCardFrom"] = allowDownFace;
                }
            }
            if (allowDownFace == 2)
            {
                //选了韦根卡后 把这个参数设为1（代表普通卡）
                devject["WiegandType"] = 1;
            }
            //按韦根卡要传
            devject["RFCardMode"] = 1;
            // The card is sent only when it is exactly 16 characters. MjCardNo is the whole string
            // read as hex, and RFIDCard is its last eight characters, so "0000000012345678" gives
            // 305419896 and "12345678". Any other length leaves both fields out, and non-hex
            // characters throw.
            if (!string.IsNullOrEmpty(cardno) && cardno.Length == 16)
            {
                devject["MjCardNo"] = Convert.ToUInt64(cardno, 16);
                devject["RFIDCard"] = cardno.Substring(8, 8);
            }

            devject["Tempvalid"] = tempvalid;


            // Both bounds are formatted as local wall-clock time with seconds and no offset.
            devject["ValidBegin"] = starttime.ToString("yyyy-MM-ddTHH:mm:ss");
            devject["ValidEnd"] = expriytime.ToString("yyyy-MM-ddTHH:mm:ss");



            json["operator"] = method;
            json["info"] = devject;
            // imgdata must be bare base64, since the JPEG data-URI prefix is always added here.
            json["picinfo"] = "data:image/jpeg;base64," + imgdata;
            string jsonStr = JsonConvert.SerializeObject(json);
            string poststr = jsonStr;
            // The logged payload includes the whole base64 image.
            Logger.Debug("新增人脸发送数据：\r\n" + poststr);
            string html = HttpHelper.PostHttp(httpaddr, poststr, "application/x-www-form-urlencoded", pwd);
            Logger.Debug("返回数据：\r\n" + html);
            if (html != "")
            {
                result = JObject.Parse(html);
            }
            return result;
        }
        /// <summary>
        /// 编辑一个人脸身份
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
        /// <returns></returns>
        public virtual JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber)
        {
            // Builds the same person record as AddPerson with three differences: WiegandType and
            // RFCardMode are not sent, and four channel authorities are added. The error and
            // empty-reply behaviour is also the same.
            var method = "EditPerson";
            string httpaddr = string.Format("http://{0}:{1}/action/{2}", ip, port, method);//带参数
            JObject json = new JObject();

            JObject result = new JObject();
            JObject devject = new JObject();
            devject["DeviceID"] = int.Parse(devid);
            devject["IdType"] = 2;
            devject["PersonUUID"] = uuid;
            devject["PersonType"] = persontype;
            devject["Name"] = name;
            if (gender == 1)
                devject["Gender"] = 0;
            else if (gender == 2)
                devject["Gender"] = 1;
            else
                devject["Gender"] = 2;
            devject["Nation"] = 0;
            devject["CardType"] = 0;
            devject["IdCard"] = idcard;
            devject["Birthday"] = "";
            devject["Telnum"] = telnumber;
            devject["Native"] = "";
            devject["Address"] = "";
            devject["Notes"] = "";

            // Same MjCardFrom rule as AddPerson: omitted for allowDownFace 2 without a card, 2 for
            // allowDownFace 0 with a card, otherwise allowDownFace itself.
            if (!(allowDownFace == 2 && string.IsNullOrEmpty(cardno)))
            {
                if (allowDownFace == 0 && !string.IsNullOrEmpty(cardno))
                {
                    devject["MjCardFrom"] = 2;
                }
                else
                {
                    devject["MjCardFrom"] = allowDownFace;
                }
            }
            if (!string.IsNullOrEmpty(cardno) && cardno.Length == 16)
            {
                devject["MjCardNo"] = Convert.ToUInt64(cardno, 16);
                devject["RFIDCard"] = cardno.Substring(8, 8);
            }

            devject["Tempvalid"] = tempvalid;

            devject["ValidBegin"] = starttime.ToString("yyyy-MM-ddTHH:mm:ss");
            devject["ValidEnd"] = expriytime.ToString("yyyy-MM-ddTHH:mm:ss");

            // Channels 0 to 3 are each set to the string "1" on every edit, so any per-channel
            // setting already on the device is overwritten.
            devject["ChannelAuthority0"] = "1";
            devject["ChannelAuthority1"] = "1";
            devject["ChannelAuthority2"] = "1";
            devject["ChannelAuthority3"] = "1";

            json["operator"] = method;
            json["info"] = devject;
            json["picinfo"] = "data:image/jpeg;base64," + imgdata;
            string jsonStr = JsonConvert.SerializeObject(json);
            string poststr = jsonStr;
            Logger.Debug("修改人脸发送数据：\r\n" + poststr);
            string html = HttpHelper.PostHttp(httpaddr, poststr, "application/x-www-form-urlencoded", pwd);
            Logger.Debug("返回数据：\r\n" + html);
            if (html != "")
            {
                result = JObject.Parse(html);
            }
            return result;
        }
        /// <summary>
        /// 删除所有下发名单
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
        /// 删除指定一个人脸身份，使用UUID
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public virtual JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid)
        {
            // Deletes exactly one person: the UUID is wrapped in a one-element array and TotalNum
            // is fixed at 1 to match. Exceptions reach the caller.
            string method = "DeletePerson";
            string httpaddr = string.Format("http://{0}:{1}/action/{2}", ip, port, method);//带参数
            JObject json = new JObject();
            JObject result = new JObject();
            JObject devject = new JObject();
            List<string> uuids = new List<string>();
            uuids.Add(uuid);
            // The serialize and deserialize round trip turns the List<string> into a JArray that
            // can be assigned to a JObject property.
            string jarrayStr = JsonConvert.SerializeObject(uuids);
            JArray jarray = JsonConvert.DeserializeObject<JArray>(jarrayStr);
            devject["DeviceID"] = int.Parse(devid);
            devject["TotalNum"] = 1;
            devject["IdType"] = 2;
            devject["PersonUUID"] = jarray;
            json["operator"] = method;
            json["info"] = devject;
            string jsonStr = JsonConvert.SerializeObject(json);
            string poststr = jsonStr;
            string html = HttpHelper.PostHttp(httpaddr, poststr, "application/x-www-form-urlencoded", pwd);
            if (html != "")
            {
                result = JObject.Parse(html);
            }
            return result;
        }

        /// <summary>
        /// 针对盒型FHT试用
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="totalnum"></param>
        /// <param name="uuidlist"></param>
        /// <returns></returns>
        public virtual JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum, List<string> uuidList)
        {
            // Posts the same DeletePerson command as DeletePerson, but for many UUIDs in one
            // request.
            string method = "DeletePerson";
            string httpaddr = string.Format("http://{0}:{1}/action/{2}", ip, port, method);//带参数
            JObject json = new JObject();
            JObject result = new JObject();
            JObject devject = new JObject();

            // A null or empty list sends nothing and returns an empty JObject.
            if (uuidList != null && uuidList.Count > 0)
            {
                string jarrayStr = JsonConvert.SerializeObject(uuidList);
                JArray jarray = JsonConvert.DeserializeObject<JArray>(jarrayStr);
                devject["DeviceID"] = int.Parse(devid);
                // TotalNum is sent as passed and is not checked against uuidList.Count.
                devject["TotalNum"] = totalNum;
                devject["IdType"] = 2;
                devject["PersonUUID"] = jarray;
                json["operator"] = method;
                json["info"] = devject;
                string jsonStr = JsonConvert.SerializeObject(json);
                string poststr = jsonStr;
                string html = HttpHelper.PostHttp(httpaddr, poststr, "application/x-www-form-urlencoded", pwd);
                if (html != "")
                {
                    result = JObject.Parse(html);
                }
            }
            return result;
        }
        /// <summary>
        /// 正脸抓拍
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual FaceSnapResponse Snap(FaceSnapRequest request)
        {
            // The response starts with code 1, meaning failure; only a reply with FacePic sets it
            // to 0.
            var response = new FaceSnapResponse(1);
            try
            {
                string method = "FrontalFaceSnap";
                string httpaddr = string.Format("http://{0}:{1}/action/{2}", request.IP, request.Port, method);//带参数
                JObject json = new JObject();
                JObject result = new JObject();
                JObject requestInfo = new JObject();

                // DeviceID and Overall are copied from the request as given, without parsing.
                requestInfo["DeviceID"] = request.DeviceID;
                requestInfo["Overall"] = request.Overall;
                json["operator"] = method;
                json["info"] = requestInfo;
                string jsonStr = JsonConvert.SerializeObject(json);
                string poststr = jsonStr;
                string html = HttpHelper.PostHttp(httpaddr, poststr, "application/x-www-form-urlencoded", request.Password);
                if (html != "")
                {
                    result = JObject.Parse(html);
                    // A reply without FacePic throws here and ends up as the failure message, and
                    // Code stays at 1.
                    response.FacePic = result["FacePic"].ToString();
                    // Only the data-URI prefix is stripped; unlike the parsed uploads, spaces are
                    // not turned back into '+'.
                    response.FacePic = response.FacePic.Substring(response.FacePic.IndexOf(",") + 1);
                    response.Code = 0;
                }
                else
                {
                    // An empty reply is reported as a timeout, and Code stays at 1.
                    response.Message = "抓拍人脸图片应答超时";
                    Logger.Error(string.Format("[{0}]抓拍人脸图片应答超时", request.IP));
                }
            }
            catch (Exception ex)
            {
                response.Message = "抓拍人脸图片失败";
                Logger.Error("抓拍人脸图片时出现错误：", ex);
            }
            return response;
        }

        #endregion

        #region 工具方法

        /// <summary>
        /// 将远程认证的类型映射为本地的认证类型
        /// </summary>
        /// <param name="verfyType"></param>
        /// <returns></returns>
        public static short ConvertCompareTypeToLocal(string verfyType)
        {
            // "1" maps to 1, "21" and "24" to 2, "22" to 3, and "2" to 4. Any other value, null
            // included, falls through to the initial 1.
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

        #endregion
    }

    /// <summary>
    /// Holds a device alarm. ParseFaceAlarmRequest fills only SerialNo, CreateTime and Status, and
    /// nothing in this file assigns HasPic or SanpPic.
    /// </summary>
    public class FaceAlarmRequest
    {
        /// <summary>
        /// 设备编号
        /// </summary>
        public string SerialNo { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 告警类型
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// 是否图片
        /// </summary>
        public bool HasPic { get; set; }
        /// <summary>
        /// 图片(字符串)
        /// </summary>
        public string SanpPic { get; set; }
    }
}
