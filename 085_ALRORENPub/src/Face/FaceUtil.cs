/*
 * Helpers that move person and face data between this system and face-recognition gates.
 * DownloadUser pulls people from NorvoliaService one batch at a time, registers each through
 * IFaceService and advances the controller's UserSyncID cursor. The HQ methods build JSON
 * commands, post them with a Basic Authorization header from GetAuthorization to the device's
 * action path named after the operator, and return the parsed reply. GetGateInfos rebuilds a gate
 * dictionary from the stored video controllers, and SaveCapturedPicture writes a base64 comparison
 * image under the configured photo root. Configuration values are read each time they are needed
 * rather than kept between calls.
 */
using ALROREN.Center.Comm;
using TordeNia.Common;
using tordenia.os.Custom.Norvolia;
using tordenia.os.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ALROREN.Pub.Face
{
    /// <summary>
    /// 人脸识别帮助类
    /// </summary>
    public class FaceUtil
    {
        public static object RegisterFaceLock = new object();

        /// <summary>
        /// This is read from configuration on every access and is never cached. A missing or empty
        /// setting gives 1, a numeric string such as "3" gives 3, and a non-numeric or out-of-range
        /// value is swallowed by the empty catch, which also leaves 1.
        /// </summary>
        public static int SnapFaceOverall
        {
            get
            {
                int result = 1;
                string value = tordenia.os.Util.Config.Get("SnapFaceOverall");
                if (!string.IsNullOrEmpty(value))
                {
                    try
                    {
                        result = int.Parse(value);
                    }
                    catch
                    {
                    }
                }
                return result;
            }
        }



        /// <summary>
        /// 下载人脸识别闸机人员信息
        /// </summary>
        /// <param name="videoCtrl"></param>
        /// <returns></returns>
        public static void DownloadUser(VideoCtrlModel videoCtrl)
        {
            // A fresh factory is created on each call, and the face service it returns is used
            // both to register people and to persist the new cursor.
            PubFactory PF = new PubFactory();

            IFaceService iFaceService = PF.GetService<IFaceService>();
            // videoCtrl.UserSyncID is sent as the sync cursor, and the other two arguments are
            // passed through unchanged; the loop below advances the cursor, so each recursive call
            // asks again from a higher value.
            ResResult result = ObjectFactory.GetService<NorvoliaService>().DownloadUser(videoCtrl.ControllerNo,
                videoCtrl.UserSyncID, 10, 1);

            if (result.Success)
            {
                // Data that is not a JArray, or an empty array, ends the recursion quietly:
                // nothing is registered and the cursor stays as it is.
                var data = result.Data as JArray;
                if (data != null && data.Count > 0)
                {
                    // maxId starts at the current cursor and only grows. For example, cursor 40
                    // with batch ids 41, 45, 43 ends at 45; an item without an id counts as 0 and
                    // never lowers it.
                    var maxId = videoCtrl.UserSyncID;
                    try
                    {
                        foreach (var u in data)
                        {
                            var UserNo = u["identity"].ToString();
                            var UserName = u["name"].ToString();
                            // valid_start and valid_end arrive as strings and are converted by
                            // DateUtil.FromLong. If any of the read keys is missing, ToString on
                            // null throws, which the catch below logs and which stops the rest of
                            // the batch.
                            var StartDate = ALROREN.Center.Comm.DateUtil.FromLong(u["valid_start"].ToString());
                            var EndDate = ALROREN.Center.Comm.DateUtil.FromLong(u["valid_end"].ToString());
                            var photo = u["person_img"].ToString();
                            var id = 0;
                            if (u["id"] != null)
                            {
                                id = int.Parse(u["id"].ToString());
                            }

                            if (id > maxId)
                            {
                                maxId = id;
                            }

                            ALROREN.Center.Comm.Logger.GetRoot().Info(string.Format("maxId[id={1}]：maxid={0}", maxId,id));

                            // Each person is handed to RegiesterFace as soon as it is parsed. If a
                            // later item throws, the earlier ones have already been sent while the
                            // cursor update below is skipped, so the next call starts from the old
                            // cursor and sends them again.
                            iFaceService.RegiesterFace(videoCtrl.ControllerNo,
                                                        UserName,
                                                        UserNo,
                                                        photo,
                                                        StartDate,
                                                        EndDate);
                        }

                        // The cursor is saved on the model and through the service only after the
                        // whole batch succeeds. The method then calls itself for the next batch,
                        // and the recursion stops when a batch comes back empty or a call fails.
                        videoCtrl.UserSyncID = maxId;
                        iFaceService.UpdateUserSyncID(videoCtrl.ControllerNo, videoCtrl.UserSyncID);
                        ALROREN.Center.Comm.Logger.GetRoot().Info(string.Format("maxId：{0}", videoCtrl.UserSyncID));
                        DownloadUser(videoCtrl);
                    }
                    catch (Exception e)
                    {
                        ALROREN.Center.Comm.Logger.GetRoot().Error(string.Format("注册人员信息时出现错误[id={0}]：", videoCtrl.UserSyncID),e);
                    }
                }
            }
            else
            {
                // Error code 3001 triggers a token refresh for this controller, a 500 ms pause,
                // and a recursive retry only if a non-empty token came back. Any other error is
                // only logged.
                if (result.ErrCode == 3001)
                {
                    ALROREN.Center.Comm.Logger.GetRoot().Error(string.Format("token失效，准备重新获取token[ControllerNo={0}]：", videoCtrl.ControllerNo));
                    NorvoliaAccessToken norvoliaAccessToken = NorvoliaAccessTokenManager.GetManager().UpdateAccessToken(videoCtrl.ControllerNo);
                    System.Threading.Thread.Sleep(500);
                    if (norvoliaAccessToken != null && !string.IsNullOrEmpty(norvoliaAccessToken.Token))
                        DownloadUser(videoCtrl);
                }
                else
                {
                    ALROREN.Center.Comm.Logger.GetRoot().Error(string.Format("下载人员信息失败[ControllerNo={0}]：{1}", videoCtrl.ControllerNo, result.ErrMsg));
                }
            }
        }

        /// <summary>
        /// 发送添加人员信息命令
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="userno"></param>
        /// <param name="cardno"></param>
        /// <param name="imgdata"></param>
        /// <param name="userno"></param>
        /// <param name="gender"></param>
        /// <returns></returns>
        public static JObject HQAddPerson(int allowDownFace, string ip, int port, string pwd,int devid ,string name, string cardno, string idcard ,string imgdata ,string uuid, ulong userno, short gender, int tempvalid, string starttime, string expriytime, int persontype, string telnumber)
        {
            ////2.11添加人员信息
            string OP = "AddPerson";
            // The operator name appears twice: as the last segment of the device URL and as the
            // operator field in the request body.
            string url = string.Format("http://{0}:{1}/action/{2}",
                ip, port, OP);
            JObject reqjobj = new JObject();
            JObject resjobj = new JObject();

            JObject infojobj = new JObject();


            string imgbase64data = imgdata ;//图片数据(去掉前面的data:image/jpeg;base64,)
            infojobj["DeviceID"] = devid;
            infojobj["IdType"] = 2;             //0是卡号，1是人员编号，2是PersonUUID，3是身份证
            infojobj["PersonUUID"] = uuid;//大华黑白名单系统存储的人员的ID
            infojobj["PersonType"] = persontype;
            infojobj["Name"] = name;
            //性别。电脑端（设备端继电器控制助手）：仅能识别性别为1和0,1为男0为女
            //门禁设备、人脸结果中：0-男，1-女，2-未知
            if (gender == 1)
            {
                // Caller gender 1 becomes device 0, 2 becomes 1, and any other value such as 0 or
                // 3 becomes 2, using the device codes listed in the comment above.
                infojobj["Gender"] = 0;
            }
            else if (gender == 2)
            {
                infojobj["Gender"] = 1;
            }
            else
            {
                infojobj["Gender"] = 2;
            }
            infojobj["Nation"] = 0;             //0	汉族  1	蒙古族 2	回族  3	藏族 4	维吾尔族
            infojobj["CardType"] = 0;           //0	中国身份证  1	港澳通行证 2	台湾通行证  3	护照 4	外国人永久居住证
            infojobj["IdCard"] = idcard;
            infojobj["Birthday"] = "";          //出生日期  格式	1970-01-01
            infojobj["Telnum"] = telnumber;//电话号码  长度	小于6位时候电话将拨不通
            infojobj["Native"] = "";//籍贯  长度	0-15个字符
            infojobj["Address"] = "";           //地址     长度	0-63个字符
            infojobj["Notes"] = ""; // 备注	0-63个字符
            infojobj["MjCardFrom"] = allowDownFace;           //下发黑白名单
            // An empty string gives 0; otherwise cardno is parsed as hexadecimal, so "1F" gives 31
            // and up to 16 hex digits fit a ulong. A non-hex string throws FormatException out of
            // this method before any request is sent.
            infojobj["MjCardNo"] = cardno == "" ? 0 : Convert.ToUInt64(cardno, 16); //"a097eb07"; 类型	蓝牙钥匙串号
            if (!string.IsNullOrEmpty(cardno) && cardno.Length == 16)
            {
                // Only a 16-character card number also fills RFIDCard, using its last eight
                // characters; for example, "0000000012AB34CD" gives "12AB34CD".
                infojobj["RFIDCard"] = cardno.Substring(8, 8);//卡号
            }
            infojobj["Tempvalid"] = tempvalid;  //启动卡有效期	0：有效，当前时间不在ValidBegin到ValidEnd内则无效；1：第一次验证有效
            infojobj["ValidBegin"] = starttime;//有效期开始	格式：2019-02-20 00:00:00
            infojobj["ValidEnd"] = expriytime; //有效期结束      格式：2019-02-20 00:00:00             

            // The body wraps info together with the operator and picinfo. picinfo always gets the
            // JPEG data-URI prefix added here, so imgdata must be bare base64, otherwise the
            // prefix appears twice.
            reqjobj["operator"] = OP;
            reqjobj["info"] = infojobj;
            reqjobj["picinfo"] = "data:image/jpeg;base64," + imgbase64data;
            string jsonStr = JsonConvert.SerializeObject(reqjobj);

            WebHeaderCollection headers = new WebHeaderCollection();
            // The device user is always admin; GetAuthorization yields a Basic header, or the
            // literal None when pwd is empty.
            headers.Add("Authorization", FaceUtil.GetAuthorization("admin", pwd));
            ALROREN.Center.Comm.Logger.GetRoot().Info(string.Format("准备添加人脸名单：{0}",url));
            // The JSON body is posted with a form-urlencoded content type and a 10-second timeout,
            // and the reply is read back as a string.
            System.Net.HttpWebResponse resp = tordenia.os.Util.HttpHelper.CreatePostHttpResponse(url, jsonStr, 10 * 1000, "application/x-www-form-urlencoded", null, null, headers, null);
            string restr = ALROREN.Center.Comm.HttpHelper.GetResponseString(resp);
            ALROREN.Center.Comm.Logger.GetRoot().Info("编辑添加名单应答：" + restr);
            // An empty reply returns the empty JObject created above rather than null; a non-empty
            // reply that is not JSON makes JObject.Parse throw to the caller.
            if (restr != "")
            {
                resjobj = JObject.Parse(restr);
            }
            return resjobj;
        }

        /// <summary>
        /// 发送编辑人员信息命令
        /// </summary>
        ///<param name="allowDownFace">0：不允许0 ，1：允许卡号,2：允许人脸，3：允许卡号和人脸</param>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="userno"></param>
        /// <param name="cardno"></param>
        /// <param name="imgdata"></param>
        /// <param name="userno"></param>
        /// <param name="gender"></param>
        /// <returns></returns>
        public static JObject HQEditPerson(int allowDownFace,string ip, int port, string pwd, int devid, string name, string cardno, string idcard, string imgdata, string uuid, ulong userno, short gender ,int tempvalid ,string starttime ,string expriytime ,int persontype ,string telnumber)
        {
            ////2.12编辑人员信息
            string OP = "EditPerson";
            // This builds the same request as HQAddPerson but with operator EditPerson, so the
            // gender mapping, hex card parsing, RFIDCard rule, auth header and empty-reply
            // handling described there apply unchanged.
            string url = string.Format("http://{0}:{1}/action/{2}",
                ip, port, OP);
            JObject reqjobj = new JObject();
            JObject resjobj = new JObject();

            JObject infojobj = new JObject();
            string imgbase64data = imgdata ;//图片数据(去掉前面的data:image/jpeg;base64,)

            infojobj["DeviceID"] = devid;
            infojobj["IdType"] = 2;
            infojobj["PersonUUID"] = uuid;//大华黑白名单系统存储的人员的ID
            infojobj["PersonType"] = persontype;
            infojobj["Name"] = name;
            //性别。电脑端（设备端继电器控制助手）：仅能识别性别为1和0,1为男0为女
            //门禁设备、人脸结果中：0-男，1-女，2-未知
            if (gender == 1)
            {
                infojobj["Gender"] = 0;
            }
            else if (gender == 2)
            {
                infojobj["Gender"] = 1;
            }
            else
            {
                infojobj["Gender"] = 2;
            }
            infojobj["Nation"] = 0;             //0	汉族  1	蒙古族 2	回族  3	藏族 4	维吾尔族
            infojobj["CardType"] = 0;           //0	中国身份证  1	港澳通行证 2	台湾通行证  3	护照 4	外国人永久居住证
            infojobj["IdCard"] = idcard;
            infojobj["Birthday"] = "";          //出生日期  格式	1970-01-01
            infojobj["Telnum"] = telnumber;//电话号码  长度	小于6位时候电话将拨不通
            infojobj["Native"] = "";//籍贯  长度	0-15个字符
            infojobj["Address"] = "";           //地址     长度	0-63个字符
            infojobj["Notes"] = ""; // 备注	0-63个字符
            infojobj["MjCardFrom"] = allowDownFace;           //下发黑白名单
            infojobj["MjCardNo"] = cardno == "" ? 0 : Convert.ToUInt64(cardno, 16); //"a097eb07"; 类型	蓝牙钥匙串号
            if (!string.IsNullOrEmpty(cardno) && cardno.Length == 16)
            {
                infojobj["RFIDCard"] = cardno.Substring(8, 8);//卡号
            }
            infojobj["Tempvalid"] = tempvalid;  //启动卡有效期	0：有效，当前时间不在ValidBegin到ValidEnd内则无效；1：第一次验证有效
            infojobj["ValidBegin"] = starttime; //有效期开始	格式：2019-02-20 00:00:00
            infojobj["ValidEnd"] = expriytime; //有效期结束      格式：2019-02-20 00:00:00
            // Unlike the add command, the edit always sends ChannelAuthority0 to ChannelAuthority3
            // as the string "1", whatever the caller's arguments are.
            infojobj["ChannelAuthority0"] = "1";//闸机是否有权限
            infojobj["ChannelAuthority1"] = "1";
            infojobj["ChannelAuthority2"] = "1";
            infojobj["ChannelAuthority3"] = "1";

            reqjobj["operator"] = OP;
            reqjobj["info"] = infojobj;
            reqjobj["picinfo"] = "data:image/jpeg;base64," + imgbase64data;
            string jsonStr = JsonConvert.SerializeObject(reqjobj);


            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Authorization", FaceUtil.GetAuthorization("admin", pwd));
            ALROREN.Center.Comm.Logger.GetRoot().Info(string.Format("准备编辑人脸名单：{0}", url));
            System.Net.HttpWebResponse resp = tordenia.os.Util.HttpHelper.CreatePostHttpResponse(url, jsonStr, 10 * 1000, "application/x-www-form-urlencoded", null, null, headers, null);
            string restr = ALROREN.Center.Comm.HttpHelper.GetResponseString(resp);
            ALROREN.Center.Comm.Logger.GetRoot().Info("编辑人脸名单应答：" + restr);
            if (restr != "")
            {
                resjobj = JObject.Parse(restr);
            }
            return resjobj;
        }





        /// <summary>
        /// 发送删除人员信息命令
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        /// <param name="pwd"></param>
        /// <param name="userno"></param>
        /// <returns></returns>
        public static JObject HQDeletePerson(string ip, int port, string pwd, int devid,  string uuid)
        {
            //2.17删除人员信息
            string OP = "DeletePerson";
            string url = string.Format("http://{0}:{1}/action/{2}",
                ip, port, OP);
            JObject reqjobj = new JObject();
            JObject resjobj = new JObject();

            // PersonUUID is sent as a one-element array built by serializing this list and parsing
            // it back; uuid "p1" becomes ["p1"], and TotalNum 1 matches that count.
            List<string> uuidlist = new List<string>();//人员uuid也可以是pcode,根据下面的IdType判断
            uuidlist.Add(uuid);

            JObject infojobj = new JObject();

            string are1 = JsonConvert.SerializeObject(uuidlist);
            JArray are = JsonConvert.DeserializeObject<JArray>(are1);


            infojobj["DeviceID"] = devid;
            infojobj["TotalNum"] = 1;
            infojobj["IdType"] = 2;
            infojobj["PersonUUID"] = are;

            // No picinfo is sent here; the auth header, timeout and empty-reply handling are the
            // same as in HQAddPerson.
            reqjobj["operator"] = OP;
            reqjobj["info"] = infojobj;
            string jsonStr = JsonConvert.SerializeObject(reqjobj);

            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Authorization", FaceUtil.GetAuthorization("admin", pwd));
            ALROREN.Center.Comm.Logger.GetRoot().Info(string.Format("准备删除人脸名单：{0}", url));
            System.Net.HttpWebResponse resp = tordenia.os.Util.HttpHelper.CreatePostHttpResponse(url, jsonStr, 10 * 1000, "application/x-www-form-urlencoded", null, null, headers, null);
            string restr = ALROREN.Center.Comm.HttpHelper.GetResponseString(resp);
            ALROREN.Center.Comm.Logger.GetRoot().Info("删除人脸名单应答：" + restr);
            if (restr != "")
            {
                resjobj = JObject.Parse(restr);
            }
            return resjobj;
        }

        /// <summary>
        /// 向设备询问图片是否有人脸
        /// </summary>
        /// <param name="videoCtrl"></param>
        /// <param name="facePhoto"></param>
        /// <returns></returns>
        public static bool ValidateFacePhotoWithHQ(VideoCtrlModel videoCtrl, string facePhoto)
        {
            JObject reqjobj = new JObject();
            reqjobj["operator"] = "DetectFaceFromPic";
            // facePhoto goes into picinfo unchanged, whereas HQAddPerson adds the data-URI prefix
            // itself.
            reqjobj["picinfo"] = facePhoto;
            reqjobj["info"] = new JObject();
            string url = string.Format("http://{0}:{1}/action/DetectFaceFromPic", videoCtrl.Address, videoCtrl.PortNo);
            // Formatting.None serializes the body on a single line; the address, port and password
            // all come from the controller model.
            string param = reqjobj.ToString(Formatting.None);
            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Authorization", FaceUtil.GetAuthorization("admin", videoCtrl.Password));
            ALROREN.Center.Comm.Logger.GetRoot().Info(string.Format("准备检测人脸图片：{0}", url));
            HttpWebResponse resp = tordenia.os.Util.HttpHelper.CreatePostHttpResponse(url, param, 10 * 1000, "application/x-www-form-urlencoded", null, null, headers, null);
            string restr = ALROREN.Center.Comm.HttpHelper.GetResponseString(resp);
            ALROREN.Center.Comm.Logger.GetRoot().Info("检测人脸图片应答：" + restr);
            // Here an empty or non-JSON reply makes JObject.Parse throw, and a reply without info
            // or DetectFace fails on the lookup, so such errors reach the caller instead of
            // producing false.
            JObject resjobj = JObject.Parse(restr);
            // Only the string "1" counts as a detected face; "0" or any other value returns false.
            bool isOK = resjobj["info"]["DetectFace"].ToString() == "1";
            return isOK;
        }

        /// <summary>
        /// 获取所有闸机数据
        /// </summary>
        /// <returns></returns>
        public static void GetGateInfos(Dictionary<string, NorvoliaGateInfo> gateInfos)
        {
            // The caller's dictionary is emptied first and refilled in place, so its old entries
            // are gone even if loading fails below.
            gateInfos.Clear();
            try
            {
                PubFactory PF = new PubFactory();

                IFaceService iFaceService = PF.GetService<IFaceService>();
                List<VideoCtrlModel> videoCtrlModels = iFaceService.GetVideoCtrls();
                if (videoCtrlModels != null && videoCtrlModels.Count > 0)
                {
                    foreach (VideoCtrlModel videoCtrl in videoCtrlModels)
                    {
                        // Controllers without OtherKey or Mac are skipped with a warning, so they
                        // never appear in the result.
                        if (string.IsNullOrEmpty(videoCtrl.OtherKey) || string.IsNullOrEmpty(videoCtrl.Mac))
                        {
                            tordenia.os.Util.Logger.GetRoot().Warn(string.Format("缺少第三方密钥或Mac地址的闸机：{0}", videoCtrl.ControllerNo));
                            continue;
                        }

                        NorvoliaGateInfo gateInfo = new NorvoliaGateInfo();
                        gateInfo.AppKey = videoCtrl.OtherKey;
                        gateInfo.BidNo = videoCtrl.ControllerNo;
                        gateInfo.DeviceType = "ZJ";
                        // Supplier is read from configuration for every gate, so all entries share
                        // one value, and DeviceType is the fixed string "ZJ".
                        gateInfo.Supplier = tordenia.os.Util.Config.Get("norvolia.gate.supplier");
                        gateInfo.Mac = videoCtrl.Mac;
                        // Entries are keyed by ControllerNo. A duplicate number makes Add throw;
                        // the catch logs it, and controllers after it are not added.
                        gateInfos.Add(gateInfo.BidNo,  gateInfo);
                    }
                }
            }
            catch(Exception e)
            {
                tordenia.os.Util.Logger.GetRoot().Error("获取所有闸机时出现错误：",e);
            }
        }

        /// <summary>
        /// Builds a Basic header from username:password encoded as ASCII and then base64; admin and
        /// abc give "Basic YWRtaW46YWJj". A null or empty password returns the literal "None"
        /// instead. ASCIIEncoding turns non-ASCII characters into '?' before encoding.
        /// </summary>
        public static string GetAuthorization(string username, string password)
        {
            if (string.IsNullOrEmpty(password))
                return "None";

            string auth = string.Format("{0}:{1}", username, password);
            return "Basic " + Convert.ToBase64String(new ASCIIEncoding().GetBytes(auth));
        }



        /// <summary>
        /// 保存比对记录图片到本地
        /// </summary>
        /// <param name="controllerNo">抓拍图片的控制器</param>
        /// <param name="userName">比对图片的主体用户</param>
        /// <param name="imgBase64"></param>
        /// <param name="compareDateTime">比对时间，如果图片有的话可以传空，将会传入 TempCmpImg 目录</param>
        /// <param name="picName">保存图片的名称，防止 uuid重复等问题</param>
        /// <returns>图片保持后的路径</returns>
        public static string SaveCapturedPicture(string controllerNo,string userName , string imgBase64, DateTime? compareDateTime , string picName)
        {
            // Invalid base64 throws FormatException to the caller; valid but empty data returns
            // null before any path is checked or created.
            byte[] bytes = Convert.FromBase64String(imgBase64);
            if (bytes.Length == 0)
            {
                return null;
            }

            //获取文件存储根目录
            string saveRootPath = ALROREN.Center.Comm.ReadDbSet.FaceCtrlPhotoPath;

            // Without a configured FaceCtrlPhotoPath, nothing is written and null is returned
            // after an info log.
            if (string.IsNullOrEmpty(saveRootPath))
            {
                ALROREN.Center.Comm.Logger.GetRoot().Info("保存比对记录图片 未设置保存路径 ; ");
                return null;
            }

            string saveData;
            string fileName = userName + "_";
            // With a compare time, the file goes under a yyyyMMdd folder and its name carries the
            // time to the second. Without one, it goes under TempCmpImg with a random number from
            // 10000 to 16777214 in place of the time.
            if (compareDateTime.HasValue)
            {
                DateTime compareTime = (DateTime)compareDateTime;
                saveData = Path.Combine(saveRootPath, compareTime.ToString("yyyyMMdd"));
                fileName += compareTime.ToString("yyyyMMddHHmmss");
            }
            else
            {
                saveData = Path.Combine(saveRootPath, "TempCmpImg");
                // Seeding from a new Guid's hash keeps Random instances created close together
                // from producing the same number.
                Random r = new Random(Guid.NewGuid().GetHashCode());
                fileName += r.Next(10000, 16777215).ToString();
                ALROREN.Center.Comm.Logger.GetRoot().Warn("保存比对记录图片时ioRecord.CompareDateTime为空  filename = "+ fileName);
            }


            // picName is appended with no separator, so any extension has to come from picName.
            // The final layout is root, then the date folder or TempCmpImg, then controllerNo,
            // then userName_ followed by the time or random number and picName.
            fileName += picName;

            string saveDataPath = Path.Combine(saveData, controllerNo);

            // The date or TempCmpImg folder and the controller folder beneath it are created when
            // missing.
            if (!Directory.Exists(saveDataPath))
            {
                if (!Directory.Exists(saveData))
                {
                    Directory.CreateDirectory(saveData);
                }
                Directory.CreateDirectory(saveDataPath);
            }

            string savePath = Path.Combine(saveDataPath, fileName);
            // FileMode.Create overwrites an existing file of the same name, for example two
            // captures of one user in the same second with the same picName.
            FileStream file = new FileStream(savePath, FileMode.Create);
            file.Write(bytes, 0, bytes.Length);
            file.Close();
            file.Dispose();

            // Returns the full path of the file just written.
            return savePath;
        }
    }


}
