/*
 * Turns HTTP form posts from face-recognition devices into verification and alarm request objects,
 * and defines the device service class used for person and strategy calls. For verification and
 * alarm posts, PageParser reads the form into a JObject, and the device's record is taken from its
 * "info" token. The two parse methods build their object step by step. Any exception is logged
 * with the raw parameters when they exist, and the method returns null. The short AddPerson and
 * EditPerson overloads fill default values and forward to the full overload, passing
 * SDKFactory.FaceCardReverse for card reversal. ConvertCompareTypeToLocal maps the device's
 * verification-type code to the local compare type.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using tordenia.os.Util;
using System.Web;
using TordeNia.CardSystem.Server.Packages.ZS;
using PageParser = MELTERIA.Unity.Common.PageParser;
using PageContentType = MELTERIA.Unity.Common.PageContentType;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    /// <summary>
    /// 二维码请求
    /// </summary>
    public class QrcodeRequest
    {
        /// <summary>
        /// 设备序列号
        /// </summary>
        public string SerialNo { get; set; }
        /// <summary>
        /// 二维码
        /// </summary>
        public string Qrcode { get; set; }
    }

    /// <summary>
    /// 海清人脸识别设备接口实现
    /// </summary>
    public class HKFaceService : IFaceService
    {

        public virtual QrcodeRequest ParseQrcodeRequest(HttpContext context)
        {
            QrcodeRequest data = null;

            return data;
        }

        public virtual CardRequest ParseCardRequest(HttpContext context, bool cardReverse)
        {
            CardRequest data = null;

            return data;
        }

        /// <summary>
        /// 解析人脸比对记录请求内容
        /// </summary>
        /// <param name="context"></param>
        /// <param name="cardReverse">卡号反转</param>
        /// <returns></returns>
        public virtual FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context, bool cardReverse)
        {
            // data stays null until the "info" token is found, so an early return or a caught
            // exception both hand null to the caller.
            FaceVerifyRequest data = null;
            JObject jsonParameters = null;

            try
            {
                // The request is parsed as form content. The record fields sit under "info", while
                // the two pictures are read from the top level of the parsed parameters.
                PageParser parser = new PageParser(context, PageContentType.Form);
                parser.Parse();

                jsonParameters = parser.JObjectParameters;
                JToken jsonData = jsonParameters["info"];
                // A post without "info" returns null without any log entry, unlike a parse
                // failure, which is logged in the catch block.
                if (jsonData == null)
                {
                    return null;
                }

                // verifyType defaults to "1" when the device sends no VerfyType, which
                // ConvertCompareTypeToLocal maps to 1.
                string verifyType = "1";
                decimal similarity1 = 0.00M;
                data = new FaceVerifyRequest();
                // DeviceID is required: if the key is absent the indexer yields null, ToString
                // throws, and the catch turns the whole record into a null result.
                data.SerialNo = jsonData["DeviceID"].ToString();
                // Name and PersonUUID fall back to an empty string rather than null, so consumers
                // need not null-check them.
                if(jsonData["Name"] != null)
                {
                    data.UserName = jsonData["Name"].ToString();
                }
                else
                {
                    data.UserName = string.Empty;
                }


                if (jsonData["PersonUUID"] != null)
                {
                    data.PersonUUID = jsonData["PersonUUID"].ToString();
                }
                else
                {
                    data.PersonUUID = string.Empty;
                }

                {
                    if (jsonParameters["SanpPic"] != null)
                    {
                        data.CapturedImg = jsonParameters["SanpPic"].ToString();//设备抓拍图片
                        // Keeps only the text after the first comma, which drops a data-URI
                        // prefix, and turns spaces back into '+', because form decoding can change
                        // '+' to a space. For example, "data:image/jpeg;base64,ab cd" becomes
                        // "ab+cd". With no comma, IndexOf gives -1, so Substring(0) keeps the
                        // whole string.
                        data.CapturedImg = data.CapturedImg.Substring(data.CapturedImg.IndexOf(",")+1).Replace(" ", "+");//去除base64头部
                    }

                    if (jsonParameters["RegisteredPic"] != null)
                    {
                        data.CompareImg = jsonParameters["RegisteredPic"].ToString();//比对图片
                        data.CompareImg = data.CompareImg.Substring(data.CompareImg.IndexOf(",")+1).Replace(" ", "+"); //去除base64头部
                    }

                    // The time comes from CreateTime, then Time, then the server clock. Text that
                    // Convert.ToDateTime cannot parse throws, and the record is discarded as null.
                    if (jsonData["CreateTime"] != null)
                    {
                        data.CreateTime = Convert.ToDateTime(jsonData["CreateTime"].ToString());
                    }
                    else if (jsonData["Time"] != null)
                    {
                        data.CreateTime = Convert.ToDateTime(jsonData["Time"].ToString());
                    }
                    else
                    {
                        data.CreateTime = DateTime.Now;
                    }

                    if (jsonData["IdCard"] != null)
                    {
                        data.IDCard = jsonData["IdCard"].ToString().Trim();
                    }

                    // ExistTemperature lets consumers tell a reading of 0 from a missing one.
                    // float.Parse throws on non-numeric text, which discards the whole record.
                    if (jsonData["Temperature"] != null)
                    {
                        data.ExistTemperature = true;
                        data.Temperature = float.Parse(jsonData["Temperature"].ToString());
                    }

                    if (jsonData["VerfyType"] != null)
                    {
                        verifyType = jsonData["VerfyType"].ToString();
                    }
                    
                    // For example, "21" and "24" map to 2, "22" maps to 3, "2" maps to 4, and any
                    // other code gives 1.
                    data.CompareType = ConvertCompareTypeToLocal(verifyType);

                    // A missing or empty VerifyStatus leaves the property at its default value. A
                    // non-numeric one makes int.Parse throw and discards the record.
                    if (jsonData["VerifyStatus"] != null && jsonData["VerifyStatus"].ToString() != "")
                    {
                        data.VerifyStatus = int.Parse(jsonData["VerifyStatus"].ToString());
                        // Only 22 and 24 are remapped; every other status code passes through
                        // unchanged.
                        if (data.VerifyStatus == 22)
                        {
                            //22：识别成功-超时10S没操作，识别成功按对待      
                            data.VerifyStatus = 4;
                        }
                        else if (data.VerifyStatus == 24)
                        {
                            //24：   2：识别成功，超时10S没操作，识别失败按对待
                            data.VerifyStatus = 5;
                        }
                    }

                    // FaceContrast is set only for status 1. The remapped values 4 and 5 do not
                    // set it.
                    if (data.VerifyStatus == 1)
                    {
                        data.FaceContrast = true;
                    }

                    // TryParse means a malformed Similarity1 leaves Similarity unset instead of
                    // failing the whole record.
                    if (jsonData["Similarity1"] != null && decimal.TryParse(jsonData["Similarity1"].ToString(), out similarity1))
                    {
                        data.Similarity = similarity1;
                    }
                }
            }
            catch (Exception ex)
            {
                // The raw parameters are logged only if parsing got far enough to produce them. A
                // failure inside PageParser logs just the exception.
                if (jsonParameters != null)
                {
                    Logger.GetRoot().Info("接收到海清人脸识别认证结果上报的网页请求:" + jsonParameters.ToString(Newtonsoft.Json.Formatting.None));
                }
                data = null;
                Logger.GetRoot().Error("无法解析接收到的海清人脸识别认证结果上报的网页请求:", ex);
            }

            return data;
        }
        /// <summary>
        /// 解析人脸设备网络接收的告警请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context)
        {
            // Follows the same parse, check "info", and catch-to-null pattern as
            // ParseFaceVerifyRequest.
            FaceAlarmRequest data = null;
            JObject jsonParameters = null;

            try
            {
                PageParser parser = new PageParser(context, PageContentType.Form);
                parser.Parse();

                jsonParameters = parser.JObjectParameters;
                JToken jsonData = jsonParameters["info"];
                if (jsonData == null)
                {
                    return null;
                }

                data = new FaceAlarmRequest();
                // DeviceID is required here too. Without event_time, the record keeps the server's
                // current time and the default status.
                data.SerialNo = jsonData["DeviceID"].ToString();
                data.CreateTime = DateTime.Now;
                data.Status = 1; // 0 恢复正常 1 : 设备非正常

                // The event_time check and the value are both read from "info". Without the
                // field, the defaults stay in place.
                if (jsonData["event_time"] != null)
                {
                    data.CreateTime = Convert.ToDateTime(jsonData["event_time"].ToString());
                    // The "status" token is passed as an object, so if event_time is present but
                    // status is absent, Convert.ToInt32(null) gives 0.
                    data.Status = Convert.ToInt32(jsonData["status"]);
                }
            }
            catch (Exception ex)
            {
                if (jsonParameters != null)
                {
                    Logger.GetRoot().Info("接收到海清人脸设备告警信息的网页请求:" + jsonParameters.ToString(Newtonsoft.Json.Formatting.None));
                }
                data = null;
                Logger.GetRoot().Error("无法解析接收到的海清人脸设备告警信息的网页请求:", ex);
            }

            return data;
        }

        public virtual bool OpenDoor(string ip, int port, string pwd, string devid)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// 添加人员名单
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="name"></param>
        /// <param name="idcard"></param>
        /// <param name="imgdata"></param>
        /// <returns></returns>
        public JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid)
        {
            // Defaults are an empty card number, user number 0, start time now, expiry
            // ZSPackageUtility.MAX_DATE, person type 0 and an empty phone.
            string cardNumber = "";
            ulong userno = 0;
            short gender = 0;
            int tempValid = 0;
            DateTime start = DateTime.Now;
            DateTime exp = ZSPackageUtility.MAX_DATE;
            int personType = 0;
            string phone = "";
            return this.AddPerson(allowDownFace, ip, port, pwd, devid, name, cardNumber, idcard, imgdata, uuid, userno, gender, tempValid, start, exp, personType, phone, SDKFactory.FaceCardReverse);
        }
        /// <summary>
        /// 添加带有效期的人员，失效日期
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="name"></param>
        /// <param name="idcard"></param>
        /// <param name="imgdata"></param>
        /// <param name="uuid"></param>
        /// <param name="exp"></param>
        /// <returns></returns>
        public JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid, DateTime starttime, DateTime expriytime)
        {
            // Uses the same defaults as the first overload, except that the caller supplies the
            // validity window.
            string cardNumber = "";
            ulong userno = 0;
            short gender = 0;
            int tempValid = 0;
            int personType = 0;
            string phone = "";
            return this.AddPerson(allowDownFace, ip, port, pwd, devid, name, cardNumber, idcard, imgdata, uuid, userno, gender, tempValid, starttime, expriytime, personType, phone, SDKFactory.FaceCardReverse);
        }
        /// <summary>
        /// 添加带有效期的人员完整信息，失效日期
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
        /// <param name="personType"></param>
        /// <param name="phone"></param>
        /// <param name="exp"></param>
        /// <returns></returns>
        public virtual JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unlike the matching AddPerson overload, the start time here is default(DateTime), which
        /// is DateTime.MinValue, not the current time.
        /// </summary>
        public JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid)
        {
            string cardNumber = "";
            ulong userno = 0;
            short gender = 0;
            int tempValid = 0;
            DateTime start = default(DateTime);
            DateTime exp = ZSPackageUtility.MAX_DATE;
            int personType = 0;
            string phone = "";
            return this.EditPerson(allowDownFace, ip, port, pwd, devid, name, cardNumber, idcard, imgdata, uuid, userno, gender, tempValid, start, exp, personType, phone, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// Uses the same fixed defaults as the other short overloads and keeps the caller's
        /// validity window.
        /// </summary>
        public JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid, DateTime starttime, DateTime expriytime)
        {
            string cardNumber = "";
            ulong userno = 0;
            short gender = 0;
            int tempValid = 0;
            int personType = 0;
            string phone = "";
            return this.EditPerson(allowDownFace, ip, port, pwd, devid, name, cardNumber, idcard, imgdata, uuid, userno, gender, tempValid, starttime, expriytime, personType, phone, SDKFactory.FaceCardReverse);
        }

        public virtual JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            throw new NotImplementedException();
        }

        public virtual bool DeleteAllPersons(string ip, int port, string pwd, string devid)
        {
            throw new NotImplementedException("未实现删除所有名单的方法");
        }

        public virtual JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid)
        {
            throw new NotImplementedException();
        }

        public virtual JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum, List<string> uuidList)
        {
            throw new NotImplementedException();
        }

        public virtual FaceSnapResponse Snap(FaceSnapRequest request)
        {
            throw new NotImplementedException();
        }

        public virtual bool ValidateFacePhoto(string ip, int port, string pwd, string facePhoto)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 比对方式
        /// </summary>
        /// <returns></returns>
        public static short ConvertCompareTypeToLocal(string verfyType)
        {
            // 0 未知 1 读卡 2 刷脸  3 卡+脸
            short nResult = 1;
            // A code not listed, including null, keeps the initial value 1. The "24" here is a
            // VerfyType code and is separate from VerifyStatus 24 in ParseFaceVerifyRequest.
            switch (verfyType)
            {
                case "1": nResult = 1; break;
                case "21":
                case "24": nResult = 2; break;
                case "22": nResult = 3; break;
                case "2": nResult = 4; break;
            }
            return nResult;
        }

        public virtual string DownloadImg(FaceImgDownloadRequest request)
        {
            throw new NotImplementedException("未实现下载人脸图片的方法");
        }

        public virtual JObject TestConn(string ip, int port, string pwd)
        {
            throw new NotImplementedException();
        }

        public virtual bool SetTime(string ip, int port, string pwd, string devid, DateTime time)
        {
            throw new NotImplementedException();
        }

        public virtual JObject SetFactoryDefault(string ip, int port, string pwd)
        {
            throw new NotImplementedException();
        }

        // This terminal keeps no access strategies.
        public virtual JObject AddStrategy(string ip, int port, string pwd, string devid, FaceAccessStrategy faceAccessStrategy)
        {
            throw new NotImplementedException();
        }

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
    }

}
