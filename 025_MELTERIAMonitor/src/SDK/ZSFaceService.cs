/*
 * Turns JSON pushes from face and card devices into request objects, and sends person, door and
 * snapshot commands back to the devices. The three Parse methods read the body with PageParser,
 * map the package onto CardRequest, FaceVerifyRequest or QrcodeRequest, and return null after
 * logging if anything throws. Each command method creates its own ZSService, addresses the device
 * by devid, and turns the returned code into a bool, a JObject with "code" and "message", or a
 * FaceSnapResponse. No state is shared between calls, so the methods can be called in any order.
 */
using TordeNia.CardSystem.Function.FaceDevice;
using TordeNia.CardSystem.Server;
using TordeNia.CardSystem.Server.Communicate.ZS;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ZS;
using TordeNia.CardSystem.Server.Utility;
using MELTERIA.BLL.Image;
using MELTERIA.BLL.Util;
using MELTERIA.Unity.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Web;
using Formatting = Newtonsoft.Json.Formatting;

namespace MELTERIA.Monitor.SDK
{
    /// <summary>
    /// IFaceService implementation for one device family; every member is virtual, so a subclass
    /// can replace a single parse or command without touching the rest.
    /// </summary>
    public class ZSFaceService : IFaceService
    {
        /// <summary>
        /// 解析接收到的刷二维码的网页请求
        /// </summary>
        public virtual QrcodeRequest ParseQrcodeRequest(HttpContext context)
        {
            // Builds a QrcodeRequest from the device serial at the package's top level and the
            // scanned text in its body; any exception is caught, logged and turned into a null
            // result.
            QrcodeRequest request = null;
            PageParser pageParser = null;
            try
            {
                pageParser = new PageParser(context, PageContentType.JObject);
                pageParser.Parse(true);
                JToken sendQrMsgToken = pageParser.JObjectParameters;
                var pkg = sendQrMsgToken.ToObject<ZSPushQRResultReqPackage>();
                request = new QrcodeRequest();
                request.SerialNo = pkg.DeviceSN;
                request.Qrcode = pkg.Body.Data;
            }
            catch (Exception ex)
            {
                // The body is logged only when parsing got far enough to produce JSON, so a
                // failure inside PageParser itself logs just the exception.
                if (pageParser != null && pageParser.JObjectParameters != null)
                {
                    Logger.Info("接收到的刷二维码的网页请求信息:" + pageParser.JObjectParameters.ToString(Formatting.None));
                }
                request = null;
                Logger.Error("无法解析接收到的刷二维码的网页请求信息:", ex);
            }
            return request;
        }

