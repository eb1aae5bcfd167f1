using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using PageParser = MELTERIA.Unity.Common.PageParser;
using PageContentType = MELTERIA.Unity.Common.PageContentType;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    public partial class HaiqingFaceService : IFaceService
    {
        #region 解析请求
        /// <summary>
        /// 解析二维码请求参数
        /// </summary>
        /// <returns>QrcodeRequest</returns>
        public QrcodeRequest ParseQrcodeRequest(HttpContext context)
        {
            // qr stays null on every early exit or failure, so callers must test the result for
            // null rather than expect an exception.
            QrcodeRequest qr = null;
            try
            {

                // Parse must run before GetParameter, since it reads the request body as JSON into
                // the parser.
                PageParser parser = new PageParser(context, PageContentType.Json);
                parser.Parse();
                // The as cast yields null when "info" is absent or is not a JSON object, for
                // example a plain string, and that case returns null without logging anything.
                JObject para = parser.GetParameter("info") as JObject;
                if (para == null)
                {
                    return null;
                }

                // The object is only created once "info" is known to be an object, so a null
                // result never carries partial fields.
                qr = new QrcodeRequest();
                // A missing DeviceID or QRcodeInfo key makes the indexer return null and ToString
                // throw; the catch below logs that and returns null.
                qr.SerialNo = para["DeviceID"].ToString();
                qr.Qrcode = para["QRcodeInfo"].ToString();
            }
            catch (Exception ex)
            {
                // Resetting here discards a half-filled object, such as one whose SerialNo was set
                // before QRcodeInfo turned out to be missing.
                qr = null;
                Logger.GetRoot().Error("无法解析接收到的二维码网页请求信息:", ex);
            }
            return qr;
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
            // Stays false unless the device replies with code 200; thrown failures also leave it
            // false.
            Boolean flag = false;
            try
            {
                string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, "OpenDoor");

                string strDatas = "OpenDoor";// 参数
                JObject jSendObj = new JObject();
                JObject jSendDeviceObj = new JObject();
                // devid must be a decimal integer string; a value such as "A1" makes int.Parse
                // throw, which the catch logs before false is returned. The device receives
                // DeviceID as a JSON number.
                jSendDeviceObj["DeviceID"] = int.Parse(devid);
                jSendDeviceObj["Chn"] = 0;
                jSendObj["operator"] = strDatas;
                jSendObj["info"] = jSendDeviceObj;

                // The body becomes {"operator":"OpenDoor","info":{"DeviceID":n,"Chn":0}}.
                string jsonText = JsonConvert.SerializeObject(jSendObj);
                string content = jsonText;
                // The password goes to the helper rather than into the body; the body is raw JSON
                // text sent under the form-encoded content type used by every call in this class.
                string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
                // The raw reply is logged before parsing, so a malformed reply still shows up in
                // the log.
                Logger.GetRoot().Info("开门返回数据：\r\n" + json);
                if (json != "")
                {
                    // A reply that is not JSON throws here and is caught, giving false.
                    JObject rsp = JObject.Parse(json);
                    // The check compares text, so both a numeric 200 and a string "200" pass,
                    // while a reply with no "code" key counts as failure.
                    if (rsp["code"] != null && rsp["code"].ToString() == "200")
                    {
                        flag = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Endpoint and device id are logged so a failed door command can be traced to its
                // device.
                Logger.GetRoot().Error(string.Format("开门失败：{0}:{1},{2}", ip, port, devid), e);
            }
            return flag;
        }

        /// <summary>
        /// Adds a person when only name, id card, image and uuid are known. Card number, user
        /// number, gender, validity flag, person type and phone are blanked, both times are
        /// DateTime.MinValue, and the card flag comes from SDKFactory.FaceCardReverse.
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
        /// Same defaults as the overload above, except the caller's start and expiry times are
        /// passed through.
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
        /// Edit counterpart of the first AddPerson overload, with the same blank defaults and
        /// minimum times.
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
        /// Edit counterpart that keeps the caller's start and expiry times.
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
            // Unlike OpenDoor there is no try/catch here, so a non-numeric devid or an unparsable
            // reply throws to the caller.
            string op = "DeletePerson";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            JObject jSendDeviceObj = new JObject();
            List<string> uuidList = new List<string>();
            uuidList.Add(uuid);
            // The JSON round trip turns the one-item list into a JArray, so uuid "p1" is sent as
            // ["p1"].
            string tep = JsonConvert.SerializeObject(uuidList);
            JArray uuidArray = JsonConvert.DeserializeObject<JArray>(tep);
            jSendDeviceObj["DeviceID"] = int.Parse(devid);
            // TotalNum 1 matches the single entry in PersonUUID.
            jSendDeviceObj["TotalNum"] = 1;
            jSendDeviceObj["IdType"] = 2;
            jSendDeviceObj["PersonUUID"] = uuidArray;

            jSendObj["operator"] = op;
            jSendObj["info"] = jSendDeviceObj;

            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string content = jsonText;
            string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
            // An empty reply leaves rsp as an empty JObject, which callers can tell from a device
            // answer only by its missing keys.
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
            // Batch form of DeletePerson that uses the same device operation and payload keys.
            string op = "DeletePerson";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            JObject jSendDeviceObj = new JObject();
            // A null or empty list sends nothing and returns an empty JObject.
            if (uuidList != null && uuidList.Count > 0)
            {
                // Serializing and reading back converts the string list into JSON tokens, e.g.
                // ["a","b"].
                string tep = JsonConvert.SerializeObject(uuidList);
                JArray uuidArray = JsonConvert.DeserializeObject<JArray>(tep);
                jSendDeviceObj["DeviceID"] = int.Parse(devid);
                // TotalNum is taken from the caller as given and is not counted from uuidList; for
                // three uuids a caller passes 3 to keep the two in step.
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
            // Code starts at 1 from the constructor and becomes 0 only after the picture is
            // extracted, so any early exit leaves a non-zero code together with a Message.
            FaceSnapResponse res = new FaceSnapResponse(1);
            try
            {
                string op = "FrontalFaceSnap";
                string operdata = string.Format("http://{0}:{1}/action/{2}", request.IP, request.Port, op);
                JObject jSendObj = new JObject();
                JObject rsp = new JObject();
                JObject jSendDeviceObj = new JObject();
                // DeviceID and Overall are copied from the request as they are typed, without the
                // int.Parse used by the other calls.
                jSendDeviceObj["DeviceID"] = request.DeviceID;
                jSendDeviceObj["Overall"] = request.Overall;

                jSendObj["operator"] = op;
                jSendObj["info"] = jSendDeviceObj;

                string jsonText = JsonConvert.SerializeObject(jSendObj);
                string content = jsonText;
                // This call takes the password from the request object rather than from a separate
                // argument.
                string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", request.Password);
                if (json != "")
                {
                    rsp = JObject.Parse(json);
                    // A reply without FacePic throws here and is reported through the catch as a
                    // failed snap.
                    res.FacePic = rsp["FacePic"].ToString();
                    // Keeps the text after the first comma to drop a data-URI header, so
                    // "data:image/jpeg;base64,QUJD" becomes "QUJD"; with no comma IndexOf gives -1
                    // and Substring(0) keeps the whole string.
                    res.FacePic = res.FacePic.Substring(res.FacePic.IndexOf(",") + 1);
                    res.Code = 0;
                }
                else
                {
                    // An empty reply is reported to the caller and the log as a response timeout.
                    res.Message = "抓拍人脸图片应答超时";
                    Logger.GetRoot().Error(string.Format("[{0}]抓拍人脸图片应答超时", request.IP));
                }
            }
            catch (Exception e)
            {
                // Any exception, including unparsable JSON, ends here with Code still at its
                // non-zero start value.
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
            // There is no try/catch, so exceptions from posting or parsing reach the caller.
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            string operdata = string.Format("http://{0}:{1}/action/DetectFaceFromPic", ip, port);
            jSendObj["operator"] = "DetectFaceFromPic";
            // The prefix turns the caller's bare base64 into a data URI, the reverse of the header
            // stripping in Snap.
            jSendObj["picinfo"] = "data:image/jpeg;base64," + facePhoto;
            // An empty info object is still sent so the payload keeps the usual operator/info
            // shape.
            jSendObj["info"] = new JObject();
            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string json = HaiqingHttpHelper.PostHttp(operdata, jsonText, "application/x-www-form-urlencoded", pwd);
            var res = false;
            if (json != "")
            {
                rsp = JObject.Parse(json);
                // True only when info.DetectFace reads "1"; values such as "0" give false, and a
                // reply with no info object throws.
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
            // The default also covers unknown codes and null, so for example "3" maps to
            // PersonBase.
            short ctp = (short)CompareType.PersonBase;//默认1N认证仅人脸

            switch (verfyType)
            {
                case "1":
                    ctp = (short)CompareType.PersonBase;//发送人脸认证结果（1:N）
                    break;
                case "2":
                    ctp = (short)CompareType.OnlyCardVerify;//发送卡认证结果（1:N）
                    break;
                // Two device codes share the combined card-and-face type.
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

            // The result is always one of four CompareType values cast to short.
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
            // The GetNetParam reply serves as a connectivity probe; any non-empty reply is
            // returned parsed.
            string op = "GetNetParam";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject rsp = new JObject();
            // The body is empty, with no operator/info wrapper, unlike the other calls.
            string content = "";
            string json = HaiqingHttpHelper.PostHttp(operdata, content, "application/x-www-form-urlencoded", pwd);
            if (json != "")
            {
                rsp = JObject.Parse(json);
            }
            return rsp;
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
            // Each of the 13 Defalt* keys in this block is set to 1, and the key spellings are
            // sent exactly as written.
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
            // An empty reply leaves the empty JObject created above as the result.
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
            // Builds the strategy definition from the FaceAccessStrategy; a null strategy sends
            // nothing and returns an empty JObject.
            string op = "AddAccessStrategy";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            if (faceAccessStrategy != null)
            {
                jSendObj["operator"] = op;
                JObject jSendDeviceObj = new JObject();
                jSendDeviceObj["strategyID"] = faceAccessStrategy.StrategyID;
                jSendDeviceObj["strategyName"] = faceAccessStrategy.StrategyName;
                // accessNumLimit is always 0, whatever the strategy holds.
                jSendDeviceObj["accessNumLimit"] = 0;
                jSendDeviceObj["startDate"] = faceAccessStrategy.StartDate;
                jSendDeviceObj["endDate"] = faceAccessStrategy.EndDate;
                // These arrays start empty but are sent only when the matching list has entries,
                // so an empty Monday list leaves out the "monday" key entirely rather than sending
                // [].
                JArray weekMonday = new JArray();
                JArray weekTuesday = new JArray();
                JArray weekWednesday = new JArray();
                JArray weekThursday = new JArray();
                JArray weekFriday = new JArray();
                JArray weekSaturday = new JArray();
                JArray weekSunday = new JArray();
                JArray holidayInfo = new JArray();
                if (faceAccessStrategy.Monday != null && faceAccessStrategy.Monday.Any())
                {
                    // Serializing and reading back as JArray turns the typed list into JSON tokens
                    // named after the item type's own properties.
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
                // Holidays follow the same rule and go under "holidayInfo" only when present.
                if (faceAccessStrategy.HolidayInfo != null && faceAccessStrategy.HolidayInfo.Any())
                {
                    var tep = JsonConvert.SerializeObject(faceAccessStrategy.HolidayInfo);
                    holidayInfo = JsonConvert.DeserializeObject<JArray>(tep);
                    jSendDeviceObj["holidayInfo"] = holidayInfo;
                }
                // info is attached only after every optional key has been set.
                jSendObj["info"] = jSendDeviceObj;

                string jsonText = JsonConvert.SerializeObject(jSendObj);
                string content = jsonText;
                // The post happens inside the null check, so a null strategy makes no network
                // call.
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
            // strategy must be non-null, since its PersonsInfo is read directly.
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            string operdata = string.Format("http://{0}:{1}/action/PersonsBindStrategyID", ip, port);
            jSendObj["operator"] = "PersonsBindStrategyID";
            JObject jSendDeviceObj = new JObject();
            JArray personArray = new JArray();
            // Unlike AddStrategy's day lists, a null or empty PersonsInfo still sends
            // "personsInfo": [] to the device.
            if (strategy.PersonsInfo != null && strategy.PersonsInfo.Any())
            {
                string tep = JsonConvert.SerializeObject(strategy.PersonsInfo);
                personArray = JsonConvert.DeserializeObject<JArray>(tep);
            }
            jSendDeviceObj["personsInfo"] = personArray;
            jSendObj["info"] = jSendDeviceObj;

            string jsonText = JsonConvert.SerializeObject(jSendObj);
            string content = jsonText;
            // The reply is parsed only when non-empty; otherwise the empty rsp above is returned.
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
            // Mirror of BindStrategy that uses PersonsUnbindStrategyID, with the same payload
            // shape and empty-list behaviour.
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            string operdata = string.Format("http://{0}:{1}/action/PersonsUnbindStrategyID", ip, port);
            jSendObj["operator"] = "PersonsUnbindStrategyID";
            JObject jSendDeviceObj = new JObject();
            JArray personArray = new JArray();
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
            // A null or empty ID list still posts the request with "strategyID": []; IDs 3 and 7
            // would be sent as {"strategyID":[3,7]}.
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
            // Sends an empty info object; the device's ID list comes back inside the parsed reply
            // unchanged.
            string op = "QueryAllStrategyID";
            string operdata = string.Format("http://{0}:{1}/action/{2}", ip, port, op);
            JObject jSendObj = new JObject();
            JObject rsp = new JObject();
            JObject jSendDeviceObj = new JObject();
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
