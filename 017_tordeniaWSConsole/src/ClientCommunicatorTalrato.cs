/*
 * Keeps a local gate and parking system in step with a remote HTTP service by running nine
 * background threads once the communicator starts. GetToken and RefreshToken write the access
 * token into _authToken. The other network threads send it as the x-access-token header and sleep
 * in 5-second steps while it is empty. Two pull threads turn the remote users into operators and
 * the OA approvals into stored car and person records. Two local threads turn those records into
 * users and cards. Three upload threads post unuploaded gate and parking records and mark them
 * uploaded only when the reply has code 200.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.Talrato;
using tordenia.os.Gate.Card;
using tordenia.os.Park.BlackList;
using tordenia.os.Park.Card;
using tordenia.os.Pub.Operator;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading;

namespace tordenia.WSConsole
{
    /// <summary>
    /// StartProcess adds the worker threads here on top of the base behaviour. Every loop in this
    /// class checks the inherited Status and leaves once it reads Stopped.
    /// </summary>
    public class ClientCommunicatorTalrato : ClientCommunicatorDefault
    {
        /// <summary>
        /// Access token shared by all threads. GetToken and RefreshToken write it, and the other
        /// network methods read it. Null or empty means no valid token yet, so the other network
        /// loops pause until it is set again.
        /// </summary>
        private string _authToken;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ip">主机地址</param>
        /// <param name="port">服务端口</param>
        public ClientCommunicatorTalrato(string ip, int port) : base(ip, port)
        {
        }

        /// <summary>
        /// 开始处理
        /// </summary>
        protected override void StartProcess()
        {
            // Runs the base start-up first and then starts the threads. They are background
            // threads, so they do not keep the process alive on exit.
            base.StartProcess();
            // GetToken and RefreshToken run at the same time, but RefreshToken sleeps for its
            // whole interval before its first request, so the first token always comes from
            // GetToken.
            new Thread(GetToken) { IsBackground = true }.Start();
            new Thread(RefreshToken) { IsBackground = true }.Start();
            new Thread(GetAllUsers) { IsBackground = true }.Start();
            new Thread(GetOAData) { IsBackground = true }.Start();
            new Thread(CreateHrUser) { IsBackground = true }.Start();
            new Thread(CreateCard) { IsBackground = true }.Start();
            new Thread(UploadGateInOutRecord) { IsBackground = true }.Start();
            new Thread(UploadCarInRecord) { IsBackground = true }.Start();
            new Thread(UploadCarOutRecord) { IsBackground = true }.Start();
        }

        /// <summary>
        /// result chooses Info or Error for both the root logger and the on-screen list. isReceive
        /// chooses between the Receive and Send log types. Callers usually pass a stack trace as
        /// strLog and a short message as strView, so the file log gets detail and the screen stays
        /// brief.
        /// </summary>
        private void PrintLog(bool result, string strLog, string strView, bool isReceive = true)
        {
            if (result)
            {
                Logger.GetRoot().Info(strLog);
                LogListView.Info(isReceive ? LogType.Receive : LogType.Send, strView);
            }
            else
            {
                Logger.GetRoot().Error(strLog);
                LogListView.Error(isReceive ? LogType.Receive : LogType.Send, strView);
            }
        }

        /// <summary>
        /// Maps an OA approval type to the vehicle label sent in uploads. Only the two internal-car
        /// entry and exit types give "内部车". The listed external types and any other value give
        /// "外部车".
        /// </summary>
        private string GetInOutSideStr(OaDataType type)
        {
            switch (type)
            {
                case OaDataType.内部车入场:
                case OaDataType.内部车出场:
                    return "内部车";
                case OaDataType.外部车入场:
                case OaDataType.外商入场:
                case OaDataType.离退休人员:
                case OaDataType.物料车出入:
                    return "外部车";
                default:
                    return "外部车";
            }
        }

        private string FormatPicPath(string str)
        {
            if (string.IsNullOrEmpty(str))  return str;
            str = str.Trim('\\');
            str = str.Replace(@"\", "/");
            // Removes every "tupian/" in the path, not only the one after the host.
            str = str.Replace(@"tupian/", "");
            var arr = str.Split('/');
            if (arr.Length == 0) return str;
            // The first segment, the host from the original UNC-style path, becomes the URL
            // authority.
            arr[0] = $"http://{arr[0]}:5001";
            return string.Join("/", arr);
        }

        /// <summary>
        /// 获取授权码
        /// </summary>
        private void GetToken()
        {
            string strMsg;
            // Reads the key and secret once, before the loop, so every retry posts the same
            // credentials.
            var appkey = Config.Get("talrato.auth.appkey");
            var appsecret = Config.Get("talrato.auth.appscrete");
            // Newtonsoft serializes this anonymous object to {"appkey":...,"appsecret":...} using
            // exactly these property names.
            var req = new { appkey, appsecret };
            try
            {
                // Retries every 10 seconds until a reply carries data, then breaks. After a
                // success this thread has no more work, and later renewals come from RefreshToken.
                while (Status != CommunicatorStatus.Stopped)
                {
                    var client = new RestClient(Config.Get("talrato.url.gettoken"));
                    client.Timeout = -1;
                    var request = new RestRequest(Method.POST);
                    request.AddHeader("Content-Type", "application/json");
                    request.AddParameter("application/json", JsonConvert.SerializeObject(req), ParameterType.RequestBody);
                    IRestResponse response = client.Execute(request);
                    // Empty content deserializes to null and counts as a failure. Content that is
                    // not JSON throws and goes to the catch below.
                    var result = JsonConvert.DeserializeObject<TokenResp>(response.Content);
                    // Success depends only on data being present; the response code is not checked
                    // here.
                    if (result != null && result.data != null)
                    {
                        strMsg = $"获取Token成功[{result.data.token}]";
                        PrintLog(true, strMsg, strMsg);
                        _authToken = result.data.token;
                        break;
                    }
                    strMsg = $"获取Token失败[{response.Content}]";
                    PrintLog(false, strMsg, strMsg);
                    // Clearing the token makes the other network loops wait until a new one
                    // arrives.
                    _authToken = string.Empty;
                    Thread.Sleep(10000);
                }
            }
            catch (Exception ex)
            {
                strMsg = $"获取Token异常[{ex.StackTrace}]";
                var strView = $"获取Token异常[{ex.Message}]";
                PrintLog(false, strMsg, strView);
            }
        }

        /// <summary>
        /// 刷新授权码
        /// </summary>
        private void RefreshToken()
        {
            string strMsg;
            var strRefreshUrl = Config.Get("talrato.url.refreshtoken");
            // The value is a number of hours. Anything outside 1..23 becomes 23, so both 0 and 30
            // give 23.
            var interval = Convert.ToInt32(Config.Get("talrato.time.interval"));
            if (interval > 23 || interval < 1) interval = 23;
            try
            {
                while (Status != CommunicatorStatus.Stopped)
                {
                    // The wait is interval hours in milliseconds. At the maximum of 23 it is
                    // 3600*1000*23 = 82,800,000 ms, which stays within int range.
                    Thread.Sleep(3600 * 1000 * interval);
                    var client = new RestClient(strRefreshUrl);
                    client.Timeout = -1;
                    var request = new RestRequest(Method.PUT);
                    // The refresh sends the current token in the header with an empty text/plain
                    // body.
                    request.AddHeader("x-access-token", _authToken);
                    request.AddParameter("text/plain", "", ParameterType.RequestBody);
                    IRestResponse response = client.Execute(request);
                    var result = JsonConvert.DeserializeObject<TokenResp>(response.Content);
                    if (result != null && result.data != null)
                    {
                        strMsg = $"刷新Token成功[{result.data.token}]";
                        PrintLog(true, strMsg, strMsg);
                        _authToken = result.data.token;
                    }
                    else
                    {
                        strMsg = $"刷新Token失败[{response.Content}]";
                        PrintLog(false, strMsg, strMsg);
                        // On a failed refresh, GetToken runs on this thread and blocks it. It
                        // retries every 10 seconds until a token is obtained, and then the refresh
                        // loop sleeps a full interval again.
                        GetToken();
                    }
                }
            }
            catch (Exception ex)
            {
                strMsg = $"刷新Token异常[{ex.StackTrace}]";
                var strView = $"刷新Token异常[{ex.Message}]";
                PrintLog(false, strMsg, strView);
            }
        }

        /// <summary>
        /// 获取所有组织和用户
        /// </summary>
        private void GetAllUsers()
        {
            string strMsg;
            var strAllUsersUrl = Config.Get("talrato.url.allusers");
            // The operator service is resolved once and reused on every hourly pass.
            var operSvc = ObjectFactory.GetService<OperatorService>();
            while (Status != CommunicatorStatus.Stopped)
            {
                try
                {
                    // Without a token the request cannot be authorized, so the loop checks again
                    // every 5 seconds.
                    if (string.IsNullOrEmpty(_authToken))
                    {
                        Thread.Sleep(5000);
                        continue;
                    }

                    var client = new RestClient(strAllUsersUrl);
                    client.Timeout = -1;
                    var request = new RestRequest(Method.GET);
                    request.AddHeader("x-access-token", _authToken);
                    IRestResponse response = client.Execute(request);
                    var json = response.Content;

                    var result = JsonConvert.DeserializeObject<UserAndDeptResp>(json);
                    // A null reply or any code other than 200 is logged as a failure. Otherwise
                    // only the userList part of the data is used.
                    if (result == null || result.code != 200)
                    {
                        strMsg = $"获取组织和用户信息失败[{response.Content}]";
                        PrintLog(false, strMsg, strMsg);
                    }
                    else if (result.code == 200 && result.data != null && result.data.userList != null)
                    {
                        foreach (var item in result.data.userList)
                        {
                            // Users whose dbStatus is -1 are skipped and never become operators.
                            if (item.dbStatus == -1)
                            {
                                continue;
                            }
                            var operModel = new OperatorModel();
                            operModel.OperID = item.id;
                            // OperNo and UserNo come from the remote ids. Example: id 42 in
                            // department 7 gives OperNo "talrato42" and UserNo "7-42".
                            operModel.OperNo = $"talrato{item.id}";
                            operModel.OperName = item.loginName;
                            // A new random six-digit password is made for each listed user on each
                            // pass, but it is only stored when the operator is added.
                            operModel.Password = SecurityUtil.RandomSixDigits();
                            operModel.LoginRoleID = 1; //直接设置默认权限1
                            operModel.CreateOperID = 1;
                            operModel.UserNo = $"{item.deptId}-{item.id}";
                            // Existence is checked by loginName, so an operator that already
                            // exists is left untouched and is never updated from later passes.
                            if (!operSvc.IsExist(item.loginName))
                            {
                                var added = operSvc.AddOperator(operModel);
                                strMsg = $"新增操作员{(added ? "成功" : "失败")}[{operModel.OperName}]";
                                PrintLog(true, strMsg, strMsg);
                            }
                        }
                    }
                    // Both the success path and the failure path poll once an hour. The exception
                    // path below retries after 10 seconds.
                    Thread.Sleep(60 * 60 * 1000);
                }
                catch (Exception ex)
                {
                    strMsg = $"获取组织和用户信息异常[{ex.StackTrace}]";
                    var strView = $"获取组织和用户信息异常[{ex.Message}]";
                    PrintLog(false, strMsg, strView);
                    Thread.Sleep(10000);
                }
            }
        }

        /// <summary>
        /// 获取OA审批数据
        /// </summary>
        private void GetOAData()
        {
            var strUrl = Config.Get("talrato.url.oa");
            var oaCarSvc = ObjectFactory.GetService<OaCarService>();
            var oaPersonSvc = ObjectFactory.GetService<OaPersonService>();
            while (Status != CommunicatorStatus.Stopped)
            {
                // Declared outside the try so the catch can log the raw reply body.
                string json = null;
                try
                {
                    if (string.IsNullOrEmpty(_authToken))
                    {
                        Thread.Sleep(5000);
                        continue;
                    }

                    var client = new RestClient(strUrl);
                    client.Timeout = -1;
                    var request = new RestRequest(Method.GET);
                    request.AddHeader("x-access-token", _authToken);
                    IRestResponse response = client.Execute(request);
                    json = response.Content;
                    // NullValueHandling.Ignore makes JSON nulls leave members at their defaults
                    // instead of being assigned.
                    var settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
                    var result = JsonConvert.DeserializeObject<OaDataResp>(json, settings);
                    if (result != null && result.data != null)
                    {
                        var strMsg = $"获取OA数据成功[size:{json.Length}]";
                        PrintLog(true, strMsg, strMsg);
                        AddOaData(oaCarSvc, oaPersonSvc, result);
                    }
                    else
                    {
                        var strMsg = $"获取OA数据失败[{json}]";
                        PrintLog(false, strMsg, strMsg);
                    }
                    // The OA data is polled every 10 seconds. Duplicates are filtered later by the
                    // IsExist checks in AddOaData.
                    Thread.Sleep(10000);
                }
                catch (Exception e)
                {
                    Logger.GetRoot().Info($"获取OA数据：\r\n{json}");
                    string strMsg = $"获取OA数据异常[{e.StackTrace}]";
                    var strView = $"获取OA数据异常[{e.Message}]";
                    PrintLog(false, strMsg, strView);
                }
            }
        }

        /// <summary>
        /// 保存OA数据
        /// </summary>
        /// <param name="oaCarSvc"></param>
        /// <param name="oaPersonSvc"></param>
        /// <param name="resp"></param>
        private void AddOaData(OaCarService oaCarSvc, OaPersonService oaPersonSvc, OaDataResp resp)
        {
            // Lists 1, 2, 4, 5, 6 and 7 all hold car approvals, each converted with its own
            // ToCarModel. List 3 holds person approvals. A null list is skipped.
            if (resp.data.list1 != null)
                foreach (OaData1Model oa in resp.data.list1)
                {
                    var carModel = oa.ToCarModel();
                    if (carModel.GrantID == 0) continue; //授权ID为0，则不是黑白名单，不处理
                    AddOaData(oaCarSvc, carModel);
                }
            if (resp.data.list2 != null)
                foreach (OaData2Model oa in resp.data.list2)
                {
                    var carModel = oa.ToCarModel();
                    if (carModel.GrantID == 0) continue; //授权ID为0，则不是黑白名单，不处理
                    AddOaData(oaCarSvc, carModel);
                }
            if (resp.data.list3 != null)
                foreach (OaData3Model oa in resp.data.list3)
                {
                    // Person approvals have no GrantID filter and go straight to the person
                    // overload.
                    var personModel = oa.ToPersonModel();
                    AddOaData(oaPersonSvc, personModel);
                }
            if (resp.data.list4 != null)
                foreach (OaData4Model oa in resp.data.list4)
                {
                    var carModel = oa.ToCarModel();
                    if (carModel.GrantID == 0) continue; //授权ID为0，则不是黑白名单，不处理
                    AddOaData(oaCarSvc, carModel);
                }
            if (resp.data.list5 != null)
                foreach (OaData5Model oa in resp.data.list5)
                {
                    var carModel = oa.ToCarModel();
                    if (carModel.GrantID == 0) continue; //授权ID为0，则不是黑白名单，不处理
                    AddOaData(oaCarSvc, carModel);
                }
            if (resp.data.list6 != null)
                foreach (OaData6Model oa in resp.data.list6)
                {
                    var carModel = oa.ToCarModel();
                    if (carModel.GrantID == 0) continue; //授权ID为0，则不是黑白名单，不处理
                    AddOaData(oaCarSvc, carModel);
                }
            if (resp.data.list7 != null)
                foreach (OaData7Model oa in resp.data.list7)
                {
                    var carModel = oa.ToCarModel();
                    if (carModel.GrantID == 0) continue; //授权ID为0，则不是黑白名单，不处理
                    AddOaData(oaCarSvc, carModel);
                }
        }

        /// <summary>
        /// 保存OA数据
        /// </summary>
        /// <param name="oaCarSvc"></param>
        /// <param name="oaCar"></param>
        private void AddOaData(OaCarService oaCarSvc, OaCarModel oaCar)
        {
            // A record with a blank plate is ignored. IsExist stops the same approval from being
            // inserted again on each 10-second poll.
            if (string.IsNullOrEmpty(oaCar.PlateNo)) return;
            if (oaCarSvc.IsExist(oaCar)) return;
            var result = oaCarSvc.AddOaCar(oaCar);
            var strMsg = $"新增车辆审批数据{(result ? "成功" : "失败")}[{oaCar.PlateNo}]";
            // PrintLog logs the insert outcome at Info level on success and Error level on
            // failure.
            PrintLog(result, strMsg, strMsg);
        }

        /// <summary>
        /// 保存OA数据
        /// </summary>
        /// <param name="oaPersonSvc"></param>
        /// <param name="oaPerson"></param>
        private void AddOaData(OaPersonService oaPersonSvc, OaPersonModel oaPerson)
        {
            // Person approvals need a UserName, and duplicates are rejected by IsExist before the
            // insert.
            if (string.IsNullOrEmpty(oaPerson.UserName)) return;
            if (oaPersonSvc.IsExist(oaPerson)) return;
            var result = oaPersonSvc.AddOaPerson(oaPerson);
            var strMsg = $"新增人员审批数据{(result ? "成功" : "失败")}[{oaPerson.UserName}]";
            PrintLog(result, strMsg, strMsg);
        }

        /// <summary>
        /// 创建维修人员
        /// </summary>
        private void CreateHrUser()
        {
            //处理线程
            var oaPersonSvc = ObjectFactory.GetService<OaPersonService>();
            // The user service is chosen by the configured YktType name, so the storage behind it
            // depends on configuration.
            var userSvc = ObjectFactory.GetService<UserService>(Config.YktType.ToString());
            while (Status != CommunicatorStatus.Stopped)
            {
                try
                {
                    // The sleep comes first on every pass, so an empty list or an exception never
                    // loops without a pause.
                    Thread.Sleep(10000);
                    // Each pass reads all stored OA persons. The name check below is what stops
                    // repeat inserts.
                    var list = oaPersonSvc.GetOaPersons();
                    if (list == null || list.Count == 0)
                    {
                        continue;
                    }
                    foreach (var person in list)
                    {
                        // Names are cut to their first 10 characters. Example: a 12-character name
                        // becomes its first 10, and that shortened name is both searched for and
                        // stored. Two people who share their first 10 characters therefore map to
                        // one user.
                        var fstName = person.UserName.Length > 10 ? person.UserName.Substring(0, 10) : person.UserName;
                        bool isExist = userSvc.IsExistFromName(fstName); //代姓名，查询
                        if (!isExist)
                        {
                            var model = new tordenia.os.Pub.User.UserModel();
                            // UserNo follows the "talrato{Id}" pattern used for operators. All the
                            // date fields take the current time.
                            model.UserNo = $"talrato{person.Id}";
                            model.FstName = fstName;
                            model.IdentityNo = "证件号";
                            model.IdentityType = "1";
                            model.CompanyEnterTime = DateTime.Now;
                            model.OperDate = DateTime.Now;
                            model.CreateDate = DateTime.Now;
                            model.Birthday = DateTime.Now;
                            // The inner try lets one failed insert be logged while the rest of the
                            // list is still processed.
                            try
                            {
                                //新增人员数据
                                isExist = userSvc.InsertUserInfo(model);
                                // isExist is reused here to hold the insert result.
                                var strMsg = $"新增用户{(isExist ? "成功" : "失败")}[{fstName}]";
                                PrintLog(isExist, strMsg, strMsg);
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Error($"新增用户异常[{person.Id},{person.UserName}]：", ex);
                                LogListView.Error(LogType.Receive, $"新增用户异常[{person.Id},{person.UserName}]：{ex.Message}");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("新增用户异常：", ex);
                    LogListView.Error(LogType.Receive, $"新增用户异常[{ex.Message}]");
                }
            }
        }

        /// <summary>
        /// 创建卡
        /// </summary>
        private void CreateCard()
        {
            //处理线程
            var oaCarSvc = ObjectFactory.GetService<OaCarService>();
            // This is the parking CardService. UploadGateInOutRecord uses the gate CardService, a
            // different type with the same name.
            var cardSvc = ObjectFactory.GetService<tordenia.os.Park.Card.CardService>();
            while (Status != CommunicatorStatus.Stopped)
            {
                try
                {
                    Thread.Sleep(10000);
                    // Only cars not yet synced are returned. UpdateOaCarStatus(id, 1) below takes
                    // a car out of this query once it has a card or has expired.
                    var list = oaCarSvc.GetUnSyncOaCar();
                    if (list == null || list.Count == 0)
                    {
                        continue;
                    }
                    foreach (var car in list)
                    {
                        DateTime dtStart, dtEnd;
                        try
                        {
                            // Parsing first tries DateTime.Parse with the current culture and
                            // falls back to exact "yyyy-MM-dd HH:mm:ss" with the invariant
                            // culture. If both fail the car is skipped, stays unsynced, and is
                            // retried and logged again every 10 seconds.
                            dtStart = DateTime.Parse(car.BeginDate);
                        }
                        catch (Exception)
                        {
                            if (!DateTime.TryParseExact(car.BeginDate, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtStart))
                            {
                                var strMsg = $"车辆信息的开始日期异常[{car.OaTypeDesc},{car.PlateNo},{car.BeginDate}]";
                                PrintLog(false, strMsg, strMsg);
                                continue;
                            }
                        }
                        try
                        {
                            dtEnd = DateTime.Parse(car.EndDate);
                        }
                        catch (Exception)
                        {
                            if (!DateTime.TryParseExact(car.EndDate, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtEnd))
                            {
                                var strMsg = $"车辆信息的结束日期异常[{car.OaTypeDesc},{car.PlateNo},{car.EndDate}]";
                                PrintLog(false, strMsg, strMsg);
                                continue;
                            }
                        }
                        // An approval that has already ended is marked synced without a card, so
                        // it stops coming back in later passes.
                        if (dtEnd < DateTime.Now)
                        {
                            oaCarSvc.UpdateOaCarStatus(car.Id, 1);
                            var strMsg = $"车辆信息已过期[{car.OaTypeDesc},{car.PlateNo},{car.EndDate}]，不再新增卡信息";
                            Logger.GetRoot().Warn(strMsg);
                            LogListView.Warn(LogType.Receive, strMsg);
                            continue;
                        }
                        //新增卡信息
                        var bRet = cardSvc.SaveCard(car.Applicant, car.PlateNo, dtStart, dtEnd, car.GrantID, car.Tel);
                        // A failed SaveCard leaves the car unsynced, so the next 10-second pass
                        // tries it again.
                        if (bRet)
                        {
                            oaCarSvc.UpdateOaCarStatus(car.Id, 1);
                            var strMsg = $"新增卡信息成功[{car.PlateNo},{car.EndDate}]";
                            PrintLog(true, strMsg, strMsg);
                        }
                        else
                        {
                            var strMsg = $"新增卡信息失败[{car.PlateNo},{car.EndDate}]";
                            PrintLog(false, strMsg, strMsg);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("新增卡信息异常：", ex);
                    LogListView.Error(LogType.Receive, $"新增卡信息异常[{ex.Message}]");
                }
            }
        }

        /// <summary>
        /// 上传进入车辆记录
        /// </summary>
        private void UploadCarInRecord()
        {
            // Kept outside the try so the catch can log the last reply body.
            var strResp = string.Empty;
            var strUploadUrl = Config.Get("talrato.url.upload");
            var enterSvc = ObjectFactory.GetService<HstParkEnterService>();
            var blackListSvc = ObjectFactory.GetService<BlackListService>();
            var oaCarSvc = ObjectFactory.GetService<OaCarService>();
            while (Status != CommunicatorStatus.Stopped)
            {
                try
                {
                    if (string.IsNullOrEmpty(_authToken))
                    {
                        Thread.Sleep(5000);
                        continue;
                    }

                    var items = new List<CarInOutModel>();
                    // Fetches the entry records that have not yet been uploaded. Each one is
                    // either sent or marked uploaded, so it does not return in later queries.
                    var list = enterSvc.GetUnuploadList(0);
                    foreach (var p in list)
                    {
                        var model = p;
                        // A record without an action time cannot be converted to a detect time, so
                        // it is marked uploaded without being sent.
                        if (string.IsNullOrEmpty(model.ActTime))
                        {
                            //空的时间不上传
                            enterSvc.UpdateHstParkEnterSuccess(model);
                            continue;
                        }
                        var item = new CarInOutModel();
                        item.carNum = model.CarNumber;
                        item.code = model.ControllerNo;
                        item.detectTime = DateUtil.FromLongText(model.ActTime);
                        item.inOrOut = "进入";
                        item.pics = FormatPicPath(model.HZfile);
                        item.isChecked = 0; // 未通行
                        // Approvals are looked up by plate. The vehicle label comes from the first
                        // approval. isChecked becomes 1 when the detect time falls inside any
                        // approval window, with both ends included. Example: a window of
                        // 08:00–18:00 and a detect time of 12:00 give 1. Windows whose dates do
                        // not parse are skipped.
                        var cars = oaCarSvc.GetOaCar(model.CarNumber);
                        if (cars == null || cars.Count == 0)
                        {
                            item.car_type_str = ""; // 车辆类型
                        }
                        else
                        {
                            var firstCar = cars.FirstOrDefault();
                            if (firstCar != null) item.car_type_str = GetInOutSideStr(firstCar.OaType); // 车辆类型
                            foreach (var car in cars)
                            {
                                var dt = item.detectTime;
                                DateTime start, end;
                                try
                                {
                                    start = Convert.ToDateTime(car.BeginDate);
                                    end = Convert.ToDateTime(car.EndDate);
                                }
                                catch (FormatException)
                                {
                                    continue;
                                }
                                if (dt >= start && dt <= end)
                                {
                                    item.isChecked = 1; // 审批的通行时间段
                                    break;
                                }
                            }
                        }

                        // Any car not on the blacklist gets isWhite 1 and is forced to isChecked
                        // 1. Only blacklisted cars keep the result of the approval-window check.
                        item.isWhite = blackListSvc.IsBlackList(item.carNum) ? 0 : 1; // 0：黑名单车辆，1：白名单车辆
                        if (item.isWhite == 1) item.isChecked = 1; //白名单车辆则允许通行
                        items.Add(item);
                    }
                    // Nothing to send, so the loop waits 10 seconds before querying again.
                    if (items.Count == 0)
                    {
                        Thread.Sleep(10000);
                        continue;
                    }
                    //上传数据
                    var data = new CarInOutReq();
                    // Entry and exit uploads share one interface code and are told apart by
                    // inOrOut.
                    data.interfaceCode = "CHEAN_CAR_ACCESS_RECORD";
                    data.data = items;

                    var client = new RestClient(strUploadUrl);
                    client.Timeout = -1;
                    var request = new RestRequest(Method.POST);
                    request.AddHeader("x-access-token", _authToken);
                    request.AddHeader("Content-Type", "application/json");
                    request.AddParameter("application/json", JsonConvert.SerializeObject(data), ParameterType.RequestBody);
                    IRestResponse response = client.Execute(request);
                    strResp = response.Content;
                    var result = JsonConvert.DeserializeObject<DataResp>(response.Content);
                    // Records are marked uploaded only on code 200. On other codes they stay
                    // pending and are resent on a later pass. A reply that deserializes to null is
                    // neither logged nor marked.
                    if (result != null && result.code == 200)
                    {
                        foreach (var iitem in items)
                        {
                            // Each sent item is matched back to its source record by plate number,
                            // taking the first match in list.
                            var model = list.FirstOrDefault(p => string.Equals(iitem.carNum, p.CarNumber));
                            enterSvc.UpdateHstParkEnterSuccess(model);
                            var strMsg = $"上传车辆入场记录{iitem.isChecked}[{iitem.carNum}][{iitem.inOrOut}][{iitem.isChecked}][{result.msg}]";
                            PrintLog(true, strMsg, strMsg, false);
                        }
                    }
                    else if (result != null)
                    {
                        var strMsg = $"上传车辆入场记录{response.Content}";
                        var strView = $"上传车辆入场记录[{response.Content}]";
                        PrintLog(false, strMsg, strView, false);
                    }
                }
                catch (Exception ex)
                {
                    var strMsg = $"上传车辆入场记录异常[{strResp}][{ex.StackTrace}]";
                    var strView = $"上传车辆入场记录异常[{ex.Message}]";
                    PrintLog(false, strMsg, strView);
                    Thread.Sleep(10000);
                }
            }
        }

        /// <summary>
        /// 上传出去车辆记录
        /// </summary>
        private void UploadCarOutRecord()
        {
            // Same flow as UploadCarInRecord, for exit records. It also waits 10 seconds after
            // every upload attempt.
            var strResp = string.Empty;
            var strUploadUrl = Config.Get("talrato.url.upload");
            var leaveSvc = ObjectFactory.GetService<HstParkLeaveService>();
            var blackListSvc = ObjectFactory.GetService<BlackListService>();
            var oaCarSvc = ObjectFactory.GetService<OaCarService>();
            while (Status != CommunicatorStatus.Stopped)
            {
                try
                {

                    if (string.IsNullOrEmpty(_authToken))
                    {
                        Thread.Sleep(5000);
                        continue;
                    }

                    var items = new List<CarInOutModel>();
                    var list = leaveSvc.GetUnuploadList(0);
                    foreach (var p in list)
                    {
                        var model = p;
                        // Exit records also need an HZuId. A record missing it or its action time
                        // is marked uploaded without being sent.
                        if (string.IsNullOrEmpty(model.HZuId) || string.IsNullOrEmpty(model.ActTime))
                        {
                            //空的时间不上传
                            leaveSvc.UpdateHstParkLeaveSuccess(model);
                            continue;
                        }
                        var item = new CarInOutModel();
                        item.carNum = model.CarNumber;
                        item.code = model.ControllerNo;
                        item.detectTime = DateUtil.FromLongText(model.ActTime);
                        item.inOrOut = "出去";
                        item.pics = FormatPicPath(model.HZfile);
                        item.isChecked = 0; // 未通行
                        var cars = oaCarSvc.GetOaCar(model.CarNumber);
                        if (cars == null || cars.Count == 0)
                        {
                            item.car_type_str = ""; // 车辆类型
                        }
                        else
                        {
                            var firstCar = cars.FirstOrDefault();
                            if (firstCar != null) item.car_type_str = GetInOutSideStr(firstCar.OaType); // 车辆类型
                            foreach (var car in cars)
                            {
                                // This parses the same ActTime again and gives the same value as
                                // item.detectTime.
                                var dt = DateUtil.FromLongText(model.ActTime);
                                DateTime start, end;
                                try
                                {
                                    start = Convert.ToDateTime(car.BeginDate);
                                    end = Convert.ToDateTime(car.EndDate);
                                }
                                catch (FormatException)
                                {
                                    continue;
                                }
                                if (dt >= start && dt <= end)
                                {
                                    item.isChecked = 1; // 审批的通行时间段
                                    break;
                                }
                            }
                        }

                        // As for entries, a car not on the blacklist is uploaded as whitelisted
                        // and allowed through.
                        item.isWhite = blackListSvc.IsBlackList(item.carNum) ? 0 : 1; // 0：黑名单车辆，1：白名单车辆
                        if (item.isWhite == 1) item.isChecked = 1; //白名单车辆则允许通行
                        items.Add(item);
                    }

                    if (items.Count == 0)
                    {
                        Thread.Sleep(10000);
                        continue;
                    }
                    //上传数据
                    var data = new CarInOutReq();
                    data.interfaceCode = "CHEAN_CAR_ACCESS_RECORD";
                    data.data = items;

                    var client = new RestClient(strUploadUrl);
                    client.Timeout = -1;
                    var request = new RestRequest(Method.POST);
                    request.AddHeader("x-access-token", _authToken);
                    request.AddHeader("Content-Type", "application/json");
                    request.AddParameter("application/json", JsonConvert.SerializeObject(data), ParameterType.RequestBody);
                    IRestResponse response = client.Execute(request);
                    strResp = response.Content;
                    var result = JsonConvert.DeserializeObject<DataResp>(response.Content);
                    // Only code 200 marks the exit records as uploaded. Anything else leaves them
                    // for the next pass.
                    if (result != null && result.code == 200)
                    {
                        foreach (var iitem in items)
                        {
                            // Source records are again matched by plate, taking the first match in
                            // list.
                            var model = list.FirstOrDefault(p => string.Equals(iitem.carNum, p.CarNumber));
                            leaveSvc.UpdateHstParkLeaveSuccess(model);
                            var strMsg = $"上传车辆出场记录{iitem.isChecked}[{iitem.carNum}][{iitem.inOrOut}][{iitem.isChecked}][{result.msg}]";
                            PrintLog(true, strMsg, strMsg, false);
                        }
                    }
                    else if (result != null)
                    {
                        var strMsg = $"上传车辆出场记录{response.Content}";
                        var strView = $"上传车辆出场记录[{response.Content}]";
                        PrintLog(false, strMsg, strView, false);
                    }
                    // The wait applies after every upload attempt, whether it succeeded or not.
                    Thread.Sleep(10000);
                }
                catch (Exception ex)
                {
                    var strMsg = $"上传车辆出场记录异常[{strResp}][{ex.StackTrace}]";
                    var strView = $"上传车辆出场记录异常[{ex.Message}]";
                    PrintLog(false, strMsg, strView);
                    Thread.Sleep(10000);
                }
            }
        }

        /// <summary>
        /// 上传进入的人员的记录
        /// </summary>
        private void UploadGateInOutRecord()
        {
            // The message strings live outside the loop so the outer catch can include the last
            // reply body.
            var strMsg = string.Empty;
            var strView = string.Empty;
            var strResp = string.Empty;
            var strUploadUrl = Config.Get("talrato.url.upload");
            // This is the gate CardService, which holds the person access records.
            var cardSvc = ObjectFactory.GetService<tordenia.os.Gate.Card.CardService>();
            try
            {
                while (Status != CommunicatorStatus.Stopped)
                {
                    if (string.IsNullOrEmpty(_authToken))
                    {
                        Thread.Sleep(5000);
                        continue;
                    }
                    // Waiting before each fetch keeps an empty or failing query from spinning.
                    Thread.Sleep(10000); // 防止没卡时刷屏
                    Logger.GetRoot().Info("上传人员数0");
                    // A non-zero ErrCode means the fetch failed, and the pass is skipped without a
                    // log entry.
                    var unuploaded = cardSvc.GetUnuploadIORecord(10);
                    if (unuploaded.ErrCode != 0)
                    {
                        continue;
                    }
                    var list = unuploaded.List;
                    if (list == null || list.Count == 0)
                    {
                        continue;
                    }
                    var items = new List<UserInOutModel>();
                    foreach (var p in unuploaded.List)
                    {
                        var model = p as GateIORecordModel;
                        // Each record becomes one upload item. detectTime is formatted as
                        // "yyyy-MM-dd HH:mm:ss", InOutFlag "1" becomes "进入" and any other value
                        // becomes "出去", and pics is always empty.
                        var item = new UserInOutModel
                        {
                            detectTime = model.IODateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                            name = model.FstName,
                            cardId = model.CardID,
                            pics = "",
                            code = model.ControllerNo,
                            inOrOut = model.InOutFlag == "1" ? "进入" : "出去",
                            openWay = model.OpenModeName
                        }; ;
                        items.Add(item);

                    }
                    if (items.Count == 0)
                    {
                        continue;
                    }

                    //上传数据
                    var data = new UserInOutReq();
                    // Person records use their own interface code, separate from the car records.
                    data.interfaceCode = "CHEAN_PERSON_ACCESS_RECORD";
                    data.data = items;

                    var client = new RestClient(strUploadUrl);
                    client.Timeout = -1;
                    var request = new RestRequest(Method.POST);
                    request.AddHeader("x-access-token", _authToken);
                    request.AddHeader("Content-Type", "application/json");
                    request.AddParameter("application/json", JsonConvert.SerializeObject(data), ParameterType.RequestBody);
                    IRestResponse response = client.Execute(request);
                    strResp = response.Content;
                    var result = JsonConvert.DeserializeObject<DataResp>(response.Content);
                    // On code 200 every fetched record is marked uploaded by its AutoID. Other
                    // codes leave the whole batch to be sent again on the next pass.
                    if (result != null && result.code == 200)
                    {
                        foreach (var p in unuploaded.List)
                        {
                            var model = p as GateIORecordModel;
                            cardSvc.UpdateGat2IORecordUploaded(model.AutoID);
                            strMsg = $"上传人员出入记录{result.msg}[{model.FstName}][{model.InOutFlag}]";
                            PrintLog(true, strMsg, strMsg, false);
                        }
                    }
                    else if (result != null)
                    {
                        strMsg = $"上传人员出入记录{response.Content}";
                        strView = $"上传人员出入记录[{response.Content}]";
                        PrintLog(false, strMsg, strView, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // The stack trace and the last reply body go to the file log, and only the
                // exception message goes to the screen.
                strMsg = $"上传人员出入记录异常[{strResp}][{ex.StackTrace}]";
                strView = $"上传人员出入记录异常[{ex.Message}]";
                PrintLog(false, strMsg, strView);
            }
        }
    }
}
