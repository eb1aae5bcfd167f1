/*
 * Receives MQTT notices and turns person updates and blacklist entries into local user, room and
 * face records that are pushed to face devices. Start subscribes to three topics and launches
 * three background retry loops. The listener sends each message, by topic, to NotifyPersonUpdate
 * or ProcessPersonBlackListNotice; snap topics are dropped. Each handler tries once inline and, on
 * failure, parks the payload in a ConcurrentDictionary that its loop retries every 10 seconds
 * until it succeeds or is more than 24 hours old. A person update ends in SaveFace, which has its
 * own retry dictionary keyed by user number. Stop clears _running so that the loops end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using tordenia.os.Custom.RalraVia.Person;
using tordenia.os.Util;
using tordenia.os.Util.EMQ;
using tordenia.os.Pub.User;
using System.Collections.Concurrent;
using tordenia.os.Acss.Door;
using tordenia.os.Pub.Face;
using tordenia.os.Pub.Room;
using tordenia.os.Custom.RalraVia.Snap;
using tordenia.os.Pub.Guest;
using tordenia.os.Custom.RalraVia;

namespace tordenia.os.Custom.RalraVia
{
    /// <summary>
    /// MQTT消息通知Controller包括
    /// 1：人员（访客）信息更新/增加
    /// 2：人员（访客）卡片权限的更新
    /// 设备授权情况的更新，产生更新指令，如果是设备离线的情况需要使用消息缓存的技术
    /// 3：楼栋的设备信息变更
    /// </summary>
    public class RalraViaMQProcessor
    {
        EMQConfig _emqConfig = null;
        private EMQCommunicate _emqCommunicate = null;

        private LogListView logListView;

        public LogListView LogListView { get => logListView; set => logListView = value; }

        /// <summary>
        /// Start replaces this default with the topic-root form. TOPIC_PERSON_BLACKLIST is never
        /// rewritten, so it is subscribed exactly as written here, without the topic root.
        /// </summary>
        private string TOPIC_PERSON_EVENT = "person/update";

        private string TOPIC_EVENT_SNAP = "snap";

        private string TOPIC_PERSON_BLACKLIST = "person/blacklist/#";

        /// <summary>
        /// Pending person updates, keyed as "Method_CertifiedType_CertifiedNo". A later failure for
        /// the same key replaces the earlier payload, and ProcessUpdatePersonException must rebuild
        /// the same key to remove an entry.
        /// </summary>
        ConcurrentDictionary<string, PersonMQPayload> _updatePersonDic = new ConcurrentDictionary<string, PersonMQPayload>();
        /// <summary>
        /// Pending blacklist notices keyed by PersonCode, so a person has at most one pending entry
        /// and the newest one wins.
        /// </summary>
        ConcurrentDictionary<string, PersonBlackListMQPayload> _personBlackListDic = new ConcurrentDictionary<string, PersonBlackListMQPayload>();
        /// <summary>
        /// Pending face saves keyed by UserNo. The stored payloads have IDPicBase4 cleared, so each
        /// retry downloads the picture again.
        /// </summary>
        ConcurrentDictionary<string, PersonGetInfoBasic> _faceDic = new ConcurrentDictionary<string, PersonGetInfoBasic>();
        Thread _updatePersonExceptionThread = null;
        Thread _personBlackListExceptionThread = null;
        Thread _faceExceptionThread = null;

        /// <summary>
        /// Shared run flag. Stop sets it to false, and each retry loop checks it after every sleep
        /// and before every item, so the loops wind down without a lock.
        /// </summary>
        bool _running = false;

        /// <summary>
        /// Device numbers from configuration that receive faces in addition to, or instead of, the
        /// devices of the person's room. The field stays null when the setting is empty.
        /// </summary>
        string[] _faceControllerList = null;

        public RalraViaMQProcessor(LogListView logListView)
        {
            LogListView = logListView;
        }

        public int Start()
        {
            Logger.GetRoot().Info("已启动MQ消息处理器");

            // RemoveEmptyEntries drops blank items, so a setting of "A,,B," yields the two devices
            // "A" and "B".
            if (!string.IsNullOrEmpty(RalraViaConfig.FaceControllerList))
            {
                _faceControllerList = RalraViaConfig.FaceControllerList.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            }
            // The flag is set before the threads start; otherwise each loop would see false on its
            // first check and end at once.
            _running = true;
            _updatePersonExceptionThread = new Thread(ProcessUpdatePersonException);
            _updatePersonExceptionThread.Start();
            _personBlackListExceptionThread = new Thread(ProcessPersonBlackListException);
            _personBlackListExceptionThread.Start();
            _faceExceptionThread = new Thread(ProcessFaceException);
            _faceExceptionThread.Start();

            _emqConfig = RalraViaConfig.GetEMQConfig;

            // With a TopicRoot of "r", the person topic becomes "r/person/update" and the snap
            // filter becomes "r/snap/#". The listener compares incoming topics against these
            // rewritten values.
            TOPIC_PERSON_EVENT = string.Format("{0}/person/update", _emqConfig.TopicRoot);
            TOPIC_EVENT_SNAP = string.Format("{0}/snap/#", _emqConfig.TopicRoot);
            _emqConfig.Topics = new string[] { TOPIC_PERSON_EVENT, TOPIC_EVENT_SNAP, TOPIC_PERSON_BLACKLIST };//同时启动人员和抓拍事件两类 Topic 的监听
            _emqCommunicate = new EMQCommunicate(_emqConfig);
            // Both handlers are attached before Start, so the events the client raises once it
            // connects already reach them.
            _emqCommunicate.OnListening += _emqCommunicate_OnListening;
            _emqCommunicate.OnStatusChanged += _emqCommunicate_OnStatusChanged;
            _emqCommunicate.Start();
            // Always returns 0. A failure to connect shows up only through OnStatusChanged.
            return 0;
        }

        public void Stop()
        {
            // A second call, or a call before Start, does nothing.
            if (!_running)
            {
                return;
            }
            _running = false;
            // Abort is attempted only when the state is exactly Running. A loop sitting in
            // Thread.Sleep reports WaitSleepJoin and is left alone; it ends on its own when it
            // wakes and finds _running false. Any exception from Abort is swallowed.
            if (_updatePersonExceptionThread != null && _updatePersonExceptionThread.ThreadState == ThreadState.Running)
            {
                try
                {
                    _updatePersonExceptionThread.Abort();
                }
                catch { }
            }
            if (_personBlackListExceptionThread != null && _personBlackListExceptionThread.ThreadState == ThreadState.Running)
            {
                try
                {
                    _personBlackListExceptionThread.Abort();
                }
                catch { }
            }
            if (_faceExceptionThread != null && _faceExceptionThread.ThreadState == ThreadState.Running)
            {
                try
                {
                    _faceExceptionThread.Abort();
                }
                catch { }
            }
            if (_emqCommunicate != null)
                _emqCommunicate.Stop();
            Logger.GetRoot().Info("已停止MQ消息处理器");
        }

        /// <summary>
        /// MQ服务器通信状态变化的通知处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _emqCommunicate_OnStatusChanged(object sender, EMQCommunicateArgs e)
        {
            // Status 0 is logged as information and every other status as a warning, both to the
            // UI log and to the file log.
            if (e.Status == 0)
            {
                LogListView.Info(LogType.MQService, e.StatusMessage);
                Logger.GetRoot().Info(string.Format("MQ服务状态:{0} {1}", e.Status, e.StatusMessage));
            }
            else
            {
                LogListView.Warn(LogType.MQService, e.StatusMessage);
                Logger.GetRoot().Warn(string.Format("MQ服务状态:{0} {1}", e.Status, e.StatusMessage));
            }
        }

        /// <summary>
        /// MQ消息处理，具体实现业务与MQ结构相关
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _emqCommunicate_OnListening(object sender, EMQCommunicateArgs e)
        {
            // The person topic must match exactly. Snap and blacklist are matched by prefix after
            // the "#" is removed, so "person/blacklist/#" becomes "person/blacklist/" and matches
            // "person/blacklist/123". Snap is tested before blacklist.
            if (this.TOPIC_PERSON_EVENT == e.Topic) //人员编辑事件（新增、修改、删除）
            {
                NotifyPersonUpdate(e.Topic, e.MessageContent);
            }
            else if (e.Topic.StartsWith(TOPIC_EVENT_SNAP.Replace("#", "")))
            { // 人脸识别事件（陌生人、提醒名单）不处理
                return;
            }
            else if (e.Topic.StartsWith(TOPIC_PERSON_BLACKLIST.Replace("#", "")))
            {
                ProcessPersonBlackListNotice(e.Topic, e.MessageContent);
            }
            else
            {
                // Any other topic is only logged.
                Logger.GetRoot().Info(string.Format("MQ下行数据处理：人脸抓拍事件处理:topic={0},data={1}", e.Topic, e.MessageContent));
            }
        }

        /// <summary>
        /// Blank text is skipped. Other text goes to both the file logger and the UI log under the
        /// Debug type.
        /// </summary>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return;
            }
            Logger.GetRoot().Info(str);
            LogListView.Info(LogType.Debug, str);
        }


        /// <summary>
        /// 1：人员（访客）信息的更新/增加
        /// </summary>
        /// <param name="message"></param>
        private void NotifyPersonUpdate(string topicName, string message)
        {
            try
            {
                Logger.GetRoot().Info(string.Format("MQ通知,人员信息添加/更新:message={0},topic={1}", topicName, message));
                // A message that fails to deserialize throws into the catch below and is not
                // queued for retry, because the key cannot be built.
                var payload = JsonConvert.DeserializeObject<PersonMQPayload>(message);
                payload.TopicName = topicName;
                payload.AcceptTime = DateTime.Now;
                // Method "m", CertifiedType 111 and CertifiedNo "n" give the key "m_111_n".
                // ProcessUpdatePersonException builds the same string to find the entry again.
                var key = string.Format("{0}_{1}_{2}", payload.Method, payload.CertifiedType, payload.CertifiedNo);

                var result = ProcessPersonUpdateNotice(payload);

                if (!result)
                {
                    //处理不成功记录日志，待定时处理
                    _updatePersonDic.AddOrUpdate(key, payload, (k, oldValue) => payload);
                }
            }
            catch (Exception ex)
            {
                WriteInfo("根据MQ通知的人员身份证号获取人员信息失败:" + ex.Message);
                Logger.GetRoot().Info(string.Format("根据MQ通知的人员身份证号获取人员信息失败:{0}", message), ex);
            }
        }

        /// <summary>
        /// 上一次失败的人员信息更新/增加，进入死循环，要求每一件都处理成功
        /// </summary>
        private void ProcessUpdatePersonException()
        {
            // Runs until Stop. It sleeps before each pass, so the first retry comes at least 10
            // seconds after Start.
            while (_running)
            {
                Thread.Sleep(10 * 1000);//等待10秒重试
                try
                {
                    // The values are copied into a list so that the handlers can add or replace
                    // entries while this pass iterates.
                    var payloadArray = new List<PersonMQPayload>(_updatePersonDic.Values);
                    foreach (var payload in payloadArray)
                    {
                        if (!_running)
                        {
                            break;
                        }
                        PersonMQPayload oldValue = null;
                        var key = string.Format("{0}_{1}_{2}", payload.Method, payload.CertifiedType, payload.CertifiedNo);
                        // Because of the short circuit, an expired entry still gets one last
                        // attempt before it is dropped. For example, an entry accepted 25 hours
                        // ago that fails again is removed, while one accepted 23 hours ago stays
                        // for the next pass.
                        if (ProcessPersonUpdateNotice(payload) || (DateTime.Now - payload.AcceptTime).TotalHours > 24)//24小时的不再重试
                        {
                            _updatePersonDic.TryRemove(key, out oldValue);
                        }
                    }
                    Logger.GetRoot().Info("待处理的人员信息添加/更新的异常的通知:" + _updatePersonDic.Count);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Links a user to a local room through the remote house list. It returns true when there
        /// is nothing to do: a null user or a RoomID already above 0. Otherwise it takes the first
        /// house, maps its HouseCode to a local room, writes room.AutoID into the caller's userInfo
        /// and persists it. It returns false when there is no result, no house or no matching room,
        /// or when an exception occurs. SaveFace uses the result; ProcessPersonUpdateNotice ignores
        /// it.
        /// </summary>
        private bool UpdatePersonHouse(UserModel userInfo, PersonGetInfoBasic person)
        {
            if (userInfo == null || userInfo.RoomID > 0)
            {
                return true;
            }
            bool bSuccessful = false;
            try
            {
                RalraViaService ralraViaService = ObjectFactory.GetService<RalraViaService>();
                JsonRpcResponse<PersonHouseGetResult> houseResponse = ralraViaService.GetPersonHouse(new PersonHouseGetData()
                {
                    CredentialNo = person.credentialNo,
                    CredentialType = person.credentialType
                });
                if (houseResponse.Result == null)
                {
                    LogListView.Error(LogType.Debug, string.Format("从agbox获取人员房屋信息失败.CertifiedType: {0},CredentialNo:{1},message{2}", person.credentialType, person.credentialNo, houseResponse.Error.message));
                    Logger.GetRoot().Error(string.Format("从agbox获取人员房屋信息失败.CertifiedType: {0},CredentialNo:{1},message{2}", person.credentialType, person.credentialNo, houseResponse.Error.message));
                    return false;
                }

                // Only the first house counts. A person bound to two houses is placed in
                // HouseList[0].
                PersonHouseInfo houseInfo = (houseResponse.Result.HouseList != null && houseResponse.Result.HouseList.Count > 0) ? houseResponse.Result.HouseList[0] : null;
                if (houseInfo == null)
                {
                    LogListView.Error(LogType.Debug, string.Format("人员未在agbox上绑定房屋.CertifiedType: {0},CredentialNo:{1}。", person.credentialType, person.credentialNo));
                    Logger.GetRoot().Error(string.Format("人员未在agbox上绑定房屋.CertifiedType: {0},CredentialNo:{1}。", person.credentialType, person.credentialNo));
                    return false;
                }
                var roomService = ObjectFactory.GetService<RoomService>();
                var room = roomService.GetRoomInfoByCode(houseInfo.HouseCode);
                if (room == null)
                {
                    LogListView.Error(LogType.Debug, string.Format("请在BS平台的楼宇设置中增加一个房屋：小区名称编码:{0},栋名称编码:{1},门号名称编码:{2}。", houseInfo.VillageCode, houseInfo.BuildingCode, houseInfo.HouseCode));
                    Logger.GetRoot().Error(string.Format("请在BS平台的楼宇设置中增加一个房屋：小区名称编码:{0},栋名称编码:{1},门号名称编码:{2}。", houseInfo.VillageCode, houseInfo.BuildingCode, houseInfo.HouseCode));
                    return false;
                }
                // The caller's object is changed before it is saved, so callers that then read
                // userInfo.RoomID, such as SaveFace's target-device lookup, see the new room.
                userInfo.RoomID = room.AutoID;

                var service = ObjectFactory.GetService<UserService>();
                service.UpdateUserRoom(userInfo.UserNo, userInfo.RoomID);

                bSuccessful = true;
            }
            catch (Exception ex)
            {
                LogListView.Error(LogType.Debug, "从agbox更新人员房间号时出现错误:" + ex.Message);
                Logger.GetRoot().Error("从agbox更新人员房间号时出现错误:", ex);
            }
            return bSuccessful;
        }

        /// <summary>
        /// 处理人员信息通知
        /// </summary>
        /// <param name="notice"></param>
        private bool ProcessPersonUpdateNotice(PersonMQPayload payload)
        {
            //1:获取每个notice的个人信息
            //2:
            //-根据用户身份证进行查找，如果存在住户或者访客（那么属于异常情况），则忽略，记录到数据日志信息																														
            //-如果存在住户，则更新该用户的信息不再进行授权操作																														
            //-如果是访客，则更新该用户的信息将其变更成住户并进行授权操作																														
            //-不存在住户或者访客，则需要新增住户信息和身份证照片，名字和手机号，同时进行授权操作																														
            bool bSuccessful = false;
            try
            {

                WriteInfo("正在根据MQ通知的人员身份证号获取人员信息......");
                // Returning true keeps a notice without a certificate number out of the retry
                // queue.
                if (string.IsNullOrEmpty(payload.CertifiedNo))
                {
                    WriteInfo(string.Format("MQ通知,人员信息添加/更新,无身份号信息，不处理.CertifiedType: {0},CredentialNo:{1}", payload.CertifiedType, payload.CertifiedNo));
                    return true;
                }
                RalraViaService ralraViaService = ObjectFactory.GetService<RalraViaService>();
                JsonRpcResponse<PersonGetInfoResult<object>> getInfoResult = ralraViaService.PersonGetInfo(new PersonGetInfoParam()
                {
                    CredentialNo = payload.CertifiedNo,
                    CredentialType = payload.CertifiedType,
                    Range = "basic"
                });
                // A missing result counts as a transient failure, and the notice is retried.
                if (getInfoResult.Result == null)
                {
                    WriteInfo(string.Format("根据MQ通知的人员身份证号获取人员信息失败.CertifiedType: {0},CredentialNo:{1},message{2}", payload.CertifiedType, payload.CertifiedNo, getInfoResult.Error.message));
                    return false;
                }
                // personInfo is typed as object. If it holds anything other than
                // PersonGetInfoBasic, the cast throws, the outer catch returns false and the
                // notice is retried.
                PersonGetInfoBasic person = (PersonGetInfoBasic)getInfoResult.Result.personInfo;
                if (person == null)
                {
                    WriteInfo(string.Format("根据MQ通知的人员身份证号获取人员信息,查无此人.CertifiedType: {0},CredentialNo:{1},message{2}", payload.CertifiedType, payload.CertifiedNo, getInfoResult.Error?.message));
                    return true;
                }
                // Only the first phone number is used. A null or empty phone array gives "".
                string phone = (person.phone != null && person.phone.Length > 0) ? person.phone[0] : "";
                byte[] photoBytes = null;
                //*******--- 人员同步 ---*******
                UserService service = new UserBusiness(RalraViaConfig.yktType.ToString());
                // Matching is tried first by PersonCode. If that finds nothing, it falls back to
                // identity number plus mobile.
                var user = service.GetUserList(new UserConditionModel() { PersonCode = person.personCode }).FirstOrDefault();
                Logger.GetRoot().Info(string.Format("MQ通知,根据PersonCode检查人员信息:PersonCode={0},证件={1},手机={2},{3}", person.personCode, person.credentialNo,
                    phone, (user == null ? "不存在" : "存在")));
                if (user == null)
                { //*******--- PersonCode不存在时用证件号验证 ---*******
                    user = service.GetUserList(new UserConditionModel() { IdentityNo = person.credentialNo, Mobile = phone }).FirstOrDefault();
                }
                // The guest check runs only when no local user matched. A known guest ends the
                // notice as handled, with no change to any record.
                if (user == null)//访客不再处理
                {
                    GuestService guestService = ObjectFactory.GetService<GuestService>();
                    var repResult = guestService.GetGuestInfo(person.personCode, person.credentialNo);
                    GuestInfoModel guest = repResult.Data2 as GuestInfoModel;
                    if (guest != null)
                    {
                        WriteInfo(string.Format("MQ通知,人员信息为已存在的访客，不再处理【PersonCode:{0},IsEnable={1},姓名={2},证件={3}】。", person.personCode, guest.IsEnable, guest.UserName, guest.IdentityNo));
                        return true;
                    }
                }

                // The picture is fetched before the new/existing split, so both branches share
                // photoBytes. person.IDPicBase4 is also kept so that SaveFace can skip a second
                // download.
                if (!string.IsNullOrEmpty(person.idCardPicUrl) && !string.IsNullOrWhiteSpace(person.idCardPicUrl))
                {
                    // Backslashes are removed only when both "/" and "\" occur. For example,
                    // "pic\/1.jpg" becomes "pic/1.jpg".
                    if (person.idCardPicUrl.IndexOf('/') >= 0 && person.idCardPicUrl.IndexOf("\\") >= 0)
                    {
                        //去掉“\”
                        person.idCardPicUrl = person.idCardPicUrl.Replace("\\","");
                    }
                    string url = null;
                    // PicServerAddressType 0 builds the URL from ApiAddress with "agbox" removed.
                    // Any other value uses the person's own picServerUrl.
                    if (RalraViaConfig.PicServerAddressType == 0)
                    {
                        url = HttpHelper.CombinePath(RalraViaConfig.ApiAddress.Replace("agbox", ""), person.idCardPicUrl);
                    }
                    else
                    {
                        url = HttpHelper.CombinePath(person.picServerUrl, person.idCardPicUrl);
                    }
                    Logger.GetRoot().Debug(string.Format("根据MQ通知的人员身份证号获取人员信息,获取人头像图片...idPicUrl:{0},PersonCode:{1},PeopleName:{2}", url, person.personCode, person.peopleName));
                    person.IDPicBase4 = HttpHelper.GetImgBase64(url);
                    Logger.GetRoot().Info(string.Format("根据MQ通知的人员身份证号获取人员信息,获取人头像图片成功.idPicUrl:{0},PersonCode:{1},PeopleName:{2}", url, person.personCode, person.peopleName));
                    // If the download returns null, this throws. The whole notice then fails in
                    // the outer catch and is queued for retry.
                    photoBytes = Convert.FromBase64String(person.IDPicBase4);
                }
                if (user == null)
                {
                    person.IsNewUser = true;
                    try
                    { //*******--- 新增加住户 ---*******
                        UserModel userModel = new UserModel();
                        // The user number is "A" followed by the 9 characters at offset 22 of a
                        // new UUID string, 10 characters in all.
                        userModel.UserNo = "A" + ObjectFactory.NewUUIDWithFullChars().Substring(22, 9);
                        userModel.FstName = person.peopleName;
                        userModel.IdentityNo = payload.CertifiedNo;
                        // New users always get identity type 1, whatever the remote credentialType
                        // is. The update branch below changes the identity fields only for type
                        // 111.
                        userModel.IdentityTypeID = 1;
                        userModel.IdentityType = "身份证";
                        userModel.Mobile = phone;
                        userModel.Gender = person.sexCode;
                        userModel.Census = person.peopleType;
                        userModel.EmployeeType = person.peopleType;
                        userModel.PersonCode = person.personCode;
                        // entranceTypeCode is stored only when it is positive, so 0 leaves
                        // EntrancePersonType unset.
                        if (person.entranceTypeCode > 0)
                        {
                            userModel.EntrancePersonType = person.entranceTypeCode.ToString(); //准入人员类型(0或者NULL：普通住户；1：员工蓝牙开门卡发来的)
                        }
                        userModel.UserUploadStatus = 1;
                        userModel.CompanyEnterTime = DateTime.Now;
                        userModel.OperDate = DateTime.Now;
                        userModel.CreateDate = DateTime.Now;
                        userModel.Birthday = DateTime.Now;
                        if(photoBytes != null)
                        {
                            // Photos over 102400 bytes (100 KB) are logged and not stored. For
                            // example, a 150000-byte photo is reported as 146KB, by integer
                            // division.
                            if(photoBytes.Length > 102400)
                            {
                                WriteInfo(string.Format("根据MQ通知的人员身份证号获取人员信息,图片大小:{0}KB,PersonCode:{1},PeopleName:{2}", photoBytes.Length/1024, person.personCode, person.peopleName));
                            }
                            else
                            {
                                userModel.Photo = photoBytes;
                            }
                        }
                        
                        // The insert must come first. UpdatePersonHouse updates the room by
                        // UserNo, and SaveFace loads the user by UserNo and returns false if it is
                        // missing.
                        service.InsertUserInfo(userModel);
                        //无房屋ID，查询一下房屋ID
                        UpdatePersonHouse(userModel, person);
                        SaveFace(person, userModel.UserNo, userModel.RoomID);
                        // Success does not depend on the room lookup or the face save. A failed
                        // face save is retried through _faceDic, not through the person queue.
                        bSuccessful = true;
                        WriteInfo("根据MQ通知的人员身份证号获取人员信息成功");
                    }
                    catch (Exception ex)
                    {
                        // The notice is retried. If the insert had already succeeded, the next
                        // attempt finds the user by PersonCode and takes the update branch.
                        Logger.GetRoot().Info(string.Format("根据MQ通知的人员身份证号获取人员信息异常.PersonCode:{0},PeopleName:{1},{2}", person.personCode, person.peopleName, ex.Message));
                        bSuccessful = false;
                    }
                }
                else
                { //*******--- 已存在住户 ---*******
                    user.FstName = person.peopleName;
                    // Identity fields are overwritten only for credential type 111. Users with
                    // other credential types keep their stored identity.
                    if (person.credentialType == 111)
                    {
                        //目前只处理身份证
                        user.IdentityNo = person.credentialNo;
                        user.IdentityTypeID = 1;
                        user.IdentityType = "身份证";
                    }
                    user.Mobile = phone;
                    // sexCode 0 maps to Gender 2 and any other value to 1. The new-user branch
                    // copies sexCode unmapped.
                    if (person.sexCode == 0)
                    {
                        user.Gender = 2;
                    }
                    else
                    {
                        user.Gender = 1;
                    }
                    
                    // An empty peopleType keeps the stored Census and EmployeeType.
                    if (!string.IsNullOrEmpty(person.peopleType))
                    {
                        user.Census = person.peopleType;
                        user.EmployeeType = person.peopleType;
                    }
                    user.UserUploadStatus = 1;
                    // Only date fields still at DateTime.MinValue are filled in, so existing
                    // values survive updates.
                    if (user.CompanyEnterTime <= DateTime.MinValue) user.CompanyEnterTime = DateTime.Now;
                    if (user.OperDate <= DateTime.MinValue) user.OperDate = DateTime.Now;
                    if (user.CreateDate <= DateTime.MinValue) user.CreateDate = DateTime.Now;
                    if (user.Birthday <= DateTime.MinValue) user.Birthday = DateTime.Now;
                    if (photoBytes != null)
                    {
                        if (photoBytes.Length > 102400)
                        {
                            WriteInfo(string.Format("根据MQ通知的人员身份证号获取人员信息,图片大小:{0}KB,PersonCode:{1},PeopleName:{2}", photoBytes.Length / 1024, person.personCode, person.peopleName));
                        }
                        else
                        {
                            user.Photo = photoBytes;
                        }
                    }
                    // The room is resolved after the update, and only when the stored RoomID is 0
                    // or less. The RoomID it may set is what SaveFace receives.
                    service.UpdateUserInfo(user);
                    //无房屋ID时，查询一下房屋ID
                    UpdatePersonHouse(user, person);
                    WriteInfo(string.Format("根据MQ通知的人员身份证号获取人员信息,已存在人员.PersonCode:{0},PeopleName:{1}", person.personCode, person.peopleName));
                    SaveFace(person, user.UserNo, user.RoomID);
                    bSuccessful = true;
                }
            }
            catch (Exception ex)
            {
                bSuccessful = false;
                LogListView.Error(LogType.Debug, "根据MQ通知的人员身份证号获取人员信息失败:" + ex.Message);
                Logger.GetRoot().Error("根据MQ通知的人员身份证号获取人员信息失败:", ex);
            }
            return bSuccessful;
        }

        /// <summary>
        /// Retries queued face saves every 10 seconds. An entry is removed on success or once it is
        /// more than 24 hours older than the AcceptTime stamped when it was queued. A failed
        /// attempt clears the downloaded image again, so only the URL data stays in memory between
        /// passes.
        /// </summary>
        private void ProcessFaceException()
        {
            while (_running)
            {
                Thread.Sleep(10 * 1000);//等待10秒重试
                try
                {
                    var payloadArray = new List<PersonGetInfoBasic>(_faceDic.Values);
                    foreach (var payload in payloadArray)
                    {
                        if (!_running)
                        {
                            break;
                        }
                        if (SaveFace(payload) || (DateTime.Now - payload.AcceptTime).TotalHours > 24)//24小时的不再重试
                        {
                            PersonGetInfoBasic oldValue = null;
                            // Removal uses payload.UserNo, the same key that SaveFace(payload,
                            // userNo, roomId) used when it queued the entry.
                            _faceDic.TryRemove(payload.UserNo, out oldValue);
                        }
                        else
                        {//清空
                            payload.IDPicBase4 = null;
                        }
                    }
                    // The remaining count is logged as a warning on every pass, even when it is
                    // zero.
                    Logger.GetRoot().Warn("待处理的处理人脸信息保存异常数量:" + _faceDic.Count);
                }
                catch (Exception ex)
                {
                    LogListView.Error(LogType.Debug, "处理人脸信息保存异常时出现错误:" + ex.Message);
                    Logger.GetRoot().Error("处理人脸信息保存异常时出现错误:", ex);
                }
            }
        }

        /// <summary>
        /// Stamps the user number, room and accept time onto the remote person object and tries one
        /// save. On failure it drops the image and queues the object by UserNo, replacing any older
        /// pending entry for that user. The result is returned, but both callers ignore it.
        /// </summary>
        private bool SaveFace(PersonGetInfoBasic payload, string userNo, int roomId)
        {
            bool bSuccessful = false;
            try
            {
                payload.UserNo = userNo;
                payload.RoomID = roomId;
                payload.AcceptTime = DateTime.Now;
                bSuccessful = SaveFace(payload);
                if (!bSuccessful)
                {//清空内存占用
                    payload.IDPicBase4 = null;
                    _faceDic.AddOrUpdate(payload.UserNo, payload, (k, oldValue) => payload);
                }
            }
            catch (Exception ex)
            {
                LogListView.Error(LogType.Debug, "保存人脸信息失败:" + ex.Message);
                Logger.GetRoot().Error("保存人脸信息失败:", ex);
            }
            return bSuccessful;
        }

        /// <summary>
        /// 保存人脸
        /// 1.保存人脸到数据库
        /// 2.下发人脸到设备
        /// </summary>
        /// <returns></returns>
        private bool SaveFace(PersonGetInfoBasic payload)
        {
            if (string.IsNullOrEmpty(payload.idCardPicUrl))
            {
                return true;
            }
            bool bSuccessful = false;
            try
            {
                // An image already present, for example one downloaded by
                // ProcessPersonUpdateNotice, is reused. Queued retries arrive with it cleared and
                // download again here.
                if (string.IsNullOrEmpty(payload.IDPicBase4))
                {
                    string url = null;
                    if (RalraViaConfig.PicServerAddressType == 0)
                    {
                        url = HttpHelper.CombinePath(RalraViaConfig.ApiAddress.Replace("agbox", ""), payload.idCardPicUrl);
                    }
                    else
                    {
                        url = HttpHelper.CombinePath(payload.picServerUrl, payload.idCardPicUrl);
                    }
                    payload.IDPicBase4 = HttpHelper.GetImgBase64(url);
                    if (string.IsNullOrEmpty(payload.IDPicBase4))
                    {
                        return false;
                    }
                }
                var userService = ObjectFactory.GetService<UserService>();
                var ownerInfo = userService.GetUser(payload.UserNo);
                // The local user must already exist. Otherwise the save fails and stays queued
                // until the user appears or the 24 hours run out.
                if (ownerInfo == null)
                {
                    return false;
                }
                if (ownerInfo.RoomID == 0)
                {
                    // UpdatePersonHouse writes any room it finds into ownerInfo. If the room
                    // lookup fails, the save continues only when configured devices exist to
                    // receive the face.
                    bool bUpdate = UpdatePersonHouse(ownerInfo, payload);//不更新也还是发到配置的设备
                    if (!bUpdate && (_faceControllerList == null || _faceControllerList.Length == 0))
                    {
                        return false;
                    }
                }

                DoorService doorService = ObjectFactory.GetService<DoorService>();
                // With RoomID still 0, the room query is made anyway, and the configured list
                // supplies the targets.
                var videoCtrlNos = doorService.GetVideoCtrlNosByRoomID(ownerInfo.RoomID);
                if ((videoCtrlNos == null || videoCtrlNos.Length == 0) && (_faceControllerList == null || _faceControllerList.Length == 0))
                {
                    return false;
                }
                // Both lists are merged and de-duplicated. For example, room devices [D1,D2] and
                // configured [D2,D3] give [D1,D2,D3]. When only the configured list exists, it
                // replaces the room result; otherwise the room devices are used alone.
                if (videoCtrlNos != null && videoCtrlNos.Length > 0 && _faceControllerList != null && _faceControllerList.Length > 0)
                {//合并出来
                    List<string> listDevices = new List<string>();
                    listDevices.AddRange(videoCtrlNos);
                    listDevices.AddRange(_faceControllerList);
                    videoCtrlNos = listDevices.Distinct().ToArray();
                }
                else if (_faceControllerList != null && _faceControllerList.Length > 0)
                {
                    videoCtrlNos = _faceControllerList;
                }

                FaceService faceService = ObjectFactory.GetService<FaceService>();
                // An existing enrollment only has its image and timestamp replaced. A new one gets
                // an access grant for module "171".
                var faceModel = faceService.GetFaceEnroll(payload.UserNo);
                if (faceModel != null)
                {
                    faceModel.FaceImgData = payload.IDPicBase4;
                    faceModel.LMDateTime = DateTime.Now;
                    bSuccessful = faceService.UpdateFaceToDbAndDevice(ownerInfo, faceModel, videoCtrlNos);
                }
                else
                {
                    faceModel = FaceEnrollModel.From(ownerInfo, ObjectFactory.NewUUIDWithFullChars(), payload.IDPicBase4);
                    // An existing grant for these devices is reused; a return of 0 means none was
                    // found, and a new named grant is created.
                    int grantID = faceService.GetSingleGrant(videoCtrlNos, "171");//只使用一个权限，方便过期后的使用处理
                    if (grantID == 0)
                    {
                        string grantname = faceService.GetNewGrantName(ownerInfo.UserNo, "171");
                        grantID = faceService.AddGrants(videoCtrlNos, grantname, "171");
                    }
                    faceModel.Access = new PubFaceGrantModel();
                    faceModel.Access.GrantID = grantID;
                    faceModel.Access.GrantStr = grantID.ToString();
                    faceModel.Access.ModuleType = "171";
                    faceModel.Access.StartTime = DateTime.Now;
                    // FaceExpireDays 1 expires at 23:59:59 on the start day, and 3 expires at
                    // 23:59:59 two days later. A value of 0 or less uses the fixed end date below.
                    if (RalraViaConfig.FaceExpireDays > 0)
                    {
                        DateTime tomorrow = faceModel.Access.StartTime.AddDays(RalraViaConfig.FaceExpireDays - 1);
                        faceModel.Access.ExpiryTime = new DateTime(tomorrow.Year, tomorrow.Month, tomorrow.Day, 23, 59, 59);
                    }
                    else
                    {
                        faceModel.Access.ExpiryTime = new DateTime(2038, 12, 31, 23, 59, 59);
                    }
                    //将人脸信息下发到设备给指定的授权门禁使用
                    bSuccessful = faceService.AddFaceToDbAndDevice(ownerInfo, faceModel, videoCtrlNos);
                }
                if (bSuccessful)
                {
                    LogListView.Info(LogType.Debug, string.Format("保存人脸信息成功:UserNo={0},UserName={1},证件号={2}。", ownerInfo.UserNo, ownerInfo.FstName, payload.credentialNo));
                    Logger.GetRoot().Info(string.Format("保存人脸信息成功:UserNo={0},UserName={1},证件号={2}。", ownerInfo.UserNo, ownerInfo.FstName, payload.credentialNo));
                }
                else
                {
                    LogListView.Error(LogType.Debug, string.Format("保存人脸信息失败:UserNo={0},UserName={1},证件号={2}。", ownerInfo.UserNo, ownerInfo.FstName, payload.credentialNo));
                    Logger.GetRoot().Error(string.Format("保存人脸信息失败:UserNo={0},UserName={1},证件号={2}。", ownerInfo.UserNo, ownerInfo.FstName, payload.credentialNo));
                }
            }
            catch (Exception ex)
            {
                LogListView.Error(LogType.Debug, "保存人脸信息失败:" + ex.Message);
                Logger.GetRoot().Error("保存人脸信息失败:", ex);
            }
            return bSuccessful;
        }

        /// <summary>
        /// Handles a snap notice. The part of the topic after the snap prefix becomes DeviceId; for
        /// example, "r/snap/dev1" gives "dev1". Only Method "event" does any work: it fetches the
        /// event details by Id and logs them, and nothing is stored. Errors are logged and not
        /// retried.
        /// </summary>
        private void ProcessSnapAddEventNotice(string topicName, string message)
        {
            try
            {
                Logger.GetRoot().Info(string.Format("MQ通知,人脸抓拍添加事件通知:message={0},topic={1}", message, topicName));
                // 单设备订阅
                topicName = topicName.Replace(TOPIC_EVENT_SNAP.Replace("#", ""), "");
                var payload = JsonConvert.DeserializeObject<SnapMQAddEventPayload>(message);
                if (!string.IsNullOrEmpty(topicName))
                {
                    payload.DeviceId = topicName;
                }
                switch (payload.Method)
                {
                    case "event":
                        {
                            WriteInfo("正在根据MQ通知的获取人脸抓拍事件信息......");
                            RalraViaService ralraViaService = ObjectFactory.GetService<RalraViaService>();
                            JsonRpcResponse<SnapGetEventResult> eventResponse = ralraViaService.GetEvent_Snap(payload.Id);
                            if (eventResponse.Result == null)
                            {
                                WriteInfo(string.Format("根据MQ通知的获取人脸抓拍事件信息失败.eventId: {0}", payload.Id));
                                break;
                            }

                            SnapGetEventData eventData = eventResponse.Result.eventInfo;
                            Logger.GetRoot().Info($"MQ通知,获取人脸抓拍事件信息:eventId:{payload.Id},eventData:{JsonConvert.SerializeObject(eventData)}");
                            LogListView.Info(LogType.Debug, $"MQ通知,获取人脸抓拍事件信息:eventId:{payload.Id}");

                            break;
                        }
                    default:
                        break;
                };
            }
            catch (Exception ex)
            {
                LogListView.Error(LogType.Debug, "根据MQ通知的获取人脸抓拍事件信息处理失败:" + ex.Message);
                Logger.GetRoot().Error("根据MQ通知的获取人脸抓拍事件信息处理失败:", ex);
            }
        }
        /// <summary>
        /// Parses a blacklist notice, tries it once, and on failure queues it by PersonCode,
        /// replacing any pending notice for that person. A message that fails to parse is only
        /// logged.
        /// </summary>
        private void ProcessPersonBlackListNotice(string topicName, string message)
        {
            try
            {
                Logger.GetRoot().Info(string.Format("MQ通知,人员名单动态MQTT消息列表的黑名单MQTT消息通知:message={0},topic={1}", message, topicName));
                var payload = JsonConvert.DeserializeObject<PersonBlackListMQPayload>(message);
                payload.TopicName = topicName;
                payload.AcceptTime = DateTime.Now;

                var result = ProcessPersonBlackListNotice(payload);
                if (!result)
                {//没处理超时再继续
                    _personBlackListDic.AddOrUpdate(payload.PersonCode, payload, (k, oldValue) => payload);
                }
            }
            catch (Exception ex)
            {
                LogListView.Error(LogType.Debug, "处理人员名单动态MQTT消息列表的黑名单MQTT消息通知时出现错误:" + ex.Message);
                Logger.GetRoot().Error("处理人员名单动态MQTT消息列表的黑名单MQTT消息通知时出现错误:", ex);
            }
        }
        /// <summary>
        /// Retries queued blacklist notices every 10 seconds. An entry is dropped once it succeeds
        /// or is more than 24 hours past its AcceptTime, and an expired entry still gets one last
        /// attempt first.
        /// </summary>
        private void ProcessPersonBlackListException()
        {
            while (_running)
            {
                Thread.Sleep(10 * 1000);//等待10秒重试
                try
                {
                    var payloadArray = new List<PersonBlackListMQPayload>(_personBlackListDic.Values);
                    foreach (var payload in payloadArray)
                    {
                        if (!_running)
                        {
                            break;
                        }
                        if (ProcessPersonBlackListNotice(payload) || (DateTime.Now - payload.AcceptTime).TotalHours > 24)//24小时的不再重试
                        {
                            PersonBlackListMQPayload oldValue = null;
                            _personBlackListDic.TryRemove(payload.PersonCode, out oldValue);
                        }
                    }
                    Logger.GetRoot().Warn("待处理的人员名单动态MQTT消息列表的黑名单MQTT消息异常数量:" + _personBlackListDic.Count);
                }
                catch (Exception ex)
                {
                    LogListView.Error(LogType.Debug, "人员名单动态MQTT消息列表的黑名单MQTT消息通知处理失败后循环重试时出现错误:" + ex.Message);
                    Logger.GetRoot().Error("人员名单动态MQTT消息列表的黑名单MQTT消息通知处理失败后循环重试时出现错误:", ex);
                }
            }
        }
        /// <summary>
        /// 删除人脸
        ///     1.删除下发的人员时确保人员存在
        /// </summary>
        /// <param name="payload"></param>
        private bool ProcessPersonBlackListNotice(PersonBlackListMQPayload payload)
        {
            bool bSuccessful = false;
            try
            {
                UserService service = new UserBusiness(RalraViaConfig.yktType.ToString());
                var user = service.GetUserBy(payload.PersonCode);
                GuestInfoModel guest = null;
                if (user == null)
                {
                    Logger.GetRoot().Debug("黑名单用户的持卡人信息已不存在。");
                    GuestService guestService = ObjectFactory.GetService<GuestService>();
                    var repResult = guestService.GetGuestInfo(payload.PersonCode, "");
                    if (repResult.Data2 != null)
                    {
                        guest = repResult.Data2 as GuestInfoModel;
                    }
                    if (guest == null)
                    {
                        Logger.GetRoot().Debug("黑名单用户的访客信息已不存在。");
                        return true;
                    }
                }
                FaceService faceService = ObjectFactory.GetService<FaceService>();
                int res = faceService.DeleteFaceFromDbAndDeviceByUserNo(user != null ? user.UserNo : guest.AutoID.ToString());
                switch (res)
                {
                    case 0:
                        break;
                    case 1:
                        bSuccessful = true;
                        break;
                    case 2:
                        WriteInfo("黑名单用户的人脸信息已不存在。");
                        bSuccessful = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogListView.Error(LogType.Debug, "处理人员名单动态MQTT消息列表的黑名单MQTT消息通知时出现错误:" + ex.Message);
                Logger.GetRoot().Error("处理人员名单动态MQTT消息列表的黑名单MQTT消息通知时出现错误:", ex);
            }
            return bSuccessful;
        }
    }
}
