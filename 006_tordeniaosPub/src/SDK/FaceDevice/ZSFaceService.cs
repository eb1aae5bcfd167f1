/*
 * Adapts one family of face-recognition door terminals to the IFaceService contract, in two
 * directions. Inbound, three Parse methods read a JSON HTTP push through PageParser and choose the
 * matching package class. They copy its fields into the shared request models, normalising card
 * numbers, images, timestamps and verify statuses; on failure they log and return null. Outbound,
 * each device operation builds a fresh ZSService, addresses the terminal by serial number, and
 * turns the device result code (0 for success) into a bool or a JObject with code and message.
 * Short AddPerson and EditPerson overloads fill defaults and delegate to one full-parameter
 * version each.
 */
using tordenia.os.Util;
using TordeNia.CardSystem.Server.Communicate.ZS;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.ZS;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Web;
using PageParser = MELTERIA.Unity.Common.PageParser;
using PageContentType = MELTERIA.Unity.Common.PageContentType;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    /// <summary>
    /// 智诚人脸识别接口
    /// </summary>
    public class ZSFaceService : IFaceService
    {
        #region HTTP推送

        /// <summary>
        /// 解析扫码请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual QrcodeRequest ParseQrcodeRequest(HttpContext context)
        {
            // Stays null unless parsing and mapping both complete, so callers get either a filled
            // request or null.
            QrcodeRequest request = null;
            // Declared outside the try so that the catch can still log the raw JSON when parsing
            // succeeded but mapping failed.
            PageParser parser = null;
            try
            {
                parser = new PageParser(context, PageContentType.Json);
                parser.Parse(true);
                ZSPushQRResultReqPackage qrPkg = parser.JObjectParameters.ToObject<ZSPushQRResultReqPackage>();
                request = new QrcodeRequest();
                request.SerialNo = qrPkg.DeviceSN;
                request.Qrcode = qrPkg.Body.Data;
            }
            catch (Exception exp)
            {
                // The raw JSON is logged only when the parser got far enough to build
                // JObjectParameters. A failure inside the constructor or in Parse logs just the
                // exception.
                if (parser != null && parser.JObjectParameters != null)
                {
                    Logger.GetRoot().Info("接收到的刷二维码的网页请求信息:" + parser.JObjectParameters.ToString(Formatting.None));
                }
                request = null;
                Logger.GetRoot().Error("无法解析接收到的刷二维码的网页请求信息:", exp);
            }

            return request;
        }

        /// <summary>
        /// 解析刷卡请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual CardRequest ParseCardRequest(HttpContext context, bool cardReverse)
        {
            // Sorts one push into three shapes: a QR scan, an ID-card read, or anything else. The
            // last shape covers card swipes and face results and is read as the IC-card package;
            // cardReverse only affects that branch.
            CardRequest request = null;
            PageParser parser = null;
            try
            {
                parser = new PageParser(context, PageContentType.Json);
                parser.Parse(true);

                JToken jcmd = parser.JObjectParameters["cmd"];
                string cmd = null;
                // A plain CardRequest is created up front. The face branch later replaces it with
                // a FaceVerifyRequest, which the shared assignments below then fill.
                request = new CardRequest();

                // Logged before dispatch, so every push is recorded even when mapping fails later.
                Logger.GetRoot().Info("接收到的刷卡/刷证推送的网页请求信息:" + parser.JObjectParameters.ToString(Formatting.None));

                // The command name comes from "cmd" when that field is present, otherwise from
                // "type". If neither exists, the indexer yields null, ToString throws, and the
                // method returns null through the catch.
                if (jcmd == null)
                {
                    cmd = parser.JObjectParameters["type"].ToString();
                }
                else
                {
                    cmd = jcmd.ToString();
                }

                // The comparison is exact and case-sensitive. Any other value, including a
                // differently cased one, falls through to the IC-card branch.
                if (cmd == "send_qr_msg")
                {
                    //刷二维码
                    ZSPushQRResultReqPackage qrPkg = parser.JObjectParameters.ToObject<ZSPushQRResultReqPackage>();
                    request.SerialNo = qrPkg.Body.DeviceSN;
                    request.CardNo = qrPkg.Body.Data;
                    // Card types set by this method are 0 for a card swipe, 1 for an ID card, 2
                    // for a QR code and 3 for a face.
                    request.CardType = 2; //二维码, 自有协议未定义
                    // QR and ID-card pushes are stamped with the server's receive time. The
                    // IC-card branch uses the device's Tvsec timestamp instead.
                    request.CreateTime = DateTime.Now;
                    // HasPic and CapturedImg are set only when image data is non-empty; otherwise
                    // they keep their CardRequest defaults.
                    if (!string.IsNullOrEmpty(qrPkg.Body.ImgData))
                    {
                        request.HasPic = true;
                        request.CapturedImg = qrPkg.Body.ImgData;
                    }
                }
                else if (cmd == "idcard_read")
                {
                    //刷身份证
                    ZSPushIDCardResultReqPackage idCardPkg = parser.JObjectParameters.ToObject<ZSPushIDCardResultReqPackage>();
                    request.SerialNo = idCardPkg.DeviceSN;
                    request.IDCard = idCardPkg.Body.IDCard;
                    request.CardType = 1;
                    request.UserName = idCardPkg.Body.Name;
                    request.CreateTime = DateTime.Now;
                    if (!string.IsNullOrEmpty(idCardPkg.Body.ImgData))
                    {
                        request.HasPic = true;
                        request.CapturedImg = idCardPkg.Body.ImgData;
                    }
                }
                else
                {
                    //刷卡、人证合一、卡人分离、人脸识别后的刷卡
                    ZSPushICCardResultReqPackage icCardPkg = parser.JObjectParameters.ToObject<ZSPushICCardResultReqPackage>();
                    // A main code of 4 marks a face result. Every other main code is treated as a
                    // card swipe with CardType 0.
                    int ccode = ZSPackageUtility.GetMainCode(icCardPkg.Body.Code);
                    if (ccode == 4)
                    {
                        //人脸识别
                        FaceVerifyRequest faceReq = new FaceVerifyRequest();
                        faceReq.CardType = 3;
                        faceReq.CompareType = 3;
                        faceReq.Similarity = (decimal)icCardPkg.Body.Matched;
                        // The second and third characters of the code's text become the verify
                        // status. For a code that prints as "402", Substring(1, 2) is "02", which
                        // gives 2, and the mapping below turns that into 3. A code with fewer than
                        // three digits makes Substring throw, and the whole push returns null.
                        faceReq.VerifyStatus = int.Parse(icCardPkg.Body.Code.ToString().Substring(1, 2));
                        //ccf2.0小程序定义: 2-核验中 3-核验失败 4-核验错误 5-核验异常
                        if (faceReq.VerifyStatus == 2)//核验中
                        {
                            faceReq.VerifyStatus = 3;//核验失败
                        }
                        else if (faceReq.VerifyStatus == 4)//核验错误
                        {
                            faceReq.VerifyStatus = 5;//核验异常
                        }
                        // Checked after the remapping. The remapping never produces 1, so only a
                        // raw status of 1 sets FaceContrast.
                        if (faceReq.VerifyStatus == 1)
                        {
                            faceReq.FaceContrast = true;
                        }
                        // A temperature of zero or below counts as not measured: ExistTemperature
                        // stays false and Temperature is left unset.
                        if (icCardPkg.Body.Tep > 0)
                        {
                            faceReq.ExistTemperature = true;
                            faceReq.Temperature = (float)icCardPkg.Body.Tep;
                        }
                        // Must run before the shared assignments below, so that serial, card
                        // number, name and time land on the face object that is returned.
                        request = faceReq;
                    }
                    else
                    {
                        request.CardType = 0;//刷卡
                    }

                    request.SerialNo = icCardPkg.DeviceSN;
                    // WGNnum is formatted as 16 zero-padded uppercase hex digits. For example,
                    // 0x12345678 becomes "0000000012345678".
                    request.CardNo = icCardPkg.Body.WGNnum.ToString("X16");
                    request.UserName = icCardPkg.Body.Name;
                    request.PersonUUID = icCardPkg.Body.PerID;
                    request.CreateTime = DateUtil.FromTimestamp(icCardPkg.Body.Tvsec);
                    if (cardReverse)
                    {
                        // Keeps only the low eight hex digits and reverses their byte order. For
                        // example, "0000000012345678" becomes "0000000078563412". The indexes up
                        // to 15 rely on the 16-character X16 string built above.
                        request.CardNo = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}", request.CardNo[14], request.CardNo[15], request.CardNo[12], request.CardNo[13], request.CardNo[10], request.CardNo[11], request.CardNo[8], request.CardNo[9]);
                    }
                    if (!string.IsNullOrEmpty(icCardPkg.Body.ImgData))
                    {
                        request.HasPic = true;
                        //data:image/jpeg;base64, 是表示使用base64编码, 并且图片格式为jpeg
                        //base64编码时会把+当成空格, 需要再转一下
                        request.CapturedImg = icCardPkg.Body.ImgData.Replace(" ", "+");
                    }
                }
            }
            catch (Exception exp)
            {
                if (parser != null && parser.JObjectParameters != null)
                {
                    Logger.GetRoot().Info("接收到的刷卡/刷证推送的网页请求信息:" + parser.JObjectParameters.ToString(Formatting.None));
                }
                request = null;
                Logger.GetRoot().Error("无法解析接收到的刷卡/刷证推送的网页请求信息:", exp);
            }

            return request;
        }

        /// <summary>
        /// 解析人脸认证请求
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context, bool cardReverse)
        {
            // Maps a face-verification push straight into a FaceVerifyRequest. No card number is
            // set, and failure returns null as in the other Parse methods.
            FaceVerifyRequest request = null;
            PageParser parser = null;
            try
            {
                parser = new PageParser(context, PageContentType.Json);
                parser.Parse(true);

                ZSPushFaceResultReqPackage faceVerifyPkg = parser.JObjectParameters.ToObject<ZSPushFaceResultReqPackage>();
                request = new FaceVerifyRequest();
                request.SerialNo = faceVerifyPkg.Body.DeviceSN;
                request.UserName = faceVerifyPkg.Body.Name;
                request.PersonUUID = faceVerifyPkg.Body.PerID;
                // The creation time comes from the device's Sec field, not from the server clock.
                request.CreateTime = DateUtil.FromTimestamp(faceVerifyPkg.Body.Sec);
                request.IDCard = faceVerifyPkg.Body.IDCard;
                if (!string.IsNullOrEmpty(faceVerifyPkg.Body.FaceImgData))
                {
                    // Captured and model images get the same space-to-plus restoration as card
                    // images. A missing image leaves CapturedImg or CompareImg unset.
                    request.CapturedImg = faceVerifyPkg.Body.FaceImgData.Replace(" ", "+");
                }
                if (!string.IsNullOrEmpty(faceVerifyPkg.Body.ModelImgData))
                {
                    request.CompareImg = faceVerifyPkg.Body.ModelImgData.Replace(" ", "+");
                }
                if (faceVerifyPkg.Body.Tep > 0)
                {
                    request.ExistTemperature = true;
                    request.Temperature = (float)faceVerifyPkg.Body.Tep;
                }
                // CompareType comes from the main code through ZSPackageUtility, not from the
                // static ConvertCompareTypeToLocal in this class.
                request.CompareType = ZSPackageUtility.ConvertMainCodeToLocalCompareType(ZSPackageUtility.GetMainCode(faceVerifyPkg.Body.Code));
                // Same status extraction and remapping as in the face branch of ParseCardRequest:
                // 2 becomes 3, 4 becomes 5, and other values pass through. A code shorter than
                // three digits throws and yields null.
                request.VerifyStatus = int.Parse(faceVerifyPkg.Body.Code.ToString().Substring(1, 2));
                //ccf2.0小程序定义: 2-核验中 3-核验失败 4-核验错误 5-核验异常
                if (request.VerifyStatus == 2)//核验中
                {
                    request.VerifyStatus = 3;//核验失败
                }
                else if (request.VerifyStatus == 4)//核验错误
                {
                    request.VerifyStatus = 5;//核验异常
                }
                if (request.VerifyStatus == 1)
                {
                    request.FaceContrast = true;
                }
                request.Similarity = (decimal)faceVerifyPkg.Body.Matched;
            }
            catch (Exception exp)
            {
                if (parser != null && parser.JObjectParameters != null)
                {
                    Logger.GetRoot().Info("接收到的人脸识别认证结果上报的网页请求信息:" + parser.JObjectParameters.ToString(Formatting.None));
                }
                request = null;
                Logger.GetRoot().Error("无法解析接收到的人脸识别认证结果上报的网页请求信息:", exp);
            }

            return request;
        }

        /// <summary>
        /// 解析常规告警请求(非自研设备暂时无告警)
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region OPEN API

        /// <summary>
        /// 人脸识别门禁远程开门
        /// </summary>
        /// <param name="ip">设备ip地址</param>
        /// <param name="port">端口号</param>
        /// <param name="pwd">设备交互密钥</param>
        /// <param name="devid">设备序列号</param>
        /// <returns>true远程开门成功,false远程开门失败</returns>
        public virtual bool OpenDoor(string ip, int port, string pwd, string devid)
        {
            // Only a device code of 0 counts as opened. Any other code, or any exception, leaves
            // the result false.
            bool result = false;
            try
            {
                IZSService zSService = new ZSService();
                int code = zSService.ControlDevice(devid);
                if (code == 0)
                {
                    result = true;
                }
            }
            catch (PackageException exp)
            {
                // For a PackageException only its message is logged; other exceptions are logged
                // as full exception objects.
                Logger.GetRoot().Error(string.Format("开门失败：ip={0}, 序列号={1}, {2}", ip,  devid, exp.Message));
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error(string.Format("开门失败：ip={0}, 序列号={1}", ip, devid), exp);
            }

            return result;
        }

        /// <summary>
        /// 添加人脸-按卡类型转换的方式
        /// </summary>
        /// <param name="allowDownFace">是否允许发送人脸库数据 0-当此人脸数据是刷卡记录生成的时候不允许发送；1-当此人脸数据是刷卡记录生成的时候允许发送</param>
        /// <param name="ip">设备地址</param>
        /// <param name="port">端口号</param>
        /// <param name="pwd">交互密钥</param>
        /// <param name="devid">设备序列号</param>
        /// <param name="name">姓名</param>
        /// <param name="idcard">身份证号</param>
        /// <param name="imgdata">照片字符串,base64编码</param>
        /// <param name="uuid">人脸唯一标识</param>
        /// <returns></returns>
        public JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid)
        {
            // Fills defaults for a face-only record and delegates to the full overload. The
            // defaults are no card number, validity from now until ZSPackageUtility.MAX_DATE, the
            // whitelist type, and the global SDKFactory.FaceCardReverse setting.
            string cardno = "";
            ulong userno = 0;
            short gender = 0;
            int tempvalid = 0;
            DateTime starttime = DateTime.Now;
            DateTime expriytime = ZSPackageUtility.MAX_DATE;
            int persontype = 0; //0白名单;1黑名单;2陌生人 自定义层面一般只区分黑白名单
            string telnumber = "";
            return AddPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid, userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// 添加人脸-按卡类型转换的方式
        /// </summary>
        /// <param name="allowDownFace">是否允许发送人脸库数据 0-当此人脸数据是刷卡记录生成的时候不允许发送；1-当此人脸数据是刷卡记录生成的时候允许发送</param>
        /// <param name="ip">设备地址</param>
        /// <param name="port">端口号</param>
        /// <param name="pwd">交互密钥</param>
        /// <param name="devid">设备序列号</param>
        /// <param name="name">姓名</param>
        /// <param name="idcard">身份证号</param>
        /// <param name="imgdata">照片字符串,base64编码</param>
        /// <param name="uuid">人脸唯一标识</param>
        /// <param name="starttime">有效期开始时间</param>
        /// <param name="expriytime">有效期结束时间</param>
        /// <returns></returns>
        public JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid, DateTime starttime, DateTime expriytime)
        {
            // Same defaults as the shorter overload, except that the caller supplies the validity
            // window.
            string cardno = "";
            ulong userno = 0;
            short gender = 0;
            int tempvalid = 0;
            int persontype = 0; //0白名单;1黑名单;2陌生人 自定义层面一般只区分黑白名单
            string telnumber = "";
            return AddPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid, userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// 添加人脸
        /// </summary>
        /// <param name="allowDownFace">是否允许发送人脸库数据 0-当此人脸数据是刷卡记录生成的时候不允许发送；1-当此人脸数据是刷卡记录生成的时候允许发送</param>
        /// <param name="ip">设备地址</param>
        /// <param name="port">端口号</param>
        /// <param name="pwd">交互密钥</param>
        /// <param name="devid">设备序列号</param>
        /// <param name="name">姓名</param>
        /// <param name="cardno">卡号</param>
        /// <param name="idcard">身份证号</param>
        /// <param name="imgdata">照片字符串,base64编码</param>
        /// <param name="uuid">人脸唯一标识</param>
        /// <param name="userno">用户号; eg:手机号码(对讲设备使用);对应设备的Usrid(对讲设备使用)</param>
        /// <param name="gender">性别</param>
        /// <param name="tempvalid">是否是临时有效</param>
        /// <param name="starttime">有效开始时间</param>
        /// <param name="expriytime">有效期结束时间</param>
        /// <param name="persontype">人员类型</param>
        /// <param name="telnumber">座机号码</param>
        /// <param name="cardReverse">是否反转卡号</param>
        /// <returns></returns>
        public virtual JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata
            , string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            // code starts at 1, so an exception before or during FaceAdd reports failure. Every
            // path sets message, and code is written after the try, so the result always carries
            // both.
            JObject res = new JObject();
            int code = 1;
            try
            {
                ZSFaceAddReqPackage reqpackage = new ZSFaceAddReqPackage();
                reqpackage.PerId = uuid;
                reqpackage.PerName = name;
                reqpackage.IDCard = idcard;
                // Both ends of the validity window are converted to device timestamps with
                // DateUtil.GetTimestamp.
                reqpackage.Start = DateUtil.GetTimestamp(starttime);
                reqpackage.End = DateUtil.GetTimestamp(expriytime);
                // Only persontype 1 (blacklist) maps to device type 2. Values 0 and 2, and any
                // other value, are sent as 0.
                reqpackage.PerType = persontype == 1 ? 2 : 0;
                // An empty card number leaves IdCardNum unset, so the face is added without a
                // card.
                if (!string.IsNullOrEmpty(cardno))
                {
                    if (cardReverse)
                    {
                        // Same low-four-byte reversal as in ParseCardRequest. The card number
                        // needs at least 16 characters; otherwise the indexing throws, and the
                        // general catch reports failure with code 1.
                        cardno = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}", cardno[14], cardno[15], cardno[12], cardno[13], cardno[10], cardno[11], cardno[8], cardno[9]);
                    }
                    // The hex card number is sent as decimal text: "00000000000000FF" becomes
                    // "255". Non-hex characters make Convert throw, and the catch below handles
                    // it.
                    reqpackage.IdCardNum = Convert.ToInt64(cardno, 16).ToString();
                }
                if (!string.IsNullOrEmpty(imgdata))
                {
                    reqpackage.ImgData = imgdata;
                }
                IZSService zSService = new ZSService();
                // Result codes are 0 for success and 1 for failure. Any other value is reported as
                // no server response, but is still returned in code.
                code = zSService.FaceAdd(devid, reqpackage);
                if (code == 0)
                {
                    res["message"] = "添加人脸成功";
                }
                else if (code == 1)
                {
                    res["message"] = "添加人脸失败";
                }
                else
                {
                    res["message"] = "服务器无应答";
                }
            }
            catch (PackageException exp)
            {
                // The PackageException text becomes the message, so the caller sees the reason the
                // device layer gave.
                res["message"] = exp.Message;
                Logger.GetRoot().Error(string.Format("添加人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, exp.Message));
            }
            catch (Exception exp)
            {
                res["message"] = "添加人脸失败";
                Logger.GetRoot().Error(string.Format("添加人脸失败: ip={0}, uuid={1}", ip, uuid), exp);
            }
            res["code"] = code;
            return res;
        }

        /// <summary>
        /// 编辑人脸-按卡类型转换的方式
        /// </summary>
        /// <param name="allowDownFace">是否允许发送人脸库数据 0-当此人脸数据是刷卡记录生成的时候不允许发送；1-当此人脸数据是刷卡记录生成的时候允许发送</param>
        /// <param name="ip">设备地址</param>
        /// <param name="port">端口号</param>
        /// <param name="pwd">交互密钥</param>
        /// <param name="devid">设备序列号</param>
        /// <param name="name">姓名</param>
        /// <param name="idcard">身份证号</param>
        /// <param name="imgdata">照片字符串,base64编码</param>
        /// <param name="uuid">人脸唯一标识</param>
        /// <returns></returns>
        public JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string idcard, string imgdata, string uuid)
        {
            string cardno = "";
            ulong userno = 0;
            short gender = 0;
            int tempvalid = 0;
            // Unlike the matching AddPerson overload, the start time here is default(DateTime),
            // that is DateTime.MinValue, before GetTimestamp converts it.
            DateTime starttime = default(DateTime);
            DateTime expriytime = ZSPackageUtility.MAX_DATE;
            int persontype = 0;
            string telnumber = "";
            return EditPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid, userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// 编辑人脸-按卡类型转换的方式
        /// </summary>
        /// <param name="allowDownFace">是否允许发送人脸库数据 0-当此人脸数据是刷卡记录生成的时候不允许发送；1-当此人脸数据是刷卡记录生成的时候允许发送</param>
        /// <param name="ip">设备地址</param>
        /// <param name="port">端口号</param>
        /// <param name="pwd">交互密钥</param>
        /// <param name="devid">设备序列号</param>
        /// <param name="name">姓名</param>
        /// <param name="idcard">身份证号</param>
        /// <param name="imgdata">照片字符串,base64编码</param>
        /// <param name="uuid">人脸唯一标识</param>
        /// <param name="starttime">有效期开始时间</param>
        /// <param name="expriytime">有效期结束时间</param>
        /// <returns></returns>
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
        /// 编辑人脸
        /// </summary>
        /// <param name="allowDownFace">是否允许发送人脸库数据 0-当此人脸数据是刷卡记录生成的时候不允许发送；1-当此人脸数据是刷卡记录生成的时候允许发送</param>
        /// <param name="ip">设备地址</param>
        /// <param name="port">端口号</param>
        /// <param name="pwd">交互密钥</param>
        /// <param name="devid">设备序列号</param>
        /// <param name="name">姓名</param>
        /// <param name="cardno">卡号</param>
        /// <param name="idcard">身份证号</param>
        /// <param name="imgdata">照片字符串,base64编码</param>
        /// <param name="uuid">人脸唯一标识</param>
        /// <param name="userno">用户号; eg:手机号码(对讲设备使用);对应设备的Usrid(对讲设备使用)</param>
        /// <param name="gender">性别</param>
        /// <param name="tempvalid">是否是临时有效</param>
        /// <param name="starttime">有效开始时间</param>
        /// <param name="expriytime">有效期结束时间</param>
        /// <param name="persontype">人员类型</param>
        /// <param name="telnumber">座机号码</param>
        /// <param name="cardReverse">是否反转卡号</param>
        /// <returns></returns>
        public virtual JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name, string cardno, string idcard, string imgdata
            , string uuid, ulong userno, short gender, int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            // Mirrors the full AddPerson: same field mapping, card reversal and decimal
            // conversion. The package goes to FaceUpdate instead, and the messages report a
            // modification.
            JObject res = new JObject();
            int code = 1;
            try
            {
                ZSFaceUpdateReqPackage reqpackage = new ZSFaceUpdateReqPackage();
                reqpackage.PerId = uuid;
                reqpackage.PerName = name;
                reqpackage.IDCard = idcard;
                reqpackage.Start = DateUtil.GetTimestamp(starttime);
                reqpackage.End = DateUtil.GetTimestamp(expriytime);
                reqpackage.PerType = persontype == 1 ? 2 : 0;
                if (!string.IsNullOrEmpty(cardno))
                {
                    if (cardReverse)
                    {
                        cardno = string.Format("00000000{0}{1}{2}{3}{4}{5}{6}{7}", cardno[14], cardno[15], cardno[12], cardno[13], cardno[10], cardno[11], cardno[8], cardno[9]);
                    }
                    reqpackage.IdCardNum = Convert.ToInt64(cardno, 16).ToString();
                }
                if (!string.IsNullOrEmpty(imgdata))
                {
                    reqpackage.ImgData = imgdata;
                }
                IZSService zSService = new ZSService();
                code = zSService.FaceUpdate(devid, reqpackage);
                if (code == 0)
                {
                    res["message"] = "修改人脸成功";
                }
                else if (code == 1)
                {
                    res["message"] = "修改人脸失败";
                }
                else
                {
                    res["message"] = "服务器无应答";
                }
            }
            catch (PackageException exp)
            {
                res["message"] = exp.Message;
                Logger.GetRoot().Error(string.Format("修改人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, exp.Message));
            }
            catch (Exception exp)
            {
                res["message"] = "修改人脸失败";
                Logger.GetRoot().Error(string.Format("修改人脸失败: ip={0}, uuid={1}", ip, uuid), exp);
            }
            res["code"] = code;
            return res;
        }

        /// <summary>
        /// 删除所有人脸
        /// </summary>
        /// <param name="ip">设备地址</param>
        /// <param name="port">端口号</param>
        /// <param name="pwd">交互密钥</param>
        /// <param name="devid">设备序列号</param>
        /// <returns>true删除所有人脸成功</returns>
        public virtual bool DeleteAllPersons(string ip, int port, string pwd, string devid)
        {
            // There is no try/catch here, so exceptions from ZSService reach the caller. Only code
            // 0 returns true.
            IZSService zSService = new ZSService();
            int code = zSService.DeleteAllPerson(devid);
            return code == 0;
        }

        /// <summary>
        /// 删除人脸
        /// </summary>
        /// <param name="ip">设备地址</param>
        /// <param name="port">端口号</param>
        /// <param name="pwd">交互密钥</param>
        /// <param name="devid">设备序列号</param>
        /// <param name="uuid">人脸唯一标识</param>
        /// <returns></returns>
        public virtual JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid)
        {
            // Same code and message convention as AddPerson: 0 is success, 1 is failure, other
            // values mean no server response. Exceptions leave code at 1.
            JObject res = new JObject();
            int code = 1;
            try
            {
                IZSService zSService = new ZSService();
                code = zSService.DeletePerson(devid, 0, uuid);
                if (code == 0)
                {
                    res["message"] = "删除人脸成功";
                }
                else if (code == 1)
                {
                    res["message"] = "删除人脸失败";
                }
                else
                {
                    res["message"] = "服务器无应答";
                }
            }
            catch (PackageException exp)
            {
                res["message"] = exp.Message;
                Logger.GetRoot().Error(string.Format("删除人脸失败: ip={0}, uuid={1}, {2}", ip, uuid, exp.Message));
            }
            catch (Exception exp)
            {
                res["message"] = "删除人脸失败";
                Logger.GetRoot().Error(string.Format("删除人脸失败: ip={0}, uuid={1}", ip, uuid), exp);
            }
            res["code"] = code;
            return res;
        }

        /// <summary>
        /// 批量删除人脸
        /// </summary>
        /// <param name="ip">设备地址</param>
        /// <param name="port">端口号</param>
        /// <param name="pwd">交互密钥</param>
        /// <param name="devid">设备序列号</param>
        /// <param name="totalNum">总条数</param>
        /// <param name="uuidList">人脸编码集合</param>
        /// <returns></returns>
        public virtual JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum, List<string> uuidList)
        {
            // Deletes one uuid at a time through DeletePerson and collects each result under
            // detail as a {key, res} pair. An empty list yields code 0 and an empty detail array.
            JObject res = new JObject();

            JArray details = new JArray();
            int code = 0;

            JObject k_r;
            JObject jo;
            foreach (string uuid in uuidList)
            {
                k_r = DeletePerson(ip, port, pwd, devid, uuid);
                jo = new JObject();
                jo["key"] = uuid;
                jo["res"] = k_r;
                details.Add(jo);

                // The overall code becomes 1 as soon as any single entry's code is not "0". A run
                // where every deletion succeeds (code 0) therefore reports 0.
                if (k_r["code"].ToString() != "0")
                {
                    code = 1;
                }
            }

            res["code"] = code;
            res["detail"] = details;
            return res;
        }

        /// <summary>
        /// 获取设备抓拍图片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual FaceSnapResponse Snap(FaceSnapRequest request)
        {
            // Code is switched to 0 only when GetDevSnapShot returns without throwing. The catch
            // paths keep the value given to the constructor and fill only Message.
            FaceSnapResponse response = new FaceSnapResponse(1);

            try
            {
                IZSService zSService = new ZSService();
                string imgdata = zSService.GetDevSnapShot(request.DeviceID);
                response.Code = 0;
                response.FacePic = imgdata;
            }
            catch (PackageException exp)
            {
                response.Message = exp.Message;
                Logger.GetRoot().Error(string.Format("抓拍人脸图片失败: 设备序列号={0}, {1}", request.DeviceID, exp.Message));
            }
            catch (Exception exp)
            {
                response.Message = "抓拍人脸图片失败";
                Logger.GetRoot().Error(string.Format("抓拍人脸图片失败: 设备序列号={0}", request.DeviceID), exp);
            }

            return response;
        }

        /// <summary>
        /// 验证人脸照片是否有效
        /// </summary>
        /// <param name="ip">设备地址</param>
        /// <param name="port">端口号</param>
        /// <param name="pwd">交互密钥</param>
        /// <param name="facePhoto">人脸照片</param>
        /// <returns>true验证通过</returns>
        public virtual bool ValidateFacePhoto(string ip, int port, string pwd, string facePhoto)
        {
            // Returns true only for device code 0. Code 1 is logged as a face-detection error, and
            // any other code as an image decoding error.
            bool result = false;
            try
            {
                IZSService zSService = new ZSService();
                // facePhoto must be plain Base64 text. Invalid Base64 makes FromBase64String throw
                // a FormatException, which the general catch logs and turns into false.
                int code = zSService.CheckPic(Convert.FromBase64String(facePhoto));
                if (code == 0)
                {
                    result = true;
                }
                else if (code == 1)
                {
                    Logger.GetRoot().Error(string.Format("人脸检测错误: ip={0}", ip));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("图片解码错误: ip={0}", ip));
                }
            }
            catch (PackageException exp)
            {
                Logger.GetRoot().Error(string.Format("检测人脸图片是否有效失败: ip={0}, {1}", ip, exp.Message));
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error(string.Format("检测人脸图片是否有效失败: ip={0}", ip), exp);
            }

            return result;
        }

        /// <summary>
        /// 下载设备的人脸照片
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual string DownloadImg(FaceImgDownloadRequest request)
        {
            throw new NotImplementedException("未实现下载人脸图片的方法");
        }

        /// <summary>
        /// 智诚的比对类型-与本地的比对类型映射关系
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static Int16 ConvertCompareTypeToLocal(string code)
        {
            //根据智诚的诚已定义抽取字段含义
            Int16 compareType = 1;
            // Only the first character of the code is examined, so "412" gives 3. Digits 1 to 5
            // map to 1, 2, 4, 3 and 5, meaning 3 and 4 swap between the two numbering schemes.
            // Digits 6, 7 and 8, and any other value, keep the default 1, and an empty string
            // makes Substring throw.
            switch (code.Substring(0, 1))
            {
                case "1":           //人脸
                    compareType = 1;
                    break;
                case "2":           //证脸
                    compareType = 2;
                    break;
                case "4":           //卡脸
                    compareType = 3;
                    break;
                case "3":           //密码
                    compareType = 4;
                    break;
                case "5":           //二维码
                    compareType = 5;
                    break;
                case "6":
                    break;
                case "7":           //卡证
                    break;
                case "8":           //扩展类型
                    break;
            }
            return compareType;
        }

        public virtual JObject TestConn(string ip, int port, string pwd)
        {
            throw new NotImplementedException();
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
            // Passes the given time to the device unchanged. Returns true only for device code 0;
            // exceptions are logged and turned into false.
            bool result = false;
            try
            {
                IZSService zSService = new ZSService();
                int code = zSService.SetTime(devid, time);
                if (code == 0)
                {
                    result = true;
                }
            }
            catch (PackageException exp)
            {
                Logger.GetRoot().Error(string.Format("校时失败: ip={0}, time={1}, {2}", ip, time, exp.Message));
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error(string.Format("校时失败: ip={0}, time={1}", ip, time), exp);
            }

            return result;
        }

        public virtual JObject SetFactoryDefault(string ip, int port, string pwd)
        {
            throw new NotImplementedException();
        }
        #endregion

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
