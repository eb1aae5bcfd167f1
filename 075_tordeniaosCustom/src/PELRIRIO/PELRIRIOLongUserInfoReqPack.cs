/*
 * Handles a pushed request that adds, updates or deactivates long-term users. SetBody decodes the
 * body with BJNetComm.decString and parses the JSON. For each record it either issues a card
 * through CaCenterUtil and inserts a new UserModel, or updates an existing user looked up by
 * user_no, and records one ExecResultData per record. Response must run after SetBody, because it
 * copies SendMsgId, Code, RequestDataStr and the result list into a PELRIRIOLongUserInfoResPack
 * and sends it. The nested classes give the JSON shape the body is deserialized into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using tordenia.os.Pub.User;
using Newtonsoft.Json;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util.CaCenter;
using System.Threading;
using System.Net.Sockets;

namespace tordenia.os.Custom.PELRIRIO
{
    public class PELRIRIOLongUserInfoReqPack : ServerReqPackageMq
    {
        #region 私有属性字段
        /// <summary>
        /// Full decoded body text, kept for log messages and ToXml.
        /// </summary>
        private string serverReqPackText = string.Empty;
        /// <summary>
        /// request_key of the incoming message, echoed back as ReqMsgId in the reply.
        /// </summary>
        private string sendMsgId = string.Empty;
        private string requestDataStr = string.Empty;//请求报文解密后的json数据
        private DownLongUserInfoReqData serverReqData = null;//请求的json数据对象类
        /// <summary>
        /// One entry per processed record, plus one error entry if SetBody throws; Response hands
        /// this same list to the reply object.
        /// </summary>
        private List<PELRIRIOLongUserInfoResPack.ExecResultData> execResultDataList = new List<PELRIRIOLongUserInfoResPack.ExecResultData>();
        /// <summary>
        /// Overall outcome: "0" once the record loop completes, "1" on a rejected format or an
        /// exception; it stays empty until SetBody runs.
        /// </summary>
        private string code = string.Empty;
        #endregion

        #region 公共属性
        private string ServerReqPackText { get { return serverReqPackText; } set { serverReqPackText = value; } }
        private string SendMsgId { get { return sendMsgId; } set { sendMsgId = value; } }
        public string RequestDataStr { get { return requestDataStr; } set { requestDataStr = value; } }
        private DownLongUserInfoReqData ServerReqData { get { return serverReqData; } set { serverReqData = value; } }
        private List<PELRIRIOLongUserInfoResPack.ExecResultData> ExecResultDataList { get { return execResultDataList; } set { execResultDataList = value; } }
        private string Code { get { return code; } set { code = value; } }
        #endregion
        #region 以下是线程方法

        /// <summary>
        /// Builds the reply from state filled in by SetBody, so calling it first sends an empty
        /// Code, an empty id and no results.
        /// </summary>
        public override void Response(ClientCommunicatorMQ clientCommunicator)
        {
            try
            {
                PELRIRIOLongUserInfoResPack PELRIRIOLongUserInfoResPack = new PELRIRIOLongUserInfoResPack { ReqMsgId = SendMsgId, Code = Code, RequestDataStrRev = RequestDataStr, ExecResultDataList = ExecResultDataList };
                clientCommunicator.Send(PELRIRIOLongUserInfoResPack, PELRIRIOConfig.TopicUpLoad, PELRIRIOConfig.Download_LongUser, 1);
            }
            catch (Exception ex)
            {
                // Send failures are only logged, never rethrown, so the caller sees no error.
                Logger.GetRoot().Error(string.Format("应答下发长期用户信息时程序发生错误:......[{0}]", ex.Message));
            }
        }
        #endregion
        #region 请求数据处理
        /// <summary>
        /// This overload does nothing; only the overload with objectId parses the body.
        /// </summary>
        public override void SetBody(byte[] body) { }
        /// <summary>
        /// Parses the body, applies every record to the user store, and returns request_key through
        /// objectId; all failures are caught here and turned into Code "1" plus an error result.
        /// </summary>
        public override void SetBody(byte[] body, ref string objectId)
        {

            try
            {
                // Decodes the bytes as UTF-8, then passes the text through BJNetComm.decString
                // before any JSON parsing.
                ServerReqPackText = BJNetComm.decString(Encoding.GetEncoding("UTF-8").GetString(body));
                JObject jObject = JsonConvert.DeserializeObject(ServerReqPackText) as JObject;
                // Flattens the request_data token for echoing back: for example, token text "{\r\n
                // \"a\": 1\r\n}" becomes {  "a": 1} with line breaks and backslashes removed but
                // the indentation spaces kept.
                RequestDataStr = (jObject["request_data"]).ToString().Replace("\r", "").Replace("\n", "").Replace("\\", "").Trim();
                // Parses the same text a second time, now into the typed class, to reach the
                // record list.
                ServerReqData = JsonConvert.DeserializeObject<DownLongUserInfoReqData>(ServerReqPackText);
                SendMsgId = ServerReqData.request_key;
                // The caller receives request_key through objectId even when the format check
                // below later fails.
                objectId = SendMsgId;
                // Starts from a fresh list so a reused instance never carries results from an
                // earlier body.
                ExecResultDataList = new List<PELRIRIOLongUserInfoResPack.ExecResultData>();
                //解析数据到服务器
                if (!string.IsNullOrWhiteSpace(ServerReqData.biz_type) && ServerReqData.biz_type.Equals(PELRIRIOConfig.Download_LongUser) && !string.IsNullOrWhiteSpace(ServerReqData.park_id.ToString()) && ServerReqData.request_data.IssuedLongUserInfo.data.Count > 0)
                {
                    // Records are processed only when biz_type equals
                    // PELRIRIOConfig.Download_LongUser and the record list holds at least one
                    // entry; otherwise the else branch below sets Code "1".
                    if (ServerReqData.request_data.IssuedLongUserInfo.data != null && ServerReqData.request_data.IssuedLongUserInfo.data.Count > 0)
                    {
                        // One UserService instance serves every record in the loop.
                        UserService userService = ObjectFactory.GetService<UserService>();
                        bool isSuccess = false;
                        string strSaveUserInfoMsg = string.Empty;
                        foreach (var info in ServerReqData.request_data.IssuedLongUserInfo.data)
                        {
                            // Reset per record so one record's outcome and message never leak into
                            // the next.
                            isSuccess = false;
                            strSaveUserInfoMsg = string.Empty;
                            // The card number is preferred and the plate is the fallback:
                            // card_code "" with plate_no "A123" gives "A123". This local code is
                            // separate from the Code property.
                            string code = string.IsNullOrWhiteSpace(info.card_code) ? info.plate_no : info.card_code;
                            // Convert.ToDateTime turns a null string into DateTime.MinValue; an
                            // unparsable string throws, jumps to the catch, and keeps the results
                            // already added for earlier records.
                            DateTime stt = Convert.ToDateTime(info.start_time);
                            DateTime endTime = Convert.ToDateTime(info.end_time);

                            //添加长期用户
                            if (info.act.Equals("1"))
                            {
                                // Only act "1" issues a card; the user row is inserted only if
                                // that card issue reports Status true.
                                string cperverAddress = CaCenterUtil.ServerAddress;
                                string cpk = Config.Get("center.pk");
                                // The dates are re-formatted to "yyyy-MM-dd HH:mm:ss" whatever
                                // format they arrived in.
                                ResJsonPacket issuedCardRes = CaCenterUtil.IssueCard(cperverAddress, cpk, code, "26", stt.ToString("yyyy-MM-dd HH:mm:ss"), endTime.ToString("yyyy-MM-dd HH:mm:ss"), 0, 0);
                                if (issuedCardRes != null && issuedCardRes.Status)
                                {
                                    // Most fields are fixed values; only the phone, number, name
                                    // and plate come from the record, and both CreateDate and
                                    // Birthday take the current time.
                                    UserModel userModel = new UserModel()
                                    {
                                        Gender = 1,
                                        DeptID = 0,
                                        IdentityNo = "证件号",
                                        IdentityType = "1",
                                        DutyID = 0,
                                        PositionID = 0,
                                        CreateOperID = 1,
                                        Mobile = info.user_tel,
                                        BankID = 0,
                                        Status = 1,
                                        RoomID = 0,
                                        CitizenType = 0,
                                        UserNo = info.user_no,
                                        UpdateOperID = 0,
                                        FstName = info.user_name,
                                        CarDot = info.plate_no,
                                        Census = "户籍",
                                        EmployeeType = "本市人员",
                                        Remark = "接口下发(新增)",
                                        CreateDate = DateTime.Now,
                                        SyncType = 1,
                                        SyncVersion = 9999,
                                        Birthday = DateTime.Now,
                                        SndName = info.user_name
                                    };
                                    if (info.event_time != null)
                                        userModel.OperDate = Convert.ToDateTime(info.event_time);
                                    // isSuccess follows the insert result, so an issued card whose
                                    // insert fails still reports result "2".
                                    bool isSave = userService.InsertUserInfo(userModel);
                                    strSaveUserInfoMsg = info.user_no + (isSave ? "长期用户信息新增成功" : "长期用户信息新增失败");
                                    isSuccess = isSave;
                                    Thread.Sleep(200);
                                }
                                else
                                {
                                    
                                    // A null card-issue reply and a failed one share this path;
                                    // only the message text differs.
                                    string reMsg = string.Format("新增长期用户信息时失败:[{0}]", issuedCardRes == null ? "新增卡请求返回为空" : issuedCardRes.Message);
                                    isSuccess = false;
                                    strSaveUserInfoMsg = reMsg;
                                    Logger.GetRoot().Error(reMsg);
                                }
                            }
                            else
                            {
                                // Every act other than "1" goes here: the user is updated in
                                // place, and act "0" also sets Status to 2.
                                UserModel userInfo = userService.GetUser(info.user_no);
                                // If no user has this user_no, nothing is changed, and the record
                                // reports result "2" with an empty message.
                                if (userInfo != null)
                                {
                                    userInfo.UserNo = info.user_no;
                                    userInfo.UpdateOperID = 0;
                                    userInfo.FstName = info.user_name;
                                    userInfo.CarDot = info.plate_no;
                                    userInfo.Mobile = info.user_tel;
                                    // On update, eventTime feeds OperDate and event_time feeds
                                    // UpdateDate; a blank value leaves the old date in place.
                                    if (!string.IsNullOrWhiteSpace(info.eventTime))
                                        userInfo.OperDate = Convert.ToDateTime(info.eventTime);
                                    if (!string.IsNullOrWhiteSpace(info.event_time))
                                        userInfo.UpdateDate = Convert.ToDateTime(info.event_time);
                                    if (info.act.Equals("0"))
                                        userInfo.Status = 2;
                                    isSuccess = userService.UpdateUserInfo(userInfo);
                                    strSaveUserInfoMsg = isSuccess ? info.user_no + "长期用户信息更新成功" : info.user_no + "长期用户信息更新失败";
                                }
                            }
                            // result is "1" for success and "2" for failure; parkid comes from
                            // PELRIRIOConfig.ParkId, not from the request's park_id.
                            PELRIRIOLongUserInfoResPack.ExecResultData execResultData = new PELRIRIOLongUserInfoResPack.ExecResultData()
                            {
                                msg = strSaveUserInfoMsg,
                                parkid = PELRIRIOConfig.ParkId.ToString(),
                                recordId = info.record_id,
                                result = isSuccess ? "1" : "2",
                                type = "LongUserInfo"
                            };
                            ExecResultDataList.Add(execResultData);
                            // Adds 100 ms per record on top of the 200 ms after each insert, so
                            // three inserted records take about 900 ms of sleep.
                            Thread.Sleep(100);
                        }
                        // Set after the loop whatever the single-record outcomes were; per-record
                        // success is carried only by each entry's result.
                        Code = "0";
                        Logger.GetRoot().Info(string.Format("下发长期用户请求报文,共{0}条数据,解析成功:{1}......!", ServerReqData.request_data.IssuedLongUserInfo.data.Count, ServerReqPackText));
                    }
                }
                else
                {
                    // A rejected format leaves the result list empty.
                    Code = "1";
                    Logger.GetRoot().Error(string.Format("下发长期用户请求报文格式不正确:......[{0}]", ServerReqPackText));
                    return;
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is preferred because it usually holds the
                // underlying cause of a wrapped parse or conversion error.
                ex = ex.InnerException == null ? ex : ex.InnerException;
                string errMsg = ex.Message;
                PELRIRIOLongUserInfoResPack.ExecResultData execResultData = new PELRIRIOLongUserInfoResPack.ExecResultData()
                {
                    msg = string.Format("解析下发长期用户数据时接口返回错误:[{0}]", errMsg),
                    parkid = PELRIRIOConfig.ParkId.ToString(),
                    recordId = string.Empty,
                    result = "2",
                    type = "LongUserInfo"
                };

                Code = "1";
                // Appended after any entries already added, so a failure midway through the loop
                // still reports the earlier records.
                ExecResultDataList.Add(execResultData);
                Logger.GetRoot().Error(string.Format("解析下发长期用户数据时接口返回错误: [{0}]", errMsg));
            }
        }
        #endregion

        /// <summary>
        /// The request side has no outgoing body; the reply class overrides this.
        /// </summary>
        protected override byte[] PackBody() { return null; }

        public override string GetPackageName()
        {
            return "下发长期用户请求报文";
        }

        /// <summary>
        /// Produces labelled plain text lines separated by CRLF; the time shown is the moment of
        /// the call, not request_time.
        /// </summary>
        public override string ToXml()
        {
            string str = string.Empty;

            str += string.Format("{0}: \r\n", GetPackageName());
            str += string.Format("{0} = {1}\r\n", "请求消息Id:", SendMsgId);
            str += string.Format("{0} = {1}\r\n", "请求内容:", ServerReqPackText);
            str += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);

            return str;
        }
        #region 数据体类
        /// <summary>
        /// 下发长期用户数据
        /// </summary>
        class DownLongUserInfoReqData
        {
            /// <summary>
            /// Property names match the JSON keys, so Newtonsoft maps them without attributes.
            /// </summary>
            public string biz_type { get; set; }

            public string group_id { get; set; }

            /// <summary>
            /// Declared Int32, so a non-numeric park_id in the JSON makes deserialization throw,
            /// which ends in the catch of SetBody.
            /// </summary>
            public Int32 park_id { get; set; }

            public string request_time { get; set; }

            public string request_key { get; set; }

            /// <summary>
            /// The records sit at request_data.IssuedLongUserInfo.data.
            /// </summary>
            public RequestData request_data { get; set; }
        }
        /// <summary>
        /// 请求数据明细
        /// </summary>
        public class RequestData
        {
            public IssuedLongUser IssuedLongUserInfo { get; set; }
        }

        public class IssuedLongUser
        {
            public Int32 park_id { get; set; }

            public Int32 count { get; set; }

            /// <summary>
            /// SetBody walks this list; count is read nowhere in this code.
            /// </summary>
            public List<Datas> data { get; set; }
        }

        public class Datas
        {
            /// <summary>
            /// 长期用户记录ID，通常形如：CLDTID20181204
            /// </summary>
            public string record_id { get; set; }

            public string user_name { get; set; }

            /// <summary>
            /// 长期用户的卡号
            /// </summary>
            public string card_code { get; set; }

            /// <summary>
            /// 长期用户对应车牌号
            /// </summary>
            public string plate_no { get; set; }


            /// <summary>
            /// 长期用户的车位编号
            /// </summary>
            public string parking_space_number { get; set; }


            /// <summary>
            /// 卡上计费规则ID
            /// </summary>
            public string charge_rule_id { get; set; }

            /// <summary>
            /// 长期用户的类型：月租车用户、储值车用户与预付费通行卡（临时卡）用户，用二进制和（区分度，标识等更加方便）
            /// </summary>
            public string user_propertiy { get; set; }

            /// <summary>
            /// 长期用户的车辆标识，一般为小写字符串，其中红色：red ; 黄色:yellow ; 绿色:green ; 白色:white; 蓝色:blue; 军警:pla
            /// </summary>
            public string car_label { get; set; }

            /// <summary>
            /// 长期用户的车辆颜色，并且是16进制且大写
            /// </summary>
            public string car_color { get; set; }

            /// <summary>
            /// 长期用户的车辆类型
            /// </summary>
            public string car_style_id { get; set; }

            /// <summary>
            /// 长期用户手机号
            /// </summary>
            public string user_tel { get; set; }

            /// <summary>
            /// 长期用户住址
            /// </summary>
            public string user_address { get; set; }

            /// <summary>
            /// 长期用户的编号，也会成为卡片的业主编码
            /// </summary>
            public string user_no { get; set; }


            /// <summary>
            /// 开始时间
            /// </summary>
            public string start_time { get; set; }

            /// <summary>
            /// 结束时间
            /// </summary>
            public string end_time { get; set; }

            public string balance { get; set; }

            /// <summary>
            /// 长期用户信息变更时间，若为首条下发，通常是会纳入现场本地时间
            /// </summary>
            public string eventTime { get; set; }

            /// <summary>
            /// 0 删除 1添加
            /// </summary>
            public string act { get; set; }

            public string charge_user_type { get; set; }

            /// <summary>
            /// Read as OperDate when inserting and as UpdateDate when updating; an empty but
            /// non-null value on insert still goes to Convert.ToDateTime.
            /// </summary>
            public string event_time { get; set; }

            public string data_source { get; set; }

            public string source_id { get; set; }

            public string user_information { get; set; }

            public string operater_name { get; set; }

            public string is_deactivated { get; set; }

            public string product_id { get; set; }
        }
        #endregion
    }
}
