/*
 * Adapts one vendor's face terminals to the IFaceService contract. The three implemented Parse
 * methods read a JSON HTTP push with PageParser, bind it to a vendor package type and convert it
 * into local request objects, logging and returning null on any exception. The device commands
 * (open door, add, edit and delete persons, snapshot, photo check, time setting) each create a
 * ZSService and address the device by its serial number devid. They turn the service's integer
 * result into a bool, a response object, or a JObject carrying 'code' and 'message'. Where an ip
 * argument is taken, it appears only in log text.
 */
using System;
using System.Collections.Generic;
using MELTERIA.Unity.Common;
using Newtonsoft.Json.Linq;
using TordeNia.CardSystem.Server.Packages.ZS;
using System.Web;
using Newtonsoft.Json;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Communicate.ZS;
using MELTERIA.Factory;

namespace MELTERIA.BLL.SDK
{
    /// <summary>
    /// Every member except the static converter at the end is virtual and can be overridden.
    /// </summary>
    public class ZSFaceService : IFaceService
    {
        public virtual QrcodeRequest ParseQrcodeRequest(HttpContext context)
        {
            QrcodeRequest request = null;
            PageParser parser = null;
            try
            {
                parser = new PageParser(context, PageContentType.Json);
                parser.Parse(true);

                // The device serial is read from the top-level DeviceSN here, while the
                // send_qr_msg branch of ParseCardRequest reads it from the body.
                var req = parser.JObjectParameters.ToObject<ZSPushQRResultReqPackage>();

                request = new QrcodeRequest();
                request.SerialNo = req.DeviceSN;
                request.Qrcode = req.Body.Data;
            }
            catch (Exception exp)
            {
                // The raw JSON is logged only if parsing got far enough to produce it; the error
                // is then logged and null returned.
                if (parser != null && parser.JObjectParameters != null)
                {
                    Logger.Info("接收到的刷二维码的网页请求信息:" + parser.JObjectParameters.ToString(Formatting.None));
                }

                request = null;
                Logger.Error("无法解析接收到的刷二维码的网页请求信息:", exp);
            }

            return request;
        }

