/*
 * Runs a ZenvoVan client on top of the default communicator, adding five background polling
 * threads that send local changes to the ZenvoVan web service. Three threads read pending company,
 * person and guest change entries from UploadService and submit, modify or delete them on the
 * server. Two threads read pending person and guest in/out records and push them. Each pass gets
 * its services from ObjectFactory, converts the data to a ZenvoVan model, serializes it to JSON,
 * calls ZenvoVanService, and marks the item done only after the reply is accepted. StartProcess
 * starts the threads, Close aborts them, and SendSync remaps two server result codes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Util;
using tordenia.os.Pub.Company;
using tordenia.os.Pub.Upload;
using tordenia.os.WSProxy;
using tordenia.os.Custom.ZenvoVan;
using tordenia.os.Pub.User;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Acss.Card;
using tordenia.os.Pub.Guest;


namespace tordenia.WSConsole
{
    public class ClientCommunicatorZenvoVan : ClientCommunicatorDefault
    {
        /// <summary>
        /// Handles for the five workers. They are assigned only in StartProcess and read only in
        /// Close, which aborts those still alive; each stays null until StartProcess runs.
        /// </summary>
        private Thread _uploadOrgInfoThread = null;
        private Thread _uploadPersInfoThread = null;
        private Thread _uploadGuestInfoThread = null;
        private Thread _pushPersIORecordThread = null;
        private Thread _pushGuestIORecordsThread = null;

        public ClientCommunicatorZenvoVan(string ip, int port)
            : base(ip, port)
        {
        }

        /// <summary>
        /// Calls base.Close first, then aborts every worker that exists and is still alive. Each
        /// Abort sits in its own empty catch, so an exception from one abort is dropped and the
        /// rest are still tried.
        /// </summary>
        public override void Close()
        {
            base.Close();

            if (_uploadOrgInfoThread != null && _uploadOrgInfoThread.IsAlive)
            {
                try
                {
                    _uploadOrgInfoThread.Abort();
                }
                catch
                {
                }
            }

            if (_uploadPersInfoThread != null && _uploadPersInfoThread.IsAlive)
            {
                try
                {
                    _uploadPersInfoThread.Abort();
                }
                catch
                {
                }
            }

            if (_uploadGuestInfoThread != null && _uploadGuestInfoThread.IsAlive)
            {
                try
                {
                    _uploadGuestInfoThread.Abort();
                }
                catch
                {
                }
            }

            if (_pushPersIORecordThread != null && _pushPersIORecordThread.IsAlive)
            {
                try
                {
                    _pushPersIORecordThread.Abort();
                }
                catch
                {
                }
            }

            if (_pushGuestIORecordsThread != null && _pushGuestIORecordsThread.IsAlive)
            {
                try
                {
                    _pushGuestIORecordsThread.Abort();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Remaps two server result codes before the caller sees the reply. The reply is cast to
        /// ZenvoVanServerResPackage without a type check, so every non-null package from the base
        /// send is expected to be that type or derive from it.
        /// </summary>
        public override Package SendSync(Package package, int timeout = 50000)
        {
            var pkg = base.SendSync(package, timeout);
            if (pkg != null)
            {
                var pkg1 = pkg as ZenvoVanServerResPackage;
                // An invalid-token reply is rewrapped as a ZenvoVanHealthCheckResPackage with the
                // same result and data, so callers handle it as a health-check response and not as
                // an ordinary reply.
                if (pkg1.Result.Code == ZenvoVanServerResCode.InvalidToken.ToString("D"))
                {
                    return new ZenvoVanHealthCheckResPackage(pkg1.Result, pkg1.Data);
                }
                else if (pkg1.Result.Code == ZenvoVanServerResCode.InvalidReq.ToString("D"))
                {
                    // An invalid-request reply resends the same package once with the caller's
                    // timeout, and that second reply is returned as it is.
                    return base.SendSync(package, timeout);
                }
            }
            // Null replies and replies with any other result code are returned unchanged.
            return pkg;
        }

        /// <summary>
        /// Returns a new ZenvoVan health-check request on each call, in place of the base type.
        /// </summary>
        public override Package CreateHealthCheckReqPackage()
        {
            return new ZenvoVanHealthCheckReqPackage();
        }

        /// <summary>
        /// Returns a new ZenvoVanPackageParser on each call, in place of the base parser.
        /// </summary>
        public override PackageParser GetPackageParser()
        {
            return new ZenvoVanPackageParser();
        }

        /// <summary>
        /// Each worker is created as a background thread, so it does not keep the process alive,
        /// and is started before base.StartProcess runs. Every worker sleeps one full interval
        /// before its first pass, so nothing is uploaded at the moment of start.
        /// </summary>
        protected override void StartProcess()
        {
            _uploadOrgInfoThread = new Thread(UploadOrgInfo);
            _uploadOrgInfoThread.IsBackground = true;
            _uploadOrgInfoThread.Start();

            _uploadPersInfoThread = new Thread(UploadPersInfo);
            _uploadPersInfoThread.IsBackground = true;
            _uploadPersInfoThread.Start();

            _uploadGuestInfoThread = new Thread(UploadGuestInfo);
            _uploadGuestInfoThread.IsBackground = true;
            _uploadGuestInfoThread.Start();

            _pushPersIORecordThread = new Thread(PushPersIORecords);
            _pushPersIORecordThread.IsBackground = true;
            _pushPersIORecordThread.Start();

            _pushGuestIORecordsThread = new Thread(PushGuestIORecords);
            _pushGuestIORecordsThread.IsBackground = true;
            _pushGuestIORecordsThread.Start();

            base.StartProcess();
        }

        private void UploadOrgInfo()
        {
            // The configured interval is multiplied by 1000 because Thread.Sleep takes
            // milliseconds; a setting of 30 gives 30000, a 30-second pause before each pass.
            var sleep = ZenvoVanConfig.UploadOrgInfoInterval * 1000;
            // Status is checked only here, before the sleep. A worker that sees a state other than
            // Stopped still sleeps and finishes a full pass after Stopped is set, unless Close
            // aborts it first.
            while (Status != CommunicatorStatus.Stopped)
            {
                Thread.Sleep(sleep);
                List<UploadModel> uploadCompanys = null;
                var uS = ObjectFactory.GetService<UploadService>();
                var cS = ObjectFactory.GetService<CompanyService>();
                var hS = ObjectFactory.GetService<ZenvoVanService>();
                try
                {
                    // If listing throws, the error is logged, uploadCompanys stays null, and the
                    // check below skips the rest of this pass.
                    uploadCompanys = uS.GetUnuploadCompanyList();
                    
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的公司信息列表时出现错误。", ex);
                    LogListView.Error(LogType.通讯, "获取未上传的公司信息列表时出现错误。");
                }
                if (uploadCompanys == null || uploadCompanys.Count == 0)
                {
                    continue;
                }
                // Each entry has its own try block, so one failing entry is logged and the loop
                // moves on to the next. A failed entry is never passed to UpdateUploadSuccess.
                foreach (var uc in uploadCompanys)
                {
                    ResResult result = null;
                    WSResult wsResult = null;
                    ExamineCompanyModel company = null;
                    Logger.GetRoot().Info(string.Format("正在上传公司信息【{0}】......", uc.PKV));
                    LogListView.Info(LogType.通讯, string.Format("正在上传公司信息【{0}】......", uc.PKV));
                    try
                    {
                        // Action selects the server call: 0 submits new organization info, 1
                        // modifies it, 2 deletes it. Any other value throws, which the catch below
                        // logs, so the entry is left unmarked.
                        switch (uc.Action)
                        {
                            case 0:
                                // PKV must parse as a long, or long.Parse throws and the entry
                                // fails. If the lookup has ErrCode 0 but a null Data2, no server
                                // call is made, both checks after the switch pass, and the entry
                                // is marked uploaded.
                                result = cS.GetExamineCompany(long.Parse(uc.PKV));
                                if (result.ErrCode == 0 && result.Data2 != null)
                                {
                                    company = result.Data2 as ExamineCompanyModel;
                                    var model = ZenvoVanOrgInfoModel.GetOrgInfo(company);
                                    var json = ObjectFactory.JsonSerialize(model as ZenvoVanOrgInfoModel);
                                    wsResult = hS.SubmitOrgInfo(json);
                                    // Both Success and Exist count as accepted. The reply Content
                                    // is saved against the company's AutoID. result is replaced by
                                    // that update's outcome, so a failed local update makes the
                                    // check after the switch throw.
                                    if (wsResult != null && (wsResult.Code == ZenvoVanServerResCode.Success.ToString("D") || wsResult.Code == ZenvoVanServerResCode.Exist.ToString("D")))
                                    {
                                        result = cS.UpdateExamineCompany(company.AutoID, wsResult.Content);
                                    }
                                }
                                break;
                            case 1:
                                result = cS.GetExamineCompany(long.Parse(uc.PKV));
                                if (result.ErrCode == 0 && result.Data2 != null)
                                {
                                    company = result.Data2 as ExamineCompanyModel;
                                    var model = ZenvoVanOrgInfoModel.GetOrgInfo(company);
                                    var json = ObjectFactory.JsonSerialize(model as ZenvoVanOrgInfoModel);
                                    wsResult = hS.ModifyOrgInfo(json);
                                }
                                break;
                            case 2:
                                // A delete entry carries its key in Data as "name=value". Entries
                                // with empty Data, no '=' or an empty value are marked uploaded
                                // with a warning and skipped, so they are never retried. This
                                // continue moves to the next entry of the foreach.
                                if (string.IsNullOrEmpty(uc.Data))
                                {
                                    uS.UpdateUploadSuccess(uc);
                                    Logger.GetRoot().Warn(string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】，忽略！", uc.TableName, uc.PK, uc.PKV));
                                    LogListView.Warn(LogType.通讯, string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】，忽略！", uc.TableName, uc.PK, uc.PKV));
                                    continue;
                                }
                                // For Data "AutoID=15" the split gives ["AutoID", "15"] and "15"
                                // is sent. For "a=b=c" only "b" is sent.
                                var strs = uc.Data.Split('=');
                                if (strs == null || strs.Length < 2)
                                {
                                    uS.UpdateUploadSuccess(uc);
                                    Logger.GetRoot().Warn(string.Format("删除的Data格式错误【TableName={0},PK={1},PKV={2}】，忽略！", uc.TableName, uc.PK, uc.PKV));
                                    LogListView.Warn(LogType.通讯, string.Format("删除的Data格式错误【TableName={0},PK={1},PKV={2}】，忽略！", uc.TableName, uc.PK, uc.PKV));
                                    continue;
                                }
                                if (string.IsNullOrEmpty(strs[1]))
                                {
                                    uS.UpdateUploadSuccess(uc);
                                    Logger.GetRoot().Warn(string.Format("删除的Data值为空【TableName={0},PK={1},PKV={2}】，忽略！", uc.TableName, uc.PK, uc.PKV));
                                    LogListView.Warn(LogType.通讯, string.Format("删除的Data值为空【TableName={0},PK={1},PKV={2}】，忽略！", uc.TableName, uc.PK, uc.PKV));
                                    continue;
                                }
                                wsResult = hS.DeleteOrgInfo(strs[1]);
                                break;
                            default:
                                throw new Exception(string.Format("无法识别的Action【TableName={0},PK={1},PKV={2}】", uc.TableName, uc.PK, uc.PKV));
                        }
                        // The local result is checked before the server reply, so a failed lookup
                        // or update is reported with the service's ErrMsg.
                        if (result != null && result.ErrCode != 0)
                        {
                            throw new Exception(result.ErrMsg);
                        }
                        // Any reply code other than Success or Exist throws with the reply Content
                        // as the message. A null wsResult passes this check.
                        if (wsResult != null && wsResult.Code != ZenvoVanServerResCode.Success.ToString("D") && wsResult.Code != ZenvoVanServerResCode.Exist.ToString("D"))
                        {
                            throw new Exception(wsResult.Content);
                        }
                        // Marking happens only after both checks above, so an entry that throws
                        // anywhere earlier stays pending.
                        uS.UpdateUploadSuccess(uc);
                        Logger.GetRoot().Info(string.Format("上传公司信息【{0}】成功。", uc.PKV));
                        LogListView.Info(LogType.通讯, string.Format("上传公司信息【{0}】成功。", uc.PKV));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("上传公司信息【{0}】失败。", uc.PKV), ex);
                        LogListView.Error(LogType.通讯, string.Format("上传公司信息【{0}】失败：{1}。", uc.PKV, ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as UploadOrgInfo, applied to users. GetUser takes PKV as a string with no
        /// parsing. A null user leaves both result and wsResult null, so the entry is marked
        /// uploaded without any server call.
        /// </summary>
        private void UploadPersInfo()
        {
            var sleep = ZenvoVanConfig.UploadPersInfoInterval * 1000;
            while (Status != CommunicatorStatus.Stopped)
            {
                Thread.Sleep(sleep);
                List<UploadModel> upload = null;
                var uS = ObjectFactory.GetService<UploadService>();
                var cS = ObjectFactory.GetService<UserService>();
                var hS = ObjectFactory.GetService<ZenvoVanService>();
                try
                {
                    upload = uS.GetUnuploadUserList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的人员信息列表时出现错误。", ex);
                    LogListView.Error(LogType.通讯, "获取未上传的人员信息列表时出现错误。");
                }
                if (upload == null || upload.Count == 0)
                {
                    continue;
                }
                foreach (var u in upload)
                {
                    ResResult result = null;
                    WSResult wsResult = null;
                    UserModel model = null;
                    Logger.GetRoot().Info(string.Format("正在上传人员信息【{0}】......", u.PKV));
                    LogListView.Info(LogType.通讯, string.Format("正在上传人员信息【{0}】......", u.PKV));
                    try
                    {
                        switch (u.Action)
                        {
                            case 0:
                                model = cS.GetUser(u.PKV);
                                if (model != null)
                                {
                                    var per = ZenvoVanPersInfoModel.GetPersInfo(model);
                                    var json = ObjectFactory.JsonSerialize(per as ZenvoVanPersInfoModel);
                                    wsResult = hS.SubmitPersInfo(json);
                                    if (wsResult != null && (wsResult.Code == ZenvoVanServerResCode.Success.ToString("D") || wsResult.Code == ZenvoVanServerResCode.Exist.ToString("D")))
                                    {
                                        // After a Success or Exist reply, the reply Content is
                                        // stored through UpdateExamineCompanyUser, keyed by the
                                        // user's UserNo. The ErrCode of that update is checked
                                        // after the switch.
                                        result = cS.UpdateExamineCompanyUser(model.UserNo, wsResult.Content);
                                    }
                                }
                                break;
                            case 1:
                                model = cS.GetUser(u.PKV);
                                if (model != null)
                                {
                                    var per = ZenvoVanPersInfoModel.GetPersInfo(model);
                                    var json = ObjectFactory.JsonSerialize(per as ZenvoVanPersInfoModel);
                                    wsResult = hS.ModifyPersInfo(json);
                                }
                                break;
                            case 2:
                                // Unlike the organization worker, a malformed delete entry throws.
                                // It is therefore logged as a failure and left unmarked instead of
                                // being marked done. An empty value after '=' is not rejected and
                                // is passed to DeletePersInfo.
                                if (string.IsNullOrEmpty(u.Data))
                                {
                                    throw new Exception(string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】", u.TableName, u.PK, u.PKV));
                                }
                                var strs = u.Data.Split('=');
                                if (strs == null || strs.Length < 2)
                                {
                                    throw new Exception(string.Format("Data格式错误【TableName={0},PK={1},PKV={2}】", u.TableName, u.PK, u.PKV));
                                }
                                wsResult = hS.DeletePersInfo(strs[1]);
                                break;
                            default:
                                throw new Exception(string.Format("无法识别的Action【TableName={0},PK={1},PKV={2}】", u.TableName, u.PK, u.PKV));
                        }
                        if (result != null && result.ErrCode != 0)
                        {
                            throw new Exception(result.ErrMsg);
                        }
                        if (wsResult != null && wsResult.Code != ZenvoVanServerResCode.Success.ToString("D") && wsResult.Code != ZenvoVanServerResCode.Exist.ToString("D"))
                        {
                            throw new Exception(wsResult.Content);
                        }
                        uS.UpdateUploadSuccess(u);
                        Logger.GetRoot().Info(string.Format("上传人员信息【{0}】成功。", u.PKV));
                        LogListView.Info(LogType.通讯, string.Format("上传人员信息【{0}】成功。", u.PKV));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("上传人员信息【{0}】失败。", u.PKV), ex);
                        LogListView.Error(LogType.通讯, string.Format("上传人员信息【{0}】失败：{1}。", u.PKV, ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Guests reuse the person upload interval and the person endpoints. Each GuestInfoModel is
        /// converted through ZenvoVanPersInfoModel.GetPersInfo and sent with SubmitPersInfo,
        /// ModifyPersInfo or DeletePersInfo.
        /// </summary>
        private void UploadGuestInfo()
        {
            var sleep = ZenvoVanConfig.UploadPersInfoInterval * 1000;
            while (Status != CommunicatorStatus.Stopped)
            {
                Thread.Sleep(sleep);
                List<UploadModel> upload = null;
                var uS = ObjectFactory.GetService<UploadService>();
                var cS = ObjectFactory.GetService<GuestService>();
                var hS = ObjectFactory.GetService<ZenvoVanService>();
                try
                {
                    upload = uS.GetUnuploadGuestList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的访客信息列表时出现错误。", ex);
                    LogListView.Error(LogType.通讯, "获取未上传的访客信息列表时出现错误。");
                }
                if (upload == null || upload.Count == 0)
                {
                    continue;
                }
                foreach (var u in upload)
                {
                    ResResult result = null;
                    WSResult wsResult = null;
                    GuestInfoModel model = null;
                    Logger.GetRoot().Info(string.Format("正在上传访客信息【{0}】......", u.PKV));
                    LogListView.Info(LogType.通讯, string.Format("正在上传访客信息【{0}】......", u.PKV));
                    try
                    {
                        switch (u.Action)
                        {
                            case 0:
                                // PKV must parse as a long. As with companies, ErrCode 0 with a
                                // null Data2 sends nothing and marks the entry uploaded.
                                result = cS.GetGuestInfo(long.Parse(u.PKV));
                                if (result.ErrCode == 0 && result.Data2 != null)
                                {
                                    model = result.Data2 as GuestInfoModel;
                                    var per = ZenvoVanPersInfoModel.GetPersInfo(model);
                                    var json = ObjectFactory.JsonSerialize(per as ZenvoVanPersInfoModel);
                                    wsResult = hS.SubmitPersInfo(json);
                                    if (wsResult != null && (wsResult.Code == ZenvoVanServerResCode.Success.ToString("D") || wsResult.Code == ZenvoVanServerResCode.Exist.ToString("D")))
                                    {
                                        // The accepted reply Content is written back to the guest
                                        // record by its AutoID. result then holds this update's
                                        // outcome for the check after the switch.
                                        result = cS.UpdateGuestInfo(model.AutoID, wsResult.Content);
                                    }
                                }
                                break;
                            case 1:
                                result = cS.GetGuestInfo(long.Parse(u.PKV));
                                if (result.ErrCode == 0 && result.Data2 != null)
                                {
                                    model = result.Data2 as GuestInfoModel;
                                    var per = ZenvoVanPersInfoModel.GetPersInfo(model);
                                    var json = ObjectFactory.JsonSerialize(per as ZenvoVanPersInfoModel);
                                    wsResult = hS.ModifyPersInfo(json);
                                }
                                break;
                            case 2:
                                // Malformed delete entries throw and stay unmarked, the same as in
                                // the person worker.
                                if (string.IsNullOrEmpty(u.Data))
                                {
                                    throw new Exception(string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】", u.TableName, u.PK, u.PKV));
                                }
                                var strs = u.Data.Split('=');
                                if (strs == null || strs.Length < 2)
                                {
                                    throw new Exception(string.Format("Data格式错误【TableName={0},PK={1},PKV={2}】", u.TableName, u.PK, u.PKV));
                                }
                                wsResult = hS.DeletePersInfo(strs[1]);
                                break;
                            default:
                                throw new Exception(string.Format("无法识别的Action【TableName={0},PK={1},PKV={2}】", u.TableName, u.PK, u.PKV));
                        }
                        if (result != null && result.ErrCode != 0)
                        {
                            throw new Exception(result.ErrMsg);
                        }
                        if (wsResult != null && wsResult.Code != ZenvoVanServerResCode.Success.ToString("D") && wsResult.Code != ZenvoVanServerResCode.Exist.ToString("D"))
                        {
                            throw new Exception(wsResult.Content);
                        }
                        uS.UpdateUploadSuccess(u);
                        Logger.GetRoot().Info(string.Format("上传访客信息【{0}】成功。", u.PKV));
                        LogListView.Info(LogType.通讯, string.Format("上传访客信息【{0}】成功。", u.PKV));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("上传访客信息【{0}】失败。", u.PKV), ex);
                        LogListView.Error(LogType.通讯, string.Format("上传访客信息【{0}】失败：{1}。", u.PKV, ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Pushes person in/out records instead of change entries. The list comes from CardService
        /// as a ResResult, and no try block surrounds this call.
        /// </summary>
        private void PushPersIORecords()
        {
            var sleep = ZenvoVanConfig.PushRecordInterval * 1000;
            while (Status != CommunicatorStatus.Stopped)
            {
                Thread.Sleep(sleep);
                ResResult result = null;
                var cS = ObjectFactory.GetService<CardService>();
                var hS = ObjectFactory.GetService<ZenvoVanService>();
                result = cS.GetUnuploadIORecordList();
                // A non-zero ErrCode logs ErrMsg and skips the whole pass. The next pass asks
                // again after another interval.
                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error("获取未上传的人员进出记录列表时出现错误：" + result.ErrMsg);
                    LogListView.Error(LogType.通讯, "获取未上传的人员进出记录列表时出现错误：" + result.ErrMsg);
                    continue;
                }
                if (result.List == null || result.List.Count == 0)
                {
                    continue;
                }
                foreach (ResultData re in result.List)
                {
                    // Each list item is cast directly to IORecordModel. An item of another type
                    // throws InvalidCastException outside the per-item try.
                    IORecordModel ioRecord = (IORecordModel)re;
                    WSResult wsResult = null;
                    Logger.GetRoot().Info(string.Format("正在推送人员进出记录【{0}】......", ioRecord.SeqNo));
                    LogListView.Info(LogType.通讯, string.Format("正在推送人员进出记录【{0}】......", ioRecord.SeqNo));
                    try
                    {
                        var model = ZenvoVanInOutModel.GetInOutRecord(ioRecord);
                        // The record is serialized before validation so that the warning below can
                        // include the full JSON.
                        var json = ObjectFactory.JsonSerialize(model as ZenvoVanInOutModel);
                        // A record missing the card number, citizen id or name, or company id or
                        // name gets upload status 2 and is never pushed. The other statuses used
                        // here are 1 after success, and no change after a failure, so the record
                        // stays pending.
                        if (string.IsNullOrEmpty(model.CardNo) || string.IsNullOrEmpty(model.CitizenId) || string.IsNullOrEmpty(model.CitizenName) || string.IsNullOrEmpty(model.CompanyId) || string.IsNullOrEmpty(model.CompanyName))
                        {
                            cS.UpdateUploadStatus(ioRecord.SeqNo, 2);
                            Logger.GetRoot().Warn(string.Format("人员进出记录【{0}】异常，不再推送：{1}", ioRecord.SeqNo, json));
                            LogListView.Warn(LogType.通讯, string.Format("人员进出记录【{0}】异常，不再推送：{1}", ioRecord.SeqNo, json));
                            continue;
                        }
                        wsResult = hS.PushRecord(json);
                        // Only Success is accepted here. Exist, which the upload workers allow,
                        // counts as a failure for records. A null reply is treated as success.
                        if (wsResult != null && wsResult.Code != ZenvoVanServerResCode.Success.ToString("D"))
                        {
                            throw new Exception(wsResult.Content);
                        }
                        cS.UpdateUploadStatus(ioRecord.SeqNo, 1);
                        Logger.GetRoot().Info(string.Format("推送人员进出记录【{0}】成功。", ioRecord.SeqNo));
                        LogListView.Info(LogType.通讯, string.Format("推送人员进出记录【{0}】成功。", ioRecord.SeqNo));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("推送人员进出记录【{0}】失败。", ioRecord.SeqNo), ex);
                        LogListView.Error(LogType.通讯, string.Format("推送人员进出记录【{0}】失败：{1}。", ioRecord.SeqNo, ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as PushPersIORecords, for guest orders from GuestService. Here there is no
        /// required-field check, so every record is pushed.
        /// </summary>
        private void PushGuestIORecords()
        {
            var sleep = ZenvoVanConfig.PushRecordInterval * 1000;
            while (Status != CommunicatorStatus.Stopped)
            {
                Thread.Sleep(sleep);
                ResResult result = null;
                var cS = ObjectFactory.GetService<GuestService>();
                var hS = ObjectFactory.GetService<ZenvoVanService>();
                result = cS.GetUnuploadInOut();
                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error("获取未上传的访客进出记录列表时出现错误：" + result.ErrMsg);
                    LogListView.Error(LogType.通讯, "获取未上传的访客进出记录列表时出现错误：" + result.ErrMsg);
                    continue;
                }
                if (result.List == null || result.List.Count == 0)
                {
                    continue;
                }
                foreach (ResultData re in result.List)
                {
                    // Logs identify a record by OrderNo, but its status is updated by AutoID.
                    GuestOrderModel rb = (GuestOrderModel)re;
                    WSResult wsResult = null;
                    Logger.GetRoot().Info(string.Format("正在推送访客进出记录【{0}】......", rb.OrderNo));
                    LogListView.Info(LogType.通讯, string.Format("正在推送访客进出记录【{0}】......", rb.OrderNo));
                    try
                    {
                        var model = ZenvoVanInOutModel.GetInOutRecord(rb);
                        var json = ObjectFactory.JsonSerialize(model as ZenvoVanInOutModel);
                        wsResult = hS.PushRecord(json);
                        if (wsResult != null && wsResult.Code != ZenvoVanServerResCode.Success.ToString("D"))
                        {
                            throw new Exception(wsResult.Content);
                        }
                        // Status 1 is set only after an accepted or null reply. Failures leave the
                        // status unchanged, so the order is fetched again on a later pass.
                        cS.UpdateUploadStatus(rb.AutoID, 1);
                        Logger.GetRoot().Info(string.Format("推送访客进出记录【{0}】成功。", rb.OrderNo));
                        LogListView.Info(LogType.通讯, string.Format("推送访客进出记录【{0}】成功。", rb.OrderNo));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("推送访客进出记录【{0}】失败。", rb.OrderNo), ex);
                        LogListView.Error(LogType.通讯, string.Format("推送访客进出记录【{0}】失败：{1}。", rb.OrderNo, ex.Message));
                    }
                }
            }
        }
    }
}