        /// <summary>
        /// 解析接收到的刷卡或刷证的网页请求
        /// </summary>
        public virtual CardRequest ParseCardRequest(HttpContext context)
        {
            // Picks a package type from the command name and fills a CardRequest, or a
            // FaceVerifyRequest for face events; returns null after logging when any step throws.
            CardRequest request = null;
            PageParser pageParser = null;
            try
            {
                pageParser = new PageParser(context, PageContentType.JObject);
                pageParser.Parse(true);
                // The command name comes from "cmd" and falls back to "type"; if both are absent,
                // ToString on the null token throws and the catch returns null.
                var cmdToken = pageParser.JObjectParameters["cmd"];
                string cmd = null;
                request = new CardRequest();
                // Logged on every call before dispatch, so successful pushes also leave their raw
                // body in the log.
                Logger.Info("接收到的刷卡/刷证推送的网页请求信息:" + pageParser.JObjectParameters.ToString(Formatting.None));
                if (cmdToken == null)
                {
                    cmd = pageParser.JObjectParameters["type"].ToString();
                }
                else
                {
                    cmd = cmdToken.ToString();
                }
                // QR branch: CardType 2, with the serial read from the body (ParseQrcodeRequest
                // reads it from the top level) and the time taken from the server clock when the
                // request arrives.
                if (cmd == "send_qr_msg")//扫码
                {
                    var pkg = pageParser.JObjectParameters.ToObject<ZSPushQRResultReqPackage>();
                    request.SerialNo = pkg.Body.DeviceSN;
                    request.CardNo = pkg.Body.Data;
                    request.CardType = 2;
                    request.CreateTime = DateTime.Now;
                    // HasPic stays false and CapturedImg null unless the device sent a non-empty
                    // image; this image is stored without the space replacement used in the last
                    // branch.
                    if (!String.IsNullOrEmpty(pkg.Body.ImgData))
                    {
                        request.HasPic = true;
                        request.CapturedImg = pkg.Body.ImgData;
                    }
                }
                else if (cmd == "idcard_read")//刷证
                {
                    // ID card branch: CardType 1, filling IDCard and UserName but no CardNo, again
                    // stamped with the server's receive time.
                    var pkg = pageParser.JObjectParameters.ToObject<ZSPushIDCardResultReqPackage>();
                    request.SerialNo = pkg.DeviceSN;
                    request.IDCard = pkg.Body.IDCard;
                    request.CardType = 1;
                    request.UserName = pkg.Body.Name;
                    request.CreateTime = DateTime.Now;
                    if (!String.IsNullOrEmpty(pkg.Body.ImgData))
                    {
                        request.HasPic = true;
                        request.CapturedImg = pkg.Body.ImgData;
                    }
                }
                else
                {
                    // Every other command is read as an IC card package; main code 4 replaces the
                    // request with a FaceVerifyRequest, so the shared assignments after the branch
                    // fill the face request instead.
                    var pkg = pageParser.JObjectParameters.ToObject<ZSPushICCardResultReqPackage>();
                    int mainCode = ZSPackageUtility.GetMainCode(pkg.Body.Code);
                    if (mainCode == 4)
                    {
                        var newRequest = new FaceVerifyRequest();
                        newRequest.CardType = 3;
                        newRequest.CompareType = 3;
                        newRequest.Similarity = (decimal)pkg.Body.Matched;
                        // VerifyStatus is the second and third decimal digits of Code, e.g. 402
                        // gives "02", so 2, which is remapped to 3; 404 becomes 5; 401 stays 1 and
                        // sets FaceContrast. A code with fewer than three digits makes Substring
                        // throw, and the method returns null.
                        newRequest.VerifyStatus = int.Parse(pkg.Body.Code.ToString().Substring(1, 2));
                        if (newRequest.VerifyStatus == 2)
                        {
                            newRequest.VerifyStatus = 3;
                        }
                        else if (newRequest.VerifyStatus == 4)
                        {
                            newRequest.VerifyStatus = 5;
                        }
                        if (newRequest.VerifyStatus == 1)
                        {
                            newRequest.FaceContrast = true;
                        }
                        // Temperature is recorded only when positive; zero or negative leaves
                        // ExistTemperature false.
                        if (pkg.Body.Tep > 0)
                        {
                            newRequest.ExistTemperature = true;
                            newRequest.Temperature = pkg.Body.Tep;
                        }
                        request = newRequest;
                    }
                    else
                    {
                        request.CardType = 0;
                    }
                    // These assignments run for both the face request and the plain IC card
                    // request.
                    request.SerialNo = pkg.DeviceSN;
                    // Formats the card number as 16 uppercase, zero-padded hex digits, e.g. 255
                    // gives "00000000000000FF"; AddPerson and EditPerson read this form back with
                    // base 16.
                    request.CardNo = pkg.Body.WGNnum.ToString("X16");
                    request.UserName = pkg.Body.Name;
                    request.PersonUUID = pkg.Body.PerID;
                    // Unlike the QR and ID card branches, the time comes from the device's own
                    // timestamp.
                    request.CreateTime = DateUtil.FromTimestamp(pkg.Body.Tvsec);
                    if (!String.IsNullOrEmpty(pkg.Body.ImgData))
                    {
                        request.HasPic = true;
                        // Base64 uses '+', which URL form decoding turns into a space; replacing
                        // spaces restores the image string.
                        request.CapturedImg = pkg.Body.ImgData.Replace(" ", "+");
                    }
                }
            }
            catch (Exception ex)
            {
                // Same logging as the other parsers; the body may already have been logged at the
                // start of the method.
                if (pageParser != null && pageParser.JObjectParameters != null)
                {
                    Logger.Info("接收到的刷卡/刷证推送的网页请求信息:" + pageParser.JObjectParameters.ToString(Formatting.None));
                }
                request = null;
                Logger.Error("无法解析接收到的刷卡/刷证推送的网页请求信息:", ex);
            }
            return request;
        }

