/*
 * Connects a WZHY face terminal to the IFaceService contract. Inbound pushes are form posts that
 * PageParser turns into a WZHYCallBackData, which the public ParseCardRequest routes by
 * IdentifyType to a face-verify or card builder. Outbound actions all go through one IWZHYService
 * addressed as "ip:port" with the device password, and succeed only when the reply's Result is 0.
 * Person operations return a JObject with "code" and "message", logging exceptions instead of
 * throwing them. EditPerson and DeletePersonList are built on AddPerson and DeletePerson, and
 * several interface members throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using tordenia.os.Util;
using TordeNia.CardSystem.Server.Communicate.WZHY;
using TordeNia.CardSystem.Server.Packages.ZS;
using PageParser = MELTERIA.Unity.Common.PageParser;
using PageContentType = MELTERIA.Unity.Common.PageContentType;

namespace tordenia.os.Pub.SDK.FaceDevice
{
    public class WZHYFaceService : IFaceService
    {

        /// <summary>
        /// One service object is created with this adapter and shared by every device call. The
        /// target device is chosen per call by the "ip:port" string.
        /// </summary>
        private readonly IWZHYService _wzhyService = new WZHYService();
        
        /// <summary>
        /// Always throws; QR code pushes are not parsed for this terminal.
        /// </summary>
        public virtual QrcodeRequest ParseQrcodeRequest(HttpContext context)
        {
            throw new NotImplementedException("未实现解析接收到的二维码的网页请求的方法");
        }

        /// <summary>
        /// 解析
        /// </summary>
        /// <param name="callBackData"></param>
        /// <returns></returns>
        private FaceVerifyRequest ParseFaceVerifyRequest(WZHYCallBackData callBackData)
        {
            // If any step throws, the error is logged and null is returned, so callers must expect
            // null. Time is a numeric timestamp turned into a DateTime by DateUtil.FromLong.
            FaceVerifyRequest request = null;
            try
            {
                request = new FaceVerifyRequest();

                request.SerialNo = callBackData.Devicename;
                request.UserName = callBackData.Name;
                request.PersonUUID = callBackData.EmployeeNumber;
                request.CreateTime = DateUtil.FromLong(callBackData.Time);
                request.IDCard = callBackData.IdNum;

                if (!string.IsNullOrEmpty(callBackData.FaceBase64))
                {
                    // Form decoding turns '+' into a space, which would corrupt Base64, so spaces
                    // are put back, e.g. "ab c=" becomes "ab+c=". CompareImg below gets the same
                    // restored string.
                    request.CapturedImg = callBackData.FaceBase64.Replace(" ", "+");
                }
                if (!string.IsNullOrEmpty(callBackData.FaceBase64))
                {
                    request.CompareImg = callBackData.FaceBase64.Replace(" ", "+");
                }
                // IdentifyType 0 reaches this builder, and ConvertCompareTypeToLocal maps it to 1.
                request.CompareType = ConvertCompareTypeToLocal(callBackData.IdentifyType);

                request.VerifyStatus = callBackData.ResultStatus;//1只有识别成功才开门
                // ResultStatus 1 is the only value that sets FaceContrast; any other status leaves
                // it at its default.
                if (request.VerifyStatus == 1)
                {
                    request.FaceContrast = true;
                }
            }
            catch (Exception ex)
            {
                request = null;
                Logger.GetRoot().Error("无法解析接收到的人脸识别认证结果上报的网页请求信息:", ex);
            }
            return request;
        }
        private CardRequest ParseCardRequest(WZHYCallBackData callBackData, bool cardReverse)
        {
            // IdentifyType 2 is an ID-card read and 3 a card swipe. Any other value returns a
            // CardRequest that holds only defaults, not null. On an exception the error is logged
            // and null is returned.
            CardRequest request = null;
            try
            {
                request = new CardRequest();
                //身份证
                if (callBackData.IdentifyType == 2)
                {
                    request.SerialNo = callBackData.Devicename;
                    request.IDCard = callBackData.IdNum;
                    request.CardType = 3;//二代证
                    request.UserName = callBackData.Name;
                    // ID-card records are stamped with this server's clock, while the card-swipe
                    // branch uses the callback's Time.
                    request.CreateTime = System.DateTime.Now;
                    if (!string.IsNullOrEmpty(callBackData.FaceBase64))
                    {
                        request.HasPic = true;
                        // The photo is kept exactly as received here, with no space-to-plus
                        // repair, unlike the card-swipe branch.
                        request.CapturedImg = callBackData.FaceBase64;
                    }
                }
                //刷卡
                else if (callBackData.IdentifyType == 3)
                {
                    request.CardType = 0;//省公司卡类型与企业云相反
                    request.SerialNo = callBackData.Devicename;
                    // The card number is copied as the device sent it, with no base conversion.
                    request.CardNo = callBackData.IcNum;
                    request.UserName = callBackData.Name;
                    request.PersonUUID = callBackData.EmployeeNumber;
                    request.CreateTime = DateUtil.FromLong(callBackData.Time);
                    if (!string.IsNullOrEmpty(callBackData.FaceBase64))
                    {
                        request.HasPic = true;
                        // Restores '+' that form decoding turned into spaces, as in the
                        // face-verify builder.
                        request.CapturedImg = callBackData.FaceBase64.Replace(" ", "+");
                    }
                }
            }
            catch (Exception ex)
            {
                request = null;
                Logger.GetRoot().Error("无法解析接收到的刷卡/刷证推送的网页请求信息:", ex);
            }
            return request;
        }
        /// <summary>
        /// 解析人员实时识别认证通行记录请求
        /// </summary>
        /// <param name="context">HttpContext</param>
        /// <returns>CardRequest</returns>
        public virtual CardRequest ParseCardRequest(HttpContext context, bool cardReverse)
        {
            // This is the entry point for every pushed recognition record. The form body is parsed
            // and converted to WZHYCallBackData with Json.NET's ToObject, then routed on
            // IdentifyType. On failure, the raw parameters are logged at Info before the error so
            // the payload can be inspected, and null is returned.
            CardRequest request = null;
            PageParser pageParser = null;
            try
            {
                pageParser = new PageParser(context, PageContentType.Form);
                pageParser.Parse();
                WZHYCallBackData callBackData = pageParser.JObjectParameters.ToObject<WZHYCallBackData>();
                //人脸识别记录
                if (callBackData.IdentifyType == 0)
                {
                    // The face-verify builder returns a FaceVerifyRequest, and storing it in a
                    // CardRequest variable compiles only because it derives from CardRequest.
                    request = ParseFaceVerifyRequest(callBackData);
                }
                else if (callBackData.IdentifyType == 2 || callBackData.IdentifyType == 3)
                {
                    // IdentifyType 2 and 3 go to the card builder; any other IdentifyType skips
                    // both branches and returns null.
                    request = ParseCardRequest(callBackData, SDKFactory.FaceCardReverse);
                }

            }
            catch (Exception ex)
            {
                if (pageParser != null && pageParser.JObjectParameters != null)
                {
                    Logger.GetRoot().Info("接收到的识别记录推送的网页请求信息:"
                        + pageParser.JObjectParameters.ToString(Formatting.None));
                }
                Logger.GetRoot().Error("无法解析接收到的识别记录推送的网页请求信息:", ex);
            }
            return request;
        }

        /// <summary>
        /// 解析人脸认证的请求信息
        /// </summary>
        /// <param name="context">HttpContext</param>
        /// <returns>FaceVerifyRequest</returns>
        public virtual FaceVerifyRequest ParseFaceVerifyRequest(HttpContext context, bool cardReverse)
        {
            throw new NotImplementedException("请使用ParseCardRequest方法");
        }

        /// <summary>
        /// 解析人脸设备告警信息的请求信息
        /// </summary>
        /// <param name="context">FaceAlarmRequest</param>
        /// <returns></returns>
        public virtual FaceAlarmRequest ParseFaceAlarmRequest(HttpContext context)
        {
            throw new NotImplementedException("未实现解析接收到的人脸设备告警信息的网页请求的方法");
        }

        /// <summary>
        /// 设备开闸(闸门控制命令)
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid">设备ID</param>
        /// <returns></returns>
        public virtual bool OpenDoor(string ip, int port, string pwd, string devid)
        {
            // Sends a remote-open command and returns true only for Result 0. devid is used only
            // in the failure log, and exceptions are logged and reported as false.
            var result = false;

            try
            {
                var ret = _wzhyService.SetDeviceRemoteOpen(string.Format("{0}:{1}", ip, port), pwd);
                if (ret.Result == 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("设备控制开闸失败：ip={0}, 序列号={1}", ip, devid), ex);
            }

            return result;
        }

        /// <summary>
        /// 添加人脸
        /// </summary>
        /// <param name="allowDownFace">允许设备下载人脸照片，0:允许下载(设备制造人脸特征)，1:不允许</param>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid">设备ID</param>
        /// <param name="name">姓名(最大32个字符，长度超过设备端支持的最大长度会被截断)</param>
        /// <param name="idcard">人员证件号码</param>
        /// <param name="imgdata">图片数据</param>
        /// <param name="uuid">唯一标识(设备端保存的命名规则，可以是人员编号、用户名或其他信息，此字段会被添加到人脸特征文件名之中)</param>
        /// <returns></returns>
        public JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid,
               string name, string idcard, string imgdata, string uuid)
        {
            // Fills in the full AddPerson with defaults: no card, userno 0 (so the uuid becomes
            // the device's EmployeeNumber), gender 0 and no phone. The validity runs from now
            // until ZSPackageUtility.MAX_DATE, and the global SDKFactory.FaceCardReverse is passed
            // through.
            string cardno = "";
            ulong userno = 0;
            short gender = 0;
            int tempvalid = 0;
            DateTime starttime = System.DateTime.Now;
            DateTime expriytime = ZSPackageUtility.MAX_DATE;
            int persontype = 0;
            string telnumber = "";

            return AddPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid
                    , userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// 添加人脸
        /// </summary>
        /// <param name="allowDownFace">允许设备下载人脸照片，0:允许下载(设备制造人脸特征)，1:不允许</param>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid">设备ID</param>
        /// <param name="name">姓名(最大32个字符，长度超过设备端支持的最大长度会被截断)</param>
        /// <param name="idcard">人员证件号码</param>
        /// <param name="imgdata">图片数据</param>
        /// <param name="uuid">唯一标识(设备端保存的命名规则，可以是人员编号、用户名或其他信息，此字段会被添加到人脸特征文件名之中)</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="expriytime">结束时间</param>
        /// <returns></returns>
        public JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid,
            string name, string idcard, string imgdata, string uuid, DateTime starttime, DateTime expriytime)
        {
            // Same defaults as the shortest overload, except that the caller's validity window is
            // sent instead of now to MAX_DATE.
            string cardno = "";
            ulong userno = 0;
            short gender = 0;
            int tempvalid = 0;
            int persontype = 0;
            string telnumber = "";

            return AddPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid
                    , userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// 添加人脸
        /// </summary>
        /// <param name="allowDownFace">允许设备下载人脸照片，0:允许下载(设备制造人脸特征)，1:不允许</param>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid">设备ID</param>
        /// <param name="name">姓名(最大32个字符，长度超过设备端支持的最大长度会被截断)</param>
        /// <param name="cardno">设备卡号(最大32个字符)</param>
        /// <param name="idcard">人员证件号码</param>
        /// <param name="imgdata">图片数据</param>
        /// <param name="uuid">唯一标识(设备端保存的命名规则，可以是人员编号、用户名或其他信息，此字段会被添加到人脸特征文件名之中)</param>
        /// <param name="userno">用户编号(设备端保存的人员编号，如果没有多余的编号字段可以不传，和UUID基本没有区别)</param>
        /// <param name="gender">性别，0：未知，1：男，2：女</param>
        /// <param name="tempvalid">是否临时授权[0:永久 1:限时(通过approvestarttime、approveendtime设置)]</param>
        /// <param name="starttime">临时授权开始时间[参数tempvalid为1时有效]</param>
        /// <param name="expriytime">临时授权结束时间[参数tempvalid为1时有效]</param>
        /// <param name="persontype">人员类型[0:普通人 1:指定人]</param>
        /// <param name="telnumber">联系方式</param>
        /// <returns></returns>
        public virtual JObject AddPerson(int allowDownFace, string ip, int port, string pwd, string devid,
            string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender,
            int tempvalid, DateTime starttime, DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            // Registers one person as a single-entry whitelist upload, with Totalnum and
            // Currentnum both 1. code stays 1 unless the device returns Result 0. A non-zero
            // Result is thrown as an exception, so the catch writes the generic failure message
            // and logs the device's text. Either way the JObject ends with both "code" and
            // "message".
            JObject response = new JObject();
            int code = 1;
            try
            {
                var whilelist = new WZHYDeviceWhiteList
                {
                    Password = pwd,
                    Totalnum = 1,
                    Currentnum = 1,
                };
                whilelist.Data = new WZHYDeviceWhiteListData();
                if (!string.IsNullOrEmpty(cardno))
                {
                    // The card number is read as hexadecimal and sent as decimal text, e.g. "1A2B"
                    // becomes "6699". A string that is not hex throws FormatException, which lands
                    // in the catch and fails the whole add.
                    whilelist.Data.Icno = Convert.ToInt64(cardno, 16).ToString();
                }
                whilelist.Data.Usertype = "white";//white白名单   black黑名单
                // The device keys the person by userno, or by uuid when userno is 0. Deletion
                // later matches on this same EmployeeNumber.
                whilelist.Data.EmployeeNumber = userno == 0 && !string.IsNullOrEmpty(uuid) ? uuid : userno.ToString(); //人员编号
                whilelist.Data.Name = name;
                whilelist.Data.Sex = gender == 1 ? "男" : "女";

                whilelist.Data.Telephone = telnumber;
                // Whitespace-only or null ID numbers are sent as an empty string so the field is
                // never null.
                whilelist.Data.Idno = string.IsNullOrWhiteSpace(idcard) ? "" : idcard;
                whilelist.Data.PassAlgo = string.IsNullOrEmpty(imgdata);
                whilelist.Data.TimeGroupId = 0;
                whilelist.Data.SpecialGroupId = 0;
                whilelist.Data.RegisterBase64 = imgdata;
                // The dates are sent as text in yyyy-MM-dd HH:mm:ss. Through the shortest
                // EditPerson overload, starttime is default(DateTime), which formats as
                // "0001-01-01 00:00:00".
                whilelist.Data.Peoplestartdate = starttime.ToString("yyyy-MM-dd HH:mm:ss");
                whilelist.Data.Peopleenddate = expriytime.ToString("yyyy-MM-dd HH:mm:ss");

                var ret = _wzhyService.AddDeviceWhiteList(string.Format("{0}:{1}", ip, port), whilelist);
                if (ret.Result == 0)
                {
                    response["message"] = "添加人脸成功";
                    code = 0;
                }
                else
                {
                    // A device refusal is turned into an exception so success and failure each set
                    // the message in one place.
                    throw new System.Exception(ret.Message);
                }
            }
            catch (Exception ex)
            {
                response["message"] = "添加人脸失败";
                Logger.GetRoot().Error(string.Format("添加人脸失败: ip={0}, uuid={1}", ip, uuid), ex);
            }
            response["code"] = code;
            return response;
        }

        /// <summary>
        /// 修改人脸
        /// </summary>
        /// <param name="allowDownFace">允许设备下载人脸照片，0:允许下载(设备制造人脸特征)，1:不允许</param>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid">设备ID</param>
        /// <param name="name">姓名(最大32个字符，长度超过设备端支持的最大长度会被截断)</param>
        /// <param name="idcard">人员证件号码</param>
        /// <param name="imgdata">图片数据</param>
        /// <param name="uuid">唯一标识(设备端保存的命名规则，可以是人员编号、用户名或其他信息，此字段会被添加到人脸特征文件名之中)</param>
        /// <returns></returns>
        public JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name,
            string idcard, string imgdata, string uuid)
        {
            // Same defaults as the shortest AddPerson, except that starttime is default(DateTime)
            // instead of now.
            string cardno = "";
            ulong userno = 0;
            short gender = 0;
            int tempvalid = 0;
            System.DateTime starttime = default(System.DateTime);
            System.DateTime expriytime = ZSPackageUtility.MAX_DATE;
            int persontype = 0;
            string telnumber = "";

            return EditPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid
                    , userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// 修改人脸
        /// </summary>
        /// <param name="allowDownFace">允许设备下载人脸照片，0:允许下载(设备制造人脸特征)，1:不允许</param>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid">设备ID</param>
        /// <param name="name">姓名(最大32个字符，长度超过设备端支持的最大长度会被截断)</param>
        /// <param name="idcard">人员证件号码</param>
        /// <param name="imgdata">图片数据</param>
        /// <param name="uuid">唯一标识(设备端保存的命名规则，可以是人员编号、用户名或其他信息，此字段会被添加到人脸特征文件名之中)</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="expriytime">结束时间</param>
        /// <returns></returns>
        public JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid,
            string name, string idcard, string imgdata, string uuid, System.DateTime starttime, System.DateTime expriytime)
        {
            // Passes the caller's validity window with the same defaults as the shortest edit
            // overload.
            string cardno = "";
            ulong userno = 0;
            short gender = 0;
            int tempvalid = 0;
            int persontype = 0;
            string telnumber = "";

            return EditPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid
                    , userno, gender, tempvalid, starttime, expriytime, persontype, telnumber, SDKFactory.FaceCardReverse);
        }

        /// <summary>
        /// 修改人脸
        /// </summary>
        /// <param name="allowDownFace">允许设备下载人脸照片，0:允许下载(设备制造人脸特征)，1:不允许</param>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid">设备ID</param>
        /// <param name="name">姓名(最大32个字符，长度超过设备端支持的最大长度会被截断)</param>
        /// <param name="cardno">设备卡号(最大32个字符)</param>
        /// <param name="idcard">人员证件号码</param>
        /// <param name="imgdata">图片数据</param>
        /// <param name="uuid">唯一标识(设备端保存的命名规则，可以是人员编号、用户名或其他信息，此字段会被添加到人脸特征文件名之中)</param>
        /// <param name="userno">用户编号(设备端保存的人员编号，如果没有多余的编号字段可以不传，和UUID基本没有区别)</param>
        /// <param name="gender">性别，0：未知，1：男，2：女</param>
        /// <param name="tempvalid">是否临时授权[0:永久 1:限时(通过approvestarttime、approveendtime设置)]</param>
        /// <param name="starttime">临时授权开始时间[参数tempvalid为1时有效]</param>
        /// <param name="expriytime">临时授权结束时间[参数tempvalid为1时有效]</param>
        /// <param name="persontype">人员类型[0:普通人 1:指定人]</param>
        /// <param name="telnumber">联系方式</param>
        /// <returns></returns>
        public virtual JObject EditPerson(int allowDownFace, string ip, int port, string pwd, string devid, string name,
            string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender, int tempvalid,
            System.DateTime starttime, System.DateTime expriytime, int persontype, string telnumber, bool cardReverse)
        {
            // An edit is done as either a delete or a re-add, and the inner call's JObject,
            // message included, is returned as is.
            JObject response = new JObject();
            int code = 1;
            try
            {
                if (persontype == 1)
                {
                    // The delete key is userno's decimal text, e.g. userno 1024 deletes
                    // EmployeeNumber "1024".
                    response = DeletePerson(ip, port, pwd, devid, userno.ToString());
                }
                else
                {
                    // The re-add always passes tempvalid 1 and persontype 0, whatever the caller
                    // gave.
                    response = AddPerson(allowDownFace, ip, port, pwd, devid, name, cardno, idcard, imgdata, uuid
                        , userno, gender, 1, starttime, expriytime, 0, telnumber, cardReverse);
                }
            }
            catch (Exception ex)
            {
                response["message"] = "修改人脸失败";
                Logger.GetRoot().Error(string.Format("修改人脸失败: ip={0}, uuid={1}", ip, uuid), ex);
            }
            // The "code" set by the inner call is kept; 1 is used only when none was set.
            if (response["code"] == null)
            {
                response["code"] = code;
            }
            return response;
        }

        /// <summary>
        /// 删除所有人脸
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid"></param>
        /// <returns></returns>
        public virtual bool DeleteAllPersons(string ip, int port, string pwd, string devid)
        {
            // Clears the whole whitelist in one call. A non-zero Result is logged with the
            // device's message and returned as false. Exceptions from the service are not caught
            // here and reach the caller.
            var ret = _wzhyService.DeleteDeviceAllWhiteList(string.Format("{0}:{1}", ip, port), pwd);
            if (ret.Result != 0)
                Logger.GetRoot().Error("删除所有白名单失败！" + ret.Message);

            return ret.Result == 0;
        }

        /// <summary>
        /// 删除人脸
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid"></param>
        /// <param name="uuid">唯一标识(设备端保存的命名规则，既可以是人员编号、用户名或其他自定义的信息，此字段会被添加到人脸特征文件名之中)，用于删除一个人时，通过此字段指定删除的人，若删除多人则此字段可不传（指定位数的全0字符串），详见删除多个人员说明</param>
        /// <returns></returns>
        public virtual JObject DeletePerson(string ip, int port, string pwd, string devid, string uuid)
        {
            // code starts at -1 and becomes 0 only for Result 0. A device refusal returns the
            // device's own message and an exception returns a generic one; both keep -1.
            JObject response = new JObject();
            int code = -1;
            try
            {
                var blackList = new WZHYDelete();
                blackList.Password = pwd;
                blackList.Data = new WZHYDeleteDeviceWhiteList();

                // The entry to remove is picked by EmployeeNumber within the white list, matching
                // the key AddPerson wrote.
                var data = new WZHYDeleteDeviceWhiteList();
                data.EmployeeNumber = uuid;
                data.Usertype = "white";
                blackList.Data = data;
                var ret = _wzhyService.DeleteDeviceWhiteList(string.Format("{0}:{1}", ip, port), pwd, blackList);
                if (ret.Result == 0)
                {
                    response["message"] = "删除人脸成功";
                    code = 0;
                }
                else
                {
                    response["message"] = ret.Message;
                }
            }
            catch (Exception ex)
            {
                response["message"] = "删除人脸失败";
                Logger.GetRoot().Error(string.Format("删除人脸失败: ip={0}, uuid={1}", ip, uuid), ex);
            }
            response["code"] = code;
            return response;
        }

        /// <summary>
        /// 删除多个人员
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid"></param>
        /// <param name="totalNum">人员总数量</param>
        /// <param name="uuidList">用户唯一标识列表，用于删除多个人员</param>
        /// <returns></returns>
        public virtual JObject DeletePersonList(string ip, int port, string pwd, string devid, int totalNum, List<string> uuidList)
        {
            // Deletes one uuid at a time, so each entry is a separate device request. "detail"
            // holds one {key, res} object per uuid, in input order. "code" is 0 only if every call
            // succeeded: three uuids with the second failing give code 1 and three detail entries.
            // An empty list gives code 0 and an empty array, and a null list throws.
            JObject response = new JObject();
            JArray uuidResponseArray = new JArray();
            int code = 0;
            foreach (var uuid in uuidList)
            {
                JObject uuidResponse = DeletePerson(ip, port, pwd, devid, uuid);
                JObject uuidResult = new JObject();
                uuidResult["key"] = uuid;
                uuidResult["res"] = uuidResponse;
                uuidResponseArray.Add(uuidResult);

                // DeletePerson always sets "code", so the indexer is never null here. Its failure
                // value -1 is caught by comparing against the text "0".
                if (uuidResponse["code"].ToString() != "0")
                {
                    code = 1;//只要有1个失败
                }
            }
            response["code"] = code;
            response["detail"] = uuidResponseArray;

            return response;
        }

        /// <summary>
        /// 抓拍
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public virtual FaceSnapResponse Snap(FaceSnapRequest request)
        {
            // The response starts at code 1, and only a non-null reply with Result 0 and Data
            // switches it to 0 with FacePic. Anything else throws inside the try, so the catch
            // sets the failure message and logs the DeviceID.
            FaceSnapResponse response = new FaceSnapResponse(1);
            try
            {
                var ret = _wzhyService.GetDeviceSnapFace(string.Format("{0}:{1}", request.IP, request.Port), request.Password);
                if (ret != null && ret.Result == 0 && ret.Data!=null)
                {
                    // ret.Data is converted to WZHYDeviceSnapPicture by WZHYUtil, and its Base64
                    // text becomes FacePic unchanged.
                    var photo = WZHYUtil.ConvertObject<WZHYDeviceSnapPicture>(ret.Data);
                    response.Code = 0;
                    response.FacePic = photo.SnapPicBase64;
                }
                else
                {
                    // The device's message is appended only when it has text, so a null reply
                    // gives just the fixed prefix.
                    string msg = ret != null && !string.IsNullOrWhiteSpace(ret.Message) ? ret.Message : "";
                    throw new Exception("获取相机当前人脸照片失败" + msg);
                }
            }
            catch (Exception ex)
            {
                response.Message = "抓拍人脸图片失败";
                Logger.GetRoot().Error(string.Format("抓拍人脸图片失败: 设备序列号={0}", request.DeviceID), ex);
            }
            return response;
        }

        /// <summary>
        /// 验证人脸图片
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="facePhoto"></param>
        /// <returns></returns>
        public virtual bool ValidateFacePhoto(string ip, int port, string pwd, string facePhoto)
        {
            // Performs no check and returns false for every input.
            bool result = false;
            return result;
        }

        /// <summary>
        /// 将第三方的比对类型转换为省公司系统的比对类型
        /// 比对类型。1-本地app直接比对，2-本地app 服务器比对，3-识别终端比对， 省级用来区分保存数据结构
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static short ConvertCompareTypeToLocal(int code)
        {
            // Converts the callback's IdentifyType to the local compare type: 0 gives 1, 2 gives 3
            // and 3 gives 2. Any other code keeps the starting value, so e.g. 5 returns 1.
            short result = 1;
            switch (code)
            {
                case 0:
                    result = 1;
                    break;

                case 2:
                    result = 3;
                    break;

                case 3:
                    result = 2;
                    break;

                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Always throws; image download is not available through this adapter.
        /// </summary>
        public virtual string DownloadImg(FaceImgDownloadRequest request)
        {
            throw new NotImplementedException("未实现下载人脸图片的方法");
        }

        /// <summary>
        /// 测试设备连接
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public virtual JObject TestConn(string ip, int port, string pwd)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 设置设备时间
        /// </summary>
        /// <param name="ip">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="pwd">密码</param>
        /// <param name="devid">设备ID</param>
        /// <param name="time">时间</param>
        /// <returns></returns>
        public virtual bool SetTime(string ip, int port, string pwd, string devid, System.DateTime time)
        {
            throw new NotImplementedException("未实现校时的方法");
        }

        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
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
