/*
 * Runs the HST upload side of a client communicator. On start it gives the shared ParkInterface
 * its key, then launches one worker thread per data kind: enter records, leave records, full
 * parking records, parking spots, charge files and, when Config.SystemStatus is 1, charge system
 * status. Only after that does it hand over to the base class. Each worker loops until Status
 * becomes Closing: it fetches rows from a service obtained through ObjectFactory, serializes them
 * to JSON, posts them through _uploadService and reads back an HstWSResult in which a Result of 1
 * counts as success. On success the enter, leave, record and file workers mark the uploaded rows
 * through their service, while the spot worker marks nothing. Server replies with command 23
 * become log lines naming the confirmed package, and GetPackageParser supplies a PackageParserHst.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using System.Threading;
using tordenia.os.Util;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Pub.Sync.HstParkRecord;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Pub.Sync.HstUploadFile;
using tordenia.os.Communicator.Packages;
using tordenia.os.Pub;
using tordenia.os.Common;
using System.Net.Http;
using tordenia.os.Pub.Sync.HstSystem;
using ParkClient;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 通讯组件ClientCommunicatorHst类
    /// </summary>
    public class ClientCommunicatorHst : ClientCommunicatorDefault
    {
        /// <summary>
        /// 上传服务
        /// </summary>
        private ParkInterface _uploadService = new ParkInterface();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ip">IP</param>
        /// <param name="port">端口</param>
        public ClientCommunicatorHst(string ip, int port)
            : base(ip, port)
        {

        }

        /// <summary>
        /// 处理服务器响应信息
        /// </summary>
        ///<param name="reqPackage">reqPackage</param>
        /// <param name="resPackage">resPackage</param>
        protected override void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        {
            // Only command 23 is handled here; any other reply passes through with nothing done,
            // since the base handler is not called.
            if (resPackage.CommandID == 23)//场库数据确认
            {
                // The cast assumes a command-23 reply is always built as HstConfirmDataResPackage;
                // any other runtime type here would throw InvalidCastException.
                var response = (HstConfirmDataResPackage)resPackage;
                // The status text has three outcomes: the configured success flag gives 成功, the
                // configured failure flag gives 数据校验错误, and any other ErrCode gives 失败. For
                // example, a reply for response type 2 carrying the failure flag reads
                // 报文[key,<leave package name>]上传数据校验错误.
                string s2 = string.Format("报文[{0},{1}]上传{2}",
                    response.PackageKeyValue,
                    GetResponsePackageName(response.ResponseType),
                    response.ErrCode ==
                    ServerConfig.PackageConfig.SuccessFlag
                        ? "成功"
                        : response.ErrCode == ServerConfig.PackageConfig.FailedFlag
                            ? "数据校验错误"
                            : "失败");
                // Only the success flag is logged at Info; both the validation-failure and the
                // generic-failure texts go to the Error level, in the on-screen list and the root
                // logger alike.
                if (response.ErrCode == ServerConfig.PackageConfig.SuccessFlag)
                {
                    LogListView.Info(LogType.ServerResponse, s2);
                    Logger.GetRoot().Info(s2);
                }
                else
                {
                    LogListView.Error(LogType.ServerResponse, s2);
                    Logger.GetRoot().Error(s2);
                }
            }
        }

        /// <summary>
        /// 获取响应报文的名称
        /// </summary>
        /// <param name="responseType">响应类型</param>
        private string GetResponsePackageName(byte responseType)
        {
            // Maps the response-type byte of a confirmation reply to a display name used only in
            // the log line built by DoServerResponse.
            switch (responseType)
            {
                case 1:
                    // Types 1 to 3 create a throwaway model instance only to ask for its package
                    // name, so the text follows whatever GetPackageName returns for that model.
                    return new HstParkEnterModel().GetPackageName();//场库进场记录同步
                case 2:
                    return new HstParkLeaveModel().GetPackageName();//场库出场记录同步
                case 3:
                    return new HstParkingSpotModel().GetPackageName();//停车点信息
                case 4:
                    return "终端运行状态";
                // Any byte outside 1 to 4, including 0, yields the placeholder {未知}, so the log
                // line is still built for an unexpected type.
                default:
                    return "{未知}";
            }
        }

        /// <summary>
        /// 启动通讯组件
        /// </summary>
        protected override void StartProcess()
        {
            Thread thread = null;
            // The key is set before any worker starts because every worker shares this one
            // _uploadService instance and calls it on its first pass.
            _uploadService.setKey(HstConfig.HstKey);

            //上传场库进场记录
            thread = new Thread(UploadParkingEnter);
            // The thread variable is reused and no reference is kept. Threads created this way are
            // foreground threads by default and end only when their loops see Status turn to
            // Closing.
            thread.Start();

            //上传场库出场记录
            thread = new Thread(UploadParkingLeave);
            thread.Start();

            //上传完整停车记录
            thread = new Thread(UploadParkingRecord);
            thread.Start();

            //上传停车点信息
            thread = new Thread(UploadParkingSpot);
            thread.Start();

            //上传收费文件
            thread = new Thread(UploadChargeFile);
            thread.Start();

            // The status worker is started only when SystemStatus is 1, the same flag that makes
            // the enter, leave and spot workers also push items through Send.
            if (Config.SystemStatus == 1)
            {
                thread = new Thread(UploadChargeSysStatus);
                thread.Start();
            }

            // The base start runs after the workers are launched, so each worker's first pass can
            // run before or alongside it; the workers read only Status to decide when to stop.
            base.StartProcess();
        }

        /// <summary>
        /// 上传场库进场记录
        /// </summary>
        private void UploadParkingEnter()
        {
            // newRecord starts true, so the first pass skips the wait and uploads at once. It is
            // set false on each pass and never set back to true, so every later pass waits a full
            // interval.
            bool newRecord = true;
            // The configured interval is in seconds; for example, 5 gives 5000 ms.
            int interval = HstConfig.UploadParkingEnterInterval * 1000;
            int currentInterval = 0;
            var srv = ObjectFactory.GetService<HstParkEnterService>();
            while (Status != CommunicatorStatus.Closing)
            {
                // Waits in 300 ms steps so a Closing status is noticed within about 300 ms. The
                // wait rounds up to the next step: 5000 ms ends after 17 sleeps, at 5100 ms. With
                // an interval of zero or less the inner loop does not run at all.
                while ((!newRecord) && Status != CommunicatorStatus.Closing && currentInterval < interval)
                {
                    Thread.Sleep(300);
                    currentInterval += 300;
                }
                // Checked again after the wait, so a close that arrives during the sleep exits
                // without starting another upload.
                if (Status == CommunicatorStatus.Closing)
                    break;
                // Reset here so the next pass waits a full interval again.
                currentInterval = 0;

                newRecord = false;
                List<HstParkEnterModel> listEnter = null;

                try
                {
                    // A failure to read the pending list is logged and leaves listEnter null. The
                    // pass then ends at the empty check below and retries after the next interval.
                    listEnter = srv.GetUnuploadList(0);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的场库进场记录列表时出现错误。", ex);
                    LogListView.Error(LogType.ChargeFileUpload, "获取未上传的场库进场记录列表时出现错误。");
                }

                // An empty or failed fetch goes back to the top of the loop, where newRecord is
                // already false, so it waits one interval before polling again.
                if (listEnter == null || listEnter.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传场库进场记录[{0}]......", listEnter.Count));
                LogListView.Info(LogType.ChargeFileUpload, string.Format("正在上传场库进场记录[{0}]......", listEnter.Count));

                HstWSResult wsResult = null;
                // One sequence number is drawn per batch and sent as a string together with the
                // whole list.
                int seq = PackageUtil.NewSeqNo();
                try
                {
                    // With SystemStatus 1 each item is first sent through the inherited Send. If
                    // Send throws, control jumps to the catch below, the web upload is skipped,
                    // wsResult stays null and the batch is not marked.
                    if (Config.SystemStatus == 1)
                    {
                        foreach (var item in listEnter)
                        {
                            Send(item);
                        }
                    }

                    //1.序列化数据
                    var data = ObjectFactory.JsonSerialize(listEnter);

                    // The full JSON payload is logged at Debug level before the call, and the raw
                    // reply is logged after it.
                    Logger.GetRoot().Debug(string.Format("data:\r\n{0}", data));

                    //2.上传
                    var result = _uploadService.parkingEnter(seq.ToString(), data);

                    Logger.GetRoot().Debug(string.Format("result:\r\n{0}", result));

                    //3.判断是否成功
                    wsResult = ObjectFactory.JsonDeserialize<HstWSResult>(result);
                    // Only a parsed reply with Result equal to 1 counts as success. A null parse
                    // or any other Result is logged with the server's Msg, or with empty text when
                    // nothing was parsed.
                    if (wsResult != null && wsResult.Result == 1)
                    {
                        Logger.GetRoot().Info(string.Format("上传场库进场记录成功。"));
                        LogListView.Info(LogType.ChargeFileUpload, string.Format("上传场库进场记录成功。"));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传场库进场记录失败：{0}", (wsResult == null ? "" : wsResult.Msg)));
                        LogListView.Error(LogType.ChargeFileUpload, string.Format("上传场库进场记录失败：{0}", (wsResult == null ? "" : wsResult.Msg)));
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from Send, serialization, transport or parsing all land here and
                    // leave wsResult null, so nothing is marked.
                    Logger.GetRoot().Error(string.Format("上传场库进场记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.ChargeFileUpload, string.Format("上传场库进场记录失败：{0}", ex.Message));
                }

                // Marking sits outside the upload try, so an exception while updating is reported
                // as an update failure rather than an upload failure. A batch that is not marked
                // is left as it was for the next pass.
                if (wsResult != null && wsResult.Result == 1)
                {
                    //4. 更新上传状态
                    try
                    {
                        // The exact list that was uploaded is passed, so rows that appeared after
                        // the fetch are not touched by this update.
                        var updatedCount = srv.UpdateHstParkEnterSuccess(listEnter);
                        // A count of 0 means no row was marked even though the server returned
                        // success; this case is only logged.
                        if (updatedCount == 0)
                        {
                            Logger.GetRoot().Error(string.Format("更新场库进场记录的上传状态失败。"));
                            LogListView.Error(LogType.ChargeFileUpload, string.Format("更新场库进场记录的上传状态失败。"));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("更新场库进场记录的上传状态失败：{0}", ex.Message));
                        LogListView.Error(LogType.ChargeFileUpload, string.Format("更新场库进场记录的上传状态失败：{0}", ex.Message));
                    }
                }
            }
            Logger.GetRoot().Debug("退出线程UploadParkingEnter。");
        }

        /// <summary>
        /// 上传场库出场记录
        /// </summary>
        private void UploadParkingLeave()
        {
            // Same loop as UploadParkingEnter, but with its own interval and HstParkLeaveService:
            // the first pass runs at once, later passes wait in 300 ms steps, and the loop stops
            // on Closing.
            bool newRecord = true;
            int interval = HstConfig.UploadParkingLeaveInterval * 1000;
            int currentInterval = 0;
            var srv = ObjectFactory.GetService<HstParkLeaveService>();
            while (Status != CommunicatorStatus.Closing)
            {
                while ((!newRecord) && Status != CommunicatorStatus.Closing && currentInterval < interval)
                {
                    Thread.Sleep(300);
                    currentInterval += 300;
                }
                if (Status == CommunicatorStatus.Closing)
                    break;
                currentInterval = 0;

                newRecord = false;
                List<HstParkLeaveModel> listLeave = null;

                try
                {
                    // A read failure leaves listLeave null, which the empty check below turns into
                    // a skipped pass.
                    listLeave = srv.GetUnuploadList(0);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的场库出场记录列表时出现错误。", ex);
                    LogListView.Error(LogType.ChargeFileUpload, "获取未上传的场库出场记录列表时出现错误。");
                }

                if (listLeave == null || listLeave.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传场库出场记录[{0}]......", listLeave.Count));
                LogListView.Info(LogType.ChargeFileUpload, string.Format("正在上传场库出场记录[{0}]......", listLeave.Count));

                HstWSResult wsResult = null;
                // One sequence number covers the whole leave batch.
                int seq = PackageUtil.NewSeqNo();
                try
                {
                    // As for enter records, an exception from Send skips the web upload and leaves
                    // the batch unmarked.
                    if (Config.SystemStatus == 1)
                    {
                        foreach (var item in listLeave)
                        {
                            Send(item);
                        }
                    }

                    //1.序列化数据
                    var data = ObjectFactory.JsonSerialize(listLeave);

                    Logger.GetRoot().Debug(string.Format("data:\r\n{0}", data));

                    //2.上传
                    var result = _uploadService.parkingLeave(seq.ToString(), data);

                    Logger.GetRoot().Debug(string.Format("result:\r\n{0}", result));

                    //3.判断是否成功
                    wsResult = ObjectFactory.JsonDeserialize<HstWSResult>(result);
                    // Success means a parsed reply with Result 1; anything else, including a null
                    // parse, is logged as a failure.
                    if (wsResult != null && wsResult.Result == 1)
                    {
                        Logger.GetRoot().Info(string.Format("上传场库出场记录成功。"));
                        LogListView.Info(LogType.ChargeFileUpload, string.Format("上传场库出场记录成功。"));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传场库出场记录失败：{0}", (wsResult == null ? "" : wsResult.Msg)));
                        LogListView.Error(LogType.ChargeFileUpload, string.Format("上传场库出场记录失败：{0}", (wsResult == null ? "" : wsResult.Msg)));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.ChargeFileUpload, string.Format("上传场库出场记录失败：{0}", ex.Message));
                }

                // Rows are marked only after a successful upload; if the update throws or returns
                // 0, the batch stays as it was for the next pass.
                if (wsResult != null && wsResult.Result == 1)
                {
                    //4. 更新上传状态
                    try
                    {
                        var updatedCount = srv.UpdateHstParkLeaveSuccess(listLeave);
                        if (updatedCount == 0)
                        {
                            Logger.GetRoot().Error(string.Format("更新场库出场记录的上传状态失败。"));
                            LogListView.Error(LogType.ChargeFileUpload, string.Format("更新场库出场记录的上传状态失败。"));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("更新场库出场记录的上传状态失败：{0}", ex.Message));
                        LogListView.Error(LogType.ChargeFileUpload, string.Format("更新场库出场记录的上传状态失败：{0}", ex.Message));
                    }
                }
            }
            Logger.GetRoot().Debug("退出线程UploadParkingLeave。");
        }

        /// <summary>
        /// 上传完整停车记录
        /// </summary>
        private void UploadParkingRecord()
        {
            // Same polling loop as the enter and leave workers, driven by
            // UploadParkingRecordInterval.
            bool newRecord = true;
            int interval = HstConfig.UploadParkingRecordInterval * 1000;
            int currentInterval = 0;
            var srv = ObjectFactory.GetService<HstParkRecordService>();
            while (Status != CommunicatorStatus.Closing)
            {
                while ((!newRecord) && Status != CommunicatorStatus.Closing && currentInterval < interval)
                {
                    Thread.Sleep(300);
                    currentInterval += 300;
                }
                if (Status == CommunicatorStatus.Closing)
                    break;
                currentInterval = 0;

                newRecord = false;
                List<HstParkRecordModel> listRecord = null;

                try
                {
                    // Unlike the enter and leave workers, this fetch takes no argument, and the
                    // batch is never passed to Send; it goes only to the web service.
                    listRecord = srv.GetUnuploadList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的完整停车记录列表时出现错误。", ex);
                    LogListView.Error(LogType.ChargeFileUpload, "获取未上传的完整停车记录列表时出现错误。");
                }

                if (listRecord == null || listRecord.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传完整停车记录[{0}]......", listRecord.Count));
                LogListView.Info(LogType.ChargeFileUpload, string.Format("正在上传完整停车记录[{0}]......", listRecord.Count));

                HstWSResult wsResult = null;
                // One sequence number per batch, passed as text to parkingRecord.
                int seq = PackageUtil.NewSeqNo();
                try
                {
                    //1.序列化数据
                    var data = ObjectFactory.JsonSerialize(listRecord);

                    Logger.GetRoot().Debug(string.Format("data:\r\n{0}", data));

                    //2.上传
                    var result = _uploadService.parkingRecord(seq.ToString(), data);

                    Logger.GetRoot().Debug(string.Format("result:\r\n{0}", result));

                    //3.判断是否成功
                    wsResult = ObjectFactory.JsonDeserialize<HstWSResult>(result);
                    // Result 1 on a parsed reply is the only success case; it alone leads to
                    // marking below.
                    if (wsResult != null && wsResult.Result == 1)
                    {
                        Logger.GetRoot().Info(string.Format("上传完整停车记录成功。"));
                        LogListView.Info(LogType.ChargeFileUpload, string.Format("上传完整停车记录成功。"));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传完整停车记录失败：{0}", (wsResult == null ? "" : wsResult.Msg)));
                        LogListView.Error(LogType.ChargeFileUpload, string.Format("上传完整停车记录失败：{0}", (wsResult == null ? "" : wsResult.Msg)));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传完整停车记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.ChargeFileUpload, string.Format("上传完整停车记录失败：{0}", ex.Message));
                }

                // On success the whole fetched list is marked through UpdateHstParkRecordSuccess;
                // a zero count or an exception is only logged.
                if (wsResult != null && wsResult.Result == 1)
                {
                    //4. 更新上传状态
                    try
                    {
                        var updatedCount = srv.UpdateHstParkRecordSuccess(listRecord);
                        if (updatedCount == 0)
                        {
                            Logger.GetRoot().Error(string.Format("更新完整停车记录的上传状态失败。"));
                            LogListView.Error(LogType.ChargeFileUpload, string.Format("更新完整停车记录的上传状态失败。"));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("更新完整停车记录的上传状态失败：{0}", ex.Message));
                        LogListView.Error(LogType.ChargeFileUpload, string.Format("更新完整停车记录的上传状态失败：{0}", ex.Message));
                    }
                }
            }
            Logger.GetRoot().Debug("退出线程UploadParkingRecord。");
        }

        /// <summary>
        /// 上传停车点
        /// </summary>
        private void UploadParkingSpot()
        {
            // Same wait loop as the other workers, driven by UploadParkingSpotSyncInterval.
            bool newRecord = true;
            int interval = HstConfig.UploadParkingSpotSyncInterval * 1000;
            int currentInterval = 0;
            var srv = ObjectFactory.GetService<HstParkingSpotService>();
            while (Status != CommunicatorStatus.Closing)
            {
                while ((!newRecord) && Status != CommunicatorStatus.Closing && currentInterval < interval)
                {
                    Thread.Sleep(300);
                    currentInterval += 300;
                }
                if (Status == CommunicatorStatus.Closing)
                    break;
                currentInterval = 0;

                newRecord = false;
                List<HstParkingSpotModel> list = null;

                try
                {
                    // GetList is used here rather than an unuploaded-list query, and no item is
                    // marked after upload, so each pass sends again every spot this call returns.
                    list = srv.GetList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的停车点信息列表时出现错误。", ex);
                    LogListView.Error(LogType.ChargeFileUpload, "获取未上传的停车点信息列表时出现错误。");
                }

                if (list == null || list.Count == 0)
                {
                    continue;
                }

                // Each spot is uploaded on its own inside its own try, so a failure on one item is
                // logged and the loop moves on to the next.
                foreach (var item in list)
                {
                    HstWSResult wsResult = null;
                    try
                    {
                        if (Config.SystemStatus == 1)
                        {
                            // With SystemStatus 1 the spot is also sent through Send; if that
                            // throws, the web upload for this spot is skipped.
                            Send(item);
                        }

                        Logger.GetRoot().Info(string.Format("正在上传停车点信息[{0}]......", item.ParkingSpotId));
                        LogListView.Info(LogType.ChargeFileUpload, string.Format("正在上传停车点信息[{0}]......", item.ParkingSpotId));

                        //1.序列化数据
                        var data = ObjectFactory.JsonSerialize(item);

                        Logger.GetRoot().Debug(string.Format("data:\r\n{0}", data));
                        //2.上传
                        var seq = PackageUtil.NewSeqNo();
                        // Each spot draws its own sequence number, unlike the batch workers, which
                        // use one number per list.
                        var result = _uploadService.parkingSpotSync(seq.ToString(), data);

                        Logger.GetRoot().Debug(string.Format("result:\r\n{0}", result));
                        //3.判断是否成功
                        wsResult = ObjectFactory.JsonDeserialize<HstWSResult>(result);
                        // Here Result 1 only decides which log line is written; nothing else
                        // depends on it.
                        if (wsResult != null && wsResult.Result == 1)
                        {
                            Logger.GetRoot().Info(string.Format("上传停车点信息[{0}]成功。", item.ParkingSpotId));
                            LogListView.Info(LogType.ChargeFileUpload, string.Format("上传停车点信息[{0}]成功。", item.ParkingSpotId));
                        }
                        else
                        {
                            Logger.GetRoot().Error(string.Format("上传停车点信息[{0}]失败：{1}", item.ParkingSpotId, (wsResult == null ? "" : wsResult.Msg)));
                            LogListView.Error(LogType.ChargeFileUpload, string.Format("上传停车点信息[{0}]失败：{1}。", item.ParkingSpotId, (wsResult == null ? "" : wsResult.Msg)));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("上传停车点信息[{0}]失败：{1}", item.ParkingSpotId, ex.Message));
                        LogListView.Error(LogType.ChargeFileUpload, string.Format("上传停车点信息[{0}]失败：{1}。", item.ParkingSpotId, ex.Message));
                    }
                }//foreach end
            }

            Logger.GetRoot().Debug("退出线程UploadParkingSpot。");
        }

        /// <summary>
        /// 上传收费文件
        /// </summary>
        private void UploadChargeFile()
        {
            // Same wait loop as the other workers, driven by UploadChargeFileInterval.
            bool newRecord = true;
            int interval = HstConfig.UploadChargeFileInterval * 1000;
            int currentInterval = 0;
            var srv = ObjectFactory.GetService<HstUploadFileService>();
            while (Status != CommunicatorStatus.Closing)
            {
                while ((!newRecord) && Status != CommunicatorStatus.Closing && currentInterval < interval)
                {
                    Thread.Sleep(300);
                    currentInterval += 300;
                }
                if (Status == CommunicatorStatus.Closing)
                    break;
                currentInterval = 0;

                newRecord = false;
                List<HstUploadFileModel> list = null;

                try
                {
                    // Pending files are read as a list; a read error leaves it null and the pass
                    // is skipped.
                    list = srv.GetUnuploadList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的收费文件列表时出现错误。", ex);
                    LogListView.Error(LogType.ChargeFileUpload, "获取未上传的收费文件列表时出现错误。");
                }

                if (list == null || list.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传收费文件[{0}]......", list.Count));
                LogListView.Info(LogType.ChargeFileUpload, string.Format("正在上传收费文件[{0}]......", list.Count));

                // Counts uploads the server accepted, whether or not the status update that
                // follows succeeds.
                int uploadedCount = 0;

                // Files are uploaded one at a time by path, so one bad file does not stop the
                // rest.
                foreach (var item in list)
                {
                    HstWSResult wsResult;
                    try
                    {
                        //1.上传                       
                        var result = _uploadService.uploadFile(item.FilePath);

                        Logger.GetRoot().Debug(string.Format("result:\r\n{0}", result));
                        //2.判断是否成功
                        wsResult = ObjectFactory.JsonDeserialize<HstWSResult>(result);
                    }
                    catch (Exception ex)
                    {
                        // An exception becomes a result with Result 0 and the exception message,
                        // so it takes the same failure branch and log line as an upload the server
                        // rejected.
                        wsResult = new HstWSResult(0, ex.Message);
                    }

                    // A null parse also fails this test and is logged with an empty message.
                    if (wsResult != null && wsResult.Result == 1)
                    {
                        uploadedCount++;
                        //3. 更新文件状态
                        try
                        {
                            // Each accepted file is marked right away and on its own, so a later
                            // failure in the loop does not affect files already marked.
                            var updatedCount = srv.UpdateHstUploadFileSuccess(item);
                            if (updatedCount == 0)
                            {
                                Logger.GetRoot().Error(string.Format("更新收费文件[{0}]的上传状态失败。", item.FilePath));
                                LogListView.Error(LogType.ChargeFileUpload, string.Format("更新收费文件[{0}]的上传状态失败。", item.FilePath));
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Error(string.Format("更新收费文件[{0}]的上传状态失败：{1}", item.FilePath, ex.Message));
                            LogListView.Error(LogType.ChargeFileUpload, string.Format("更新收费文件[{0}]的上传状态失败：{1}", item.FilePath, ex.Message));
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传收费文件[{0}]失败：{1}", item.FilePath, wsResult == null ? "" : wsResult.Msg));
                        LogListView.Error(LogType.ChargeFileUpload, string.Format("上传收费文件[{0}]失败：{1}。", item.FilePath, wsResult == null ? "" : wsResult.Msg));
                    }
                }//foreach end

                // Failures are the list size minus successes; for example, 5 files with 3 accepted
                // logs 成功=3,失败=2.
                Logger.GetRoot().Info(string.Format("上传收费文件完成。[成功={0},失败={1}]", uploadedCount, (list.Count - uploadedCount)));
                LogListView.Info(LogType.ChargeFileUpload, string.Format("上传收费文件完成。[成功={0},失败={1}]", uploadedCount, (list.Count - uploadedCount)));
            }//while end

            Logger.GetRoot().Debug("退出线程UploadChargeFile。");
        }

        /// <summary>
        /// 上传电子收费系统状态
        /// </summary>
        private void UploadChargeSysStatus()
        {
            // Runs only when SystemStatus is 1. The loop has the same immediate first pass but
            // waits in 200 ms steps; for example, 3 s ends after 15 sleeps, at 3000 ms.
            bool newRecord = true;
            int interval = HstConfig.UploadChargeSysStatusInterval * 1000;
            int currentInterval = 0;
            while (Status != CommunicatorStatus.Closing)
            {
                while ((!newRecord) && Status != CommunicatorStatus.Closing && currentInterval < interval)
                {
                    Thread.Sleep(200);
                    currentInterval += 200;
                }
                if (Status == CommunicatorStatus.Closing)
                    break;
                currentInterval = 0;

                newRecord = false;

                // Each pass builds a fresh status model with HstChargeSysStatusModel.Create and
                // sends it through the inherited Send. There is no web-service call and no reply
                // check here.
                try
                {
                    //上传电子收费系统状态
                    Send(HstChargeSysStatusModel.Create());
                }
                catch (Exception ex)
                {
                    // A Send failure is only logged; the loop waits for the next interval and
                    // tries again.
                    Logger.GetRoot().Error(string.Format("上传电子收费系统状态失败：{0}", ex.Message));
                    LogListView.Error(LogType.ChargeFileUpload, string.Format("上传电子收费系统状态失败：{0}。", ex.Message));
                }

            }//while end

            Logger.GetRoot().Debug("退出线程UploadChargeSysStatus。");
        }

        /// <summary>
        /// 获取报文解析器
        /// </summary>
        public override PackageParser GetPackageParser()
        {
            // A new PackageParserHst is returned on every call; nothing is cached in this class.
            return new PackageParserHst();
        }
    }
}