        /// <summary>
        /// 解析接收到的人脸识别认证结果上报的网页请求
        /// </summary>
        public virtual FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context)
        {
            // Fills a FaceVerifyRequest from the body; CompareType comes from the main code via
            // ZSPackageUtility, and any exception yields null after logging.
            FaceVerifyRequest request = null;
            PageParser pageParser = null;
            try
            {
                pageParser = new PageParser(context, PageContentType.JObject);
                pageParser.Parse(true);
                var pkg = pageParser.JObjectParameters.ToObject<ZSPushFaceResultReqPackage>();
                request = new FaceVerifyRequest();
                request.SerialNo = pkg.Body.DeviceSN;
                request.UserName = pkg.Body.Name;
                request.PersonUUID = pkg.Body.PerID;
                request.CreateTime = DateUtil.FromTimestamp(pkg.Body.Sec);
                request.IDCard = pkg.Body.IDCard;
                // Both images go through the same space-to-'+' restoration and stay null when
                // absent.
                if (!String.IsNullOrEmpty(pkg.Body.FaceImgData))
                {
                    request.CapturedImg = pkg.Body.FaceImgData.Replace(" ", "+");
                }
                if (!String.IsNullOrEmpty(pkg.Body.ModelImgData))
                {
                    request.CompareImg = pkg.Body.ModelImgData.Replace(" ", "+");
                }
                if (pkg.Body.Tep > 0)
                {
                    request.ExistTemperature = true;
                    request.Temperature = pkg.Body.Tep;
                }
                request.CompareType = ZSPackageUtility.ConvertMainCodeToLocalCompareType(ZSPackageUtility.GetMainCode(pkg.Body.Code));
                // Same digit extraction and remapping as the face branch of ParseCardRequest; a
                // change to one should be made in both so the two reports agree.
                request.VerifyStatus = int.Parse(pkg.Body.Code.ToString().Substring(1, 2));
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
                request.Similarity = (decimal)pkg.Body.Matched;
            }
            catch (Exception ex)
            {
                if (pageParser != null && pageParser.JObjectParameters != null)
                {
                    Logger.Info("接收到的人脸识别认证结果上报的网页请求信息:" + pageParser.JObjectParameters.ToString(Formatting.None));
                }
                request = null;
                Logger.Error("无法解析接收到的人脸识别认证结果上报的网页请求信息:", ex);
            }
            return request;
        }

