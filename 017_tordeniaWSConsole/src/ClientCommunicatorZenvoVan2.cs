/*
 * Links this communicator to a third-party platform and keeps that platform in step with local
 * data. It swaps in ZenvoVan-specific health-check packages and a ZenvoVan parser, and it reworks
 * some replies from synchronous sends. When processing starts, three background threads each poll
 * on their own configured interval. They read pending company rows, person rows or door access
 * records, serialize them to JSON, send them through ZenvoVanService, and mark the ones that
 * succeed as uploaded. The loops run until Status becomes 已关闭, and Close aborts any of them still
 * running.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Custom;
using tordenia.os.Custom.ZenvoVan;
using tordenia.os.Custom.ZenvoVan2;
using tordenia.os.Pub.Upload;
using UploadService = tordenia.os.Pub.Upload.UploadService;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Threading;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 对接第三方平台的 ClientCommunicator
    /// </summary>
    public class ClientCommunicatorZenvoVan2 : ClientCommunicatorDefault
    {
        /// <summary>
        /// 上传单位信息线程
        /// </summary>
        private Thread _uploadOrgInfoThread = null;

        /// <summary>
        /// 上传人员信息线程
        /// </summary>
        private Thread _uploadUserInfoThread = null;

        /// <summary>
        /// 推送门禁进出（刷卡）记录线程
        /// </summary>
        private Thread _pushIORecordThread = null;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="ip">监听IP</param>
        /// <param name="port">监听端口</param>
        public ClientCommunicatorZenvoVan2(string ip, int port)
            : base(ip, port)
        {
        
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public override void Close()
        {
            // The base close runs before the worker threads are aborted. Each thread field is
            // checked for null, which is its value until StartProcess has run, and for IsAlive, so
            // only running threads are aborted.
            base.Close();

            if (_uploadOrgInfoThread != null && _uploadOrgInfoThread.IsAlive == true)
            {
                // Exceptions from Abort are swallowed, so a failure on one thread still lets the
                // checks and aborts for the remaining threads run.
                try
                {
                    _uploadOrgInfoThread.Abort();
                }
                catch
                {
                }
            }
            if (_uploadUserInfoThread != null && _uploadUserInfoThread.IsAlive == true)
            {
                try
                {
                    _uploadUserInfoThread.Abort();
                }
                catch
                {
                }
            }
            if (_pushIORecordThread != null && _pushIORecordThread.IsAlive == true)
            {
                try
                {
                    _pushIORecordThread.Abort();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 发送数据，并等待返回
        /// </summary>
        /// <param name="package">请求包</param>
        /// <param name="timeout">超时时间，单位ms</param>
        /// <returns>返回包</returns>
        public override Package SendSync(Package package, int timeout = 50000)
        {
            // The base method does the actual send and wait. This override only inspects a
            // non-null reply and decides whether to return it as is, rewrap it, or resend.
            Package result = base.SendSync(package, timeout);
            if (result != null)
            {
                // A non-null reply is expected to be a ZenvoVanServerResPackage, so that its
                // result code can be read.
                ZenvoVanServerResPackage p = result as ZenvoVanServerResPackage;
                // A health-check success reply is rewrapped as a ZenvoVanHealthCheckResPackage,
                // keeping the same result and data.
                if (p.Result.Code == ((int)ZenvoVanServerResCode.健康检测成功).ToString("D"))
                {
                    return new ZenvoVanHealthCheckResPackage(p.Result, p.Data);
                }
                else if (p.Result.Code == ((int)ZenvoVanServerResCode.系统内部异常).ToString("D"))
                {
                    // On an internal system error the same request package is sent again, with the
                    // timeout cut to 5000 ms. The retry goes straight to the base method, so it is
                    // made only once.
                    return base.SendSync(package, 5000);
                }
            }
            // Replies with any other result code pass through unchanged, and so does a null reply.
            return result;
        }

        /// <summary>
        /// 获取健康检测请求包
        /// </summary>
        /// <returns>健康检测请求包</returns>
        public override Package CreateHealthCheckReqPackage()
        {
            // Supplies the ZenvoVan health-check request in place of the default request built by
            // the base communicator.
            return new ZenvoVanHealthCheckReqPackage();
        }

        /// <summary>
        /// 获取包解析器
        /// </summary>
        /// <returns>通讯包解析器</returns>
        public override PackageParser GetPackageParser()
        {
            // A new ZenvoVan parser is returned on each call, so every caller gets its own
            // instance.
            return new ZenvoVanPackageParser();
        }

        /// <summary>
        /// 开始处理流程
        /// </summary>
        protected override void StartProcess()
        {
            // The threads are marked as background threads so they do not keep the process alive
            // at exit. Each call replaces the stored thread references with new threads, and Close
            // only sees the latest ones.
            _uploadOrgInfoThread = new Thread(UploadOrgInfo);
            _uploadOrgInfoThread.IsBackground = true;
            _uploadOrgInfoThread.Start();

            _uploadUserInfoThread = new Thread(UploadUserInfo);
            _uploadUserInfoThread.IsBackground = true;
            _uploadUserInfoThread.Start();

            _pushIORecordThread = new Thread(PushIORecord);
            _pushIORecordThread.IsBackground = true;
            _pushIORecordThread.Start();

            // All three upload threads are created and started before the base processing begins.
            base.StartProcess();
        }

        /// <summary>
        /// 上传单位信息线程
        /// </summary>
        private void UploadOrgInfo()
        {
            // The config value is in seconds and is turned into milliseconds: for example, 30
            // gives Thread.Sleep(30000). A value of 0 makes the loop poll with no pause.
            int interval = ZenvoVanConfig.UploadOrgInfoInterval * 1000;
            // Status is checked once per pass, so after closing, a pass already under way runs to
            // its end unless the thread is aborted.
            while (this.Status != CommunicatorStatus.已关闭)
            {
                // The sleep comes first in each pass, so the first upload happens one full
                // interval after the thread starts.
                Thread.Sleep(interval);

                List<UploadModel> list = null;
                // The services are fetched from ObjectFactory again on every pass rather than held
                // in fields.
                UploadService service = ObjectFactory.GetService<UploadService>();
                ZenvoVanCompanyInfoService companyService = ObjectFactory.GetService<ZenvoVanCompanyInfoService>();
                ZenvoVanService zenvoVanService = ObjectFactory.GetService<ZenvoVanService>();
                try
                {
                    // If reading the pending list throws, the error is logged and list stays null.
                    // The pass is then skipped instead of ending the thread.
                    list = service.GetUnuploadCompanyList();
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error("获取未上传的公司信息列表时出现错误。", exp);
                    LogListView.Error(LogType.人员单位信息监听, "获取未上传的公司信息列表时出现错误。");
                }
                if (list == null || list.Count == 0)
                {
                    continue;
                }
                // Each row is handled on its own. An exception for one row is caught below, so the
                // rows after it are still processed in the same pass.
                foreach (UploadModel model in list)
                {
                    ResResult result = null;
                    WSResult wsResult = null;
                    CompanyInfoModel companyInfo = null;
                    Logger.GetRoot().Info(string.Format("正在上传公司信息【{0}】......", model.PKV));
                    LogListView.Info(LogType.人员单位信息监听, string.Format("正在上传公司信息【{0}】......", model.PKV));
                    try
                    {
                        // Action picks the remote call. 新增 submits the company, 更新 either modifies
                        // or submits it, and 删除 deletes it by an id taken from Data.
                        switch (model.Action)
                        {
                            case (int)UploadAction.新增:

                                    // PKV is used as the company id. If no company is found,
                                    // neither result nor wsResult is set, so no remote call is
                                    // made and the row is still marked uploaded below.
                                    companyInfo = companyService.GetCompanyInfoByCompanyId(model.PKV);
       
                                    if (companyInfo != null)
                                    {
                                        ZenvoVanCompanyInfoModel orgInfo = ZenvoVanCompanyInfoModel.GetOrgInfo(companyInfo);
                                        string orgInfoJson = ObjectFactory.JsonSerialize(orgInfo);
                                        wsResult = zenvoVanService.SubmitOrgInfo(orgInfoJson);

                                        // On 成功 or 单位信息已存在, the reply Content is stored against
                                        // the local company's AutoID. Any other code leaves result
                                        // null and is turned into an exception by the check after
                                        // the switch.
                                        if (wsResult != null && (wsResult.Code == ((int)ZenvoVanServerResCode.成功).ToString("D") || wsResult.Code == ((int)ZenvoVanServerResCode.单位信息已存在).ToString("D")))
                                        {
                                            result = companyService.UpdateCompanyInfo(companyInfo.AutoID, wsResult.Content);
                                        }
                                    }

                                break;
                            case (int)UploadAction.更新:

                                    companyInfo = companyService.GetCompanyInfoByCompanyId(model.PKV);

                                    if (companyInfo != null)
                                    {
                                        // A non-empty OtherID leads to a modify call, and an empty
                                        // OtherID leads to a fresh submit. Both paths require
                                        // FullName. If FullName is empty, no call is made and the
                                        // row is still marked uploaded.
                                        if (!string.IsNullOrEmpty(companyInfo.OtherID) && !string.IsNullOrEmpty(companyInfo.FullName))
                                        {
                                            ZenvoVanCompanyInfoModel orgInfo = ZenvoVanCompanyInfoModel.GetOrgInfo(companyInfo);
                                            string orgInfoJson = ObjectFactory.JsonSerialize(orgInfo);
                                            wsResult = zenvoVanService.ModifyOrgInfo(orgInfoJson);
                                        }
                                        else if(string.IsNullOrEmpty(companyInfo.OtherID) && !string.IsNullOrEmpty(companyInfo.FullName))
                                        {
                                            ZenvoVanCompanyInfoModel orgInfo = ZenvoVanCompanyInfoModel.GetOrgInfo(companyInfo);
                                            string orgInfoJson = ObjectFactory.JsonSerialize(orgInfo);
                                            wsResult = zenvoVanService.SubmitOrgInfo(orgInfoJson);

                                            if (wsResult != null && (wsResult.Code == ((int)ZenvoVanServerResCode.成功).ToString("D") || wsResult.Code == ((int)ZenvoVanServerResCode.单位信息已存在).ToString("D")))
                                            {
                                                result = companyService.UpdateCompanyInfo(companyInfo.AutoID, wsResult.Content);
                                            }
                                        }
                                    }

                                break;
                            case (int)UploadAction.删除:
                                // Data is expected as colon-separated text. Each malformed case
                                // marks the row uploaded so it is not picked up again, logs a
                                // warning, and uses continue to jump to the next row, skipping the
                                // result checks and the success log.
                                if (string.IsNullOrEmpty(model.Data))
                                {
                                    service.UpdateUploadSuccess(model);
                                    Logger.GetRoot().Warn(string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】，忽略！", model.TableName, model.PK, model.PKV));
                                    LogListView.Warn(LogType.人员单位信息监听, string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】，忽略！", model.TableName, model.PK, model.PKV));
                                    continue;
                                }
                                // The split happens on every colon and only element 1 is used. For
                                // example, "a:b" sends "b", and "a:b:c" also sends "b".
                                string[] dataArray = model.Data.Split(':');
                                if (dataArray == null || dataArray.Length < 2)
                                {
                                    service.UpdateUploadSuccess(model);
                                    Logger.GetRoot().Warn(string.Format("删除的Data格式错误【TableName={0},PK={1},PKV={2}】，忽略！", model.TableName, model.PK, model.PKV));
                                    LogListView.Warn(LogType.人员单位信息监听, string.Format("删除的Data格式错误【TableName={0},PK={1},PKV={2}】，忽略！", model.TableName, model.PK, model.PKV));
                                    continue;
                                }

                                if (string.IsNullOrEmpty(dataArray[1]))
                                {
                                    service.UpdateUploadSuccess(model);
                                    Logger.GetRoot().Warn(string.Format("删除的Data值为空【TableName={0},PK={1},PKV={2}】，忽略！", model.TableName, model.PK, model.PKV));
                                    LogListView.Warn(LogType.人员单位信息监听, string.Format("删除的Data值为空【TableName={0},PK={1},PKV={2}】，忽略！", model.TableName, model.PK, model.PKV));
                                    continue;
                                }

                                wsResult = zenvoVanService.DeleteOrgInfo(dataArray[1]);
                                break;
                            default:
                                // An unknown Action goes to the catch below. It is logged as a
                                // failure and the row is not marked uploaded.
                                throw new Exception(string.Format("无法识别的Action【TableName={0},PK={1},PKV={2}】", model.TableName, model.PK, model.PKV));
                        }

                        // The local update result is checked first. A non-zero ErrCode raises
                        // ErrMsg, even if the remote call succeeded.
                        if (result != null && result.ErrCode != 0)
                        {
                            throw new Exception(result.ErrMsg);
                        }
                        // A null wsResult passes this check. Any code other than 成功 or 单位信息已存在
                        // raises the reply Content as the error message, and this applies to
                        // delete replies too.
                        if (wsResult != null && wsResult.Code != ((int)ZenvoVanServerResCode.成功).ToString("D") && wsResult.Code != ((int)ZenvoVanServerResCode.单位信息已存在).ToString("D"))
                        {
                            throw new Exception(wsResult.Content);
                        }

                        // This point is reached only when neither check threw, which includes the
                        // paths where no remote call was made.
                        service.UpdateUploadSuccess(model);
                        Logger.GetRoot().Info(string.Format("上传公司信息【{0}】成功。", model.PKV));
                        LogListView.Info(LogType.人员单位信息监听, string.Format("上传公司信息【{0}】成功。", model.PKV));
                    }
                    catch (Exception exp)
                    {
                        // A failed row is only logged. UpdateUploadSuccess is not called for it.
                        Logger.GetRoot().Error(string.Format("上传公司信息【{0}】失败。", model.PKV), exp);

                        LogListView.Error(LogType.人员单位信息监听, string.Format("上传公司信息【{0}】失败：{1}。", model.PKV, exp.Message));
                    }
                }
            }
        }

        /// <summary>
        /// 上传人员信息线程
        /// </summary>
        private void UploadUserInfo()
        {
            // Same loop shape as the company thread, using UploadPersInfoInterval in seconds
            // converted to milliseconds.
            int interval = ZenvoVanConfig.UploadPersInfoInterval * 1000;
            while (this.Status != CommunicatorStatus.已关闭)
            {
                Thread.Sleep(interval);

                List<UploadModel> list = null;
                UploadService service = ObjectFactory.GetService<UploadService>();
                ZenvoVanUserInfoService userService = ObjectFactory.GetService<ZenvoVanUserInfoService>();
                ZenvoVanService zenvoVanService = ObjectFactory.GetService<ZenvoVanService>();
                try
                {
                    // A failure here is logged and the pass is skipped, the same way as in the
                    // company thread.
                    list = service.GetUnuploadUserList();
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error("获取未上传的人员信息列表时出现错误。", exp);
                    LogListView.Error(LogType.人员单位信息监听, "获取未上传的人员信息列表时出现错误。");
                }
                if (list == null || list.Count == 0)
                {
                    continue;
                }
                foreach (UploadModel model in list)
                {
                    ResResult result = null;
                    WSResult wsResult = null;
                    UserInfoModel userInfo = null;
                    Logger.GetRoot().Info(string.Format("正在上传人员信息【{0}】......", model.PKV));
                    LogListView.Info(LogType.人员单位信息监听, string.Format("正在上传人员信息【{0}】......", model.PKV));
                    try
                    {
                        switch (model.Action)
                        {
                            case (int)UploadAction.新增:
                                
                                // PKV is used as the user number. A submit happens only when
                                // OtherCompanyID is set. Otherwise no call is made and the row is
                                // marked uploaded below.
                                userInfo = userService.GetUserInfoByUserNo(model.PKV);

                                if (userInfo != null)
                                {
                                    if (!string.IsNullOrEmpty(userInfo.OtherCompanyID))
                                    {
                                        ZenvoVanUserInfoModel personInfo = ZenvoVanUserInfoModel.GetUserInfo(userInfo);
                                        string personInfoJson = ObjectFactory.JsonSerialize(personInfo);
                                        wsResult = zenvoVanService.SubmitPersInfo(personInfoJson);

                                        // The accepted codes are the same as in the company
                                        // thread, including 单位信息已存在. The reply Content is saved
                                        // against the user's UserNo through
                                        // UpdateExamineCompanyUser.
                                        if (wsResult != null && (wsResult.Code == ((int)ZenvoVanServerResCode.成功).ToString("D") || wsResult.Code == ((int)ZenvoVanServerResCode.单位信息已存在).ToString("D")))
                                        {
                                            result = userService.UpdateExamineCompanyUser(userInfo.UserNo, wsResult.Content);
                                        }
                                    }

                                }
                                break;
                            case (int)UploadAction.更新:

                                userInfo = userService.GetUserInfoByUserNo(model.PKV);

                                if (userInfo != null)
                                {
                                    // A modify call needs OtherID, FstName and OtherCompanyID all
                                    // set. If OtherID is empty but the other two are set, the
                                    // person is submitted as new. Any other combination makes no
                                    // call and the row is marked uploaded.
                                    if (!string.IsNullOrEmpty(userInfo.OtherID) && !string.IsNullOrEmpty(userInfo.FstName) && !string.IsNullOrEmpty(userInfo.OtherCompanyID))
                                    {
                                        ZenvoVanUserInfoModel personInfo = ZenvoVanUserInfoModel.GetUserInfo(userInfo);
                                        string personInfoJson = ObjectFactory.JsonSerialize(personInfo);
                                        wsResult = zenvoVanService.ModifyPersInfo(personInfoJson);
                                    }
                                    else if (string.IsNullOrEmpty(userInfo.OtherID) && !string.IsNullOrEmpty(userInfo.FstName) && !string.IsNullOrEmpty(userInfo.OtherCompanyID))
                                    {
                                       
                                        ZenvoVanUserInfoModel personInfo = ZenvoVanUserInfoModel.GetUserInfo(userInfo);
                                        string personInfoJson = ObjectFactory.JsonSerialize(personInfo);
                                        wsResult = zenvoVanService.SubmitPersInfo(personInfoJson);

                                        if (wsResult != null && (wsResult.Code == ((int)ZenvoVanServerResCode.成功).ToString("D") || wsResult.Code == ((int)ZenvoVanServerResCode.单位信息已存在).ToString("D")))
                                        {
                                            result = userService.UpdateExamineCompanyUser(userInfo.UserNo, wsResult.Content);
                                        }
                                    }
                                    
                                }
                                break;
                            case (int)UploadAction.删除:
                                // Delete handling mirrors the company thread. Malformed Data marks
                                // the row uploaded and skips it, and a valid Data sends element 1
                                // to DeletePersInfo.
                                if (string.IsNullOrEmpty(model.Data))
                                {
                                    service.UpdateUploadSuccess(model);
                                    Logger.GetRoot().Warn(string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】，忽略！", model.TableName, model.PK, model.PKV));
                                    LogListView.Warn(LogType.人员单位信息监听, string.Format("删除的Data为空【TableName={0},PK={1},PKV={2}】，忽略！", model.TableName, model.PK, model.PKV));
                                    continue;
                                }
                                string[] dataArray = model.Data.Split(':');
                                if (dataArray == null || dataArray.Length < 2)
                                {
                                    service.UpdateUploadSuccess(model);
                                    Logger.GetRoot().Warn(string.Format("删除的Data格式错误【TableName={0},PK={1},PKV={2}】，忽略！", model.TableName, model.PK, model.PKV));
                                    LogListView.Warn(LogType.人员单位信息监听, string.Format("删除的Data格式错误【TableName={0},PK={1},PKV={2}】，忽略！", model.TableName, model.PK, model.PKV));
                                    continue;
                                }
                                
                                if (string.IsNullOrEmpty(dataArray[1]))
                                {
                                    service.UpdateUploadSuccess(model);
                                    Logger.GetRoot().Warn(string.Format("删除的Data值为空【TableName={0},PK={1},PKV={2}】，忽略！", model.TableName, model.PK, model.PKV));
                                    LogListView.Warn(LogType.人员单位信息监听, string.Format("删除的Data值为空【TableName={0},PK={1},PKV={2}】，忽略！", model.TableName, model.PK, model.PKV));
                                    continue;
                                }

                                wsResult = zenvoVanService.DeletePersInfo(dataArray[1]);
                                break;
                            default:
                                throw new Exception(string.Format("无法识别的Action【TableName={0},PK={1},PKV={2}】", model.TableName, model.PK, model.PKV));
                        }
                        // A non-zero ErrCode from the local save raises ErrMsg, so the row is not
                        // marked uploaded.
                        if (result != null && result.ErrCode != 0)
                        {
                            throw new Exception(result.ErrMsg);
                        }
                        // The code check applies the same rules as in the company thread, so a
                        // null wsResult counts as success.
                        if (wsResult != null && wsResult.Code != ((int)ZenvoVanServerResCode.成功).ToString("D") && wsResult.Code != ((int)ZenvoVanServerResCode.单位信息已存在).ToString("D"))
                        {
                            throw new Exception(wsResult.Content);
                        }

                        // Reached for successful calls and for update or add rows where no call
                        // was needed.
                        service.UpdateUploadSuccess(model);
                        Logger.GetRoot().Info(string.Format("上传人员信息【{0}】成功。", model.PKV));
                        LogListView.Info(LogType.人员单位信息监听, string.Format("上传人员信息【{0}】成功。", model.PKV));
                    }
                    catch (Exception exp)
                    {
                        Logger.GetRoot().Error(string.Format("上传人员信息【{0}】失败。", model.PKV), exp);

                        LogListView.Error(LogType.人员单位信息监听, string.Format("上传人员信息【{0}】失败：{1}。", model.PKV, exp.Message));
                    }
                }
            }
        }


        /// <summary>
        /// 推送门禁进出（刷卡）记录线程
        /// </summary>
        private void PushIORecord()
        {
            // The push interval comes from PushRecordInterval in seconds, converted to
            // milliseconds for the sleep at the top of each pass.
            int interval = ZenvoVanConfig.PushRecordInterval * 1000;
            while (this.Status != CommunicatorStatus.已关闭)
            {
                Thread.Sleep(interval);



                ResResult result = null;

                ZenvoVanIORecordService service = ObjectFactory.GetService<ZenvoVanIORecordService>();
                ZenvoVanService zenvoVanService = ObjectFactory.GetService<ZenvoVanService>();

                // The pending records come back in a ResResult, and errors are reported through
                // ErrCode rather than exceptions. A non-zero code logs ErrMsg and waits for the
                // next pass.
                result = service.GetUnuploadIORecord();
                if (result.ErrCode != 0)
                {
                    Logger.GetRoot().Error("获取未上传的进出记录列表时出现错误：" + result.ErrMsg);
                    LogListView.Error(LogType.人员单位信息监听, "获取未上传的进出记录列表时出现错误：" + result.ErrMsg);
                }
                else
                {
                    // An empty or null list skips straight to the next sleep.
                    if (result.List == null || result.List.Count == 0)
                    {
                        continue;
                    }
                    if (result != null && result.List.Count > 0)
                    {
                        foreach (ResultData data in result.List)
                        {
                            // Each entry in the list is cast to ZenvoVanIORecordModel and
                            // serialized whole as the push payload.
                            ZenvoVanIORecordModel model = (ZenvoVanIORecordModel)data;
                            WSResult wsResult = null;
                            // The record's AutoID and CitizenName are logged before the push, so a
                            // failure can be traced to the record.
                            Logger.GetRoot().Info(string.Format("正在推送进出记录ID【{0}】,人员姓名为【{1}】......", model.AutoID, model.CitizenName));
                            LogListView.Info(LogType.人员单位信息监听, string.Format("正在推送进出记录ID【{0}】,人员姓名为【{1}】......", model.AutoID, model.CitizenName));
                            try
                            {
                                string json = ObjectFactory.JsonSerialize(model);
                                // Only 成功 is accepted here, unlike the company and person threads.
                                // A null wsResult counts as success.
                                wsResult = zenvoVanService.PushRecord(json);
                                if (wsResult != null && wsResult.Code != ((int)ZenvoVanServerResCode.成功).ToString("D"))
                                {
                                    throw new Exception(wsResult.Content);
                                }

                                // The record is marked with upload status 1 by its AutoID only
                                // after the push succeeded. A thrown exception skips this, so the
                                // record is not marked.
                                service.UpdateIORecordUploadStatus(model.AutoID, 1);
                                Logger.GetRoot().Info(string.Format("推送进出记录ID【{0}】,人员姓名【{1}】成功。", model.AutoID, model.CitizenName));
                                LogListView.Info(LogType.人员单位信息监听, string.Format("推送进出记录【{0}】,人员姓名【{1}】成功成功。", model.AutoID, model.CitizenName));
                            }
                            catch (Exception exp)
                            {
                                // A failure is logged with its message and the loop moves on to
                                // the next record in the same pass.
                                Logger.GetRoot().Error(string.Format("推送进出记录ID【{0}】,人员姓名【{1}】失败。", model.AutoID, model.CitizenName), exp);
                                LogListView.Error(LogType.人员单位信息监听, string.Format("推送进出记录ID【{0}】,人员姓名【{1}】失败：{2}。", model.AutoID, model.CitizenName, exp.Message));
                            }
                        }
                    }
                }
            }
        }
    }
}
