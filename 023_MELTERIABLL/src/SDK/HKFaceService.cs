using MELTERIA.Entity;
using MELTERIA.Unity.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Web;

namespace MELTERIA.BLL.SDK
{
    /// <summary>
    /// Implements IFaceService; the QR code and card parsers return null and three operations throw
    /// NotImplementedException, so the working paths are face verification, alarms, person upkeep,
    /// door opening, snapshots and photo checks.
    /// </summary>
    public class HKFaceService : IFaceService
    {
        public virtual QrcodeRequest ParseQrcodeRequest(HttpContext context)
        {
            // Nothing is read from context, so the result is always null.
            QrcodeRequest request = null;

            return request;
        }


        public virtual CardRequest ParseCardRequest(HttpContext context, bool cardReverse)
        {
            // Like the QR code parser, both arguments are ignored and null is returned.
            CardRequest request = null;

            return request;
        }


        public virtual FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context, bool cardReverse)
        {
            FaceVerifyRequest request = null;
            // Declared outside the try so the catch can log whatever payload was already parsed.
            JObject jobj = null;
            try
            {
                PageParser parser = new PageParser(context,PageContentType.Form);
                parser.Parse();
               jobj =parser.JObjectParameters;

                // Every field except the two images lives under info; a post without it yields
                // null without any logging.
                JToken infoToken = jobj["info"];
                if (infoToken == null)
                {
                    return null;
                }

                string verifyType = "1";//比对方式
                decimal similarity = 0;
             
                request = new FaceVerifyRequest();
                // DeviceID is required: when it is absent ToString throws, the catch logs the
                // payload and the method returns null.
                request.SerialNo = infoToken["DeviceID"].ToString();
                if (infoToken["Name"] != null)
                {
                    request.UserName = infoToken["Name"].ToString();
                }
                else
                {
                    request.UserName = string.Empty;
                }
                if (infoToken["PersonUUID"] != null)
                {
                    request.PersonUUID = infoToken["PersonUUID"].ToString();
                }
                else
                {
                    request.PersonUUID = string.Empty;
                }
                if (jobj["SanpPic"] != null)
                {
                    request.CapturedImg = jobj["SanpPic"].ToString();

                    // Keeps the text after the first comma, dropping a data-URL header, and turns
                    // spaces back into '+', which form decoding makes from '+' in base64. With no
                    // comma IndexOf gives -1, so Substring(0) keeps the whole string.
                    request.CapturedImg = request.CapturedImg.Substring((request.CapturedImg.IndexOf(",") + 1)).Replace(" ", "+");

                }

                if (jobj["RegisteredPic"] != null)
                {
                    request.CompareImg = jobj["RegisteredPic"].ToString();
                    request.CompareImg = request.CompareImg.Substring((request.CompareImg.IndexOf(",") + 1)).Replace(" ", "+");
                }

                // Timestamp sources in order: CreateTime, then Time, then the server clock; an
                // unparsable value throws and discards the whole request.
                if (infoToken["CreateTime"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(infoToken["CreateTime"].ToString());
                }
                else if (infoToken["Time"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(infoToken["Time"].ToString());
                }
                else
                {
                    request.CreateTime = DateTime.Now;
                }
                if (infoToken["IdCard"] != null)
                {
                    request.IDCard = infoToken["IdCard"].ToString().Trim();
                }
                
                if (infoToken["Temperature"] != null)
                {
                    request.ExistTemperature = true;
                    // float.Parse uses the current culture and throws on a bad value, which also
                    // discards the request.
                    request.Temperature = float.Parse(infoToken["Temperature"].ToString());
                }

                if (infoToken["VerfyType"] != null)
                {
                    verifyType = infoToken["VerfyType"].ToString();
                }
                // The key is read with the device's VerfyType spelling; when absent the default 1
                // maps to local type 1.
                request.CompareType = ConvertCompareTypeToLocal(verifyType);
                if (infoToken["VerifyStatus"] != null && infoToken["VerifyStatus"].ToString() != "")
                {
                    request.VerifyStatus = int.Parse(infoToken["VerifyStatus"].ToString());
                    // Device codes 22 and 24 are renumbered to local 4 and 5, and any other number
                    // is kept; an empty string leaves VerifyStatus at its default.
                    if (request.VerifyStatus == 22)
                    {
                        request.VerifyStatus = 4;
                    }
                    else if (request.VerifyStatus == 24)
                    {
                        request.VerifyStatus = 5;
                    }
                }
                // Only status 1 marks the face as matched.
                if (request.VerifyStatus == 1)
                {
                    request.FaceContrast = true;
                }
                // TryParse keeps a bad Similarity1 from failing the request; Similarity is then
                // left unset.
                if (infoToken["Similarity1"] != null&&decimal.TryParse(infoToken["Similarity1"].ToString(),out similarity))
                {
                    request.Similarity = similarity;
                }
            }
            catch (Exception ex)
            {
                if (jobj != null)
                {
                    // Logged before the error so the raw JSON that could not be mapped is kept
                    // next to the exception.
                    Logger.Info("接收到海清人脸识别认证结果上报的网页请求:" + jobj.ToString(Formatting.None));
                }

                request = null;
                Logger.Error("无法解析接收到的海清人脸识别认证结果上报的网页请求:", ex);
            }


            return request;
        }

        public virtual FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context)
        {
            FaceAlarmRequest request = null;
            JObject jobj = null;
            try
            {
                PageParser parser = new PageParser(context, PageContentType.Form);
                parser.Parse();
                jobj = parser.JObjectParameters;

                JToken infoToken = jobj["info"];
                if (infoToken == null)
                {
                    return null;
                }

                request = new FaceAlarmRequest();
                request.SerialNo = infoToken["DeviceID"].ToString();
                // Defaults used when the alarm carries no event_time: the server clock and status
                // 1.
                request.CreateTime = DateTime.Now;
                request.Status = 1;
                // The event_time check and the values are both read from info.
                if (infoToken["event_time"] != null)
                {
                    request.CreateTime = Convert.ToDateTime(infoToken["event_time"].ToString());                   
                    // Both values are replaced only when event_time is present; a conversion
                    // failure discards the request through the catch.
                    request.Status = Convert.ToInt32(infoToken["status"]);
                }
            }
            catch (Exception ex)
            {
                if (jobj != null)
                {
                    Logger.Info("接收到海清人脸设备告警信息的网页请求:" + jobj.ToString(Formatting.None));
                }

                request = null;
                Logger.Error("无法解析接收到的海清人脸设备告警信息的网页请求:", ex);
            }


            return request;
        }



        public virtual bool OpenDoor(string ip, int port,string pwd,string devid)
        {
            bool res = false;
            try
            {
                string cmd = "OpenDoor";
                //API接口
                string url = string.Format("http://{0}:{1}/action/{2}", ip, port, cmd);
                //请求参数
                JObject jr = new JObject();
                JObject jinfo = new JObject();

                // devid must be a decimal integer string; int.Parse throws otherwise and the catch
                // turns that into false.
                jinfo["DeviceID"] = int.Parse(devid);
                jinfo["Chn"] = 0;
                jr["operator"] = cmd;
                jr["info"] = jinfo;
                string jsonbody = JsonConvert.SerializeObject(jr);

                string postdata = jsonbody;
                // The JSON text is sent as the body under a form content type, with pwd handed to
                // HttpHelper.
                string rs = HttpHelper.PostHttp(url, postdata, "application/x-www-form-urlencoded",pwd);
                Logger.Info("开门返回数据：\r\n" + rs);
                if (rs != "")
                {
                    JObject jObj = JObject.Parse(rs);
                  // Success needs a reply whose code is exactly 200 as text; an empty reply or
                  // another code gives false, and unparsable text is caught below with the same
                  // result.
                  res = jObj["code"] != null && jObj["code"].ToString() == "200" ;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("开门失败：{0}:{1},{2}", ip, port, devid), ex);
            }
            return res;
        }

        /// <summary>
        /// Builds and posts an AddPerson command and returns the device's parsed reply, or an empty
        /// JObject when the reply is empty. There is no try block, so a bad devid, non-hex card
        /// text or a non-JSON reply throws to the caller.
        /// </summary>
        public virtual JObject AddPerson(int allowDownFace, string ip, int port,string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid,
            ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber,bool cardReverse)
        {


            //API接口
            string cmd = "AddPerson";
            string url = string.Format("http://{0}:{1}/action/{2}", ip, port, cmd);
            //请求参数
            JObject jr = new JObject();
            JObject jsoninfo = new JObject();
            JObject joinfo = new JObject();
            joinfo["DeviceID"] = int.Parse(devid);
            joinfo["IdType"] = 2; // 2,卡号为16进制
            joinfo["PersonUUID"] = uuid;
            joinfo["PersonType"] = persontype; //类型
            joinfo["Name"] = name;
            //0:男 1:女 2:未知
            if (gender == 1)
            {
                joinfo["Gender"] = 0;
            }
            else if (gender == 2)
            {
                joinfo["Gender"] = 1;
            }
            else
            {
                joinfo["Gender"] = 2;
            }
            joinfo["Nation"] = 0;
            joinfo["CardType"] = 0;
            joinfo["IdCard"] = idcard;
            joinfo["Birthday"] = "";
            joinfo["Telnum"] = telnumber;
            joinfo["Native"] = "";
            joinfo["Address"] = "";
            joinfo["Notes"] = "";

            // MjCardFrom is left out only when allowDownFace is 2 and there is no card number;
            // otherwise 0 with a card sends 2, and every other case sends allowDownFace itself,
            // e.g. 1 without a card sends 1.
            if (allowDownFace != 2 || !string.IsNullOrEmpty(cardno))
            {
                if (allowDownFace == 0 && !string.IsNullOrEmpty(cardno))
                {
                    joinfo["MjCardFrom"] = 2;
                }
                else
                {
                    joinfo["MjCardFrom"] = allowDownFace;
                }
            }

            // Mode 2 also sets a Wiegand type, which EditPerson never sends.
            if (allowDownFace == 2)
            {
                joinfo["WiegandType"] = 1; //1为26位 2为34位
            }

            joinfo["RFCardMode"] = 1;
            // Card fields are filled only for exactly 16 characters; other lengths send no card
            // number even when MjCardFrom is set.
            if (!string.IsNullOrEmpty(cardno) && cardno.Length == 16)
            {
                if (cardReverse)
                {
                    // Reversal keeps characters 8 to 15, reverses their byte pairs and pads with
                    // eight zeros: 0000000012345678 becomes 0000000078563412.
                    cardno = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}", cardno[14], cardno[15], cardno[12], cardno[13],
                                                        cardno[10], cardno[11], cardno[8], cardno[9]);
                }
                // MjCardNo is the whole 16-digit value read as hex (FormatException on non-hex
                // text), and RFIDCard is its last eight digits, 78563412 in the example above.
                joinfo["MjCardNo"] = Convert.ToUInt64(cardno, 16);
                joinfo["RFIDCard"] = cardno.Substring(8, 8);
            }

