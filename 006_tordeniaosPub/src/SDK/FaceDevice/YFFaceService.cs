/*
 * Adapts one vendor's face terminal to the IFaceService contract in two directions. The Parse
 * methods read JSON that the terminal posts over HTTP and turn it into QR code, card, face
 * verification or alarm request objects. When parsing fails, they log the raw body and return
 * null. The command methods create a new YFService per call and send door, person, snapshot, photo
 * check, image download and clock commands by IP and password, mostly reporting through a bool or
 * a JObject with code and message. The short AddPerson and EditPerson overloads fill fixed
 * defaults and delegate to the full overloads, which set permission flags from
 * SDKFactory.FaceVerifyMode before adding or updating.
 */
using TordeNia.CardSystem.Server.Communicate.YF;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.YF;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Web;
using PageParser = MELTERIA.Unity.Common.PageParser;
using PageContentType = MELTERIA.Unity.Common.PageContentType;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    /// <summary>
    /// 宇泛人脸设备功能封装类
    /// </summary>
    public class YFFaceService : IFaceService
    {
        /// <summary>
        /// 解析二维码信息
        /// </summary>
        /// <param name="context">网页上报过来的http内容上下文</param>
        /// <returns>返回二维码刷卡对象</returns>
        public virtual QrcodeRequest ParseQrcodeRequest(HttpContext context)
        {
            // Any failure inside the try, such as unparsable JSON or a failing read of deviceKey
            // or QRdata, ends in the catch. Callers therefore get either a filled request or null.
            QrcodeRequest qrcodeRequest = null;
            PageParser parser = null;
            try
            {
                parser = new PageParser(context, PageContentType.Json);
                parser.Parse(true);

                // The request is created only after parsing succeeds, so an exception in Parse
                // leaves qrcodeRequest null.
                qrcodeRequest = new QrcodeRequest();
                qrcodeRequest.SerialNo = parser.GetParameter("deviceKey").ToString();
                qrcodeRequest.Qrcode = parser.GetParameter("QRdata").ToString();
            }
            catch (Exception ex)
            {
                // The raw JSON is logged only when the parser got far enough to build its
                // parameter object.
                if (parser != null && parser.JObjectParameters != null)
                {
                    Logger.GetRoot().Info("接收到的刷二维码的网页请求信息:" + parser.JObjectParameters.ToString(Newtonsoft.Json.Formatting.None));
                }

                qrcodeRequest = null;
                Logger.GetRoot().Error("无法解析接收到的刷二维码的网页请求信息:", ex);
            }

            return qrcodeRequest;
        }

        /// <summary>
        /// 解析卡请求信息
        /// </summary>
        /// <param name="context">网页上报过来的http内容上下文</param>
        /// <param name="cardReverse">号码是否低高位反转</param>
        /// <returns>返回卡刷卡对象</returns>
        public virtual CardRequest ParseCardRequest(HttpContext context, bool cardReverse)
        {
            // Card reports use the same record format as face verification results, so the
            // FaceVerifyRequest built there is returned as the CardRequest.
            return this.ParseFaceVerifyRequest(context, cardReverse);
        }

        /// <summary>
        /// 解析人脸认证请求
        /// </summary>
        /// <param name="context">网页上报过来的http内容上下文</param>
        /// <param name="cardReverse">号码是否低高位反转</param>
        /// <returns>返回人脸认证对象</returns>
        public virtual FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context, bool cardReverse)
        {
            FaceVerifyRequest request = null;
            PageParser parser = null;
            try
            {
                parser = new PageParser(context, PageContentType.Json);
                parser.Parse(true);
                // Json.NET maps the whole body onto YFRecord, and fields missing from the body
                // keep their defaults.
                YFRecord record = parser.JObjectParameters.ToObject<YFRecord>();
                request = new FaceVerifyRequest();
                request.SerialNo = record.DeviceKey;
                request.UserName = record.PerName;
                request.PersonUUID = record.PerId;
                // Time is a millisecond timestamp that DateUtil converts to local time.
                request.CreateTime = DateUtil.FromTimestampMsToLocal(record.Time);
                request.IDCard = record.IDCard;
                if (!string.IsNullOrEmpty(record.IdCardNum))
                {
                    // IdCardNum holds the card number in decimal and is rewritten as 16 uppercase
                    // hex digits. For example, "305419896" becomes "0000000012345678". A
                    // non-numeric value throws, and the whole request becomes null.
                    request.CardNo = long.Parse(record.IdCardNum).ToString("X16");
                }

                // Reversal keeps only the low 8 hex digits, swaps their byte order and pads the
                // front with 8 zeros. For example, "0000000012345678" becomes "0000000078563412".
                // The X16 format guarantees the 16 characters that the indexes need.
                if (cardReverse && !string.IsNullOrEmpty(request.CardNo))
                {
                    request.CardNo = string.Format(
                        "00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                        request.CardNo[14], request.CardNo[15],
                        request.CardNo[12], request.CardNo[13],
                        request.CardNo[10], request.CardNo[11],
                        request.CardNo[8], request.CardNo[9]);
                }

                // The captured image data and its path on the device are both copied as sent.
                request.CapturedImg = record.ImgData;
                request.CapturedImgPath = record.Path;
                // YFPackageUtility maps the record's Model value to the local compare type.
                request.CompareType = YFPackageUtility.ConvertModelToLocalCompareType(record.Model);
                // PassTimeType 1 and 2 keep their values and 3 becomes 4. Any other value leaves
                // VerifyStatus at its default.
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

                // Only IdentifyType 1 marks the result as a face comparison; other types leave
                // FaceContrast unchanged.
                if (record.IdentifyType == 1)
                {
                    request.FaceContrast = true;
                }

                // No score is read from the record, so every parsed result reports a similarity of
                // 100.
                request.Similarity = 100;
            }
            catch (Exception ex)
            {
                if (parser != null && parser.JObjectParameters != null)
                {
                    Logger.GetRoot().Info("接收到的人脸识别认证结果上报的网页请求信息:" + parser.JObjectParameters.ToString(Newtonsoft.Json.Formatting.None));
                }

                request = null;
                Logger.GetRoot().Error("无法解析接收到的人脸识别认证结果上报的网页请求信息:", ex);
            }

            return request;
        }

        /// <summary>
        /// 解析人脸设备告警
        /// </summary>
        /// <param name="context">网页上报过来的http内容上下文</param>
        /// <returns>返回人脸报警对象</returns>
        public virtual FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context)
        {
            FaceAlarmRequest request = null;
            JObject jobject = null;
            try
            {
                PageParser parser = new PageParser(context, PageContentType.Json);
                parser.Parse();

                jobject = parser.JObjectParameters;
                // A body without an "info" field is not treated as an alarm, and the method
                // returns null at once without logging.
                JToken info = jobject["info"];
                if (info == null)
                {
                    return null;
                }

                request = new FaceAlarmRequest();
                request.SerialNo = parser.GetParameter("deviceKey").ToString();
                // time and event are optional. A missing time falls back to the server's current
                // time, and a missing event leaves EventType and Status unset.
                object objTime = parser.GetParameter("time");
                object objEvent = parser.GetParameter("event");
                if (objTime != null)
                {
                    request.CreateTime = DateUtil.FromTimestampMsToLocal(long.Parse(objTime.ToString()));
                }
                else
                {
                    request.CreateTime = DateTime.Now;
                }

                if (objEvent != null)
                {
                    // The event value is parsed again from its string form as JSON. Its eventType
                    // must be an integer string, or the whole request is discarded as null.
                    JObject objEventJson = JObject.Parse(objEvent.ToString());
                    request.EventType = int.Parse(objEventJson["eventType"].ToString());

                    // Only event type 4 sets Status; every other type keeps Status at its default.
                    if (request.EventType == 4)
                    {
                        //拆除告警
                        request.Status = 1;

                    }
                }
            }
            catch (Exception ex)
            {
                // jobject is declared outside the try so that the catch can log the raw body once
                // the parser has produced it.
                if (jobject != null)
                {
                    Logger.GetRoot().Info("接收到宇泛人脸设备告警信息的网页请求:" + jobject.ToString(Newtonsoft.Json.Formatting.None));
                }

                request = null;
                Logger.GetRoot().Error("无法解析接收到的宇泛人脸设备告警信息的网页请求:", ex);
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
        public virtual bool OpenDoor(string ip, int port, string pwd, string devid)
        {
            // opened becomes true only when the device answers ControlDevice with code 0; devid
            // appears only in the log text.
            bool opened = false;
            try
            {
                IYFService yfService = new YFService();
                int code = yfService.ControlDevice(ip, pwd);
                if (code == 0)
                {
                    opened = true;
                }
            }
            catch (PackageException pe)
            {
                // A PackageException is logged by its message alone, while any other exception is
                // logged with its details by the next handler.
                Logger.GetRoot().Error(string.Format("开门失败：ip={0}, 序列号={1}, {2}", ip, devid, pe.Message));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("开门失败：ip={0}, 序列号={1}", ip, devid), ex);
            }

            return opened;
        }

        //设置人脸验证模式
        private void SetVerifyMode(YFPersonInfo package)
        {
            //设置人脸权限
            if (SDKFactory.FaceVerifyMode == 1 || SDKFactory.FaceVerifyMode == 4 || SDKFactory.FaceVerifyMode == 23)
            {
                //人脸验证模式：1人脸识别模式、4人脸识别+身份证识别模式、23刷卡+人脸+身份证模式
                package.FacePermission = 2;
            }
            else
            {
                package.FacePermission = 1;
            }
            //设置卡权限
            if (SDKFactory.FaceVerifyMode == 21 || SDKFactory.FaceVerifyMode == 23)
            {
                //21身份证识别模式、23刷卡+人脸+身份证模式
                package.IDCardPermission = 2;
            }
            else
            {
                package.IDCardPermission = 1;
            }
            //设置身份证号码权限
            if (SDKFactory.FaceVerifyMode == 2 || SDKFactory.FaceVerifyMode == 4)
            {
                //人脸+身份证号码模式、人脸识别+身份证识别模式
                package.IDNumberPermission = 2;
            }
            else
            {
                package.IDNumberPermission = 1;
            }
            //设置身份认证方式
            if (SDKFactory.FaceVerifyMode == 22)
            {
                //22刷卡+人脸模式
                package.FaceAndCardPermission = 2;
            }
            else
            {
                package.FaceAndCardPermission = 1;
            }
        }

        /// <summary>
        /// 添加人脸信息（民警）
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="name"></param>
        /// <param name="idcard"></param>
        /// <param name="imgdata"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid)
        {
            //cardno '北研人脸设备用来存放火车票号(不含车次);接收米尔人签证官传过来的passport (云南持证不出省人员专用)
            string cardno ="";
            //userno 原海康人脸涉及到的2个字段：user_no、passport(只为服务器接收用?)
            ulong userno = 0;
            //gender 为了和海康人脸保持一致，做的预留字段，没有意义
            short gender = 0;
            //temp_valid，此字段在人脸代码中没有作用
            int tempvalid = 0;
            // An authorised record runs from now to the maximum date.
            DateTime starttime = DateTime.Now;
            DateTime expriytime = YFPackageUtility.MAX_DATE;
            int persontype = PersonType.AUTHORISED;
            string telnumber = "";
            // cardno is empty here, so the full overload skips its card block and FaceCardReverse
            // has no effect on this call.
            return this.AddPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid, userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// 添加人脸信息（常住民警）
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="name"></param>
        /// <param name="idcard"></param>
        /// <param name="imgdata"></param>
        /// <param name="uuid"></param>
        /// <param name="starttime"></param>
        /// <param name="expriytime"></param>
        /// <returns></returns>
        public JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid, DateTime starttime, DateTime expriytime)
        {
            //cardno '北研人脸设备用来存放火车票号(不含车次);接收米尔人签证官传过来的passport (云南持证不出省人员专用)
            string cardno = "";
            //userno 原海康人脸涉及到的2个字段：user_no、passport(只为服务器接收用?)
            ulong userno = 0;
            //gender 为了和海康人脸保持一致，做的预留字段，没有意义
            short gender = 0;
            //temp_valid，此字段在人脸代码中没有作用
            int tempvalid = 0;
            // The caller supplies the validity window; every other default matches the overload
            // above.
            int persontype = PersonType.AUTHORISED;
            string telnumber = "";
            return this.AddPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid, userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// 添加人脸信息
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
        /// <param name="cardReverse">号码是否低高位反转</param>
        /// <returns></returns>
        public virtual JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata,
            string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            // code starts at 1, so an exception thrown before or by the service call returns code
            // 1 together with the error message.
            JObject jobj = new JObject();
            int code = 1;
            try
            {
                // package carries the identity fields sent to the device. uuid is the device-side
                // person ID that DeletePerson and the edit path also use.
                YFPersonInfo package = new YFPersonInfo();
                package.PerId = uuid;
                package.PerName = name;
                package.IDCard = idcard;
                package.Phone = telnumber;

                // The card number must be a hex string. With reversal on, it needs at least 16
                // characters, or the indexing throws and the method reports failure. The device
                // gets the value in decimal, the inverse of ParseFaceVerifyRequest:
                // "0000000012345678" gives "305419896" unreversed and "2018915346" after reversal
                // to "0000000078563412".
                if (!string.IsNullOrEmpty(cardno))
                {
                    //卡号需要翻转
                    if (cardReverse)
                    {
                        cardno = string.Format(
                            "00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                            cardno[14], cardno[15],
                            cardno[12], cardno[13],
                            cardno[10], cardno[11],
                            cardno[8], cardno[9]);
                    }
                    package.IdCardNum = Convert.ToInt64(cardno, 16).ToString();
                }

                string imgUrlPath = null;
                IYFService yfService = new YFService();

                // A visitor is not added: any person with this uuid is removed from the device
                // instead. Other types get their permission flags from SetVerifyMode first and are
                // then added with the given validity window.
                if (persontype == PersonType.VISITOR)
                {
                    code = yfService.DeletePerson(ip, pwd, uuid);
                }
                else
                {
                    this.SetVerifyMode(package);
                    code = yfService.AddFace(ip, pwd, package, imgdata, starttime, expriytime, ref imgUrlPath);
                }

                // The message follows the return code: the success constant, the failure constant,
                // or any other value reported as no answer from the device. The numeric code is
                // returned unchanged under "code".
                if (code == YFPackageUtility.RETCODE_SUCCESS)
                {
                    jobj["message"] = "添加人脸成功";
                }
                else if (code == YFPackageUtility.RETCODE_FAILURE)
                {
                    jobj["message"] = "添加人脸失败";
                }
                else
                {
                    jobj["message"] = "服务器无应答";
                }
            }
            catch (PackageException pe)
            {
                jobj["message"] = pe.Message;

                Logger.GetRoot().Error(string.Format("添加人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, pe.Message));
            }
            catch (Exception ex)
            {
                jobj["message"] = "添加人脸失败";

                Logger.GetRoot().Error(string.Format("添加人脸失败: ip={0}, uuid={1}", ip, uuid), ex);
            }

            jobj["code"] = code;
            return jobj;
        }

        /// <summary>
        /// 编辑人脸信息(民警，会把该人员的所有信息清除，再添加)
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="name"></param>
        /// <param name="idcard"></param>
        /// <param name="imgdata"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid)
        {
            //cardno '北研人脸设备用来存放火车票号(不含车次);接收米尔人签证官传过来的passport (云南持证不出省人员专用)
            string cardno = "";
            //userno 原海康人脸涉及到的2个字段：user_no、passport(只为服务器接收用?)
            ulong userno = 0;
            //gender 为了和海康人脸保持一致，做的预留字段，没有意义
            short gender = 0;
            //temp_valid，此字段在人脸代码中没有作用
            int tempvalid = 0;
            // Unlike the add overload, the start time is default(DateTime) rather than now.
            // persontype 0 sends the full overload down its update path.
            DateTime starttime = default(DateTime);
            DateTime expriytime = YFPackageUtility.MAX_DATE;
            int persontype = 0;
            string telnumber = "";
            return this.EditPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid, userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// 编辑人脸信息(常住民警，会把该人员的所有信息清除，再添加)
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="name"></param>
        /// <param name="idcard"></param>
        /// <param name="imgdata"></param>
        /// <param name="uuid"></param>
        /// <param name="starttime"></param>
        /// <param name="expriytime"></param>
        /// <returns></returns>
        public JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid, DateTime starttime, DateTime expriytime)
        {
            //cardno '北研人脸设备用来存放火车票号(不含车次);接收米尔人签证官传过来的passport (云南持证不出省人员专用)
            string cardno = "";
            //userno 原海康人脸涉及到的2个字段：user_no、passport(只为服务器接收用?)
            ulong userno = 0;
            //gender 为了和海康人脸保持一致，做的预留字段，没有意义
            short gender = 0;
            //temp_valid，此字段在人脸代码中没有作用
            int tempvalid = 0;
            // persontype 0 always leads to UpdateFace in the full overload, never to the delete
            // branch.
            int persontype = 0;
            string telnumber = "";
            return this.EditPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid, userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// 编辑人脸信息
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
        public virtual JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata,
            string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            JObject jobj = new JObject();
            // As in AddPerson, code stays 1 when anything in the try throws.
            int code = 1;
            try
            {
                YFPersonInfo package = new YFPersonInfo();
                package.PerId = uuid;
                package.PerName = name;
                package.IDCard = idcard;
                package.Phone = telnumber;

                // Card handling is the same as in AddPerson: a hex input, reversal needing 16
                // characters, and decimal output.
                if (!string.IsNullOrEmpty(cardno))
                {
                    //卡号需要翻转
                    if (cardReverse)
                    {
                        cardno = string.Format(
                            "00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                            cardno[14], cardno[15],
                            cardno[12], cardno[13],
                            cardno[10], cardno[11],
                            cardno[8], cardno[9]);
                    }
                    package.IdCardNum = Convert.ToInt64(cardno, 16).ToString();
                }

                IYFService yfService = new YFService();
                // In this method persontype 1 is the delete case, and the codes below are compared
                // as the literals 0 and 1.
                if (persontype == 1)
                {
                    code = yfService.DeletePerson(ip, pwd, uuid);
                }
                else
                {
                    this.SetVerifyMode(package);
                    code = yfService.UpdateFace(ip, pwd, package, imgdata, starttime, expriytime);
                }

                // 0 is success, 1 is failure and anything else means no answer. The message is
                // chosen from these, and the raw code is returned alongside it.
                if (code == 0)
                {
                    jobj["message"] = "修改人脸成功";
                }
                else if (code == 1)
                {
                    jobj["message"] = "修改人脸失败";
                }
                else
                {
                    jobj["message"] = "服务器无应答";
                }
            }
            catch (PackageException pe)
            {
                jobj["message"] = pe.Message;

                Logger.GetRoot().Error(string.Format("修改人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, pe.Message));
            }
            catch (Exception ex)
            {
                jobj["message"] = "修改人脸失败";

                Logger.GetRoot().Error(string.Format("修改人脸失败: ip={0}, uuid={1}", ip, uuid), ex);
            }

            jobj["code"] = code;
            return jobj;
        }

        /// <summary>
        /// 删除该设备上的所有人脸信息
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <returns></returns>
        public virtual bool DeleteAllPersons(string ip, int port, string pwd, string devid)
        {
            // There is no try/catch here, so exceptions from the device call reach the caller. Any
            // code other than 0 gives false.
            IYFService yfService = new YFService();
            int code = yfService.DeleteAllPerson(ip, pwd);

            return code == 0;
        }

        /// <summary>
        /// 删除人脸信息
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public virtual JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid)
        {
            JObject jobj = new JObject();
            int code = 1;
            try
            {
                // DeletePersonList calls this once for each uuid, and each call creates its own
                // YFService.
                IYFService yfService = new YFService();
                code = yfService.DeletePerson(ip, pwd, uuid);

                if (code == 0)
                {
                    jobj["message"] = "删除人脸成功";
                }
                else if (code == 1)
                {
                    jobj["message"] = "删除人脸失败";
                }
                else
                {
                    jobj["message"] = "服务器无应答";
                }
            }
            catch (PackageException pe)
            {
                jobj["message"] = pe.Message;

                Logger.GetRoot().Error(string.Format("删除人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, pe.Message));
            }
            catch (Exception ex)
            {
                jobj["message"] = "删除人脸失败";

                Logger.GetRoot().Error(string.Format("删除人脸失败: ip={0}, uuid={1}", ip, uuid), ex);
            }

            jobj["code"] = code;
            return jobj;
        }

        /// <summary>
        /// 删除多个人脸
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="uuidList"></param>
        /// <returns></returns>
        public virtual JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum, List<string> uuidList)
        {
            JObject jobj = new JObject();

            JArray jarray = new JArray();
            // code starts at 0, so an empty list returns code 0 with an empty detail array.
            int code = 0;
            JObject res;
            JObject jch;
            foreach (string uuid in uuidList)
            {
                // Each uuid is deleted on its own, and a failure on one uuid does not stop the
                // rest.
                res = this.DeletePerson(ip, port, pwd, devid, uuid);
                jch = new JObject();
                jch["key"] = uuid;//传什么过来就返回什么出去，避免UUID不统一导致的问题
                jch["res"] = res;
                jarray.Add(jch);

                // The overall code is set to 1 when any item's code is not "0". Each item's own
                // result is kept under "detail".
                if (res["code"].ToString() != "0")
                {
                    code = 1;
                }
            }

            jobj["code"] = code;
            jobj["detail"] = jarray;
            return jobj;
        }

        /// <summary>
        /// 抓拍人脸图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual FaceSnapResponse Snap(FaceSnapRequest request)
        {
            // Code is set to 0 only after SnapImg returns. On any exception, the response keeps
            // the value it was constructed with and gets an error message.
            FaceSnapResponse response = new FaceSnapResponse(1);
            try
            {
                IYFService yfService = new YFService();
                string facePic = yfService.SnapImg(request.IP, request.Password);
                response.Code = 0;
                response.FacePic = facePic;
            }
            catch (PackageException pe)
            {
                response.Message = pe.Message;

                Logger.GetRoot().Error(string.Format("抓拍人脸图片失败: 设备序列号={0}, {1}", request.DeviceID, pe.Message));
            }
            catch (Exception ex)
            {
                response.Message = "抓拍人脸图片失败";

                Logger.GetRoot().Error(string.Format("抓拍人脸图片失败: 设备序列号={0}", request.DeviceID), ex);
            }

            return response;
        }

        /// <summary>
        /// 验证人脸照片
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="facePhoto"></param>
        /// <returns></returns>
        public virtual bool ValidateFacePhoto(string ip, int port, string pwd, string facePhoto)
        {
            // Only code 0 counts as a valid photo. Exceptions from the check are not caught here.
            IYFService yfService = new YFService();
            int code = yfService.CheckImgByBase64(ip, pwd, facePhoto);
            return code == 0;
        }

        /// <summary>
        /// 根据图片路径下载图片(base64编码)
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual string DownloadImg(FaceImgDownloadRequest request)
        {
            IYFService yfService = new YFService();
            // The image string that the device returns for request.Path is passed through as is,
            // and exceptions reach the caller.
            string pic = yfService.DownloadImg(request.IP, request.Password, request.Path);
            return pic;
        }

        /// <summary>
        /// 人脸设备校时
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public virtual bool SetTime(string ip, int port, string pwd, string devid, DateTime time)
        {
            // As in OpenDoor, the result is true only on code 0, and errors are logged and give
            // false.
            bool timeSet = false;
            try
            {
                IYFService yfService = new YFService();
                int code = yfService.SetTime(ip, pwd, time);
                if (code == 0)
                {
                    timeSet = true;
                }
            }
            catch (PackageException pe)
            {
                Logger.GetRoot().Error(string.Format("校时失败: ip={0}, time={1}, {2}", ip, time, pe.Message));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("校时失败: ip={0}, time={1}", ip, time), ex);
            }

            return timeSet;
        }

        // This terminal keeps no access strategies.
        public virtual JObject AddStrategy(string ip, int port, string pwd, string devid, FaceAccessStrategy faceAccessStrategy)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws on every call, as do the remaining strategy, connection test and factory reset
        /// methods below.
        /// </summary>
        public virtual JObject BindStrategy(string ip, int port, string pwd, string devid, FacePersonsBindStrategyID strategy)
        {
            throw new NotImplementedException();
        }

        public virtual JObject UnbindStrategy(string ip, int port, string pwd, string devid, FacePersonsBindStrategyID strategy)
        {
            throw new NotImplementedException();
        }

        public virtual JObject DeleteStrategy(string ip, int port, string pwd, string devid, List<int> strategyIDs)
        {
            throw new NotImplementedException();
        }

        public virtual JObject GetFaceStrategyIDList(string ip, int port, string pwd, string devid)
        {
            throw new NotImplementedException();
        }

        public virtual JObject TestConn(string ip, int port, string pwd)
        {
            throw new NotImplementedException();
        }

        public virtual JObject SetFactoryDefault(string ip, int port, string pwd)
        {
            throw new NotImplementedException();
        }
    }

}