        public virtual CardRequest ParseCardRequest(HttpContext context, bool cardReverse)
        {
            CardRequest request = null;
            PageParser parser = null;
            try
            {
                parser = new PageParser(context, PageContentType.Json);
                parser.Parse(true);
                
                // The message kind comes from 'cmd' when present and from 'type' otherwise. If
                // neither exists, the indexer yields null, ToString throws, and the method returns
                // null through the catch.
                var cmd = parser.JObjectParameters["cmd"];
                string command = null;
                // A plain CardRequest is created first. The face branch below replaces it with a
                // FaceVerifyRequest, so fields set after that branch land on the face request.
                request = new CardRequest();
                
                Logger.Info("接收到的刷卡/刷证推送的网页请求信息:" + parser.JObjectParameters.ToString(Formatting.None));

                if (cmd == null)
                {
                    command = parser.JObjectParameters["type"].ToString();
                }
                else
                {
                    command = cmd.ToString();
                }

                // A QR scan is reported as CardType 2, with the QR text as the card number and the
                // local clock as the time.
                if (command == "send_qr_msg")
                {
                    var req = parser.JObjectParameters.ToObject<ZSPushQRResultReqPackage>();

                    request.SerialNo = req.Body.DeviceSN;
                    request.CardNo = req.Body.Data;
                    request.CardType = 2;

                    request.CreateTime = DateTime.Now;

                    if (!string.IsNullOrEmpty(req.Body.ImgData))
                    {
                        request.HasPic = true;
                        request.CapturedImg = req.Body.ImgData;
                    }
                }
                else if (command == "idcard_read")
                {
                    // An ID-card read is CardType 1, and the ID number goes to IDCard rather than
                    // CardNo.
                    var req = parser.JObjectParameters.ToObject<ZSPushIDCardResultReqPackage>();

                    request.SerialNo = req.DeviceSN;
                    request.IDCard = req.Body.IDCard;
                    request.CardType = 1;
                    request.UserName = req.Body.Name;

                    request.CreateTime = DateTime.Now;

                    if (!string.IsNullOrEmpty(req.Body.ImgData))
                    {
                        request.HasPic = true;
                        request.CapturedImg = req.Body.ImgData;
                    }
                }
                else
                {
                    // Any other command is bound as a card-swipe package; its main code decides
                    // between a face result and a plain card.
                    var req = parser.JObjectParameters.ToObject<ZSPushICCardResultReqPackage>();

                    int code = ZSPackageUtility.GetMainCode(req.Body.Code);
                    if (code == 4)    // 人脸
                    {
                        var faceRequest = new FaceVerifyRequest();
                        faceRequest.CardType = 3;
                        faceRequest.CompareType = 3;
                        faceRequest.Similarity = (decimal)req.Body.Matched;
                        // VerifyStatus is taken from the second and third characters of the code's
                        // decimal text, e.g. '4021' yields '02', i.e. 2, which is then remapped to
                        // 3. A status of 4 becomes 5, other values stay, and 1 also sets
                        // FaceContrast. Text shorter than three characters throws and the method
                        // returns null.
                        faceRequest.VerifyStatus = int.Parse(req.Body.Code.ToString().Substring(1, 2));
                        if (faceRequest.VerifyStatus == 2)
                        {
                            faceRequest.VerifyStatus = 3;
                        }
                        else if (faceRequest.VerifyStatus == 4)
                        {
                            faceRequest.VerifyStatus = 5;
                        }

                        if (faceRequest.VerifyStatus == 1)
                        {
                            faceRequest.FaceContrast = true;
                        }

                        // Temperature is taken only when positive; zero or less leaves
                        // ExistTemperature unset.
                        if (req.Body.Tep > 0)
                        {
                            faceRequest.ExistTemperature = true;
                            faceRequest.Temperature = req.Body.Tep;
                        }

                        request = faceRequest;
                    }
                    else
                    {
                        // Swipes whose main code is not 4 are reported as CardType 0.
                        request.CardType = 0;
                    }
                    request.SerialNo = req.DeviceSN;
                    // The X16 format writes at least 16 uppercase hex digits, zero-padded, so the
                    // indices 8 to 15 used below exist.
                    request.CardNo = req.Body.WGNnum.ToString("X16");
                    request.UserName = req.Body.Name;
                    request.PersonUUID = req.Body.PerID;
                    // Unlike the QR and ID-card branches, the time here comes from the device
                    // timestamp Tvsec instead of the local clock.
                    request.CreateTime = DateUtil.FromTimestamp(req.Body.Tvsec);
                    // cardReverse keeps the last eight hex digits, reverses their byte order and
                    // pads the front with eight zeros: '00000000AABBCCDD' becomes
                    // '00000000DDCCBBAA'. Any nonzero leading digits are dropped.
                    if (cardReverse)
                    {
                        request.CardNo = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                          request.CardNo[14], request.CardNo[15],
                          request.CardNo[12], request.CardNo[13],
                          request.CardNo[10], request.CardNo[11],
                          request.CardNo[8], request.CardNo[9]);
                    }

                    if (!string.IsNullOrEmpty(req.Body.ImgData))
                    {
                        request.HasPic = true;
                        // Spaces are turned into '+', since '+' is a Base64 character and a space
                        // is not.
                        request.CapturedImg = req.Body.ImgData.Replace(" ", "+");
                    }
                }
            }
            catch (Exception exp)
            {
                if (parser != null && parser.JObjectParameters != null)
                {
                    Logger.Info("接收到的刷卡/刷证推送的网页请求信息:" + parser.JObjectParameters.ToString(Formatting.None));
                }
                request = null;
                Logger.Error("无法解析接收到的刷卡/刷证推送的网页请求信息:", exp);
            }
            return request;
        }

