/*
 * Drives a networked face-recognition access device through request and response packages. Most
 * public methods first throw PackageException on an empty ip or password, then build a request and
 * send it with SyncSend to the device address. The reply becomes a status code: 0 for success, 1
 * for a device failure, 2 for no reply, and 3 in two special cases. Some readers instead return
 * data and throw on no reply or failure. Each person is tied to a time-window rule named after the
 * person ID, so adding, updating or deleting a face also creates, updates or removes rules.
 */
using System;
using System.Collections.Generic;

using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Server.Packages.YF;
using TordeNia.Common;
using TordeNia.Common.Log;

namespace TordeNia.CardSystem.Server.Communicate.YF
{
    /// <summary>
    /// YF人脸设备服务
    /// </summary>
    public class YFService : IYFService
    {
        /// <summary>
        /// 设备开门
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <returns>0: 成功，1: 失败，2: 超时</returns>
        public virtual int ControlDevice(string ip, string pass)
        {
            // Both checks run before any network traffic. An empty ip or password throws instead
            // of returning a code, so callers must handle PackageException as well as the 0/1/2
            // result. The same pair of checks opens most methods below.
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            int result = 0;

            // The open-door request carries only the password, and the address goes to SyncSend.
            // Throughout this class, SyncSend's second type argument matches the type later read
            // from the reply's Data2; here that type is string.
            YFDoorOpenReqPackage req = new YFDoorOpenReqPackage();
            req.Pass = pass;
            YFDoorOpenResPackage res = req.SyncSend<YFDoorOpenResPackage, string>(ip);
            // A null reply is how a missing answer from the device shows up here. It becomes code
            // 2, which is kept apart from code 1, where the device answered but refused.
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备远程开门失败。", ip));
            }
            else
            {
                // Success needs both a Result of 1 and the Success flag. A reply with Result 1 but
                // Success false still falls to code 1, and its Code and Message are logged.
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备远程开门成功。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备远程开门失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }

        /// <summary>
        /// 人脸增加：设备增加人脸、规则
        /// </summary>
        public virtual int AddFace(string ip, string pass, YFPersonInfo person, string base64Img, DateTime startTime, DateTime endTime, ref string ruleId)
        {
            // Besides ip and password, a person object is required. At least one of the card
            // number and the Base64 image must be non-empty; a person with neither throws
            // EmptyFaceAndCard before any rule is created on the device.
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");
            if (person == null)
                throw new PackageException(PackageStatus.EmptyPerson, "人员信息为空");
            if (string.IsNullOrEmpty(person.IdCardNum) && string.IsNullOrEmpty(base64Img))
                throw new PackageException(PackageStatus.EmptyFaceAndCard, "人脸和卡号都为空");

            // The rule is created first because the person record sent below must carry its ID.
            // The rule is named with the person ID, which is how DeletePerson later finds it
            // through DeleteRuleByName. On code 1 or 2 nothing else is sent, and ruleId keeps
            // whatever the caller passed in.
            int result = AddRule(ip, pass, person.PerId, startTime, endTime, ref ruleId);
            if (result != 0)
            {
                Logger.Error(string.Format("添加规则失败，[{0}]设备无法创建人脸。", ip));
                return result;
            }

            YFFaceAddReqPackage req = new YFFaceAddReqPackage();
            req.Pass = pass;
            req.Person = person;
            // Any rules already on the caller's person object are replaced with exactly one entry
            // that points at the new rule. The caller sees this change on its own object after the
            // call returns.
            person.Rule = new YFRuleInfo[1];
            person.Rule[0] = new YFRuleInfo();
            person.Rule[0].TimezoneRule = new YFRuleItem(ruleId);

            // The person data is sent without the photo. The image goes in a separate AddImg call,
            // and only after the device confirms that the person exists.
            YFFaceAddResPackage res = req.SyncSend<YFFaceAddResPackage, YFPersonInfo>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备人脸创建失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备人员创建成功。", ip));
                    // The photo step runs only when the person was created. Its return code is not
                    // folded into result, so AddFace returns 0 even when AddImg reports 1 or 2 for
                    // the image.
                    if (!string.IsNullOrEmpty(base64Img))
                    {   // 设置照片
                        AddImg(ip, pass, person.PerId, person.PerId, base64Img);
                    }
                }
                else if (res.Code == "LAN_EXP-3005")
                {   // 照片或人员已存在
                    // This device code, described by the comment above it as the photo or person
                    // already existing, maps to 3. Callers can tell it apart from a plain failure
                    // (1).
                    result = 3;
                    Logger.Info(string.Format("[{0}]设备人员已存在。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备人脸创建失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            // Any nonzero outcome removes the rule created at the start, so a failed or duplicate
            // add leaves no new rule behind. That covers no reply, failure and the
            // already-existing case. The delete's own result is not checked.
            if (result != 0)
            {
                DeleteRule(ip, pass, ruleId);
            }

            return result;
        }
        /// <summary>
        /// 人脸查询（单个人员）
        /// </summary>
        private YFFaceSearchSingleResPackage SearchPerson(string ip, string pass, string perId)
        {
            // Returns the raw reply, null included, so callers must check for null and for
            // Result/Success themselves. UpdateFace uses this reply to choose between updating the
            // person and adding it.
            YFFaceSearchSingleReqPackage req = new YFFaceSearchSingleReqPackage();
            req.Pass = pass;
            req.PerId = perId;
            return req.SyncSend<YFFaceSearchSingleResPackage, YFPersonInfo[]>(ip);
        }
        /// <summary>
        /// 查询人员照片（单个人员）
        /// </summary>
        private YFImgSearchResPackage SearchImg(string ip, string pass, string perId)
        {
            YFImgSearchReqPackage req = new YFImgSearchReqPackage();
            req.Pass = pass;
            req.PerId = perId;
            // On a successful reply, each listed image's Path is downloaded and the data stored in
            // ImgData, one extra request per image. DownloadImg throws on a missing or failed
            // download, so one bad image makes the whole search throw.
            YFImgSearchResPackage res = req.SyncSend<YFImgSearchResPackage, YFImgInfo[]>(ip);
            if (res != null && res.Result == 1 && res.Success && res.Data2 != null)
            {
                foreach (YFImgInfo item in res.Data2)
                {
                    item.ImgData = DownloadImg(ip, pass, item.Path);
                }
            }
            return res;
        }
        /// <summary>
        /// 查询人员详情（照片、规则）
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="pass"></param>
        /// <param name="personInfo"></param>
        private void GetPersonImgAndRule(string ip, string pass, YFPersonInfo personInfo)
        {
            // Enrichment runs only for persons that already reference a rule. Persons without one
            // are returned with no image data and no validity times filled in.
            if (personInfo.Rule != null && personInfo.Rule.Length > 0 && personInfo.Rule[0].TimezoneRule != null)
            {
                YFImgSearchResPackage imgsRes = SearchImg(ip, pass, personInfo.PerId);
                if (imgsRes != null && imgsRes.Result == 1 && imgsRes.Success && imgsRes.Data2 != null && imgsRes.Data2.Length > 0)
                {
                    // Only the first returned image is copied to the person. When a person has
                    // several photos, the rest stay only inside the image search reply.
                    personInfo.ImgData = imgsRes.Data2[0].ImgData;
                }
                // The rule's StartAt and EndAt are passed through DateUtil.FromTimestampMsToLocal
                // to fill StartTime and ExpireTime. If the rule lookup gets no reply or fails,
                // those two fields keep their previous values.
                YFRuleGetResPackage ruleRes = GetRule(ip, pass, personInfo.Rule[0].TimezoneRule.RuleID);
                if (ruleRes != null && ruleRes.Result == 1 && ruleRes.Success)
                {
                    personInfo.StartTime = DateUtil.FromTimestampMsToLocal(ruleRes.Data2.Content.StartAt);
                    personInfo.ExpireTime = DateUtil.FromTimestampMsToLocal(ruleRes.Data2.Content.EndAt);
                }
            }
        }
        /// <summary>
        /// 人脸查询指定人员
        /// </summary>
        public virtual YFFaceSearchSingleResPackage SearchFace(string ip, string pass, string perId)
        {
            // Unlike most methods here, the reply package is returned as it is rather than turned
            // into a code. A null or failed reply goes straight back to the caller without
            // enrichment.
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            YFFaceSearchSingleResPackage personRes = SearchPerson(ip, pass, perId);
            if (personRes != null && personRes.Result == 1 && personRes.Success && personRes.Data2 != null)
            {
                // Each returned person gets a photo lookup and a rule lookup. A person with one
                // rule and one photo costs three more requests: image search, one download and
                // rule get. So one person found costs four requests in all.
                foreach (YFPersonInfo item in personRes.Data2)
                {
                    GetPersonImgAndRule(ip, pass, item);
                }
            }

            return personRes;
        }
        /// <summary>
        /// 人脸查询
        /// </summary>
        public virtual YFFaceSearchResPackage SearchFace(string ip, string pass, int pageSize, int pageIndex)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            // Page size and index go to the device unchanged. Each person on the returned page is
            // enriched the same way as in the single-person search, with the same per-person
            // request cost.
            YFFaceSearchReqPackage req = new YFFaceSearchReqPackage();
            req.Pass = pass;
            req.PageSize = pageSize;
            req.PageIndex = pageIndex;
            YFFaceSearchResPackage res = req.SyncSend<YFFaceSearchResPackage, YFFaceSearchResPackageData>(ip);
            if (res != null && res.Result == 1 && res.Success && res.Data2 != null && res.Data2.PersonInfos != null)
            {
                foreach (YFPersonInfo item in res.Data2.PersonInfos)
                {
                    GetPersonImgAndRule(ip, pass, item);
                }
            }

            return res;
        }
        /// <summary>
        /// 删除全部注册人员
        /// </summary>
        public virtual int DeleteAllPerson(string ip, string pass)
        {
            // The perId "-1" is what DeletePerson treats as everyone. The same value makes it
            // delete every rule instead of looking rules up by name.
            return DeletePerson(ip, pass, "-1");
        }
        /// <summary>
        /// 删除注册人员：删除人员及照片
        /// </summary>
        public virtual int DeletePerson(string ip, string pass, string perId)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");
            // perId may hold several IDs separated by commas. The whole string goes in one delete
            // request, and only the rule cleanup below splits it.
            if (string.IsNullOrEmpty(perId))
                throw new PackageException(PackageStatus.EmptyPerID, "人员ID为空");

            int result = 0;

            YFDeletePersonReqPackage req = new YFDeletePersonReqPackage();
            req.Pass = pass;
            req.PerId = perId;
            YFDeletePersonResPackage res = req.SyncSend<YFDeletePersonResPackage, YFDeletePersonResPackageData>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备删除注册人员失败。", ip));
            }
            else
            {
                // Rules are removed only after the device confirms the person delete. With "-1"
                // all rules go; otherwise each comma-separated ID is used as a rule name, matching
                // how AddFace names rules. For example, "A01,A02" looks up and deletes the rules
                // named A01 and A02. The cleanup's outcome does not change the returned code.
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备删除注册人员成功。", ip));
                    // 删除规则
                    if (perId == "-1")
                    {
                        DeleteAllRule(ip, pass);
                    }
                    else
                    {
                        DeleteRuleByName(ip, pass, perId.Split(','));
                    }
                }
                else
                {   // 错误
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备删除注册人员失败：code={1}, reply={2}", ip, res.Result, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 人脸更新：设备增加人脸、规则
        /// </summary>
        public virtual int UpdateFace(string ip, string pass, YFPersonInfo person, string base64Img, DateTime startTime, DateTime endTime)
        {
            // These are the same preconditions as AddFace, checked before any request. A person
            // that fails them throws here and never reaches the search or AddFace.
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");
            if (person == null)
                throw new PackageException(PackageStatus.EmptyPerson, "人员信息为空");
            if (string.IsNullOrEmpty(person.IdCardNum) && string.IsNullOrEmpty(base64Img))
                throw new PackageException(PackageStatus.EmptyFaceAndCard, "人脸和卡号都为空");

            // ruleId starts null. It is filled either by AddRule or from the device's current
            // person record before the person update is sent.
            string ruleId = null;

            // The person is looked up by ID first to pick the path. No reply returns 2 at once,
            // and a lookup that answers without success is taken as the person being absent, so
            // the whole job is handed to AddFace.
            YFFaceSearchSingleResPackage personRes = SearchPerson(ip, pass, person.PerId);
            if (personRes == null)
            {
                Logger.Error(string.Format("设备无应答，[{0}]设备人脸更新失败。", ip));
                return 2;   // 设备无应答
            }
            if (personRes.Result != 1 || !personRes.Success)
            {   // 人员不存在，创建
                return AddFace(ip, pass, person, base64Img, startTime, endTime, ref ruleId);
            }
            // When the found person has no rule entry, no timezone rule, or an empty rule ID, a
            // new rule named after the person is created. If that fails, its code is returned and
            // the person is not updated.
            if (personRes.Data2[0].Rule == null || personRes.Data2[0].Rule.Length == 0 || personRes.Data2[0].Rule[0].TimezoneRule == null || string.IsNullOrEmpty(personRes.Data2[0].Rule[0].TimezoneRule.RuleID))
            {   // 规则不存在，新建规则，关联人员
                int ruleResult = AddRule(ip, pass, person.PerId, startTime, endTime, ref ruleId);
                if (ruleResult != 0)
                {
                    return ruleResult;
                }
            }
            else
            {   // 更新规则
                // An existing rule is reused and its window rewritten with the person ID as name.
                // The UpdateRule result is not checked, so the person update still goes ahead if
                // the window change was refused.
                ruleId = personRes.Data2[0].Rule[0].TimezoneRule.RuleID;
                UpdateRule(ip, pass, person.PerId, ruleId, startTime, endTime);
            }

            // As in AddFace, the caller's person object is given exactly one rule entry, here
            // holding the reused or newly created rule ID.
            person.Rule = new YFRuleInfo[1];
            person.Rule[0] = new YFRuleInfo();
            person.Rule[0].TimezoneRule = new YFRuleItem(ruleId);

            int result = 0;
            YFFaceUpdateReqPackage req = new YFFaceUpdateReqPackage();
            req.Pass = pass;
            req.Person = person;

            // The update is sent with the person data only. Photo changes follow as separate
            // requests once the device accepts it.
            YFFaceUpdateResPackage res = req.SyncSend<YFFaceUpdateResPackage, YFPersonInfo>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备人脸更新失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备人员更新成功。", ip));
                    // 首先删除以前的照片
                    DeleteImg(ip, pass, person.PerId);
                    // The old photo has just been deleted using the person ID as face ID, the same
                    // ID AddImg registers photos under. With an empty base64Img the person is left
                    // with no photo. Neither photo call's code reaches the returned result.
                    if (!string.IsNullOrEmpty(base64Img))
                    {   // 重新设置照片
                        AddImg(ip, pass, person.PerId, person.PerId, base64Img);
                    }
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备人脸更新失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 设置时间
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <param name="time">要设置的时间</param>
        /// <returns>0: 成功，1: 失败，2: 超时</returns>
        public virtual int SetTime(string ip, string pass, DateTime time)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            int result = 0;

            // The target time is fixed into the request when it is built, and the success log
            // prints it through DateUtil.Format.
            YFSetTimeReqPackage req = new YFSetTimeReqPackage(time);
            req.Pass = pass;
            YFSetTimeResPackage res = req.SyncSend<YFSetTimeResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备设置时间失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备设置时间成功: {1}", ip, DateUtil.Format(time)));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备设置时间失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 设置IP
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <param name="newIP">新IP</param>
        /// <param name="netmask">新掩码</param>
        /// <param name="gateway">新网关</param>
        /// <param name="dns">新DNS</param>
        /// <returns>0: 成功，1: 失败</returns>
        public virtual int SetNetwork(string ip, string pass, string newIP, string netmask, string gateway, string dns)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            // Starts at 1, so the method reports failure unless the device is later found at the
            // new address by the polling loop.
            int result = 1; // 1: 失败

            YFSetNetworkReqPackage req = new YFSetNetworkReqPackage(newIP, netmask, gateway, dns);
            req.Pass = pass;
            try
            {
                // Uses an explicit 3000 timeout, and an exception here is swallowed, as the
                // comment on the catch says the reply after an address change is uncertain. A null
                // reply does not stop the method; only an answer that reports failure returns 1 at
                // once.
                YFSetNetworkResPackage res = req.SyncSend<YFSetNetworkResPackage, string>(ip, 3000);
                if (res != null && (res.Result != 1 || !res.Success))
                {
                    Logger.Error(string.Format("[{0}]设备设置网络失败，新IP{1}。", ip, newIP));
                    return 1;
                }
            }
            catch (Exception)
            {   // 设置IP后应答未知
            }

            // Confirmation polls GetSerialNo at newIP up to 10 times with a 500 ms pause after
            // each miss, about 5 seconds of waiting plus request time. Any non-empty serial number
            // sets 0 and leaves the loop at once. Exceptions from each try are ignored, so an
            // unreachable device only counts as a missed attempt.
            int count = 10;
            do
            {
                try
                {
                    string serialNo = GetSerialNo(newIP);
                    if (!string.IsNullOrEmpty(serialNo))
                    {
                        result = 0;
                        break;
                    }
                }
                catch (Exception)
                {   // 设置IP后查找未知
                }
                System.Threading.Thread.Sleep(500);
                count--;
            }
            while (count > 0);

            // The outcome is decided only by the polling loop. A device that switched address but
            // never answered GetSerialNo at newIP within the ten tries is still reported as
            // failed.
            if (result == 0)
            {
                Logger.Info(string.Format("[{0}]设备设置网络成功，新IP{1}。", ip, newIP));
            }
            else
            {
                Logger.Error(string.Format("[{0}]设备设置网络失败：无法按新IP{1}查找到设备序列号", ip, newIP));
            }

            return result;
        }
        /// <summary>
        /// 获取设备配置
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        public virtual YFDeviceCfg GetDeviceConfig(string ip, string pass)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            YFGetDeviceCfgReqPackage req = new YFGetDeviceCfgReqPackage();
            req.Pass = pass;
            YFGetDeviceCfgResPackage res = req.SyncSend<YFGetDeviceCfgResPackage, YFDeviceCfg>(ip);
            // This reader throws rather than returning a code: NoResponse when there is no reply,
            // and Failed when the device refuses. Every getter built on it throws the same way:
            // comparison threshold, Wiegand type, volume, ID card side and ID comparison
            // threshold.
            if (res == null)
            {   // 设备无应答
                throw new PackageException(PackageStatus.NoResponse, string.Format("设备无应答，[{0}]设备获取设备配置失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    Logger.Info(string.Format("[{0}]设备获取设备配置成功。", ip));
                }
                else
                {
                    throw new PackageException(PackageStatus.Failed, string.Format("[{0}]设备获取设备配置失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }
            // Reached only after a successful reply. Data2 is returned even if it is null, and the
            // getters below then read a field from it directly.
            return res.Data2;
        }
        /// <summary>
        /// 设置设备配置
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        public virtual int SetDeviceConfig(string ip, string pass, YFDeviceCfg config)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            int result = 0;

            YFSetDeviceCfgReqPackage req = new YFSetDeviceCfgReqPackage();
            req.Pass = pass;
            // The config object is sent as given. The single-field setters below each pass a fresh
            // YFDeviceCfg with only one property assigned.
            req.Config = config;
            YFSetDeviceCfgResPackage res = req.SyncSend<YFSetDeviceCfgResPackage, YFDeviceCfg>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备设置设备配置失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备设置设备配置成功。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备设置设备配置失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 设置对比阈值
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <param name="score">识别相似度阈值，范围：70 ~ 100</param>
        public virtual int SetFaceComparePercent(string ip, string pass, int score)
        {
            // Only IdentifyScores is assigned. The documented range of 70 to 100 is not checked
            // here, so any value is sent, and a device refusal comes back as 1.
            YFDeviceCfg cfg = new YFDeviceCfg();
            cfg.IdentifyScores = score;
            return SetDeviceConfig(ip, pass, cfg);
        }
        /// <summary>
        /// 获取设备对比阈值
        /// </summary>
        public virtual int GetFaceComparePercent(string ip, string pass)
        {
            // Fetches the whole device config and returns one field. It throws like
            // GetDeviceConfig when there is no reply or the device refuses.
            YFDeviceCfg cfg = GetDeviceConfig(ip, pass);
            return cfg.IdentifyScores;
        }
        /// <summary>
        /// 设置韦根协议
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <param name="wgType">0：韦根34  1：韦根26 10：韦根58</param>
        /// <returns>0: 成功，1: 失败，2: 超时</returns>
        public virtual int SetWGProtocol(string ip, string pass, int wgType)
        {
            YFDeviceCfg cfg = new YFDeviceCfg();
            // The Wiegand type is sent as given. Only the three documented values 0, 1 and 10 are
            // described; nothing here restricts the input to them.
            cfg.RecSucWiegandType = wgType;
            return SetDeviceConfig(ip, pass, cfg);
        }
        /// <summary>
        /// 获取韦根协议
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <returns>韦根协议，0：韦根34  1：韦根26 10：韦根58</returns>
        public virtual int GetWGProtocol(string ip, string pass)
        {
            // Reads the full config and returns its Wiegand type field, throwing on no reply or
            // failure.
            YFDeviceCfg cfg = GetDeviceConfig(ip, pass);
            return cfg.RecSucWiegandType;
        }
        /// <summary>
        /// 获取音量设置
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <returns>0~9</returns>
        public virtual int GetSoundConfig(string ip, string pass)
        {
            // Reads the full config and returns the volume field. The 0 to 9 range is the
            // device's; this code does not check it.
            YFDeviceCfg cfg = GetDeviceConfig(ip, pass);
            return cfg.AudioVolume;
        }
        /// <summary>
        /// 设置音量
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设置密码</param>
        /// <param name="volume">音量</param>
        /// <returns>0: 成功，1: 失败，2: 超时</returns>
        public virtual int SetSoundConfig(string ip, string pass, int volume)
        {
            YFDeviceCfg cfg = new YFDeviceCfg();
            // Only AudioVolume is assigned on the fresh config, and the value is sent unchecked.
            cfg.AudioVolume = volume;
            return SetDeviceConfig(ip, pass, cfg);
        }
        /// <summary>
        /// 设置身份证人像面
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设置密码</param>
        /// <param name="positive">0 反面 1 人像面</param>
        /// <returns>0: 成功，1: 失败，2: 超时</returns>

        public virtual int SetIDCardPositive(string ip,string pass,int positive)
        {
            YFDeviceCfg cfg = new YFDeviceCfg();
            // Only IsIDCardPositive is assigned. The documented values are 0 and 1, and other
            // values are sent unchanged.
            cfg.IsIDCardPositive = positive;
           
            return SetDeviceConfig(ip,pass, cfg);
        }
        /// <summary>
        /// 获取身份证人像面设置
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <returns>人像面配置，0 反面 1 人像面</returns>
        public virtual int GetIDCardPositive(string ip, string pass)
        {
            // Reads the full config and returns the ID card side setting, throwing on no reply or
            // failure.
            YFDeviceCfg cfg = GetDeviceConfig(ip, pass);
            return cfg.IsIDCardPositive;
        }
        /// <summary>
        /// 根据时间段获取抓拍记录
        /// </summary>
        public virtual List<YFRecord> GetRecords(string ip, string pass, DateTime startTime, DateTime endTime)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            List<YFRecord> recs = null;

            // The whole time window is fetched as one page, using page index 0 and page size
            // int.MaxValue.
            YFGetRecordReqPackage req = new YFGetRecordReqPackage(startTime, endTime, 0, int.MaxValue);
            req.Pass = pass;
            YFGetRecordResPackage res = req.SyncSend<YFGetRecordResPackage, YFGetRecordResPackageData>(ip);
            if (res == null)
            {   // 设备无应答
                throw new PackageException(PackageStatus.NoResponse, string.Format("设备无应答，[{0}]设备根据时间段获取抓拍记录失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    // A list is returned only when the device sent one. A successful reply with no
                    // data gives null, not an empty list, so callers must handle null on success.
                    if (res.Data2 != null)
                    {
                        recs = res.Data2.Records;
                        if (recs != null)
                        {
                            foreach (YFRecord item in recs)
                            {   // item.Path: su_verify/20160127/14532918769294999.jpg
                                // Records without an image path are kept with ImgData unset. Every
                                // other record costs one download request, and any failed download
                                // throws out of the whole call, discarding the records already
                                // fetched.
                                if (string.IsNullOrEmpty(item.Path))
                                {
                                    continue;
                                }
                                item.ImgData = DownloadImg(ip, pass, item.Path);
                            }
                        }
                    }
                }
                else
                {
                    throw new PackageException(PackageStatus.Failed, string.Format("[{0}]设备根据时间段获取抓拍记录失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return recs;
        }
        /// <summary>
        /// 获取指定范围的抓拍记录
        /// </summary>
        public virtual List<YFRecord> GetRecords(string ip, string pass, int pageIndex, int pageSize, ref int total)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            // A page size of zero or less means no limit. For example, pageSize 0 becomes
            // int.MaxValue, so the device is asked for everything from pageIndex on.
            if (pageSize <= 0)
            {
                pageSize = int.MaxValue;
            }

            List<YFRecord> recs = null;

            // The fixed range from 1 January 2000 to YFPackageUtility.MAX_DATE makes this overload
            // select records only by paging, not by time.
            YFGetRecordReqPackage req = new YFGetRecordReqPackage(new DateTime(2000, 1, 1), YFPackageUtility.MAX_DATE, pageIndex, pageSize);
            req.Pass = pass;
            YFGetRecordResPackage res = req.SyncSend<YFGetRecordResPackage, YFGetRecordResPackageData>(ip);
            if (res == null)
            {   // 设备无应答
                throw new PackageException(PackageStatus.NoResponse, string.Format("设备无应答，[{0}]设备获取指定范围的抓拍记录失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    if (res.Data2 != null)
                    {
                        recs = res.Data2.Records;
                    }
                    // Image downloads follow the same rule as the time-range overload: records
                    // with an empty Path are skipped, and a failed download throws.
                    if (recs != null)
                    {
                        foreach (YFRecord item in recs)
                        {   // item.Path: su_verify/20160127/14532918769294999.jpg
                            if (string.IsNullOrEmpty(item.Path))
                            {
                                continue;
                            }
                            item.ImgData = DownloadImg(ip, pass, item.Path);
                        }
                    }
                    // total is written only when the reply carries page info. Otherwise the
                    // caller's value passed by ref is left unchanged.
                    if (res.Data2 != null && res.Data2.PageInfo != null)
                    {
                        total = res.Data2.PageInfo.Total;
                    }
                }
                else
                {
                    throw new PackageException(PackageStatus.Failed, string.Format("[{0}]设备获取指定范围的抓拍记录失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return recs;
        }
        /// <summary>
        /// 设置证件比对阈值
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <param name="score">人证比对相似度阈值，范围：30 ~ 100</param>
        public virtual int SetIDComparePercent(string ip, string pass, int score)
        {
            YFDeviceCfg cfg = new YFDeviceCfg();
            // Only RecDoubleValue is assigned. The documented range of 30 to 100 is not checked
            // before sending.
            cfg.RecDoubleValue = score;
            return SetDeviceConfig(ip, pass, cfg);
        }
        /// <summary>
        /// 获取人证比对阈值
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <returns>人证比对相似度阈值</returns>
        public virtual int GetIDComparePercent(string ip, string pass)
        {
            YFDeviceCfg cfg = GetDeviceConfig(ip, pass);
            // Returns the ID comparison threshold from the full config, throwing like
            // GetDeviceConfig.
            return cfg.RecDoubleValue;
        }
        /// <summary>
        /// 设置设备密码
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <param name="oldPass">旧密码</param>
        /// <param name="newPass">新密码</param>
        /// <returns>0: 成功，1: 失败，2: 超时</returns>
        public virtual int SetDevPass(string ip, string pass, string oldPass, string newPass)
        {
            // All four strings must be non-empty. Each empty one throws its own PackageStatus
            // before anything is sent.
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");
            if (string.IsNullOrEmpty(oldPass))
                throw new PackageException(PackageStatus.EmptyOldPsw, "旧密码为空");
            if (string.IsNullOrEmpty(newPass))
                throw new PackageException(PackageStatus.EmptyNewPsw, "新密码为空");

            int result = 0;

            YFSetDevPassReqPackage req = new YFSetDevPassReqPackage(oldPass, newPass);
            YFSetDevPassResPackage res = req.SyncSend<YFSetDevPassResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备设置设备密码失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备设置设备密码成功。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备设置设备密码失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 设置识别回调参数
        /// </summary>
        private int SetHttpIdentifyCfg(string ip, string pass, bool enable, string url)
        {
            // Sends the enable flag and callback URL in one request. The URL is not checked here;
            // SetHttpCfg checks only ip and password for all three callback setters.
            int result = 0;

            YFSetHttpCfgReqPackage req = new YFSetHttpCfgReqPackage(enable, url);
            req.Pass = pass;
            YFSetHttpCfgResPackage res = req.SyncSend<YFSetHttpCfgResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备设置Http识别回调失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备设置Http识别回调成功。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备设置Http识别回调失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 设置二维码回调参数
        /// </summary>
        private int SetHttpQRCodeCfg(string ip, string pass, bool enable, string url)
        {
            // Same request pattern as the identify callback, for the QR code callback. Its 0/1/2
            // code decides whether SetHttpCfg continues.
            int result = 0;

            YFSetHttpQRcodeCfgReqPackage req = new YFSetHttpQRcodeCfgReqPackage(enable, url);
            req.Pass = pass;
            YFSetHttpQRcodeCfgResPackage res = req.SyncSend<YFSetHttpQRcodeCfgResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备设置Http二维码回调失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备设置Http二维码回调成功。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备设置Http二维码回调失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 设置事件回调参数
        /// </summary>
        private int SetHttpEventCfg(string ip, string pass, bool enable, string url)
        {
            // Same pattern again, for the event callback. This is the last step of SetHttpCfg, so
            // its code is what that method returns when the earlier two succeeded.
            int result = 0;

            YFSetHttpEventCfgReqPackage req = new YFSetHttpEventCfgReqPackage(enable, url);
            req.Pass = pass;
            YFSetHttpEventCfgResPackage res = req.SyncSend<YFSetHttpEventCfgResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备设置Http事件回调失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备设置Http事件回调成功。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备设置Http事件回调失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 设置Http推送配置
        /// </summary>
        public virtual int SetHttpCfg(string ip, string pass, bool enableIdentify, string identifyUri, bool enableQRCode, string qrcodeUri, bool enableEvent, string eventUri)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            int result = 0;

            // The three callbacks are set one after another, and the first nonzero code stops the
            // chain. For example, if the QR code step returns 2, the event callback is never sent,
            // while the identify callback already stored on the device stays in place.
            result = SetHttpIdentifyCfg(ip, pass, enableIdentify, identifyUri);
            if (result != 0)
            {
                return result;
            }
            result = SetHttpQRCodeCfg(ip, pass, enableQRCode, qrcodeUri);
            if (result != 0)
            {
                return result;
            }
            result = SetHttpEventCfg(ip, pass, enableEvent, eventUri);

            return result;
        }
        /// <summary>
        /// 获取Http推送配置
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        public virtual YFHttpCfg GetHttpCfg(string ip, string pass)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            YFGetHttpCfgReqPackage req = new YFGetHttpCfgReqPackage();
            req.Pass = pass;
            // Reads all HTTP push settings in one request. It throws NoResponse on no reply and
            // Failed on refusal, and returns Data2 only after success.
            YFGetHttpCfgResPackage res = req.SyncSend<YFGetHttpCfgResPackage, YFHttpCfg>(ip);
            if (res == null)
            {   // 设备无应答
                throw new PackageException(PackageStatus.NoResponse, string.Format("设备无应答，[{0}]设备获取Http推送配置失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    Logger.Info(string.Format("[{0}]设备获取Http推送配置成功。", ip));
                }
                else
                {
                    throw new PackageException(PackageStatus.Failed, string.Format("[{0}]设备获取Http推送配置失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }
            return res.Data2;
        }
        /// <summary>
        /// 识别记录删除
        /// </summary>
        public virtual int DeleteRecord(string ip, string pass)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            int result = 0;

            // The delete request carries only the password, with no time range or record ID.
            YFDeleteRecordReqPackage req = new YFDeleteRecordReqPackage();
            req.Pass = pass;
            YFDeleteRecordResPackage res = req.SyncSend<YFDeleteRecordResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备识别记录删除失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备识别记录删除成功。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备识别记录删除失败：code={1}, reply={2}", ip, res.Result, res.Message));
                }
            }

            return result;
        }

        /// <summary>
        /// 显示用户自定义图片
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <param name="imgData">图片Base64字符串</param>
        public virtual int ShowUsrImg(string ip, string pass, string imgData)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");
            // An empty image is replaced by "-1" before sending, so empty input is not an error
            // here, and the device always receives a value.
            if (string.IsNullOrEmpty(imgData))
                imgData = "-1";

            int result = 0;

            YFShowUsrImgReqPackage req = new YFShowUsrImgReqPackage(imgData);
            req.Pass = pass;
            YFShowUsrImgResPackage res = req.SyncSend<YFShowUsrImgResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备显示用户自定义图片失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备显示用户自定义图片成功。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备显示用户自定义图片失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 照片注册
        /// </summary>
        private int AddImg(string ip, string pass, string perId, string faceId, string base64Img, bool needRetry)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            int result = 0;

            // PerId and FaceId are sent as separate fields. AddFace and UpdateFace both pass the
            // person ID for each, which later lets DeleteImg remove the photo by person ID.
            YFImgAddReqPackage req = new YFImgAddReqPackage();
            req.Pass = pass;
            req.PerId = perId;
            req.FaceId = faceId;
            req.ImgData = base64Img;
            YFImgAddResPackage res = req.SyncSend<YFImgAddResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备照片注册失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备照片注册成功。", ip));
                }
                else if (res.Code == "LAN_EXP-2218" && needRetry)
                {
                    // For the device code this branch checks, the log calls the image format
                    // unsupported. The image is converted to JPEG with ImageHelper.Base64ToJpg and
                    // sent once more with needRetry false, so there is at most one retry, and the
                    // retry's code becomes the result.
                    Logger.Warn(string.Format("[{0}]图片格式不支持，准备转换图片格式后再次注册。", ip));
                    string converted = ImageHelper.Base64ToJpg(base64Img);
                    result = AddImg(ip, pass, perId, faceId, converted, false);
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备照片注册失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 照片注册
        /// </summary>
        public virtual int AddImg(string ip, string pass, string perId, string faceId, string base64Img)
        {
            // The public entry point turns on the single format-conversion retry.
            return AddImg(ip, pass, perId, faceId, base64Img, true);
        }
        /// <summary>
        /// 照片删除
        /// </summary>
        public virtual int DeleteImg(string ip, string pass, string faceId)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            int result = 0;

            YFImgDeleteReqPackage req = new YFImgDeleteReqPackage();
            req.Pass = pass;
            // The photo is removed by face ID alone. UpdateFace passes the person ID here because
            // photos are registered with a face ID equal to the person ID.
            req.FaceId = faceId;
            YFImgDeleteResPackage res = req.SyncSend<YFImgDeleteResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备照片删除失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备照片删除成功。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备照片删除失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 照片更新
        /// </summary>
        public virtual int UpdateImg(string ip, string pass, string perId, string faceId, string base64Img, bool needRetry)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            int result = 0;

            YFImgUpdateReqPackage req = new YFImgUpdateReqPackage();
            req.Pass = pass;
            req.PerId = perId;
            req.FaceId = faceId;
            req.ImgData = base64Img;
            YFImgUpdateResPackage res = req.SyncSend<YFImgUpdateResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备照片更新失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备照片更新成功。", ip));
                }
                else if (res.Code == "LAN_EXP-4031")
                {   // 照片Key不存在，必须先注册！
                    // According to the log, this code means the face ID has no registered photo,
                    // so the caller should use AddImg instead. Code 3 here means something
                    // different from AddFace's 3.
                    result = 3;
                    Logger.Error(string.Format("[{0}]设备照片更新失败：该人员没有这个照片ID，请先调用照片注册接口。", ip));
                }
                else if (res.Code == "LAN_EXP-2218" && needRetry)
                {
                    // Same one-time retry as AddImg: convert to JPEG and resend with needRetry
                    // false, taking the second attempt's code as the result.
                    Logger.Warn(string.Format("[{0}]图片格式不支持，准备转换图片格式后再次更新。", ip));
                    string converted = ImageHelper.Base64ToJpg(base64Img);
                    result = UpdateImg(ip, pass, perId, faceId, converted, false);
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备照片更新失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 照片更新
        /// </summary>
        public virtual int UpdateImg(string ip, string pass, string perId, string faceId, string base64Img)
        {
            // The public overload enables the single conversion retry.
            return UpdateImg(ip, pass, perId, faceId, base64Img, true);
        }
        /// <summary>
        /// 照片下载
        /// </summary>
        public virtual string DownloadImg(string ip, string pass, string filename) 
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");
            
            string imgData = null;

            YFImgDownloadReqPackage req = new YFImgDownloadReqPackage();
            req.Pass = pass;
            req.FileName = filename;
            YFImgDownloadResPackage res = req.SyncSend<YFImgDownloadResPackage, string>(ip);
            // Throws on no reply (NoResponse) or on refusal (ImgDownloadFailed) instead of
            // returning null. SearchImg and GetRecords therefore let the exception propagate.
            if (res == null)
            {   // 设备无应答
                throw new PackageException(PackageStatus.NoResponse, string.Format("设备无应答，[{0}]设备照片下载失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    // The image content comes back in the reply's Message field, not in Data2, and
                    // is returned as that string.
                    imgData = res.Message;
                    Logger.Info(string.Format("[{0}]设备照片下载成功。", ip));
                }
                else
                {
                    throw new PackageException(PackageStatus.ImgDownloadFailed, string.Format("[{0}]设备照片下载失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }
            return imgData;
        }
        /// <summary>
        /// 照片检查
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <param name="imagePath">人脸图片路径</param>
        /// <returns>0: 成功，1: 失败，2: 超时</returns>
        public virtual int CheckImgByFileName(string ip, string pass, string imagePath)
        {
            byte[] imgData = null;
            try
            {
                // A file that cannot be read returns 2, the same value used for no reply, after
                // logging the path and the exception.
                imgData = ImageHelper.GetImgBytes(imagePath);
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("无法读取人脸图片：{0}", imagePath), ex);
                return 2;
            }

            // The bytes go through CheckImg, which checks them for emptiness, encodes them to
            // Base64 and calls CheckImgByBase64.
            return CheckImg(ip, pass, imgData);
        }
        /// <summary>
        /// 照片检查
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <param name="imageData">人脸图片Base64字符串</param>
        /// <returns>0: 成功，1: 失败，2: 超时</returns>
        public virtual int CheckImgByBase64(string ip, string pass, string imageData)
        {
            int result = 0;

            // The same image is sent as both sides of a photo comparison. A successful reply is
            // logged as the image being a valid face (0), and a refusal as invalid (1).
            YFPhotoComparisonReqPackage req = new YFPhotoComparisonReqPackage(imageData, imageData);
            req.Pass = pass;
            YFPhotoComparisonResPackage res = req.SyncSend<YFPhotoComparisonResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备检测人脸图片是否有效失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备检测到人脸图片有效", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备检测到人脸图片无效：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }

        /// <summary>
        /// 照片检查
        /// </summary>
        /// <param name="ip">设备IP</param>
        /// <param name="pass">设备密码</param>
        /// <param name="imgData">人脸图片二进制数据</param>
        /// <returns>0: 成功，1: 失败，2: 超时</returns>
        public virtual int CheckImg(string ip, string pass, byte[] imgData)
        {
            // Null or empty data returns 2 without contacting the device.
            if (imgData == null || imgData.Length == 0)
            {
                return 2;
            }

            string base64String = null;
            try
            {
                // The comparison request takes Base64 text, so the raw bytes are encoded here
                // before CheckImgByBase64 sends them.
                base64String = Convert.ToBase64String(imgData);
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("无效的人脸图片：{0}", base64String), ex);
                return 2;
            }

            return CheckImgByBase64(ip, pass, base64String);
        }
        /// <summary>
        /// 抓拍图片
        /// </summary>
        public virtual string SnapImg(string ip, string pass)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            string imgData = null;

            YFImgSnapReqPackage req = new YFImgSnapReqPackage();
            req.Pass = pass;
            YFImgSnapResPackage res = req.SyncSend<YFImgSnapResPackage, YFImgSnapResPackageData>(ip);
            if (res == null)
            {   // 设备无应答
                throw new PackageException(PackageStatus.NoResponse, string.Format("设备无应答，[{0}]设备抓拍图片失败。", ip));
            }
            else
            {
                // Success also needs Data2. A successful reply without data is treated as a snap
                // failure and throws ImgSnapFailed, the same as a refusal.
                if (res.Result == 1 && res.Success && res.Data2 != null)
                {
                    imgData = res.Data2.ImgData;
                    Logger.Info(string.Format("[{0}]设备抓拍图片成功。", ip));
                }
                else
                {
                    throw new PackageException(PackageStatus.ImgSnapFailed, string.Format("[{0}]设备抓拍图片失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return imgData;
        }
        /// <summary>
        /// 获取规则
        /// </summary>
        public virtual YFRuleGetResPackage GetRule(string ip, string pass, string ruleId)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            YFRuleGetReqPackage req = new YFRuleGetReqPackage();
            req.Pass = pass;
            req.RuleID = ruleId;
            // Returns the raw reply, null included. GetPersonImgAndRule checks it before reading
            // the rule's start and end.
            return req.SyncSend<YFRuleGetResPackage, YFRuleGetResPackageData>(ip);
        }
        /// <summary>
        /// 获取规则列表
        /// </summary>
        public virtual YFRuleGetListResPackage GetRules(string ip, string pass, string name)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            YFRuleGetListReqPackage req = new YFRuleGetListReqPackage();
            req.Pass = pass;
            req.Name = name;
            // The name filter is sent as given. DeleteRuleByName passes a person ID here to find
            // the rules that AddFace created under that name.
            return req.SyncSend<YFRuleGetListResPackage, YFRuleGetListResPackageData>(ip);
        }
        /// <summary>
        /// 规则增加
        /// </summary>
        public virtual int AddRule(string ip, string pass, string name, DateTime startTime, DateTime endTime, ref string ruleId)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            int result = 0;

            // The name and both times go into the request constructor, which builds the rule's
            // time window. AddFace and UpdateFace pass the person ID as the name.
            YFRuleAddReqPackage req = new YFRuleAddReqPackage(name, startTime, endTime);
            req.Pass = pass;
            YFRuleAddResPackage res = req.SyncSend<YFRuleAddResPackage, YFRuleAddResPackageData>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备添加规则失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备添加规则成功。", ip));
                    // The new rule ID is written to the ref parameter only on success. On 1 or 2
                    // the caller's ruleId is unchanged.
                    ruleId = res.Data2.RuleID;
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备添加规则失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 规则删除：全部
        /// </summary>
        public virtual int DeleteAllRule(string ip, string pass)
        {
            // Delete-all uses the package constructor taking 1 instead of an ID list. The ID array
            // is null and unused on that path.
            return DeleteRule(ip, pass, true, null);
        }
        /// <summary>
        /// 规则删除：单个
        /// </summary>
        public virtual int DeleteRule(string ip, string pass, string ruleId)
        {
            // Wraps a single ID in a one-element array. AddFace uses this to remove the rule it
            // created when the add did not succeed.
            return DeleteRule(ip, pass, false, new string[] { ruleId });
        }
        /// <summary>
        /// Removes several rules by ID in a single request. DeleteRuleByName uses it with all IDs
        /// found for one name.
        /// </summary>
        public virtual int DeleteRule(string ip, string pass, string[] ruleId)
        {
            return DeleteRule(ip, pass, false, ruleId);
        }
        /// <summary>
        /// Shared worker for all three delete forms. isDeleteAll only picks the request
        /// constructor; both paths share the reply handling and the 0/1/2 codes.
        /// </summary>
        private int DeleteRule(string ip, string pass, bool isDeleteAll, string[] ruleId)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            int result = 0;

            YFRuleDeleteReqPackage req = null;
            if (isDeleteAll)
            {
                req = new YFRuleDeleteReqPackage(1);
            }
            else
            {
                req = new YFRuleDeleteReqPackage(ruleId);
            }
            req.Pass = pass;
            YFRuleDeleteResPackage res = req.SyncSend<YFRuleDeleteResPackage, YFRuleDeleteResPackageData>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备删除规则失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备删除规则成功。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备删除规则失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// Resolves each name to rule IDs and deletes them, costing one GetRules request per name
        /// plus one delete request when matches exist. Delete results are not collected, so the
        /// method reports no status.
        /// </summary>
        public virtual void DeleteRuleByName(string ip, string pass, string[] names)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");
            // An empty or null array throws with the EmptyPerson status before any request is
            // made.
            if (names == null || names.Length == 0)
                throw new PackageException(PackageStatus.EmptyPerson, "规则名为空");

            foreach (string name in names)
            {
                YFRuleGetListResPackage res = GetRules(ip, pass, name);
                string[] ruleIDs = GetRuleIDs(res);
                // A name with no matching rules yields null and is skipped without a delete
                // request.
                if (ruleIDs != null)
                {
                    DeleteRule(ip, pass, ruleIDs);
                }
            }
        }
        /// <summary>
        /// Copies each listed rule's RuleID in order. It returns null rather than an empty array
        /// when Data2 or its list is missing or empty.
        /// </summary>
        private string[] GetRuleIDs(YFRuleGetListResPackage res)
        {
            string[] ruleIDs = null;
            if (res.Data2 != null && res.Data2.List != null && res.Data2.List.Length > 0)
            {
                ruleIDs = new string[res.Data2.List.Length];
                for (int i = 0; i < res.Data2.List.Length; i++)
                {
                    ruleIDs[i] = res.Data2.List[i].RuleID;
                }
            }
            return ruleIDs;
        }
        /// <summary>
        /// 规则更新
        /// </summary>
        public virtual int UpdateRule(string ip, string pass, string ruleId, DateTime startTime, DateTime endTime)
        {
            // Forwards to the named overload, passing null as the name.
            return UpdateRule(ip, pass, null, ruleId, startTime, endTime);
        }

        public virtual int UpdateRule(string ip, string pass, string name, string ruleId, DateTime startTime, DateTime endTime)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            int result = 0;

            // The package is built with a null name, then RuleID and Name are assigned as
            // properties. The request therefore names the rule by ruleId and carries the given
            // window and name.
            YFRuleUpdateReqPackage req = new YFRuleUpdateReqPackage(null, startTime, endTime);
            req.Pass = pass;
            req.RuleID = ruleId;
            req.Name = name;
            YFRuleUpdateResPackage res = req.SyncSend<YFRuleUpdateResPackage, YFRuleUpdateResPackageData>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备更新规则失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备更新规则成功。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备更新规则失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 重启系统
        /// </summary>
        public virtual int Reset(string ip, string pass)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");
            if (string.IsNullOrEmpty(pass))
                throw new PackageException(PackageStatus.EmptyPsw, "设备密码为空");

            int result = 0;

            // The reset request carries only the password. Codes follow the same 0/1/2 pattern as
            // the other commands.
            YFResetReqPackage req = new YFResetReqPackage();
            req.Pass = pass;
            YFResetResPackage res = req.SyncSend<YFResetResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                result = 2;
                Logger.Error(string.Format("设备无应答，[{0}]设备重置失败。", ip));
            }
            else
            {
                if (res.Result == 1 && res.Success)
                {
                    result = 0;
                    Logger.Info(string.Format("[{0}]设备重置成功。", ip));
                }
                else
                {
                    result = 1;
                    Logger.Error(string.Format("[{0}]设备重置失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return result;
        }
        /// <summary>
        /// 获取设备序列号
        /// </summary>
        public virtual string GetSerialNo(string ip)
        {
            if (string.IsNullOrEmpty(ip))
                throw new PackageException(PackageStatus.EmptyIP, "IP地址为空");

            string deviceSN = null;

            YFGetSerialNoReqPackage req = new YFGetSerialNoReqPackage();
            // The serial number request is built without a password. This lets SetNetwork probe
            // the new address knowing only the IP.
            YFGetSerialNoResPackage res = req.SyncSend<YFGetSerialNoResPackage, string>(ip);
            if (res == null)
            {   // 设备无应答
                throw new PackageException(PackageStatus.NoResponse, string.Format("设备无应答，[{0}]设备获取设备序列号失败。", ip));
            }
            else
            {
                // Success also needs Data2. No reply throws NoResponse, while a refusal or missing
                // data throws SerialNoGetFailed; SetNetwork catches both while polling.
                if (res.Result == 1 && res.Success && res.Data2 != null)
                {
                    deviceSN = res.Data2;
                    Logger.Info(string.Format("[{0}]设备获取设备序列号成功：{1}。", ip, deviceSN));
                }
                else
                {
                    throw new PackageException(PackageStatus.SerialNoGetFailed, string.Format("[{0}]设备获取设备序列号失败：code={1}, reply={2}", ip, res.Code, res.Message));
                }
            }

            return deviceSN;
        }
    }
}