        /// <summary>
        /// 解析接收到的人脸识别设备告警信息的网页请求
        /// </summary>
        public virtual FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context)
        {
            throw new NotImplementedException("未实现解析接收到的人脸设备告警信息的网页请求的方法");
        }

        /// <summary>
        /// 验证结果开门
        /// </summary>
        public virtual bool OpenDoor(string ip, int port, string pwd, string devid)
        {
            // Returns true only when ControlDevice returns 0; any other code or any exception
            // gives false. A PackageException logs just its message, and other exceptions are
            // logged in full.
            bool result = false;
            try
            {
                IZSService pkg = new ZSService();
                int code = pkg.ControlDevice(devid);
                if (code == 0)
                {
                    result = true;
                }
            }
            catch (PackageException pe)
            {
                Logger.Error(string.Format("开门失败：ip={0}, 序列号={1}, {2}", ip, devid, pe.Message));
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("开门失败：ip={0}, 序列号={1}", ip, devid), ex);
            }
            return result;
        }

        /// <summary>
        /// 添加人脸
        /// </summary>
        public virtual JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber)
        {
            JObject result = new JObject();
            // code starts at 1, so when an exception stops the call before FaceAdd returns, the
            // result reports failure code 1.
            int code = 1;
            try
            {
                ZSFaceAddReqPackage reqPkg = new ZSFaceAddReqPackage();
                reqPkg.PerId = uuid;
                reqPkg.PerName = name;
                reqPkg.IDCard = idcard;
                // Start and end dates travel as timestamps from DateUtil.GetTimestamp, the
                // counterpart of the FromTimestamp used when parsing pushes.
                reqPkg.Start = DateUtil.GetTimestamp(starttime);
                reqPkg.End = DateUtil.GetTimestamp(expriytime);
                // persontype 1 becomes device person type 2; any other value becomes 0.
                reqPkg.PerType = persontype == 1 ? 2 : 0;
                if (!String.IsNullOrEmpty(cardno))
                {
                    // The card number arrives as hex, the form ParseCardRequest produces, and is
                    // sent as decimal: "00000000000000FF" becomes "255". Text that is not hex
                    // throws FormatException, which the general catch reports as failure with code
                    // 1.
                    reqPkg.IdCardNum = Convert.ToUInt64(cardno, 16).ToString();
                }
                if (!String.IsNullOrEmpty(imgdata))
                {
                    reqPkg.ImgData = imgdata;
                }
                IZSService pkg = new ZSService();
                code = pkg.FaceAdd(devid, reqPkg);
                // Code 0 means success and 1 means failure; any other value is reported as no
                // reply from the server, while "code" still carries the raw value.
                if (code == 0)
                {
                    result["message"] = "添加人脸成功";
                }
                else if (code == 1)
                {
                    result["message"] = "添加人脸失败";
                }
                else
                {
                    result["message"] = "服务器无应答";
                }
            }
            catch (PackageException pe)
            {
                // A PackageException's message goes to the caller as is; other exceptions get a
                // fixed failure message.
                result["message"] = pe.Message;
                Logger.Error(string.Format("添加人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, pe.Message));
            }
            catch (Exception ex)
            {
                result["message"] = "添加人脸失败";
                Logger.Error(string.Format("添加人脸失败: ip={0}, uuid={1}", ip, uuid), ex);
            }
            // Set after the try/catch so every path, including the exception paths, returns a
            // code.
            result["code"] = code;

            return result;
        }

        /// <summary>
        /// 编辑人脸
        /// </summary>
        public virtual JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber)
        {
            JObject result = new JObject();
            int code = 1;
            try
            {
                // Mirrors AddPerson with the update package and FaceUpdate, so a change to the
                // field mapping or code handling belongs in both.
                ZSFaceUpdateReqPackage reqPkg = new ZSFaceUpdateReqPackage();
                reqPkg.PerId = uuid;
                reqPkg.PerName = name;
                reqPkg.IDCard = idcard;
                reqPkg.Start = DateUtil.GetTimestamp(starttime);
                reqPkg.End = DateUtil.GetTimestamp(expriytime);
                reqPkg.PerType = persontype == 1 ? 2 : 0;
                if (!String.IsNullOrEmpty(cardno))
                {
                    reqPkg.IdCardNum = Convert.ToUInt64(cardno, 16).ToString();
                }
                if (!String.IsNullOrEmpty(imgdata))
                {
                    reqPkg.ImgData = imgdata;
                }
                IZSService pkg = new ZSService();
                code = pkg.FaceUpdate(devid, reqPkg);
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
            catch (PackageException pe)
            {
                result["message"] = pe.Message;
                Logger.Error(string.Format("修改人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, pe.Message));
            }
            catch (Exception ex)
            {
                result["message"] = "修改人脸失败";
                Logger.Error(string.Format("修改人脸失败: ip={0}, uuid={1}", ip, uuid), ex);
            }
            result["code"] = code;

            return result;
        }

        /// <summary>
        /// 删除所有人脸
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <returns></returns>
        public virtual bool DeleteAllPersons(string ip, int port, string pwd, string devid)
        {
            // Returns true only for code 0; there is no catch here, so exceptions from ZSService
            // reach the caller.
            IZSService pkg = new ZSService();
            int code = pkg.DeleteAllPerson(devid);
            return code == 0;
        }

        /// <summary>
        /// 删除人脸
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public virtual JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid)
        {
            JObject result = new JObject();
            // Same pattern as AddPerson: code stays 1 on exceptions, and the message is chosen
            // from the returned code.
            int code = 1;
            try
            {
                IZSService pkg = new ZSService();
                code = pkg.DeletePerson(devid, 0, uuid);
                if (code == 0)
                {
                    result["message"] = "删除人脸成功";
                }
                else if (code == 1)
                {
                    result["message"] = "删除人脸失败";
                }
                else
                {
                    result["message"] = "服务器无应答";
                }
            }
            catch (PackageException pe)
            {
                result["message"] = pe.Message;
                Logger.Error(string.Format("删除人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, pe.Message));
            }
            catch (Exception ex)
            {
                result["message"] = "删除人脸失败";
                Logger.Error(string.Format("删除人脸失败: ip={0}, uuid={1}", ip, uuid), ex);
            }
            result["code"] = code;

            return result;
        }

        /// <summary>
        /// 批量删除人脸
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="devid"></param>
        /// <param name="totalNum">删除总人数</param>
        /// <param name="uuidList">person_uuid列表</param>
        /// <returns></returns>
        public virtual JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum, List<string> uuidList)
        {
            // Deletes the people one at a time through DeletePerson and keeps going after
            // failures; each uuid's own result is kept under "key" and "res" in "detail".
            JObject ret_obj = new JObject();
            JArray arr = new JArray();
            // Stays 0 for an empty list, in which case "detail" is an empty array.
            int ret_code = 0;
            foreach (string tuuid in uuidList)
            {
                JObject result = DeletePerson(ip, port, pwd, devid, tuuid);
                JObject temp = new JObject();
                temp["key"] = tuuid;
                temp["res"] = result;
                arr.Add(temp);
                // DeletePerson always writes "code", so this lookup has a value; any code other
                // than 0 turns the overall code to 1.
                if (result["code"].ToString() != "0")
                {
                    //任何非正常状态都视为非正常，以非正常状态交互后续
                    ret_code = 1;
                }
            }
            ret_obj["code"] = ret_code;
            ret_obj["detail"] = arr;

            return ret_obj;
        }

        /// <summary>
        /// 抓拍人脸图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual FaceSnapResponse Snap(FaceSnapRequest request)
        {
            // Code starts at 1 and becomes 0 only once GetDevSnapShot returns without throwing;
            // Message stays null on success.
            FaceSnapResponse response = new FaceSnapResponse(1);
            try
            {
                IZSService pkg = new ZSService();
                string facepic = pkg.GetDevSnapShot(request.DeviceID);
                response.Code = 0;
                response.FacePic = facepic;
            }
            catch (PackageException pe)
            {
                response.Message = pe.Message;
                Logger.Error(string.Format("抓拍人脸图片失败: 设备序列号={0}, {1}", request.DeviceID, pe.Message));
            }
            catch (Exception ex)
            {
                response.Message = "抓拍人脸图片失败";
                Logger.Error(string.Format("抓拍人脸图片失败: 设备序列号={0}", request.DeviceID), ex);
            }
            return response;
        }

        public static short ConvertCompareTypeToLocal(string code)
        {
            // Maps the first character of a device code to a local compare type: "1", "2" and "5"
            // keep their value, "4" and "3" swap to 3 and 4, and "6", "7", "8" or any other
            // character keep the default 1. For example, "402" gives 3. An empty string makes
            // Substring throw.
            short compareType = 1;
            switch (code.Substring(0, 1))
            {
                case "1":
                    compareType = 1;
                    break;
                case "2":
                    compareType = 2;
                    break;
                case "4":
                    compareType = 3;
                    break;
                case "3":
                    compareType = 4;
                    break;
                case "5":
                    compareType = 5;
                    break;
                case "6":
                    break;
                case "7":
                    break;
                case "8":
                    break;
            }
            return compareType;
        }
    }

    /// <summary>
    /// Common result of a device push; ParseCardRequest returns the FaceVerifyRequest subclass for
    /// face events, so callers may need to check the runtime type.
    /// </summary>
    public class CardRequest
    {
        /// <summary>
        /// 卡类型。0：IC卡。1：身份证。2：扫码枪。3:人脸
        /// </summary>
        public int CardType { get; set; }

        public string CardTypeDesc
        {
            get
            {
                // Returns null for any CardType outside 0 to 3; value 3 is set by ParseCardRequest
                // for face events.
                string cardTypeDesc = null;
                switch (CardType)
                {
                    case 0:
                        cardTypeDesc = "IC卡";
                        break;
                    case 1:
                        cardTypeDesc = "身份证";
                        break;
                    case 2:
                        cardTypeDesc = "二维码";
                        break;
                    case 3:
                        cardTypeDesc = "人脸+卡";
                        break;
                }
                return cardTypeDesc;
            }
        }

        /// <summary>
        /// 设备序列号
        /// </summary>
        public string SerialNo { get; set; }
        /// <summary>
        /// 请求发生时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        ///  刷卡或扫码的卡号（2016-06-21）
        /// </summary>
        public string CardNo { get; set; }
        /// <summary>
        /// 刷身份证的身份证号（2016-06-21）
        /// </summary>
        public string IDCard { get; set; }
        /// <summary>
        /// 是否上报图片
        /// </summary>
        public bool HasPic { get; set; }
        /// <summary>
        /// 抓拍的图片
        /// </summary>
        public string CapturedImg { get; set; }
        /// <summary>
        /// 人员姓名（2016-09-22）
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 人员ID（2016-12-06）
        /// </summary>
        public string PersonUUID { get; set; }
    }

    /// <summary>
    /// Adds face comparison results to CardRequest; VerifyStatus holds the remapped value from the
    /// parsers, so raw device statuses 2 and 4 never appear here.
    /// </summary>
    public class FaceVerifyRequest : CardRequest
    {
        /// <summary>
        /// 比对的底图
        /// </summary>
        public string CompareImg { get; set; }
        /// <summary>
        /// 比对方式
        /// </summary>
        public short CompareType { get; set; }
        /// <summary>
        /// 是否人脸比对
        /// </summary>
        public bool FaceContrast { get; set; }
        /// <summary>
        /// 相似度比对结果
        /// </summary>
        public decimal Similarity { get; set; }
        /// <summary>
        /// 人脸温度字段
        /// </summary>
        public bool ExistTemperature { get; set; }
        /// <summary>
        /// 人脸温度
        /// </summary>
        public float Temperature { get; set; }
        /// <summary>
        /// 验证结果
        /// </summary>
        public int VerifyStatus { get; set; }
    }

    /// <summary>
    /// 响应结果基类
    /// </summary>
    public abstract class ResponseBase
    {
        /// <summary>
        /// When built with a code only, Message stays null until set.
        /// </summary>
        public ResponseBase(int code)
        {
            this.Code = code;
        }

        public ResponseBase(int code, string message)
        {
            this.Code = code;
            this.Message = message;
        }
        /// <summary>
        /// 状态码：0--成功，1--失败
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// 状态描述
        /// </summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// Result of Snap: Code 1 with a Message on failure, Code 0 with FacePic holding the string
    /// returned by the device on success.
    /// </summary>
    public class FaceSnapResponse : ResponseBase
    {
        /// <summary>
        /// 人脸图片（BASE64编码值）
        /// </summary>
        public string FacePic { get; set; }

        /// <summary>
        /// Snap uses this constructor with 1, so a response counts as failed until a picture is
        /// stored.
        /// </summary>
        public FaceSnapResponse(int code) : base(code) { }

        public FaceSnapResponse(int code, string message) : base(code, message) { }
    }
}
