/*
 * Translates between face devices and the rest of the system. The Parse methods read JSON that a
 * device posted in an HttpContext into QrcodeRequest, FaceVerifyRequest or FaceAlarmRequest
 * objects. The other methods send commands through a new YFService created on each call. Device
 * result codes become a bool, or a JObject with "code" and "message" where 0 means success, 1
 * failure and any other value no reply. Card numbers are held locally as 16-digit hex strings but
 * exchanged with the device in decimal, with the low four bytes reversed when cardReverse is set.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using TordeNia.CardSystem.Server.Communicate.YF;
using TordeNia.CardSystem.Server.Packages.YF;
using TordeNia.CardSystem.Server.Packages;
using MELTERIA.Entity;
using MELTERIA.Unity.Common;
using MELTERIA.BLL;
using System.Web;

namespace MELTERIA.BLL.SDK
{
    /// <summary>
    /// Holds no state, so calls do not depend on each other.
    /// </summary>
    public class YFFaceService : IFaceService
    {
        #region IFaceService Members

        /// <summary>
        /// Returns null instead of throwing when the body cannot be parsed or read. The raw JSON is
        /// logged at info level if parsing got far enough to produce it.
        /// </summary>
        public virtual QrcodeRequest ParseQrcodeRequest(HttpContext context)
        {
            QrcodeRequest rst = null;
            PageParser parser = null;
            try
            {
                parser = new PageParser(context, PageContentType.Json);
                parser.Parse(true);
                rst = new QrcodeRequest();
                rst.SerialNo = parser.GetParameter("deviceKey").ToString();
                rst.Qrcode = parser.GetParameter("QRdata").ToString();
            }
            catch (Exception ex)
            {
                if (parser != null && parser.JObjectParameters != null)
                {
                    Logger.Info("接收到的刷二维码的网页请求信息:" + parser.JObjectParameters.ToString(Newtonsoft.Json.Formatting.None));
                }
                rst = null;
                Logger.Error("无法解析接收到的刷二维码的网页请求信息:", ex);
            }
            return rst;
        }

        public virtual CardRequest ParseCardRequest(HttpContext context, bool cardReverse)
        {
            // The FaceVerifyRequest is returned as the CardRequest, so card swipes are parsed
            // exactly like face results.
            return ParseFaceVerifyRequest(context, cardReverse);
        }

        public virtual FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context, bool cardReverse)
        {
            FaceVerifyRequest request = null;
            PageParser parser = null;
            try
            {
                parser = new PageParser(context, PageContentType.Json);
                parser.Parse(true);
                // The whole JSON body is bound to YFRecord, and the fields below are copied from
                // that record onto the request.
                YFRecord record = parser.JObjectParameters.ToObject<YFRecord>();
                request = new FaceVerifyRequest();


                request.SerialNo = record.DeviceKey;
                request.UserName = record.PerName;
                request.PersonUUID = record.PerId;
                // Time arrives as a millisecond timestamp and is converted to local time.
                request.CreateTime = DateUtil.FromTimestampMsToLocal(record.Time);
                request.IDCard = record.IDCard;
                if (!string.IsNullOrEmpty(record.IdCardNum))
                {
                    // The device sends the card number in decimal, and it is stored as a 16-digit
                    // uppercase hex string: "305419896" becomes "0000000012345678". A value that
                    // is not a number throws, so the method returns null.
                    request.CardNo = long.Parse(record.IdCardNum).ToString("X16");
                }
                //抓拍推送的卡号格式反向
                if (cardReverse && !string.IsNullOrEmpty(request.CardNo))
                {
                    // Reverses the byte order of the low four bytes and pads the result with eight
                    // zeros. For example, "0000000012345678" becomes "0000000078563412". When
                    // IdCardNum is empty, CardNo stays null and no reversal is done.
                    request.CardNo = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                        request.CardNo[14], request.CardNo[15],
                        request.CardNo[12], request.CardNo[13],
                        request.CardNo[10], request.CardNo[11],
                        request.CardNo[8], request.CardNo[9]);
                }
                request.CapturedImg = record.ImgData;
                request.CapturedImgPath = record.Path;
                request.CompareType = YFPackageUtility.ConvertModelToLocalCompareType(record.Model);
                // Pass types 1 and 2 keep their value and type 3 becomes status 4. Any other value
                // leaves VerifyStatus at its default.
                switch (record.PassTimeType)
                {
                    case 1:
                        request.VerifyStatus = 1;
                        break;
                    case 2:
                        request.VerifyStatus = 2;
                        break;
                    case 3:
                        request.VerifyStatus = 4;
                        break;
                }
                //身份证直接对比
                if (record.IdentifyType == 1)
                { request.FaceContrast = true; }

                // Similarity is set to 100 for every record.
                request.Similarity = 100;
            }
            catch (Exception ex)
            {
                if (parser != null && parser.JObjectParameters != null)
                {
                    Logger.Info("接收到的人脸识别认证结果上报的网页请求信息:" + parser.JObjectParameters.ToString(Newtonsoft.Json.Formatting.None));
                }
                request = null;
                Logger.Error("无法解析接收到的人脸识别认证结果上报的网页请求信息:", ex);
            }
            return request;
        }

        /// <summary>
        /// Unlike the other parsers, this returns null without logging anything when the body has
        /// no "info" key.
        /// </summary>
        public virtual FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context)
        {
            FaceAlarmRequest request = null;
            JObject jsonObj = null;
            try
            {
                PageParser parser = new PageParser(context, PageContentType.Json);
                parser.Parse();

                jsonObj = parser.JObjectParameters;
                JToken info = jsonObj["info"];
                if (info == null)
                {
                    return null;
                }
                request = new FaceAlarmRequest();
                request.SerialNo = parser.GetParameter("deviceKey").ToString();
                var timeObj = parser.GetParameter("time");
                var evtObj = parser.GetParameter("event");
                // If there is no time field, the server's current time is used.
                if (timeObj != null)
                {
                    request.CreateTime = DateUtil.FromTimestampMsToLocal(long.Parse(timeObj.ToString()));
                }
                else
                {
                    request.CreateTime = DateTime.Now;
                }
                if (evtObj != null)
                {
                    // The event value is turned back into text and parsed again as its own JSON
                    // object to read eventType.
                    JObject evtJobj = JObject.Parse(evtObj.ToString());
                    // Event codes 2 and 3 are both reported as type 2, with Status 1 for code 2
                    // and Status 2 for code 3. Code 4 keeps its type and gets Status 1; any other
                    // code keeps its type and leaves Status unset.
                    request.EventType = int.Parse(evtJobj["eventType"].ToString());
                    //2,正常释放 3,非法侵入  4,红外报警 

                    switch (request.EventType)
                    {
                        //2,正常释放
                        case 2:
                            request.EventType = 2;
                            request.Status = 1;
                            break;

                        case 3://3,非法侵入
                            request.EventType = 2;
                            request.Status = 2;
                            break;
                        case 4://红外报警
                            request.Status = 1;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                if (jsonObj != null)
                {
                    Logger.Info("接收到宇泛人脸设备告警信息的网页请求:" + jsonObj.ToString(Newtonsoft.Json.Formatting.None));
                }

                request = null;
                Logger.Error("无法解析接收到的宇泛人脸设备告警信息的网页请求:", ex);
            }
            return request;
        }


        /// <summary>
        /// True only when ControlDevice returns 0. Any exception is logged and gives false.
        /// </summary>
        public virtual bool OpenDoor(string ip, int port, string pwd, string devid)
        {
            bool result = false;
            try
            {
                IYFService faceService = new YFService();
                int code = faceService.ControlDevice(ip, pwd);
                if (code == 0)
                {
                    result = true;
                }
            }
            catch (PackageException ex)
            {
                // For a PackageException only its message is logged; other exceptions are logged
                // with the full exception.
                Logger.Error(string.Format("开门失败：ip={0}, 序列号={1}, {2}", ip, devid, ex.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("开门失败：ip={0}, 序列号={1}", ip, devid), ex);
            }
            return result;
        }

        /// <summary>
        /// Maps the global SDKFactory.FaceVerifyMode onto four permission flags, each set to 2 for
        /// the modes listed and to 1 otherwise. For example, mode 23 gives FacePermission 2 and
        /// IDCardPermission 2 with the other two flags at 1. Mode 4 gives FacePermission 2 and
        /// IDNumberPermission 2.
        /// </summary>
        private void SetVerifyMode(YFPersonInfo package)
        {
            if (SDKFactory.FaceVerifyMode == 1 || SDKFactory.FaceVerifyMode == 4 || SDKFactory.FaceVerifyMode == 23)
            {
                package.FacePermission = 2;
            }
            else {
                package.FacePermission =1;               
            }
            //身份证验证
            if (SDKFactory.FaceVerifyMode == 21 || SDKFactory.FaceVerifyMode == 23)
            {
                package.IDCardPermission = 2;
            }
            else {
                package.IDCardPermission =1;                
            }
            if (SDKFactory.FaceVerifyMode == 2 || SDKFactory.FaceVerifyMode == 4)
            {
                package.IDNumberPermission = 2;
            }
            else {
                package.IDNumberPermission =1;               
            }
            
            //卡号验证
            if (SDKFactory.FaceVerifyMode == 22)
            {
                package.FaceAndCardPermission = 2;
            }
            else {
                package.FaceAndCardPermission =1;                
            }
        }

        /// <summary>
        /// When persontype is 1, the call deletes uuid from the device instead of adding it. code
        /// starts at 1, so any exception reports failure in the returned JObject.
        /// </summary>
        public virtual JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid,
            string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender,
            int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            JObject jo = new JObject();
            int code = 1;
            try
            {
                YFPersonInfo person = new YFPersonInfo();
                person.PerId = uuid;
                person.PerName = name;
                person.IDCard = idcard;
                person.Phone = telnumber;
                if (!string.IsNullOrEmpty(cardno))
                {
                    if (cardReverse)
                    {
                        // Reverses the byte order of the low four bytes: "0000000012345678"
                        // becomes "0000000078563412". The card number needs at least 16
                        // characters; a shorter one throws and ends in the generic failure below.
                        cardno = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                            cardno[14], cardno[15],
                            cardno[12], cardno[13],
                            cardno[10], cardno[11],
                            cardno[8], cardno[9]);
                    }
                    // Turns the hex card number into the decimal form the device uses, the reverse
                    // of ParseFaceVerifyRequest: "0000000078563412" becomes "2018915346".
                    person.IdCardNum = Convert.ToInt64(cardno, 16).ToString();
                }

                string facenum = null;
                var service = new YFService();
                if (persontype == 1)
                {
                    code = service.DeletePerson(ip, pwd, uuid);
                }
                else {
                    //设置认证方式
                    SetVerifyMode(person);
                    code = service.AddFace(ip, pwd, person, imgdata, starttime, expriytime, ref facenum);
               
                }
                // A code of 0 means success and 1 failure; any other value is reported as no
                // reply. The raw code is also returned under "code".
                if (code == 0)
                {
                    jo["message"] = "添加人脸成功";
                }
                else if (code == 1)
                {
                    jo["message"] = "添加人脸失败";
                }
                else
                {
                    jo["message"] = "服务器无应答";
                }
            }
            catch (PackageException ex)
            {
                // The PackageException message is passed back to the caller as the result message.
                jo["message"] = ex.Message;
                Logger.Error(string.Format("添加人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, ex.Message));
            }
            catch (Exception ex)
            {
                jo["message"] = "添加人脸失败";
                Logger.Error(string.Format("添加人脸失败: ip={0}, uuid={1}", ip, uuid), ex);
            }
            jo["code"] = code;
            return jo;
        }

        /// <summary>
        /// Handles the card number and persontype the same way as AddPerson, but calls UpdateFace
        /// instead of AddFace.
        /// </summary>
        public virtual JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid,
            string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender,
            int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            JObject jo = new JObject();
            int code = 1;
            try
            {
                YFPersonInfo person = new YFPersonInfo();
                person.PerId = uuid;
                person.PerName = name;
                person.IDCard = idcard;
                person.Phone = telnumber;
                if (!string.IsNullOrEmpty(cardno))
                {
                    if (cardReverse)
                    {
                        cardno = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                            cardno[14], cardno[15],
                            cardno[12], cardno[13],
                            cardno[10], cardno[11],
                            cardno[8], cardno[9]);
                    }
                    person.IdCardNum = Convert.ToInt64(cardno, 16).ToString();
                }

                var service = new YFService();
                if (persontype == 1)
                {
                    code = service.DeletePerson(ip, pwd, uuid);
                }
                else
                {
                     //设置认证方式
                    SetVerifyMode(person);
                    code = service.UpdateFace(ip, pwd, person, imgdata, starttime, expriytime);
                }
                if (code == 0)
                {
                    jo["message"] = "修改人脸成功";
                }
                else if (code == 1)
                {
                    jo["message"] = "修改人脸失败";
                }
                else
                {
                    jo["message"] = "服务器无应答";
                }
            }
            catch (PackageException ex)
            {
                jo["message"] = ex.Message;
                Logger.Error(string.Format("修改人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, ex.Message));
            }
            catch (Exception ex)
            {
                jo["message"] = "修改人脸失败";
                Logger.Error(string.Format("修改人脸失败: ip={0}, uuid={1}", ip, uuid), ex);
            }
            jo["code"] = code;
            return jo;
        }

        /// <summary>
        /// Has no exception handling, so errors from YFService reach the caller. Returns true only
        /// when the device returns 0.
        /// </summary>
        public virtual bool DeleteAllPersons(string ip, int port, string pwd, string devid)
        {
            IYFService service = new YFService();
            int code = service.DeleteAllPerson(ip, pwd);
            return code == 0;
        }


        /// <summary>
        /// Returns code 1 with a failure message on any exception, and otherwise the device's code
        /// with a matching message.
        /// </summary>
        public virtual JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid)
        {
            JObject jo = new JObject();
            int code = 1;
            try
            {
                IYFService service = new YFService();
                code = service.DeletePerson(ip, pwd, uuid);
                if (code == 0)
                {
                    jo["message"] = "删除人脸成功";
                }
                else if(code == 1)
                {
                    jo["message"] = "删除人脸失败";
                }else{
                    jo["message"] = "服务器无应答";
                }
            }
            catch (PackageException ex)
            {
                jo["message"] = ex.Message;
                Logger.Error(string.Format("删除人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, ex.Message));
            }
            catch (Exception ex)
            {
                jo["message"] = "删除人脸失败";
                Logger.Error(string.Format("删除人脸失败: ip={0}, uuid={1}", ip, uuid), ex);
            }
            jo["code"] = code;
            return jo;
        }

        /// <summary>
        /// Calls DeletePerson for each uuid in order, one device request each, and collects the
        /// results per uuid under "detail". The overall code is 1 if any item's code is not 0, and
        /// 0 otherwise; an empty list gives code 0 with an empty detail.
        /// </summary>
        public virtual JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum, List<string> uuidList)
        {
            JObject jo = new JObject();
            JArray arr = new JArray();
            int code = 0;
            foreach (string uuid in uuidList)
            {
                var res = DeletePerson(ip, port, pwd, devid, uuid);
                JObject job = new JObject();
                job["key"] = uuid;
                job["res"] = res;
                arr.Add(job);
                if (res["code"].ToString() != "0")
                {
                    code = 1;
                }
            }
            jo["code"] = code;
            jo["detail"] = arr;
            return jo;
        }


        public virtual FaceSnapResponse Snap(FaceSnapRequest request)
        {
            // The response starts with code 1 and switches to 0 only after SnapImg returns, so any
            // exception leaves the failure code along with a message.
            var response = new FaceSnapResponse(1);
            try
            {
                IYFService service = new YFService();
                string pic = service.SnapImg(request.IP, request.Password);
                response.Code = 0;
                response.FacePic = pic;
            }
            catch (PackageException ex)
            {
                response.Message = ex.Message;
                Logger.Error(string.Format("抓拍人脸图片失败: 设备序列号={0}, {1}", request.DeviceID, ex.Message));
            }
            catch (Exception ex)
            {
                response.Message = "抓拍人脸图片失败";
                Logger.Error(string.Format("抓拍人脸图片失败: 设备序列号={0}", request.DeviceID), ex);
            }
            return response;
        }

        /// <summary>
        /// True only when the device's photo check returns 0. Exceptions are not caught here.
        /// </summary>
        public virtual bool ValidateFacePhoto(string ip, int port, string pwd, string facePhoto)
        {
            IYFService service = new YFService();
            return service.CheckImgByBase64(ip, pwd, facePhoto) == 0;
        }

        /// <summary>
        /// Follows the same pattern as OpenDoor, and its log lines include the requested time.
        /// </summary>
        public virtual bool SetTime(string ip, int port, string pwd, string devid, DateTime time)
        {
            bool result = false;
            try
            {
                IYFService faceService = new YFService();
                int code = faceService.SetTime(ip, pwd, time);
                if (code == 0)
                {
                    result = true;
                }
            }
            catch (PackageException ex)
            {
                Logger.Error(string.Format("校时失败: ip={0}, time={1}, {2}", ip, time, ex.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("校时失败: ip={0}, time={1}", ip, time), ex);
            }
            return result;
        }
       
        /// <summary>
        /// Passes the device-side path through and returns the device's reply as is; exceptions
        /// reach the caller.
        /// </summary>
        public virtual string DownloadImg(FaceImgDownloadRequest request)
        {
            IYFService service = new YFService();
            return service.DownloadImg(request.IP, request.Password, request.Path);
        }

        #endregion
    }
}