        public virtual FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context, bool cardReverse)
        {
            FaceVerifyRequest request = null;
            PageParser parser = null;
            try
            {
                parser = new PageParser(context, PageContentType.Json);
                parser.Parse(true);

                // Fields come from the body of a face-result package. VerifyStatus uses the same
                // character extraction and the same 2→3, 4→5 remap as the face branch of
                // ParseCardRequest.
                var req = parser.JObjectParameters.ToObject<ZSPushFaceResultReqPackage>();

                request = new FaceVerifyRequest();

                request.SerialNo = req.Body.DeviceSN;
                request.UserName = req.Body.Name;
                request.PersonUUID = req.Body.PerID;
                request.CreateTime = DateUtil.FromTimestamp(req.Body.Sec);
                request.IDCard = req.Body.IDCard;
                // Each image is copied only when present, with spaces turned into '+'.
                if (!string.IsNullOrEmpty(req.Body.FaceImgData))
                {
                    request.CapturedImg = req.Body.FaceImgData.Replace(" ", "+");
                }
                if (!string.IsNullOrEmpty(req.Body.ModelImgData))
                {
                    request.CompareImg = req.Body.ModelImgData.Replace(" ", "+");
                }

                if (req.Body.Tep > 0)
                {
                    request.ExistTemperature = true;
                    request.Temperature = req.Body.Tep;
                }
                // CompareType is derived from the code's main code through ZSPackageUtility, not
                // through ConvertCompareTypeToLocal below.
                request.CompareType = ZSPackageUtility.ConvertMainCodeToLocalCompareType(ZSPackageUtility.GetMainCode(req.Body.Code));
                request.VerifyStatus = int.Parse(req.Body.Code.ToString().Substring(1, 2));
                if (request.VerifyStatus == 2)
                {
                    request.VerifyStatus = 3;
                }
                else if (request.VerifyStatus == 4)
                {
                    request.VerifyStatus = 5;
                }

                if (request.VerifyStatus == 1)
                {
                    request.FaceContrast = true;
                }
                request.Similarity = (decimal)req.Body.Matched;
            }
            catch (Exception exp)
            {
                if (parser != null && parser.JObjectParameters != null)
                {
                    Logger.Info("接收到的人脸识别认证结果上报的网页请求信息:" + parser.JObjectParameters.ToString(Formatting.None));
                }
                request = null;
                Logger.Error("无法解析接收到的人脸识别认证结果上报的网页请求信息:", exp);
            }
            return request;
        }

        /// <summary>
        /// Always throws NotImplementedException, so this class cannot parse alarm pushes.
        /// </summary>
        public virtual FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context)
        {
            throw new NotImplementedException("未实现解析接收到的人脸设备告警信息的网页请求的方法");
        }

        /// <summary>
        /// Only devid is passed to ControlDevice; ip is used only in the log. Success means the
        /// service returned 0, and any other code or an exception yields false.
        /// </summary>
        public virtual bool OpenDoor(string ip, int port, string pwd, string devid)
        {
            bool result = false;
            try
            {
                IZSService service = new ZSService();
                int code = service.ControlDevice(devid);
                if (code == 0)
                {
                    result = true;
                }
            }
            catch (PackageException exp)
            {
                // A PackageException is logged by its message only; other exceptions are logged
                // with the exception object.
                Logger.Error(string.Format("开门失败：ip={0}, 序列号={1}, {2}", ip, devid, exp.Message));
            }
            catch (Exception exp)
            {
                Logger.Error(string.Format("开门失败：ip={0}, 序列号={1}", ip, devid), exp);
            }

            return result;
        }

        public virtual JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            JObject result = new JObject();
            // code starts at 1 so that an exception thrown before or inside FaceAdd still reports
            // failure in the returned 'code'.
            int code = 1;
            try
            {
                var req = new ZSFaceAddReqPackage();
                req.PerId = uuid;
                req.PerName = name;
                req.IDCard = idcard;
                req.Start = DateUtil.GetTimestamp(starttime);
                req.End = DateUtil.GetTimestamp(expriytime);
                // Person type 1 maps to 2 on the device; every other value maps to 0.
                req.PerType = (persontype == 1) ? 2 : 0;
                if (!string.IsNullOrEmpty(cardno))
                {
                    // Same byte reversal as in ParseCardRequest. A card number shorter than 16
                    // characters throws here and ends as code 1 with the generic failure message.
                    if (cardReverse)
                    {
                        cardno = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}",
                            cardno[14], cardno[15],
                            cardno[12], cardno[13],
                            cardno[10], cardno[11],
                            cardno[8], cardno[9]);
                    }

                    // The hex card number is sent as its decimal string, e.g. '00000000DDCCBBAA'
                    // becomes '3721182122'. Non-hex text throws FormatException, which the general
                    // catch below handles.
                    req.IdCardNum = Convert.ToInt64(cardno, 16).ToString();
                }
                if (!string.IsNullOrEmpty(imgdata))
                {
                    req.ImgData = imgdata;
                }
                IZSService service = new ZSService();
                code = service.FaceAdd(devid, req);
                // 0 is success, 1 is a device-reported failure, and any other code is treated as
                // no answer from the server; the raw code is returned in 'code' as well.
                if (code == 0)
                {
                    result["message"] = "添加人脸成功";
                }
                else if(code == 1)
                {
                    result["message"] = "添加人脸失败";
                }
                else
                {
                    result["message"] = "服务器无应答";
                }
            }
            catch (PackageException exp)
            {
                // PackageException text is passed through as the message, while other exceptions
                // get a fixed failure text.
                result["message"] = exp.Message;
                Logger.Error(string.Format("添加人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, exp.Message));
            }
            catch (Exception exp)
            {
                result["message"] = "添加人脸失败";
                Logger.Error(string.Format("添加人脸失败: ip={0}, uuid={1}", ip, uuid), exp);
            }

            // Set after the try, so success and failure paths both return the same two keys.
            result["code"] = code;
            return result;
        }

        /// <summary>
        /// Builds the same request fields as AddPerson, including the person-type mapping and the
        /// card-number reversal and conversion, but sends an update package through FaceUpdate.
        /// Codes and messages follow the same 0 / 1 / other scheme.
        /// </summary>
        public virtual JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            JObject result = new JObject();
            int code = 1;
            try
            {
                var req = new ZSFaceUpdateReqPackage();
                req.PerId = uuid;
                req.PerName = name;
                req.IDCard = idcard;
                req.Start = DateUtil.GetTimestamp(starttime);
                req.End = DateUtil.GetTimestamp(expriytime);
                req.PerType = (persontype == 1) ? 2 : 0;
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

                    req.IdCardNum = Convert.ToInt64(cardno, 16).ToString();
                }
                if (!string.IsNullOrEmpty(imgdata))
                {
                    req.ImgData = imgdata;
                }
                IZSService service = new ZSService();
                code = service.FaceUpdate(devid, req);
                if (code == 0)
                {
                    result["message"] = "修改人脸成功";
                }
                else if (code == 1)
                {
                    result["message"] = "修改人脸失败";
                }
                else
                {
                    result["message"] = "服务器无应答";
                }
            }
            catch (PackageException exp)
            {
                result["message"] = exp.Message;
                Logger.Error(string.Format("修改人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, exp.Message));
            }
            catch (Exception exp)
            {
                result["message"] = "修改人脸失败";
                Logger.Error(string.Format("修改人脸失败: ip={0}, uuid={1}", ip, uuid), exp);
            }

            result["code"] = code;
            return result;
        }

        /// <summary>
        /// Unlike the other commands, this has no exception handling, so service errors reach the
        /// caller; only a return of 0 counts as success.
        /// </summary>
        public virtual bool DeleteAllPersons(string ip, int port, string pwd, string devid)
        {
            IZSService service = new ZSService();
            int code = service.DeleteAllPerson(devid);
            return (code == 0);
        }

        /// <summary>
        /// Removes one person, named by uuid, from the device named by devid. The returned JObject
        /// uses the same code and message scheme as AddPerson.
        /// </summary>
        public virtual JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid)
        {
            JObject result = new JObject();
            int code = 1;
            try
            {
                IZSService service = new ZSService();
                code = service.DeletePerson(devid, 0, uuid);
                if (code == 0)
                {
                    result["message"] = "删除人脸成功";
                }
                else if(code == 1)
                {
                    result["message"] = "删除人脸失败";
                }
                else
                {
                    result["message"] = "服务器无应答";
                }
            }
            catch (PackageException exp)
            {
                result["message"] = exp.Message;
                Logger.Error(string.Format("删除人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, exp.Message));
            }
            catch (Exception exp)
            {
                result["message"] = "删除人脸失败";
                Logger.Error(string.Format("删除人脸失败: ip={0}, uuid={1}", ip, uuid), exp);
            }

            result["code"] = code;
            return result;
        }

        public virtual JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum, List<string> uuidList)
        {
            JObject result = new JObject();
            JArray records = new JArray();

            // Overall code 0 unless some item's code is not "0"; the detail array keeps every
            // per-uuid result in input order. A null uuidList throws; an empty list gives code 0
            // with an empty detail.
            int code = 0;
            foreach (string uuid in uuidList)
            {
                // DeletePerson catches its own exceptions, so a failing uuid is recorded and the
                // loop moves on to the next one.
                JObject tempResult = DeletePerson(ip, port, pwd, devid, uuid);
                JObject record = new JObject();
                record["key"] = uuid;
                record["res"] = tempResult;
                records.Add(record);

                // The per-item code is compared as text; it is stored as a JSON integer, so
                // success reads '0'.
                if (tempResult["code"].ToString() != "0")
                {
                    code = 1;
                }
            }

            result["code"] = code;
            result["detail"] = records;

            return result;
        }
        
        /// <summary>
        /// The response is constructed with 1. Only a snapshot call that returns without throwing
        /// sets Code to 0 and stores the returned Base64 picture, whatever its content.
        /// </summary>
        public virtual FaceSnapResponse Snap(FaceSnapRequest request)
        {
            FaceSnapResponse response = new FaceSnapResponse(1);
            string picBase64Str = string.Empty;
            try
            {
                IZSService service = new ZSService();
                picBase64Str = service.GetDevSnapShot(request.DeviceID);
                response.Code = 0;
                response.FacePic = picBase64Str;
            }
            catch (PackageException exp)
            {
                response.Message = exp.Message;
                Logger.Error(string.Format("抓拍人脸图片失败: 设备序列号={0}, {1}", request.DeviceID, exp.Message));
            }
            catch (Exception exp)
            {
                response.Message = "抓拍人脸图片失败";
                Logger.Error(string.Format("抓拍人脸图片失败: 设备序列号={0}", request.DeviceID), exp);
            }

            return response;
        }

        /// <summary>
        /// The photo is decoded from Base64 before the check, so invalid Base64 throws
        /// FormatException and ends in false. A return of 1 is logged as a face-detection error,
        /// and any other non-zero code as an image-decode error.
        /// </summary>
        public virtual bool ValidateFacePhoto(string ip, int port, string pwd, string facePhoto)
        {
            bool result = false;
            try
            {
                IZSService service = new ZSService();
                int code = service.CheckPic(Convert.FromBase64String(facePhoto));
                if (code == 0)
                {
                    result = true;
                }
                else if (code == 1)
                {
                    Logger.Error(string.Format("人脸检测错误: ip={0}", ip));
                }
                else
                {
                    Logger.Error(string.Format("图片解码错误: ip={0}", ip));
                }
            }
            catch (PackageException exp)
            {
                Logger.Error(string.Format("检测人脸图片是否有效失败: ip={0}, {1}", ip, exp.Message));
            }
            catch (Exception exp)
            {
                Logger.Error(string.Format("检测人脸图片是否有效失败: ip={0}", ip), exp);
            }

            return result;
        }

        /// <summary>
        /// Sends the given time unchanged to the device named by devid; returns true only when the
        /// service returns 0.
        /// </summary>
        public virtual bool SetTime(string ip, int port, string pwd, string devid, DateTime time)
        {
            bool result = false;
            try
            {
                IZSService service = new ZSService();
                int code = service.SetTime(devid, time);
                if (code == 0)
                {
                    result = true;
                }
            }
            catch (PackageException exp)
            {
                Logger.Error(string.Format("校时失败: ip={0}, time={1}, {2}", ip, time, exp.Message));
            }
            catch (Exception exp)
            {
                Logger.Error(string.Format("校时失败: ip={0}, time={1}", ip, time), exp);
            }

            return result;
        }

        /// <summary>
        /// Always throws NotImplementedException.
        /// </summary>
        public virtual string DownloadImg(FaceImgDownloadRequest request)
        {
            throw new NotImplementedException("未实现下载人脸图片的方法");
        }

        /// <summary>
        /// Maps the first character of a vendor code to a local compare type: 1→1, 2→2, 4→3, 3→4,
        /// 5→5. An empty string makes Substring throw, and a null code throws as well.
        /// </summary>
        public static short ConvertCompareTypeToLocal(string code)
        {
            // Codes starting with 6, 7 or 8, or with any character not listed, keep this default
            // of 1.
            short retVal = 1;
            string maincode = code.Substring(0, 1);
            switch (maincode)
            {
                case "1" :
                    retVal = 1;
                    break;
                case "2" :
                    retVal = 2;
                    break;
                case "4" :
                    retVal = 3;
                    break;
                case "3" :
                    retVal = 4;
                    break;
                case "5" :
                    //代表识别时提取人脸特征时出现错误
                    retVal = 5;
                    break;
                case "6" :
                    //代表人员类型不正确
                    break;
                case "7" :
                    //代表采集的用户图片人脸过大
                    break;
                case "8" :
                    //二维码模式匹配失败返回
                    break;
            }

            return retVal;
        }
    }
}