            joinfo["Tempvalid"] = tempvalid; //0:无效 1.有效

            // T is not a format specifier, so it is written literally between date and time; no
            // time zone is sent.
            joinfo["ValidBegin"] = starttime.ToString("yyyy-MM-ddTHH:mm:ss");
            joinfo["ValidEnd"] = expriytime.ToString("yyyy-MM-ddTHH:mm:ss");
   

            jr["operator"] = cmd;
            jr["info"] = joinfo;

        // The image goes beside info as a data URL, so imgdata must be bare base64 without its own
        // header.
        jr["picinfo"] = "data:image/jpeg;base64," + imgdata;
            string jsonbody = JsonConvert.SerializeObject(jr);
            string postdata = jsonbody;
            Logger.Debug("新增人脸发送数据：\r\n" + postdata);
            string rs = HttpHelper.PostHttp(url, postdata, "application/x-www-form-urlencoded",pwd);
            Logger.Debug("返回数据：\r\n" + rs);
            // An empty reply returns the empty JObject; anything else must be JSON or Parse
            // throws.
            if (rs != "")
            {
                jsoninfo = JObject.Parse(rs);
            }
            return jsoninfo;
        }


        /// <summary>
        /// Same body as AddPerson under the EditPerson operator, except that RFCardMode and
        /// WiegandType are not sent and all four ChannelAuthority flags are set to 1. The gender
        /// shift, MjCardFrom choice and card reversal follow the same rules, and errors likewise
        /// reach the caller.
        /// </summary>
        public virtual JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, 
            ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {


            //API接口
            string cmd = "EditPerson";
            //请求参数
            string url = string.Format("http://{0}:{1}/action/{2}", ip, port, cmd);
            JObject jr = new JObject();
            JObject jsoninfo = new JObject();
            JObject joinfo = new JObject();
            joinfo["DeviceID"] = int.Parse(devid);
            joinfo["IdType"] = 2; // 2为16进制卡号
            joinfo["PersonUUID"] = uuid;
            joinfo["PersonType"] = persontype;
            joinfo["Name"] = name;
            //0:男 1:女 2:未知
            if (gender == 1)
            {
                joinfo["Gender"] = 0;
            }
            else if (gender == 2)
            {
                joinfo["Gender"] = 1;
            }
            else
            {
                joinfo["Gender"] = 2;
            }

            joinfo["Nation"] = 0;
            joinfo["CardType"] = 0;
            joinfo["IdCard"] = idcard;
            joinfo["Birthday"] = "";
            joinfo["Telnum"] = telnumber;
            joinfo["Native"] = "";
            joinfo["Address"] = "";
            joinfo["Notes"] = "";

            if (allowDownFace != 2 || !string.IsNullOrEmpty(cardno))
            {
                if (allowDownFace == 0 && !string.IsNullOrEmpty(cardno))
                {
                    joinfo["MjCardFrom"] = 2;
                }
                else
                {
                    joinfo["MjCardFrom"] = allowDownFace;
                }
            }

            if (!string.IsNullOrEmpty(cardno) && cardno.Length == 16)
            {
                if (cardReverse)
                {
                    cardno = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}", cardno[14], cardno[15], cardno[12], cardno[13],
                                                        cardno[10], cardno[11], cardno[8], cardno[9]);
                }
                joinfo["MjCardNo"] = Convert.ToUInt64(cardno, 16);
                joinfo["RFIDCard"] = cardno.Substring(8, 8);
            }

            joinfo["Tempvalid"] = tempvalid; //0:无效 1.有效

            joinfo["ValidBegin"] = starttime.ToString("yyyy-MM-ddTHH:mm:ss");
            joinfo["ValidEnd"] = expriytime.ToString("yyyy-MM-ddTHH:mm:ss");


            joinfo["ChannelAuthority0"] = "1";
            joinfo["ChannelAuthority1"] = "1";
            joinfo["ChannelAuthority2"] = "1";
            joinfo["ChannelAuthority3"] = "1";



            jr["operator"] = cmd;
            jr["info"] = joinfo;

          jr["picinfo"] = "data:image/jpeg;base64," + imgdata;

            string jsonbody = JsonConvert.SerializeObject(jr);
            string postdata = jsonbody;
            Logger.Debug("修改人脸发送数据：\r\n" + postdata);
            string rs = HttpHelper.PostHttp(url, postdata, "application/x-www-form-urlencoded",pwd);
            Logger.Debug("返回数据：\r\n" + rs);
            if (rs != "")
            {
                jsoninfo = JObject.Parse(rs);
            }
            return jsoninfo;
        }


        public virtual bool DeleteAllPersons(string ip, int port, string pwd, string devid)
        {
            throw new NotImplementedException("未实现删除所有名单的方法");
        }

        public virtual JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid)
        {
            string cmd = "DeletePerson";
            //请求参数
            string url = string.Format("http://{0}:{1}/action/{2}", ip, port, cmd);
            JObject jr = new JObject();
            JObject jsoninfo = new JObject();
            JObject joinfo = new JObject();

            // The single uuid becomes a one-element JSON array by serializing and re-reading it,
            // the same array form DeletePersonList sends.
            List<string> uuidList = new List<string>();
            uuidList.Add(uuid);
            //集合转为json字符串
            string jsonStr = JsonConvert.SerializeObject(uuidList);
            //json字符串转为json数组
            JArray array = JsonConvert.DeserializeObject<JArray>(jsonStr);


            joinfo["DeviceID"] = int.Parse(devid);
            // TotalNum is 1 to match the one-element array.
            joinfo["TotalNum"] = 1;
            joinfo["IdType"] = 2;
            joinfo["PersonUUID"] = array;

            jr["operator"] = cmd;
            jr["info"] = joinfo;
            string jsonbody = JsonConvert.SerializeObject(jr);
            string postdata = jsonbody;
            string rs = HttpHelper.PostHttp(url, postdata, "application/x-www-form-urlencoded",pwd);
            if (rs != "")
            {
                jsoninfo = JObject.Parse(rs);
            }
            return jsoninfo;
        }


        public virtual JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum, List<string> uuidList)
        {
            string cmd = "DeletePerson";
            //请求参数
            string url = string.Format("http://{0}:{1}/action/{2}", ip, port, cmd);
            JObject jr = new JObject();
            JObject jsoninfo = new JObject();
            JObject joinfo = new JObject();

            // With a null or empty list nothing is posted and an empty JObject is returned.
            if (uuidList != null && uuidList.Count > 0)
            {
                //集合转为json字符串
                string jsonStr = JsonConvert.SerializeObject(uuidList);
                //json字符串转为json数组
                JArray array = JsonConvert.DeserializeObject<JArray>(jsonStr);

                joinfo["DeviceID"] = int.Parse(devid);
                // TotalNum comes from the caller and is not checked against uuidList.Count.
                joinfo["TotalNum"] = totalNum;
                joinfo["IdType"] = 2;
                joinfo["PersonUUID"] = array;

                jr["operator"] = cmd;
                jr["info"] = joinfo;
                string jsonbody = JsonConvert.SerializeObject(jr);
                string postdata = jsonbody;
                string rs = HttpHelper.PostHttp(url, postdata, "application/x-www-form-urlencoded",pwd);
                if (rs != "")
                {
                    jsoninfo = JObject.Parse(rs);
                }
            }
            return jsoninfo;
        }




        public virtual FaceSnapResponse Snap(FaceSnapRequest request)
        {
            // Code starts at 1 and becomes 0 only after a reply carrying FacePic is read.
            FaceSnapResponse response = new FaceSnapResponse(1);
            try
            {
                //API接口
                string cmd = "FrontalFaceSnap";
                string url = string.Format("http://{0}:{1}/action/{2}", request.IP, request.Port, cmd);
                //请求参数
                JObject jdata = new JObject();//返回结果
                JObject jr = new JObject();// 参数
                JObject jinfo = new JObject();

                jinfo["DeviceID"] = request.DeviceID;
                jinfo["Overall"] = request.Overall;
                jr["operator"] = cmd;
                jr["info"] = jinfo;
                string jsonbody = JsonConvert.SerializeObject(jr);

                string postdata = jsonbody;
                string rs = HttpHelper.PostHttp(url, postdata, "application/x-www-form-urlencoded",request.Password);
                if (rs != "")
                {
                    jdata = JObject.Parse(rs);
                    // A reply without FacePic throws here and the catch keeps Code 1 with a
                    // failure message; the header up to the first comma is stripped as in the
                    // verify parser.
                    response.FacePic = jdata["FacePic"].ToString();
                    response.FacePic = response.FacePic.Substring(response.FacePic.IndexOf(",") + 1);
                    response.Code = 0;
                }
                else
                {
                    // An empty reply is reported as a timeout.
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

        public virtual bool ValidateFacePhoto(string ip, int port, string pwd, string facePhoto)
        {
            JObject jsoninfo = new JObject();
            JObject jdata = new JObject();
            // Asks the device to detect a face in the given base64 photo; info is sent as an empty
            // object.
            string url = string.Format("http://{0}:{1}/action/DetectFaceFromPic", ip, port);

            jsoninfo["operator"] = "DetectFaceFromPic";
            jsoninfo["picinfo"] = "data:image/jpeg;base64," + facePhoto;
            jsoninfo["info"] = new JObject();
            string jsonbody = JsonConvert.SerializeObject(jsoninfo);

            string postdata = jsonbody;
            string rs = HttpHelper.PostHttp(url, postdata, "application/x-www-form-urlencoded",pwd);
            bool checkResult = false;
            if (rs != "")
            {
                jdata = JObject.Parse(rs);
                // True only when info.DetectFace is 1; a reply without info, or text that is not
                // JSON, throws, and with no try block here that exception reaches the caller.
                checkResult = jdata["info"]["DetectFace"].ToString() == "1";
            }


            return checkResult;
        }


        public virtual bool SetTime(string ip, int port, string pwd, string devid, DateTime time)
        {
            throw new NotImplementedException("未实现校时的方法");
        }

        /// <summary>
        /// Unlisted codes, null included, fall through the switch and keep the default 1; 22 and 24
        /// map differently here than in the VerifyStatus renumbering.
        /// </summary>
        public static short ConvertCompareTypeToLocal(string verfyType)
        {
            short result = 1;
            switch (verfyType)
            {
                case "1":
                    result = 1;
                    break;
                case "21":
                case "24":
                    result = 2;
                    break;
                case "22":
                    result = 3;
                    break;
                case "2":
                    result = 4;
                    break;
            }
            return result;
        }

        public virtual string DownloadImg(FaceImgDownloadRequest request)
        {
            throw new NotImplementedException("未实现下载人脸图片的方法");
        }

    }
}
