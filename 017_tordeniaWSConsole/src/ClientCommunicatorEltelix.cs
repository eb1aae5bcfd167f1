/*
 * Runs a set of polling worker threads that push a parking lot's local data to a remote service
 * through EltelixService. The data covers entry and exit records with their photos, occupancy
 * totals, heartbeats, bill records, payment deduction requests and abnormal bills, plus a daily
 * reconciliation. Most workers share one loop shape: run at once, wait out the configured interval
 * in short sleeps while watching Status for Closing, fetch pending rows from a data service got
 * from ObjectFactory, upload each one, then mark it locally as uploaded or as failed. Entry and
 * exit uploads pause while failed records exist, so the retry thread handles those first.
 * Reconciliation runs at a configured time of day and recurses through UploadCheckRecordProc,
 * DownUID, DownUIDEach and CheckRecord until _checkRecordNum reaches its limit. The
 * payment-request threads and the message-queue processor start only when
 * EltelixConfig.IsStopDeparturePay is not "1".
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Custom.Zenrerio;
using tordenia.os.Custom.Eltelix;
// the messages Eltelix and Zenrerio (both imported) name alike, as the requests that carry them here take them (the parking state goes in ZenrerioUploadParkingState)
using GetPayResultModel = tordenia.os.Custom.Eltelix.GetPayResultModel;
using UploadCheckRecordModel = tordenia.os.Custom.Eltelix.UploadCheckRecordModel;
using UploadCarInDataModel = tordenia.os.Custom.Eltelix.UploadCarInDataModel;
using UploadCarOutDataModel = tordenia.os.Custom.Eltelix.UploadCarOutDataModel;
using UploadParkingStateModel = tordenia.os.Custom.Zenrerio.UploadParkingStateModel;
using UploadPhotoModel = tordenia.os.Custom.Eltelix.UploadPhotoModel;
using UploadPayRecordModel = tordenia.os.Custom.Eltelix.UploadPayRecordModel;
using tordenia.os.Park.Bill;
using tordenia.os.Park.Card;
using tordenia.os.Park.Operator;
using tordenia.os.Park.Payment;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using Newtonsoft.Json;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 临山城市大脑客户端通信模块
    /// </summary>
    public class ClientCommunicatorEltelix : ClientCommunicatorDefault
    {
        /// <summary>
        /// Pass counter for the daily reconciliation, and the only counter that bounds its
        /// recursion. UploadCheckRecord resets it to 1 for each run. CheckRecord and DownUIDEach
        /// raise it by one before calling UploadCheckRecordProc again. DownUIDEach stops the chain
        /// once it is 4 or more. It is only touched by the code reached from the UploadCheckRecord
        /// thread.
        /// </summary>
        private Int32 _checkRecordNum = 0;
        /// <summary>
        /// Set only inside the departure-pay branch of StartProcess. It stays null when that branch
        /// is skipped or when the constructor throws, which is why Close checks it before stopping.
        /// </summary>
        private EltelixMQProcessor _mqProcessor = null;

        /// <summary>
        /// Only forwards the address to the base communicator. No worker runs until StartProcess is
        /// called, so building an instance starts no uploads.
        /// </summary>
        public ClientCommunicatorEltelix(String ip, Int32 port)
            : base(ip, port)
        {
        }

        /// <summary>
        /// 启动处理的内部方法
        /// </summary>
        protected override void StartProcess()
        {
            // The base processing starts first. Every worker loop below reads the inherited
            // Status, and each loop ends only once Status becomes Closing.
            base.StartProcess();

            // Each worker gets its own thread. IsBackground = true means the thread does not keep
            // the process alive when foreground threads end.
            Thread threadParkingEnter = null;
            threadParkingEnter = new Thread(UploadParkingEnter);
            threadParkingEnter.IsBackground = true;
            threadParkingEnter.Start();

            Thread threadParkingLeave = null;
            threadParkingLeave = new Thread(UploadParkingLeave);
            threadParkingLeave.IsBackground = true;
            threadParkingLeave.Start();

            Thread threadHardware = null;
            threadHardware = new Thread(UploadHeartbeat);
            threadHardware.IsBackground = true;
            threadHardware.Start();

            // UploadParkingState has no loop of its own, so this thread sends the occupancy totals
            // once and then exits. After that, the occupancy is re-sent only at the end of each
            // non-empty retry pass in UploadFailedRecord.
            Thread threadParkingState = null;
            threadParkingState = new Thread(UploadParkingState);
            threadParkingState.IsBackground = true;
            threadParkingState.Start();

            Thread threadBillInfoUpload = null;
            threadBillInfoUpload = new Thread(UploadPayRecord);
            threadBillInfoUpload.IsBackground = true;
            threadBillInfoUpload.Start();

            // Its first pass runs right away. Later passes run once a day at the configured hour
            // and minute (see UploadCheckRecord).
            Thread threadCheckRecordUpload = new Thread(UploadCheckRecord);
            threadCheckRecordUpload.IsBackground = true;
            threadCheckRecordUpload.Start();

            Thread threadUpLoadFail = null;
            // IsBackground is not set on this thread or on the GetPayResult thread below, so both
            // are foreground threads. They run until their loops observe Closing.
            threadUpLoadFail = new Thread(UploadFailedRecord);
            threadUpLoadFail.Start();

            //账单支付扣费结果查询
            Thread threadGetPayResult = new Thread(GetPayResult);
            // Started outside the IsStopDeparturePay check, so payment results are queried
            // whatever that setting holds.
            threadGetPayResult.Start();

            // The check is a plain string comparison. Null, empty or any value other than "1"
            // starts the payment-request thread, the abnormal-bill thread and the MQ processor.
            if (EltelixConfig.IsStopDeparturePay != "1")
            {
                //申请支付扣款
                Thread threadUploadApplyPayment = new Thread(UploadApplyPayment);
                threadUploadApplyPayment.IsBackground = true;
                threadUploadApplyPayment.Start();

                //异常账单上报
                Thread threadUploadAbnormalBill = new Thread(UploadAbnormalBill);
                threadUploadAbnormalBill.IsBackground = true;
                threadUploadAbnormalBill.Start();

                // Any exception from building or starting the processor is logged and swallowed.
                // The upload threads already started keep running without the queue.
                try
                {
                    _mqProcessor = new EltelixMQProcessor(LogListView);
                    _mqProcessor.Start();
                }
                catch (Exception ex)
                {
                    // The whole exception, stack trace included, goes into the message through its
                    // ToString.
                    String log = String.Format("EMQ启动异常：{0}", ex);
                    Logger.GetRoot().Error(log);
                    LogListView.Error(LogType.SYSTEM, log);
                }
            }
        }

        /// <summary>
        /// 关闭处理
        /// </summary>
        public override void Close()
        {
            if (_mqProcessor != null)
            {
                // The queue processor is stopped before base.Close runs.
                _mqProcessor.Stop();
            }
            base.Close();
        }

        /// <summary>
        /// 上传场库的进场记录
        /// </summary>
        protected void UploadParkingEnter()
        {
            // hasNew starts true, so the first pass skips the wait and uploads at once. Each pass
            // then sets it to false, so every later pass waits the full interval. Example:
            // UploadParkingEnterInterval = 5 gives 5000 ms, that is 25 sleeps of 200 ms.
            Boolean hasNew = true;
            Int32 timeoutInterval = EltelixConfig.UploadParkingEnterInterval * 1000;
            Int32 currentInterval = 0;
            HstParkEnterService dataService = ObjectFactory.GetService<HstParkEnterService>();
            HstParkLeaveService dataServiceParkLeave = ObjectFactory.GetService<HstParkLeaveService>();
            while (Status != CommunicatorStatus.Closing)
            {
                // Sleeping in 200 ms slices instead of one long sleep means Closing is noticed
                // within about 200 ms, not at the end of the interval.
                while ((!hasNew) && (Status != CommunicatorStatus.Closing) && (currentInterval < timeoutInterval))
                {
                    Thread.Sleep(200);
                    currentInterval = currentInterval + 200;
                }
                if (Status == CommunicatorStatus.Closing)
                {
                    break;
                }
                // The counter is reset after each wait, so every pass measures a full interval
                // from its own start.
                currentInterval = 0;
                hasNew = false;

                //------如果存在更新记录，则不发送上传进场记录------
                Int32 uploadFailedCount = 0;
                try
                {
                    // The failed count comes from the exit-record service even in the entry loop.
                    // The retry list that UploadFailedRecord reads, holding both entry and exit
                    // rows, also comes from that service.
                    uploadFailedCount = dataServiceParkLeave.GetUploadFailedCount();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(String.Format("获取重传记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("获取重传记录失败：{0}", ex.Message));
                    // Because hasNew is already false, a failed count query makes the thread wait
                    // a full interval before trying again.
                    continue;
                }

                // While any failed record exists, no new entry records are sent in this pass. The
                // retries in UploadFailedRecord go out first, and new records follow once the
                // count is zero.
                if ((uploadFailedCount > 0) || (Status == CommunicatorStatus.Closing))
                {
                    continue;
                }
                //---------------------------------------------------

                UploadParkingEnter(dataService, false);
            }

            Logger.GetRoot().Debug("退出线程UploadParkingEnter。");
        }

        /// <summary>
        /// 上传场库进场记录
        /// </summary>
        private Boolean UploadParkingEnter(HstParkEnterService dataService, Boolean isHisSource)
        {
            List<HstParkEnterModel> hstParkEnterList = null;
            Boolean flag = false;

            // 上传停车进场记录
            try
            {
                // isHisSource = true reads the history table's unuploaded list. DownUIDEach asks
                // for this when the server reports no data for the reconciled day. Otherwise at
                // most one pending record is read through GetUnuploadList(1), judging by its
                // argument.
                if (isHisSource)
                {
                    hstParkEnterList = dataService.GetUnuploadHisList();
                }
                else
                {
                    hstParkEnterList = dataService.GetUnuploadList(1);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的场库进场记录列表时出现错误。", ex);
                LogListView.Error(LogType.PARKINGUPLOAD, "获取未上传的场库进场记录列表时出现错误。");
            }
            // If the fetch threw, the list is still null. Null and empty lists both end the call
            // before anything is logged as an upload.
            if ((hstParkEnterList == null) || (hstParkEnterList.Count == 0))
            {
                return false;
            }

            Logger.GetRoot().Info(String.Format("正在上传场库进场记录({0})......", hstParkEnterList.Count));
            LogListView.Info(LogType.PARKINGUPLOAD, String.Format("正在上传场库进场记录({0})......", hstParkEnterList.Count));
            // The per-record calls return 0 or 1, so the failure count is the list size minus
            // their sum. Example: 10 records with 7 successes logs 成功=7 and 失败=3. An incomplete
            // record that is moved straight to history counts as a success.
            Int32 uploadSuccessCount = 0;
            foreach (HstParkEnterModel hstParkEnterModel in hstParkEnterList)
            {
                Int32 successed = UploadParkingEnter(dataService, hstParkEnterModel);
                uploadSuccessCount = uploadSuccessCount + successed;
            }
            Logger.GetRoot().Info(String.Format("上传场库进场记录完成(成功={0}，失败={1})。",
                uploadSuccessCount, hstParkEnterList.Count - uploadSuccessCount));
            LogListView.Info(LogType.PARKINGUPLOAD, String.Format("上传场库进场记录完成(成功={0}，失败={1})。",
                uploadSuccessCount, hstParkEnterList.Count - uploadSuccessCount));

            // flag is never changed, so this returns false on every path. Both callers discard the
            // result.
            return flag;
        }

        /// <summary>
        /// 上传场库进场记录
        /// </summary>
        private Int32 UploadParkingEnter(HstParkEnterService dataService, HstParkEnterModel model)
        {
            // 入库时间为空，说明数据不完整，移到历史表
            if (String.IsNullOrEmpty(model.ActTime))
            {
                // A record with an empty ActTime is not uploaded. It is marked with
                // UpdateHstParkEnterSuccess, the same call used after a good upload. The method
                // returns 1 even if that update throws, so such a record always counts as a
                // success.
                try
                {
                    dataService.UpdateHstParkEnterSuccess(model);
                    Logger.GetRoot().Warn(String.Format("数据不全，场库进场记录[{0}]移到历史表。", model.Version));
                    LogListView.Warn(LogType.PARKINGUPLOAD, String.Format("数据不全，场库进场记录[{0}]移到历史表。", model.Version));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(String.Format("数据不全，场库进场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message), ex);
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("数据不全，场库进场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message));
                }
                return 1;
            }

            // 调用WS，上传场库进场记录
            ZenrerioWSResult wsResult = null;
            // Stays 0 unless the upload answers "200" and the local success update then also
            // completes.
            Int32 successedCount = 0;

            try
            {
                // UpdateTime is stamped on the model before the conversion below, which receives
                // the whole model.
                model.UpdateTime = DateTime.Now;
                EltelixUploadParkIn wsParkingEnter = new EltelixUploadParkIn();
                // UploadCarInDataModel.From copies the model into the request. ParkingCode is then
                // overwritten from configuration, so every entry request carries the configured
                // lot code whatever the model holds.
                wsParkingEnter.Data = UploadCarInDataModel.From(model);
                wsParkingEnter.Data.ParkingCode = EltelixConfig.ParkingCode;

                EltelixService zenrerioService = ObjectFactory.GetService<EltelixService>();
                // Success is judged only by the reply's Status being the string "200". A null
                // reply, any other status, or an exception all lead to the failure branch further
                // down.
                wsResult = zenrerioService.UploadCarInData(wsParkingEnter);

                // 如果上传成功，返回的状态码是200，提示成功
                if (wsResult != null && wsResult.Status == "200")
                {
                    Logger.GetRoot().Info(String.Format("上传场库进场记录[{0}]成功。", model.Version));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("上传场库进场记录[{0}]成功。", model.Version));
                }
                else if (wsResult == null)
                {
                    Logger.GetRoot().Error(String.Format("上传场库进场记录[{0}]失败。", model.Version));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传场库进场记录[{0}]失败。返回结果为空", model.Version));
                }
                else
                {
                    Logger.GetRoot().Error(String.Format("上传场库进场记录[{0}]失败：{1}", model.Version, wsResult.ErrorCode));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传场库进场记录[{0}]失败：{1}", model.Version, wsResult.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("上传场库进场记录[{0}]异常：{1}", model.Version, ex.Message), ex);
                LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传场库进场记录[{0}]异常：{1}", model.Version, ex.Message));
            }
            // 如果上传成功，源地址的数据移到历史表
            if (wsResult != null && wsResult.Status == "200")
            {
                // The local status update sits outside the upload's try block. A thrown upload
                // therefore still leaves wsResult null and the record is marked as failed below.
                try
                {
                    // Order matters here. The record is first marked successful, then counted,
                    // then its photo is sent. If the update throws, the count stays 0 and no photo
                    // is sent. UploadPhoto catches its own errors, so a photo failure never undoes
                    // the count.
                    dataService.UpdateHstParkEnterSuccess(model);
                    successedCount++;
                    UploadPhoto(model);                    
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(String.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }
            // 否则为2
            else
            {
                try
                {
                    // Instead of moving the record, its upload status is set to 2. That covers a
                    // null reply, a non-"200" reply and an exception alike.
                    dataService.UpdateUploadStatus(model.AutoId, 2);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(String.Format("更新场库进场记录[{0}]的上传状态失败：", model.Version), ex);
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }

            return successedCount;
        }

        /// <summary>
        /// 上传场库的出场记录
        /// </summary>
        protected void UploadParkingLeave()
        {
            // 默认为未成功, 循环上传未出场进场
            Boolean hasNew = true;
            // 超时时间
            Int32 timeoutInterval = EltelixConfig.UploadParkingLeaveInterval * 1000;
            // 当前时间
            Int32 currentInterval = 0;
            // Only the exit service is needed here: it supplies both the failed-record gate and
            // the records to upload.
            HstParkLeaveService dataService = ObjectFactory.GetService<HstParkLeaveService>();
            while (Status != CommunicatorStatus.Closing)
            {
                while ((!hasNew) && (Status != CommunicatorStatus.Closing) && (currentInterval < timeoutInterval))
                {
                    Thread.Sleep(200);
                    currentInterval = currentInterval + 200;
                }
                if (Status == CommunicatorStatus.Closing)
                {
                    break;
                }
                currentInterval = 0;

                hasNew = false;
                Int32 uploadFailedCount = 0;
                try
                {
                    uploadFailedCount = dataService.GetUploadFailedCount();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(String.Format("获取重传记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("获取重传记录失败：{0}", ex.Message));
                    continue;
                }

                // Same gate as the entry loop. Failed records hold back new exit uploads until
                // UploadFailedRecord clears them.
                if ((uploadFailedCount > 0) || (Status == CommunicatorStatus.Closing))
                {
                    continue;
                }

                UploadParkingLeave(dataService, false);
            }

            Logger.GetRoot().Debug("退出线程UploadParkingLeave。");
        }

        /// <summary>
        /// Mirrors the entry list method. isHisSource picks the history list (used after a server
        /// reply of "204"), otherwise GetUnuploadList(1). The Boolean result is false on every
        /// path.
        /// </summary>
        private Boolean UploadParkingLeave(HstParkLeaveService dataService, Boolean isHisSource)
        {
            Boolean flag = false;
            List<HstParkLeaveModel> hstParkLeaveList = null;

            // 上传停车出场记录
            try
            {
                if (isHisSource)
                {
                    hstParkLeaveList = dataService.GetUnuploadHisList();
                }
                else
                {
                    hstParkLeaveList = dataService.GetUnuploadList(1);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的场库出场记录列表时出现错误。", ex);
                LogListView.Error(LogType.PARKINGUPLOAD, "获取未上传的场库出场记录列表时出现错误。");
            }
            if ((hstParkLeaveList == null) || (hstParkLeaveList.Count == 0))
            {
                return false;
            }

            Logger.GetRoot().Info(String.Format("正在上传场库出场记录({0})......", hstParkLeaveList.Count));
            LogListView.Info(LogType.PARKINGUPLOAD, String.Format("正在上传场库出场记录({0})......", hstParkLeaveList.Count));
            Int32 uploadSuccessCount = 0;
            foreach (HstParkLeaveModel hstParkLeaveModel in hstParkLeaveList)
            {
                Int32 successed = UploadParkingLeave(dataService, hstParkLeaveModel);
                uploadSuccessCount = uploadSuccessCount + successed;
            }
            Logger.GetRoot().Info(String.Format("上传场库出场记录完成(成功={0}，失败={1})。",
                uploadSuccessCount, hstParkLeaveList.Count - uploadSuccessCount));
            LogListView.Info(LogType.PARKINGUPLOAD, String.Format("上传场库出场记录完成(成功={0}，失败={1})。",
                uploadSuccessCount, hstParkLeaveList.Count - uploadSuccessCount));

            return flag;
        }

        /// <summary>
        ///  上传场库出场记录
        /// </summary>
        private Int32 UploadParkingLeave(HstParkLeaveService dataService, HstParkLeaveModel model)
        {
            ZenrerioWSResult wsResult = null;
            Int32 successedCount = 0;

            // 数据不全，直接移到历史表
            if (String.IsNullOrEmpty(model.HZuId) || String.IsNullOrEmpty(model.ActTime))
            {
                // An exit record missing either HZuId or ActTime is marked successful without
                // upload. Unlike the entry version, the count is raised only if that update
                // completes, so a thrown update returns 0 here.
                try
                {
                    Int32 result = dataService.UpdateHstParkLeaveSuccess(model);
                    Logger.GetRoot().Warn(String.Format("数据不全，场库出场记录[{0}]移到历史表。", model.Version));
                    LogListView.Warn(LogType.PARKINGUPLOAD, String.Format("数据不全，场库出场记录[{0}]移到历史表。", model.Version));
                    successedCount++;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(String.Format("数据不全，场库出场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message), ex);
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("数据不全，场库出场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message));
                }
                return successedCount;
            }

            // 调用WS，上传场库出场记录
            try
            {
                model.UpdateTime = DateTime.Now;
                EltelixUploadParkOut wsCarSendPort = new EltelixUploadParkOut();
                // The converted request is sent as built. Unlike the entry upload, ParkingCode is
                // not overwritten here.
                wsCarSendPort.Data = UploadCarOutDataModel.From(model);

                EltelixService zenrerioService = ObjectFactory.GetService<EltelixService>();
                wsResult = zenrerioService.UploadCarOutData(wsCarSendPort);

                // 如果上传成功，返回的状态码是200，提示成功
                if (wsResult != null && wsResult.Status == "200")
                {
                    Logger.GetRoot().Info(String.Format("上传场库出场记录[{0}]成功。", model.Version));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("上传场库出场记录[{0}]成功。", model.Version));   
                }
                else if (wsResult == null)
                {
                    Logger.GetRoot().Error(String.Format("上传场库出场记录[{0}]失败。", model.Version));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传场库出场记录[{0}]失败。", model.Version));
                }
                else
                {
                    Logger.GetRoot().Error(String.Format("上传场库出场记录[{0}]失败：{1}", model.Version, wsResult.ErrorCode));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传场库出场记录[{0}]失败：{1}", model.Version, wsResult.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("上传场库出场记录[{0}]异常：{1}", model.Version, ex.Message));
                LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传场库出场记录[{0}异常：{1}", model.Version, ex.Message), ex);
            }

            // 如果上传成功，源地址的数据移到历史表
            if (wsResult != null && wsResult.Status == "200")
            {
                try
                {
                    // The success update comes before the count and the exit photo. A throw there
                    // skips both, while a photo failure is handled inside UploadPhoto.
                    dataService.UpdateHstParkLeaveSuccess(model);
                    successedCount++;

                    // 发送出口图片
                    UploadPhoto(model);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(String.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }
            // 否则为2
            else
            {
                try
                {
                    // The failed record keeps its place with status 2 instead of moving to
                    // history.
                    dataService.UpdateUploadStatus(model.AutoId, 2);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(String.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }

            return successedCount;
        }

        /// <summary>
        /// 上传停车场空闲状态
        /// </summary>
        protected virtual void UploadParkingState()
        {
            // 查找停车场空闲状态
            HstParkingSpotService dataService = ObjectFactory.GetService<HstParkingSpotService>();

            // The totals are strings and are passed through unchanged to
            // UploadParkingStateModel.From.
            String TotBerthNum;
            String TotRemainNum;

            try
            {
                // Only the first spot row is read. An empty or null list, or a thrown query, logs
                // an error and sends nothing.
                List<HstParkingSpotModel> parkingSpotList = dataService.GetList();
                if ((parkingSpotList == null) || (parkingSpotList.Count == 0))
                {
                    Logger.GetRoot().Error("获取停车场空闲状态时失败。");
                    LogListView.Error(LogType.PARKINGUPLOAD, "获取停车场空闲状态时失败。");
                    return;
                }

                TotBerthNum = parkingSpotList[0].TotBerthNum;
                TotRemainNum = parkingSpotList[0].TotRemainNum;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车场空闲状态时出现错误。", ex);
                LogListView.Error(LogType.PARKINGUPLOAD, "获取停车场空闲状态时出现错误。");
                return;
            }

            // 上传场库空闲状态
            try
            {
                Logger.GetRoot().Info(String.Format("正在上传停车场空闲状态......"));
                LogListView.Info(LogType.PARKINGUPLOAD, String.Format("正在上传停车场空闲状态......"));

                ZenrerioUploadParkingState wsUploadParkingState = new ZenrerioUploadParkingState();
                wsUploadParkingState.Data = UploadParkingStateModel.From(TotBerthNum, TotRemainNum);

                EltelixService zenrerioService = ObjectFactory.GetService<EltelixService>();
                // One attempt only: a failed reply or an exception is logged and the method
                // returns. Callers do not learn whether the send worked.
                ZenrerioWSResult wsResult = zenrerioService.UploadParkingState(wsUploadParkingState);
                if (wsResult != null && wsResult.Status == "200")
                {
                    Logger.GetRoot().Info(String.Format("上传停车场空闲状态成功。"));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("上传停车场空闲状态成功。"));
                }
                else if (wsResult == null)
                {
                    Logger.GetRoot().Error(String.Format("上传停车场空闲状态失败。"));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传停车场空闲状态失败。"));
                }
                else
                {
                    Logger.GetRoot().Error(String.Format("上传停车场空闲状态失败：{0}", wsResult.ErrorCode));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传停车场空闲状态失败：{0}", wsResult.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("上传停车场空闲状态失败。"), ex);
                LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传停车场空闲状态失败：{0}", ex.Message));
            }
        }

        /// <summary>
        /// 上传场库进入照片
        /// </summary>        
        protected virtual void UploadPhoto(HstParkEnterModel parkEnter)
        {
            try
            {
                // Without an HZfile value no request is built. The case is logged as an error and
                // the record's own success is left unchanged.
                if (String.IsNullOrEmpty(parkEnter.HZfile))
                {
                    Logger.GetRoot().Error(String.Format("不存在照片[{0}]。", parkEnter.CarNumber));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("不存在照片[{0}]。", parkEnter.CarNumber));
                    return;
                }
                EltelixUploadPhoto zenrerioUploadPhoto = new EltelixUploadPhoto();
                zenrerioUploadPhoto.Data = UploadPhotoModel.From(parkEnter);

                EltelixService zenrerioService = ObjectFactory.GetService<EltelixService>();
                // The file path goes to UploadPhoto alongside the request, which carries the data
                // built from the entry record.
                ZenrerioWSResult wsResult = zenrerioService.UploadPhoto(zenrerioUploadPhoto, parkEnter.HZfile);
                if (wsResult != null && wsResult.Status == "200")
                {
                    Logger.GetRoot().Info(String.Format("上传照片[{0}]成功。", parkEnter.CarNumber));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("上传照片[{0}]成功。", parkEnter.CarNumber));
                }
                else if (wsResult == null)
                {
                    Logger.GetRoot().Error(String.Format("上传照片[{0}]失败。", parkEnter.CarNumber));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传照片[{0}]失败。", parkEnter.CarNumber));
                }
                else
                {
                    Logger.GetRoot().Error(String.Format("上传照片[{0}]失败，状态码：{1}，消息：{2}", parkEnter.CarNumber, wsResult.Status, wsResult.ErrorCode));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传照片[{0}]失败，状态码：{1}，消息：{2}", parkEnter.CarNumber, wsResult.Status, wsResult.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                // Every exception is caught here, so a photo failure cannot escape into the
                // caller's success counting.
                Logger.GetRoot().Error(String.Format("上传照片[{0}]失败。", parkEnter.CarNumber), ex);
                LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传照片[{0}]失败：{1}", parkEnter.CarNumber, ex.Message));
            }
        }

        /// <summary>
        /// 上传场库离开照片
        /// </summary>       
        protected virtual void UploadPhoto(HstParkLeaveModel parkLeave)
        {
            try
            {
                if (String.IsNullOrEmpty(parkLeave.HZfile))
                {
                    Logger.GetRoot().Error(String.Format("不存在照片[{0}]。", parkLeave.CarNumber));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("不存在照片[{0}]。", parkLeave.CarNumber));
                    return;
                }
                EltelixUploadPhoto zenrerioUploadPhoto = new EltelixUploadPhoto();
                // Same flow as the entry photo, but the request data is built from the exit
                // record.
                zenrerioUploadPhoto.Data = UploadPhotoModel.From(parkLeave);

                EltelixService zenrerioService = ObjectFactory.GetService<EltelixService>();
                ZenrerioWSResult wsResult = zenrerioService.UploadPhoto(zenrerioUploadPhoto, parkLeave.HZfile);
                if (wsResult != null && wsResult.Status == "200")
                {
                    Logger.GetRoot().Info(String.Format("上传照片[{0}]成功。", parkLeave.CarNumber));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("上传照片[{0}]成功。", parkLeave.CarNumber));
                }
                else if (wsResult == null)
                {
                    Logger.GetRoot().Error(String.Format("上传照片[{0}]失败。", parkLeave.CarNumber));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传照片[{0}]失败。", parkLeave.CarNumber));
                }
                else
                {
                    Logger.GetRoot().Error(String.Format("上传照片[{0}]失败，状态码：{1}，消息：{2}", parkLeave.CarNumber, wsResult.Status, wsResult.ErrorCode));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传照片[{0}]失败，状态码：{1}，消息：{2}", parkLeave.CarNumber, wsResult.Status, wsResult.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("上传照片[{0}]失败。", parkLeave.CarNumber), ex);
                LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传照片[{0}]失败：{1}", parkLeave.CarNumber, ex.Message));
            }
        }

        /// <summary>
        /// 上传扣费记录
        /// </summary>
        private void UploadPayRecord()
        {
            // Same wait pattern as the other loops, timed by EltelixConfig.UploadInterval. Bills
            // are not counted per pass, only logged one by one.
            Boolean hasNew = true;
            Int32 timeoutInterval = EltelixConfig.UploadInterval * 1000;
            Int32 currentInterval = 0;
            EltelixService zenrerioService = ObjectFactory.GetService<EltelixService>();
            // BillService is resolved with EltelixConfig.YktType as its key, so the bill queries
            // and status updates depend on that setting.
            BillService billService = ObjectFactory.GetService<BillService>(EltelixConfig.YktType);
            while (Status != CommunicatorStatus.Closing)
            {
                while ((!hasNew) && (Status != CommunicatorStatus.Closing) && (currentInterval < timeoutInterval))
                {
                    Thread.Sleep(200);
                    currentInterval = currentInterval + 200;
                }
                if (Status == CommunicatorStatus.Closing)
                {
                    break;
                }
                currentInterval = 0;
                hasNew = false;

                List<BillModel> billList = null;
                try
                {
                    // At most 10 bills per pass. The unuploaded entry-side bills are read first.
                    // Only when that list is empty and YktType is "1" is GetUnuploadBillInOutList
                    // tried, with the same limit.
                    billList = billService.GetUnuploadBillInList(10); // 待出场的账单
                    if ((billList == null || billList.Count == 0) && EltelixConfig.YktType == "1")
                    {
                        billList = billService.GetUnuploadBillInOutList(10);// 免费出场的账单
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的停车账单记录列表时出现错误。", ex);
                    LogListView.Error(LogType.PARKINGUPLOAD, "获取未上传的停车账单记录列表时出现错误。");
                }

                // A thrown fetch leaves the list null. Null and empty both skip to the next wait.
                if (billList == null || billList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(String.Format("正在上传停车账单记录({0})......", billList.Count));
                LogListView.Info(LogType.PARKINGUPLOAD, String.Format("正在上传停车账单记录({0})......", billList.Count));
                foreach (BillModel billModel in billList)
                {
                    // The services are passed by ref, but UploadBillModel does not reassign them,
                    // so the caller's variables are never changed. CheckRecord uses the same
                    // method to re-upload a bill that reconciliation finds missing on the server.
                    UploadBillModel(ref zenrerioService, ref billService, billModel);
                }
            }

            Logger.GetRoot().Debug("退出线程UploadPayRecord。");
        }

        /// <summary>
        /// 上传账单信息
        /// </summary>
        /// <param name="eltelixService"></param>
        /// <param name="billService"></param>
        /// <param name="billModel"></param>
        private void UploadBillModel(ref EltelixService eltelixService, ref BillService billService, BillModel billModel)
        {
            // billID is read once and used for every log line and status update of this bill.
            String billId = billModel.billID;
            EltelixUploadPayRecord payRecordRequest = new EltelixUploadPayRecord();
            // The payload is built in place: a new UploadPayRecordModel fills itself from the bill
            // through its own From method.
            payRecordRequest.data = new UploadPayRecordModel();
            payRecordRequest.data.From(billModel);
            ZenrerioWSResult wsResult = null;

            try
            {
                //上报账单信息
                wsResult = eltelixService.UploadPayRecord(payRecordRequest);
                if (wsResult != null && wsResult.Status == "200")
                {
                    Logger.GetRoot().Info(String.Format("上传停车账单记录[{0}]成功[{1}]。", billId, billModel.actualPay));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("上传停车账单记录[{0}]成功[{1}]。", billId, billModel.actualPay));
                }
                else if (wsResult == null)
                {
                    Logger.GetRoot().Error(String.Format("上传停车账单记录[{0}]失败[{1}]。", billId, billModel.actualPay));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传停车账单记录[{0}]失败[{1}]。", billId, billModel.actualPay));
                }
                else
                {
                    Logger.GetRoot().Error(String.Format("上传停车账单记录[{0}]失败，状态码：{1}，消息：{2}", billId, wsResult.Status, wsResult.ErrorCode));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传停车账单记录[{0}]失败，状态码：{1}，消息：{2}", billId, wsResult.Status, wsResult.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("上传停车账单记录[{0}]失败：{1}", billId, ex.Message), ex);
                LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传停车账单记录[{0}]失败：{1}", billId, ex.Message));
            }

            // Only a non-null reply with Status "200" leads to a local update. Failed or thrown
            // uploads leave the bill's local status untouched.
            if (wsResult != null && wsResult.Status == "200")
            {
                //上报成功 更改发送状态
                try
                {   
                    // The update call returns a count, and 0 is treated as "no row changed".
                    int result;
                    //工商银行 上传账单接口缺少预扣逻辑，需补充更新发送状态方法
                    if (billModel.actualPay == 0 && ZenrerioConfig.YktType=="2")
                    {
                        result = billService.UpdateBillUploadedStatusExt(billId);
                    }
                    else//建行预扣成功会上传账单，上传金额为0的只存在于正常出场的账单
                    {
                        result = billService.UpdateBillUploadedStatus(billId);
                    }
                    // A zero result is logged as a failed status update. The upload itself has
                    // already succeeded.
                    if (result == 0)
                    {
                        Logger.GetRoot().Error(String.Format("更新停车账单记录[{0}]的上传状态失败。", billId));
                        LogListView.Error(LogType.PARKINGUPLOAD, String.Format("更新停车账单记录[{0}]的上传状态失败。", billId));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(String.Format("更新停车账单记录[{0}]的上传状态失败：{1}", billId, ex.Message));
                    // The second, empty-message call writes the exception itself to the file log.
                    // The line above holds only its message.
                    Logger.GetRoot().Error("", ex);
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("更新停车账单记录[{0}]的上传状态失败：{1}", billId, ex.Message));
                }
            }
        }

        /// <summary>
        /// 重传上传失败的记录。
        /// </summary>
        protected virtual void UploadFailedRecord()
        {
            // 默认为未成功, 循环上传

            Boolean hasSuccessed = true;
            // 超时时间
            Int32 timeoutInterval = ZenrerioConfig.UploadParkingLeaveInterval * 1000;
            // 当前时间
            Int32 currentInterval = 0;
            HstParkLeaveService parkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();
            HstParkEnterService parkEnterService = ObjectFactory.GetService<HstParkEnterService>();
            while (Status != CommunicatorStatus.Closing)
            {
                while ((!hasSuccessed) && (Status != CommunicatorStatus.Closing) && (currentInterval < timeoutInterval))
                {
                    Thread.Sleep(200);
                    currentInterval = currentInterval + 200;
                }
                if (Status == CommunicatorStatus.Closing)
                {
                    break;
                }
                currentInterval = 0;
                hasSuccessed = false;

                List<HstUploadFailedModel> hstUploadFailedList = null;
                try
                {
                    // One list from the exit service holds failed entry and exit records together.
                    // The same list's count gates the two upload loops.
                    hstUploadFailedList = parkLeaveService.GetUploadFailedList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取上传失败的进出记录列表时出现错误。", ex);
                    LogListView.Error(LogType.PARKINGUPLOAD, "获取上传失败的进出记录列表时出现错误。");
                }

                if (hstUploadFailedList == null || hstUploadFailedList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(String.Format("正在重传上传失败的进出记录({0})......", hstUploadFailedList.Count));
                LogListView.Info(LogType.PARKINGUPLOAD, String.Format("正在重传上传失败的进出记录({0})......", hstUploadFailedList.Count));
                Int32 uploadSuccessCount = 0;
                foreach (HstUploadFailedModel model in hstUploadFailedList)
                {
                    // InOutFlag 1 sends the item through the entry path. Any other value sends it
                    // through the exit path, each via an as-cast to that record type.
                    if (model.InOutFlag == 1)
                    {
                        // Retries reuse the same per-record methods. Success moves the record to
                        // history, and another failure sets status 2 again, so it is retried next
                        // pass.
                        uploadSuccessCount += UploadParkingEnter(parkEnterService, model as HstParkEnterModel);
                    }
                    else
                    {
                        uploadSuccessCount += UploadParkingLeave(parkLeaveService, model as HstParkLeaveModel);
                    }
                }
                Logger.GetRoot().Info(String.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。",
                    uploadSuccessCount, hstUploadFailedList.Count - uploadSuccessCount));
                LogListView.Info(LogType.PARKINGUPLOAD, String.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。",
                    uploadSuccessCount, hstUploadFailedList.Count - uploadSuccessCount));

                // The occupancy totals are re-sent after every retry pass that had records. Empty
                // passes leave through the continue above and skip this.
                UploadParkingState();
            }

            Logger.GetRoot().Debug("退出线程UploadFailedRecord。");
        }

        /// <summary>
        /// 获取支付扣款结果(后付费回传错误补偿)
        /// </summary>
        private void UploadApplyPayment()
        {
            // Runs only when departure pay is not stopped. It starts at once and then waits
            // EltelixConfig.UploadApplyPaymentInterval seconds between passes.
            bool hasNew = true;
            int timeoutInterval = EltelixConfig.UploadApplyPaymentInterval * 1000;
            int currentInterval = 0;
            EltelixService zenrerioService = ObjectFactory.GetService<EltelixService>();
            // ApplyPaymentService is keyed by EltelixConfig.YktType here. GetPayResult and
            // UploadAbnormalBill resolve it with ZenrerioConfig.YktType instead.
            ApplyPaymentService applyPaymentService = ObjectFactory.GetService<ApplyPaymentService>(EltelixConfig.YktType);
            while (Status != CommunicatorStatus.Closing)
            {
                while ((!hasNew) && (Status != CommunicatorStatus.Closing) && (currentInterval < timeoutInterval))
                {
                    Thread.Sleep(200);
                    currentInterval = currentInterval + 200;
                }
                if (Status == CommunicatorStatus.Closing)
                {
                    break;
                }
                currentInterval = 0;
                hasNew = false;

                List<ApplyPaymentModel> billList = null;
                try
                {
                    // At most 30 payment requests per pass.
                    billList = applyPaymentService.GetList(30);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取支付扣款记录列表时出现错误。", ex);
                    LogListView.Error(LogType.PARKINGUPLOAD, "获取支付扣款记录列表时出现错误。");
                }

                if (billList == null || billList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(String.Format("正在上传支付扣款记录({0})......", billList.Count));
                LogListView.Info(LogType.PARKINGUPLOAD, String.Format("正在上传支付扣款记录({0})......", billList.Count));
                EltelixApplyPaymentResult result = null;
                Int32 uploadSuccessCount = 0;
                foreach (ApplyPaymentModel billModel in billList)
                {
                    long paymentId = billModel.AutoId;
                    // EltelixApplyPayment.From builds the payload from the stored row. AutoId is
                    // kept apart because it identifies the row in the logs and in both update
                    // paths.
                    EltelixApplyPayment data = EltelixApplyPayment.From(billModel);
                    EltelixApplyPaymentRequest request = new EltelixApplyPaymentRequest();
                    request.data = data;
                    try
                    {
                        // result is cleared before each call. If the call throws, the record sees
                        // null and gets no update, instead of reusing the previous record's reply.
                        result = null;
                        result = zenrerioService.UploadApplyPayment(request);
                        if (result != null && result.Status == "200")
                        {
                            Logger.GetRoot().Info(String.Format("上传申请支付扣款记录[{0}]成功。", paymentId));
                            LogListView.Info(LogType.PARKINGUPLOAD, String.Format("上传月租缴费记录[{0}]成功。", paymentId));
                        }
                        else if (result == null)
                        {
                            Logger.GetRoot().Error(String.Format("上传申请支付扣款记录[{0}]失败。", paymentId));
                            LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传申请支付扣款记录[{0}]失败。", paymentId));
                        }
                        else
                        {
                            Logger.GetRoot().Error(String.Format("上传申请支付扣款记录[{0}]失败，状态码：{1}，消息：{2}", paymentId, result.Status, result.ErrorCode));
                            LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传申请支付扣款记录[{0}]失败，状态码：{1}，消息：{2}", paymentId, result.Status, result.ErrorCode));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(String.Format("上传申请支付扣款记录[{0}]失败：{1}", paymentId, ex.Message));
                        LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传申请支付扣款记录[{0}]失败：{1}", paymentId, ex.Message));
                    }

                    // 上传扣款信息-后扣费成功，更改发送状态
                    if (result != null)
                    {
                        // Only a reply with Status "200" is archived as paid. Any other non-null
                        // reply goes to the failure path, and a null reply gets neither.
                        if (result.Status == "200")
                        {
                            try
                            {
                                // SendFlag 1 marks the request as successfully sent. A null
                                // paidType is stored as PayType 0.
                                AfterPayModel afterPayModel = new AfterPayModel()
                                {
                                    AutoId = paymentId,
                                    CardInOutID = billModel.CardInOutID,
                                    OrderNo = billModel.BillID,
                                    ParkingCode = EltelixConfig.ParkingCode,
                                    ParkInOutDataDetailAutoId = billModel.ParkInOutDataDetailAutoId,
                                    PayType = result.paidType == null ? 0 : result.paidType.Value,
                                    SendFlag = 1,
                                    CreateTime = DateTime.Now,
                                };
                                // The deduction row copies the reply's bill, plate, status,
                                // amount, order code and paid type. It marks AfterPay = 1 and
                                // keeps the reply's Status and ErrorCode as ResultCode and Msg.
                                DeductPaymentModel deductPayment = new DeductPaymentModel()
                                {
                                    BillID = result.billID,
                                    PlateNo = result.plateNo,
                                    PayStatus = result.payStatus,
                                    ActualPay = result.actualPay,
                                    OrderCode = result.orderCode,
                                    PaidType = result.paidType,
                                    AfterPay = 1,
                                    CreateTime = DateTime.Now,
                                    ResultCode = result.Status,
                                    Msg = result.ErrorCode
                                };
                                // dealTime is parsed only when it is non-blank. Text that
                                // Convert.ToDateTime cannot parse throws, and the catch below logs
                                // it without counting the record.
                                if (!String.IsNullOrWhiteSpace(result.dealTime))
                                {
                                    deductPayment.DealTime = Convert.ToDateTime(result.dealTime);
                                }
                                // Update returns a row count. Only a non-zero count is counted as
                                // a success in the pass summary.
                                Int32 successCnt = applyPaymentService.Update(afterPayModel, deductPayment);
                                if (successCnt == 0)
                                {
                                    Logger.GetRoot().Error(String.Format("归档申请支付扣款记录[{0}]失败。", paymentId));
                                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("归档申请支付扣款记录[{0}]失败。", paymentId));
                                }
                                else
                                {
                                    // The summary counts only archived requests, so null replies,
                                    // failed replies and failed archives all count as failures.
                                    // Example: 30 requests with 25 archived logs 成功=25 and 失败=5.
                                    uploadSuccessCount++;
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Error(String.Format("归档申请支付扣款记录[{0}]失败：{1}", paymentId, ex.Message));
                                LogListView.Error(LogType.PARKINGUPLOAD, String.Format("归档申请支付扣款记录[{0}]失败：{1}", paymentId, ex.ToString()));
                            }
                        }
                        else
                        {
                            try
                            {
                                // 扣费失败--后扣费失败，更改发送状态
                                AfterPayModel afterPayModel = new AfterPayModel()
                                {
                                    AutoId = paymentId,
                                    CardInOutID = billModel.CardInOutID,
                                    OrderNo = billModel.BillID,
                                    ParkingCode = EltelixConfig.ParkingCode,
                                    ParkInOutDataDetailAutoId = billModel.ParkInOutDataDetailAutoId,
                                    PayType = result.paidType == null ? 0 : result.paidType.Value,
                                    SendFlag = 5,
                                    CreateTime = DateTime.Now,
                                };
                                // isHistory = false routes a confirmed payment to UpdateAfterPay.
                                // When the query reports payStatus 1 it returns true, and the
                                // failure record below is not written.
                                bool success = QueryPayResult(zenrerioService, applyPaymentService, afterPayModel, false);// 先主动查询，防止缴费状态和结果未同步
                                if (!success)
                                {
                                    DeductPaymentModel deductPayment = new DeductPaymentModel()
                                    {
                                        BillID = result.billID,
                                        PlateNo = result.plateNo,
                                        PayStatus = result.payStatus,
                                        ActualPay = result.actualPay,
                                        OrderCode = result.orderCode,
                                        PaidType = result.paidType,
                                        AfterPay = 1,
                                        CreateTime = DateTime.Now,
                                        ResultCode = result.Status,
                                        Msg = result.ErrorCode
                                    };
                                    if (!String.IsNullOrWhiteSpace(result.dealTime))
                                    {
                                        deductPayment.DealTime = Convert.ToDateTime(result.dealTime);
                                    }
                                    // UpdateSendFailure reports success as a bool. Only a true
                                    // result is logged; false produces no log line.
                                    bool ret = applyPaymentService.UpdateSendFailure(paymentId, deductPayment);
                                    if (ret)
                                    {
                                        Logger.GetRoot().Info(String.Format("申请支付扣款更新发送状态成功。[{0}]", paymentId));
                                        LogListView.Info(LogType.PARKINGUPLOAD, String.Format("申请支付扣款更新发送状态成功。[{0}]", paymentId));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Error(String.Format("申请支付扣款[{0}]更新发送状态失败：{1}", paymentId, ex.Message));
                                LogListView.Error(LogType.PARKINGUPLOAD, String.Format("申请支付扣款[{0}]更新发送状态失败：{1}", paymentId, ex.ToString()));
                            }
                        }
                    }
                }
                Logger.GetRoot().Info(String.Format("上传申请支付扣款记录完成(成功={0}，失败={1})。",
                        uploadSuccessCount, billList.Count - uploadSuccessCount));
                LogListView.Info(LogType.PARKINGUPLOAD, String.Format("上传申请支付扣款记录完成(成功={0}，失败={1})。",
                        uploadSuccessCount, billList.Count - uploadSuccessCount));
            }

            Logger.GetRoot().Debug("退出线程UploadApplyPayment。");
        }

        /// <summary>
        /// Started unconditionally. It queries the after-pay history rows once at start-up and then
        /// every hour, handing each to QueryPayResult with isHistory = true.
        /// </summary>
        private void GetPayResult()
        {
            String disLog = string.Empty;
            String log = string.Empty;
            bool hasNew = true;
            // A fixed 60 × 60 × 1000 = 3,600,000 ms, one hour, waited in 200 ms slices (18,000
            // sleeps). No configuration value affects it.
            int timeoutInterval = 60 * 60 * 1000;
            int currentInterval = 0;
            EltelixService zenrerioService = ObjectFactory.GetService<EltelixService>();
            ApplyPaymentService applyPaymentService = ObjectFactory.GetService<ApplyPaymentService>(ZenrerioConfig.YktType);
            while (Status != CommunicatorStatus.Closing)
            {
                while ((!hasNew) && (Status != CommunicatorStatus.Closing) && (currentInterval < timeoutInterval))
                {
                    Thread.Sleep(200);
                    currentInterval = currentInterval + 200;
                }
                if (Status == CommunicatorStatus.Closing)
                {
                    break;
                }
                currentInterval = 0;
                hasNew = false;
                try
                {
                    // An exception anywhere in the pass, including from one record's query, ends
                    // the whole pass. The remaining rows wait for the next hour.
                    List<AfterPayModel> afterPayList = applyPaymentService.GetAfterPayHistoryList();
                    foreach (AfterPayModel afterPayModel in afterPayList)
                    {
                        QueryPayResult(zenrerioService, applyPaymentService, afterPayModel, true);
                    }
                }
                catch (Exception ex)
                {

                    // The stack trace goes only to the file log, and the shorter message goes to
                    // the on-screen list, through PrintLog's split of log and view text.
                    log = String.Format("账单支付扣费结果查询异常[{0}]", ex.StackTrace);
                    disLog = String.Format("账单支付扣费结果查询异常[{0}]", ex.Message);
                    PrintLog(log, disLog, LogType.PAYMENT, LogLevel.ERROR);
                }

            }
        }

        /// <summary>
        /// 账单查询
        /// </summary>
        private bool QueryPayResult(EltelixService eltelixService, ApplyPaymentService applyPaymentService, AfterPayModel afterPayModel, bool isHistory = true)
        {
            String log = String.Empty;
            String disLog = string.Empty;
            // The query is keyed by the stored OrderNo as billID, the configured parking code and
            // the model's PlateNo.
            EltelixGetPayResult request = new EltelixGetPayResult();
            request.data = new GetPayResultModel();
            request.data.billID = afterPayModel.OrderNo;
            request.data.parkingCode = EltelixConfig.ParkingCode;
            request.data.plateNo = afterPayModel.PlateNo;
            EltelixGetPayResultWSResult result = eltelixService.GetPayResult(request);
            // A null reply writes nothing and returns false. Callers then treat the payment as not
            // confirmed.
            if (result == null)
            {
                disLog = String.Format("账单支付扣费结果查询失败:账单[{0}],车牌[{1}]", request.data.billID, request.data.plateNo);
                PrintLog(disLog, disLog, LogType.PAYMENT, LogLevel.ERROR);
                return false;
            }

            // Status decides only the log level and text. The update decision below depends on
            // payStatus alone, so a non-"200" reply with payStatus 1 still updates the record.
            if (result.Status == "200")
            {
                log = String.Format("账单支付扣费结果查询成功[{0}]", JsonConvert.SerializeObject(result));
                disLog = String.Format("账单支付扣费结果查询成功:账单[{0}],车牌[{1}],结果[{2}]", request.data.billID, request.data.plateNo, result.ErrorCode);
                PrintLog(log, disLog, LogType.PAYMENT, LogLevel.INFO);
            }
            else
            {
                log = String.Format("账单支付扣费结果查询失败[{0}][{1}]", JsonConvert.SerializeObject(request), JsonConvert.SerializeObject(result));
                disLog = String.Format("账单支付扣费结果查询失败:账单[{0}],车牌[{1}],结果[{2}]", request.data.billID, request.data.plateNo, result.ErrorCode);
                PrintLog(log, disLog, LogType.PAYMENT, LogLevel.ERROR);
            }
            // 扣费成功，判断逻辑
            if (result.payStatus == 1)
            {
                // A missing paidType is stored here as -1, while the success path in
                // UploadApplyPayment stores a missing one as PayType 0.
                DeductPaymentModel deductPayment = new DeductPaymentModel()
                {
                    BillID = result.billID,
                    PlateNo = result.plateNo,
                    PayStatus = result.payStatus,
                    ActualPay = result.actualPay,
                    OrderCode = result.orderCode,
                    PaidType = result.paidType != null ? result.paidType : -1,
                    AfterPay = 1,
                    CreateTime = DateTime.Now,
                    ResultCode = result.Status,
                    Msg = result.ErrorCode
                };
                bool ret;
                // isHistory picks the table update: UpdateAfterPayHistory for the hourly history
                // pass, UpdateAfterPay for the immediate check after a failed request.
                if (isHistory)
                {
                    ret = applyPaymentService.UpdateAfterPayHistory(afterPayModel, deductPayment);
                }
                else
                {
                    ret = applyPaymentService.UpdateAfterPay(afterPayModel, deductPayment);
                }
                if (ret)
                {
                    log = String.Format("更新账单状态成功[{0}]", JsonConvert.SerializeObject(request));
                    disLog = String.Format("更新账单状态成功:账单[{0}],车牌[{1}]", request.data.billID, request.data.plateNo);
                    PrintLog(log, disLog, LogType.PAYMENT, LogLevel.INFO);
                }
                else
                {
                    log = String.Format("更新账单状态失败[{0}]", JsonConvert.SerializeObject(request));
                    disLog = String.Format("更新账单状态失败:账单[{0}],车牌[{1}]", request.data.billID, request.data.plateNo);
                    PrintLog(log, disLog, LogType.PAYMENT, LogLevel.ERROR);
                }
            }
            // Returns true whenever payStatus is 1, even if the local update above returned false.
            // The caller then skips writing the failure record.
            return result.payStatus == 1;

        }

        /// <summary>
        /// Runs only when departure pay is not stopped. It reports abnormal payment rows once at
        /// start-up and then hourly, and marks each accepted one locally with SendFlag 3.
        /// </summary>
        private void UploadAbnormalBill()
        {
            String disLog = string.Empty;
            String log = string.Empty;
            Boolean hasNew = true;
            Int32 currentInterval = 0;
            ApplyPaymentService applyPaymentService = ObjectFactory.GetService<ApplyPaymentService>(ZenrerioConfig.YktType);
            EltelixService eltelixService = ObjectFactory.GetService<EltelixService>();
            // Each pass has its own try block, so any exception, including a null reply, ends
            // only that pass after one log line.
            try
            {
                while (Status != CommunicatorStatus.Closing)
                {
                    // The one-hour wait is written inline here, 60 × 60 × 1000 ms, in 200 ms
                    // slices.
                    while ((!hasNew) && (Status != CommunicatorStatus.Closing) && (currentInterval < 60 * 60 * 1000))
                    {
                        Thread.Sleep(200);
                        currentInterval = currentInterval + 200;
                    }
                    if (Status == CommunicatorStatus.Closing)
                    {
                        break;
                    }
                    currentInterval = 0;
                    hasNew = false;
                    try
                    {
                    // All abnormal rows are read in one call, with no per-pass limit.
                    List<ApplyPaymentModel> modelList = applyPaymentService.GetAbnormalBillList();

                    foreach (ApplyPaymentModel model in modelList)
                    {
                        // The payload is built from the row, and its parkingCode is then
                        // overwritten with the configured code.
                        ZenrerioUploadAbnormalBillModel data = ZenrerioUploadAbnormalBillModel.From(model);
                        data.parkingCode = EltelixConfig.ParkingCode;
                        ZenrerioUploadAbnormalBill request = new ZenrerioUploadAbnormalBill();
                        request.Data = data;
                        ZenrerioWSResult result = eltelixService.UploadAbnormalBill(request);
                        if (result.Status == "200")
                        {
                            disLog = String.Format("异常账单上报成功:账单[{0}],车牌[{1}]", model.BillID, model.PlateNo);
                            log = String.Format("异常账单上报成功:[{0}]", JsonConvert.SerializeObject(model));
                            PrintLog(log, disLog, LogType.FUNCTION, LogLevel.INFO);

                            // SendFlag 3 marks the row as reported. Rows the server rejects keep
                            // their state and are read again on the next hourly pass.
                            AfterPayModel afterPayModel = new AfterPayModel()
                            {
                                AutoId = model.AutoId,
                                CardInOutID = model.CardInOutID,
                                OrderNo = model.BillID,
                                ParkingCode = EltelixConfig.ParkingCode,
                                ParkInOutDataDetailAutoId = model.ParkInOutDataDetailAutoId,
                                SendFlag = 3,
                                CreateTime = DateTime.Now,
                            };
                            // UpdateAbnormalBill returns a bool. Only false is logged, at error
                            // level.
                            bool ret = applyPaymentService.UpdateAbnormalBill(afterPayModel);
                            if (!ret)
                            {
                                disLog = String.Format("更新异常账单失败:账单[{0}],车牌[{1}]", model.BillID, model.PlateNo);
                                PrintLog(disLog, disLog, LogType.ERROR, LogLevel.ERROR);
                            }
                        }
                        else
                        {
                            disLog = String.Format("异常账单上报失败:账单[{0}],车牌[{1}],结果[{2}:{3}]", model.BillID, model.PlateNo, result.Status, result.ErrorCode);
                            log = String.Format("异常账单上报失败:参数[{0}],结果[{1}:{2}]", JsonConvert.SerializeObject(request), result.Status, result.ErrorCode);
                            PrintLog(log, disLog, LogType.PAYMENT, LogLevel.ERROR);
                        }

                    }
                    }
                    catch (Exception ex)
                    {
                        disLog = String.Format("异常账单上报异常[{0}]", ex.Message);
                        PrintLog(disLog, disLog, LogType.PARKINGUPLOAD, LogLevel.ERROR);
                    }
                }
            }
            catch (Exception ex)
            {
                disLog = String.Format("异常账单上报异常[{0}]", ex.Message);
                PrintLog(disLog, disLog, LogType.PARKINGUPLOAD, LogLevel.ERROR);
            }
        }

        /// <summary>
        /// 上传历史记录的停车记录日对账的模块
        /// </summary>
        private void UploadCheckRecord()
        {
            // hasNew starts true, so reconciliation runs once as soon as the thread starts, before
            // the first scheduled time.
            Boolean hasNew = true;
            // The scheduled hour and minute are copied into locals once. Later changes to the
            // configuration are not seen by this loop.
            Int32 hour = EltelixConfig.UploadCheckRecordTimeHour;
            Int32 minute = EltelixConfig.UploadCheckRecordTimeMinute;
            while (Status != CommunicatorStatus.Closing)
            {
                //每200毫秒检查一次
                while (!hasNew && Status != CommunicatorStatus.Closing && !(DateTime.Now.Hour == hour && DateTime.Now.Minute == minute && DateTime.Now.Second == 0))
                {
                    // The wait ends during second 0 of the configured minute. Checking every 200
                    // ms means that second is not missed. Example: hour 2 and minute 30 trigger at
                    // 02:30:00.
                    Thread.Sleep(200);
                    continue;
                }

                //首次启动或定时时间到则执行对账

                if (Status == CommunicatorStatus.Closing)
                {
                    break;
                }
                hasNew = false;

                // Each run, scheduled or at start-up, restarts the pass count at 1, which the
                // recursion below raises until DownUIDEach's limit.
                _checkRecordNum = 1;
                UploadCheckRecordProc();
                // The one-second sleep moves the clock past second 0. Without it, a run that
                // finishes within that second would trigger a second run right away.
                Thread.Sleep(1000);
            }

            Logger.GetRoot().Debug("退出线程UploadCheckRecord。");
        }

        /// <summary>
        /// One reconciliation pass: it sends yesterday's local totals and, on a "200" reply, hands
        /// the comparison result to DownUID. DownUID can call back into this method through
        /// DownUIDEach and CheckRecord.
        /// </summary>
        private void UploadCheckRecordProc()
        {
            if (Status == CommunicatorStatus.Closing)
            {
                return;
            }
            Logger.GetRoot().Info(String.Format("正在停车记录日对账(第{0}次)......", _checkRecordNum));
            LogListView.Info(LogType.PARKINGUPLOAD, String.Format("正在停车记录日对账(第{0}次)......", _checkRecordNum));

            EltelixService zenrerioService = ObjectFactory.GetService<EltelixService>();
            // HstParkLeaveService is keyed by EltelixConfig.YktType here, while the retry and
            // upload loops get it without a key.
            HstParkLeaveService dataService = ObjectFactory.GetService<HstParkLeaveService>(EltelixConfig.YktType);

            //对账数据(昨天)
            HstParkTotalModel totalModel = null;            
            ZenrerioWSResult wsResult = null;

            try
            {
                // The totals are always for the day before the current date, and the same date is
                // used on every recursive pass of a run.
                totalModel = dataService.GetHstParkTotal(DateTime.Now.AddDays(-1));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车统计信息时出现错误。", ex);
                LogListView.Error(LogType.PARKINGUPLOAD, "获取停车统计信息时出现错误。");
            }

            // With no totals, whether from no data or from a thrown query, the pass ends and the
            // recursion stops for this run.
            if (totalModel == null)
            {
                return;
            }

            //发送对账请求
            try
            {
                EltelixUploadCheckRecord request = new EltelixUploadCheckRecord();
                request.Data = UploadCheckRecordModel.From(totalModel);
                wsResult = zenrerioService.UploadCheckRecord(request);
                if (wsResult != null && wsResult.Status == "200")
                {
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]成功。", totalModel.CheckDate));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("获取停车记录日对账信息[{0}]成功。", totalModel.CheckDate));
                    // The reply is cast to ZenrerioUploadCheckRecordWSResult to read AccountMark.
                    // DownUID and everything it calls, recursion included, run inside this try, so
                    // their exceptions end up in the catch below.
                    DownUID(request, (ZenrerioUploadCheckRecordWSResult)wsResult);
                }
                else if (wsResult == null)
                {
                    Logger.GetRoot().Error(String.Format("获取停车记录日对账信息[{0}]失败。", totalModel.CheckDate));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("获取停车记录日对账信息[{0}]失败。", totalModel.CheckDate));
                }
                else
                {
                    Logger.GetRoot().Error(String.Format("获取停车记录日对账信息[{0}]失败：{1}", totalModel.CheckDate, wsResult.ErrorCode));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("获取停车记录日对账信息[{0}]失败：{1}", totalModel.CheckDate, wsResult.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车记录日对账信息时出现错误。", ex);
                LogListView.Error(LogType.PARKINGUPLOAD, "获取停车记录日对账信息时出现错误。");
            }
        }

        /// <summary>
        /// 检查与城市大数据服务上传的数据是否一致。
        /// 分别检查本地日志表的进出场的数据是否在服务器存在。
        /// 如果不存在，需要重新上传。
        /// </summary>
        /// <param name="downUidRequest"></param>
        /// <param name="downUidResult"></param>
        private void CheckRecord(ZenrerioDownUID downUidRequest, ZenrerioDownUIDWSResult downUidResult)
        {
            //-------没有返回结果，结束------
            if (downUidResult == null ||
                downUidResult.Data == null ||
                downUidResult.Data.Result == null ||
                downUidResult.Data.Result.Length == 0 ||
                Status == CommunicatorStatus.Closing)
            {
                // Nothing to compare ends the chain here: a null reply, missing data, an empty UID
                // array or Closing. No further pass is started.
                return;
            }
            //------------------------------

            //业务服务
            HstParkLeaveService parkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();
            HstParkEnterService parkEnterService = ObjectFactory.GetService<HstParkEnterService>();
            EltelixService zenrerioService = ObjectFactory.GetService<EltelixService>();
            BillService billService = ObjectFactory.GetService<BillService>(EltelixConfig.YktType);
            // Filled according to the request's Type, which DownUID set: 0 entry records, 1 exit
            // records, 2 bills. For any other Type it stays null.
            String[] localUIDs = null;//本地UID数组

            //停车记录对账
            {
                if (downUidRequest.Data.Type == 0)//进场
                {
                    // AccountDate is the CheckDate string copied by DownUID. DateTime.Parse throws
                    // if it cannot be parsed, and DownUIDEach's catch handles that.
                    localUIDs = parkEnterService.GetZenrerioUIDs(DateTime.Parse(downUidRequest.Data.AccountDate));

                }
                else if (downUidRequest.Data.Type == 1)//出场
                {
                    localUIDs = parkLeaveService.GetZenrerioUIDs(DateTime.Parse(downUidRequest.Data.AccountDate));
                }
                else if (downUidRequest.Data.Type == 2)//账单信息
                {
                    localUIDs = billService.GetZenrerioUIDs(DateTime.Parse(downUidRequest.Data.AccountDate));
                }

                //不存在停车记录，无法对账
                if (localUIDs == null || localUIDs.Length == 0)
                {
                    // With no local UIDs nothing is re-uploaded and UploadCheckRecordProc is not
                    // called again, so this run ends here.
                    Logger.GetRoot().Info(String.Format("[{0}]不存在停车记录，无法对账。", downUidRequest.Data.AccountDate));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("[{0}]不存在停车记录，无法对账。", downUidRequest.Data.AccountDate));
                }
                else
                {
                    // Each local UID is looked up in the server's array by a linear scan, giving a
                    // cost of local count times server count.
                    foreach (String localUid in localUIDs)
                    {
                        Boolean isExist = false;//记录是否也存在于服务器
                        if (Status == CommunicatorStatus.Closing)
                        {
                            break;
                        }
                        foreach (ZenrerioDownUIDWSResultDataUID uid in downUidResult.Data.Result)
                        {
                            // Setting CheckSuccess on the first match pairs UIDs one to one, so
                            // duplicates are handled by count. Example: local [A, A] against
                            // server [A] matches the first A only, and the second A is
                            // re-uploaded.
                            if (!uid.CheckSuccess && localUid == uid.UID)
                            {
                                isExist = true;
                                uid.CheckSuccess = true; //表示本地数据已存在于服务器
                                break;
                            }

                        }
                        // An unmatched local UID is re-sent through the same per-record upload
                        // used by the polling loops. The record is fetched by its UID first, so
                        // success again moves it to history.
                        if (!isExist)
                        {
                            //重新上传
                            if (downUidRequest.Data.Type == 0)
                            {
                                Logger.GetRoot().Info(String.Format("对账失败，需要重新上传场库进场记录[{0}]。", localUid));
                                LogListView.Info(LogType.PARKINGUPLOAD, String.Format("对账失败，需要重新上传场库进场记录[{0}]。", localUid));
                                HstParkEnterModel model = parkEnterService.GetZenrerioParkEnter(localUid);
                                UploadParkingEnter(parkEnterService, model);
                            }
                            else if (downUidRequest.Data.Type == 1)
                            {
                                Logger.GetRoot().Info(String.Format("对账失败，需要重新上传场库出场记录[{0}]。", localUid));
                                LogListView.Info(LogType.PARKINGUPLOAD, String.Format("对账失败，需要重新上传场库出场记录[{0}]。", localUid));
                                HstParkLeaveModel model = parkLeaveService.GetParkOut(localUid);
                                UploadParkingLeave(parkLeaveService, model);
                            }
                            else if (downUidRequest.Data.Type == 2)
                            {
                                Logger.GetRoot().Info(String.Format("对账失败，需要重新上传场库停车账单记录记录[{0}]。", localUid));
                                LogListView.Info(LogType.PARKINGUPLOAD, String.Format("对账失败，需要重新上传场库停车账单记录记录[{0}]。", localUid));
                                BillModel billModel = billService.GetBillModel(localUid);
                                UploadBillModel(ref zenrerioService, ref billService, billModel);
                            }

                        }
                    }
                    //统计在服务器上存在，本地不存在的记录数
                    StringBuilder dismatchUid = new StringBuilder();
                    // Server UIDs still unmatched after the scan exist remotely but not locally.
                    // They are counted and joined with commas. Example: unmatched X and Y give a
                    // count of 2 and the text "X,Y".
                    Int32 dismatchCnt = 0;
                    foreach (ZenrerioDownUIDWSResultDataUID uid in downUidResult.Data.Result)
                    {
                        if (!uid.CheckSuccess)
                        {
                            if (dismatchCnt > 0)
                            {
                                dismatchUid.Append(",");
                            }
                            dismatchUid.Append(uid.UID);
                            dismatchCnt++;
                        }
                    }
                    // The arguments are placed out of order on purpose of the format: {1} is the
                    // pass number, {0} the account date, and {2} either the all-uploaded text or
                    // the count with the UID list.
                    Logger.GetRoot().Info(String.Format("第{1}次停车记录日对账[{0}]完成: {2}", downUidRequest.Data.AccountDate, _checkRecordNum, dismatchCnt == 0 ? "已全部补传" : dismatchCnt + "个UID不存在于本地：" + dismatchUid.ToString()));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("第{1}次停车记录日对账[{0}]完成: {2}", downUidRequest.Data.AccountDate, _checkRecordNum, dismatchCnt == 0 ? "已全部补传" : dismatchCnt + "个UID不存在于本地：" + dismatchUid.ToString()));
                    // After a one-second pause the pass number goes up and the whole
                    // reconciliation runs again, to check whether the re-uploads now match.
                    Thread.Sleep(1000);
                    _checkRecordNum++;
                    UploadCheckRecordProc();
                }
            }
            
        }

        /// <summary>
        /// Turns the server's AccountMark into a set of UID downloads. Each inconsistent category
        /// (entries, exits, bills) gets its own DownUIDEach call with the matching Type.
        /// </summary>
        private void DownUID(EltelixUploadCheckRecord checkRequest, ZenrerioUploadCheckRecordWSResult checkResult)
        {
            //结果为NULL，无法下载，结束
            if (checkResult == null || Status == CommunicatorStatus.Closing)
            {
                return;
            }
            ZenrerioDownUID request = new ZenrerioDownUID();
            request.Data = new DownUIDModel();
            int type = 0;
            Logger.GetRoot().InfoFormat("对账信息进行对比：{0}", checkResult.AccountMark);
            // Marks 1 to 7 are copied into type unchanged, so type works as a bit mask: 1 entries,
            // 2 exits, 4 bills. Mark 0 returns early. Any other value leaves type at 0 and nothing
            // is downloaded.
            switch (checkResult.AccountMark)
            {
                //0全一致，1到离不一致，2：离到不一致，3：到离都不一致 ,4：账都不一致，5：到账不一致，6：离账不一致，7：都不一致
                case 0:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]全一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("获取停车记录日对账信息[{0}]全一致。", checkRequest.Data.CheckDate));
                    return;
                case 1:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]到达记录数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("获取停车记录日对账信息[{0}]到达记录数不一致。", checkRequest.Data.CheckDate));
                    type = 1;
                    break;
                case 2:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]离开记录数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("获取停车记录日对账信息[{0}]离开记录数不一致。", checkRequest.Data.CheckDate));
                    type = 2;
                    break;
                case 3:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]到达、离开记录数都不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("获取停车记录日对账信息[{0}]到达、离开记录数都不一致。", checkRequest.Data.CheckDate));
                    type = 3;
                    break;
                case 4:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("获取停车记录日对账信息[{0}]账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    type = 4;
                    break;
                case 5:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]到达记录数不一致，账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("获取停车记录日对账信息[{0}]到达记录数不一致，账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    type = 5;
                    break;
                case 6:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]离开记录数不一致，账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("获取停车记录日对账信息[{0}]离开记录数不一致，账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    type = 6;
                    break;
                case 7:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]全都不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("获取停车记录日对账信息[{0}]全都不一致。", checkRequest.Data.CheckDate));
                    type = 7;
                    break;

            }
            // The download request carries the same parking code and date as the totals just sent,
            // plus the current time.
            request.Data.ParkingCode = checkRequest.Data.ParkingCode;
            request.Data.AccountDate = checkRequest.Data.CheckDate;
            request.Data.UploadTime = DateUtil.Format(DateTime.Now);

            // Example: AccountMark 5 gives type 5 = 1 | 4. The entry UIDs are downloaded with Type
            // 0, then the bill UIDs with Type 2. One request object is reused, so its Type changes
            // between the calls.
            if ((1 & type) == 1)//1：到达不一致 2：离开不一致 4：账单不一致
            {
                request.Data.Type = 0;
                // DownUIDEach can recurse through whole further passes before returning. A later
                // category check here then runs with the raised _checkRecordNum and may hit the
                // limit.
                DownUIDEach(ref request, ref checkRequest);
            }
            if ((2 & type) == 2)
            {
                request.Data.Type = 1;
                DownUIDEach(ref request, ref checkRequest);
            }
            if ((4 & type) == 4)
            {
                request.Data.Type = 2;
                DownUIDEach(ref request, ref checkRequest);
            }
        }

        /// <summary>
        /// Downloads the server's UIDs for one Type and decides the next step. A "200" reply leads
        /// to a UID comparison, "204" to a history re-upload, anything else ends the chain. Nothing
        /// is compared once the pass limit is reached.
        /// </summary>
        private void DownUIDEach(ref ZenrerioDownUID downUidRequest, ref EltelixUploadCheckRecord checkRequest)
        {
            try
            {
                EltelixService zenrerioService = ObjectFactory.GetService<EltelixService>();
                // The reply is cast to ZenrerioDownUIDWSResult below to read its UID array. Any
                // exception on the way is logged by this method's catch.
                ZenrerioWSResult downUidResult = zenrerioService.DownUID(downUidRequest);
                //对账请求失败
                if (downUidResult == null)
                {
                    Logger.GetRoot().Error(String.Format("停车记录流水号下载[{0}]失败。", checkRequest.Data.CheckDate));
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("停车记录流水号下载[{0}]失败。", checkRequest.Data.CheckDate));
                    return;
                }
                ZenrerioDownUIDWSResult downUidWSResult = (ZenrerioDownUIDWSResult)downUidResult;
                // The count and UID text are worked out only for the limit message. A "200" reply
                // gives the array length and its JSON, any other status gives 0 and the ErrorCode.
                Int32 count = downUidWSResult.Status == "200" ? downUidWSResult.Data.Result.Length : 0;
                string UIDs = downUidWSResult.Status == "200" ? JsonConvert.SerializeObject(downUidWSResult.Data.Result, Formatting.None) : downUidWSResult.ErrorCode;

                //如果已达到最大次数还是返回204、返回数量不一致等情况
                if (_checkRecordNum >= 4)
                {
                    //上传补充数据，停止循环逻辑
                    Logger.GetRoot().Error(String.Format("停车记录日对账[{0}]已达到最大次数限制，请联系城市大脑停车系统运维人员进行人工校对。\r\n                                [本地入场数:{1},出场数:{2},金额(分):{3}；服务器{4}数:{5}],UID:\r\n{6}", checkRequest.Data.CheckDate, checkRequest.Data.AarriveNum, checkRequest.Data.LeaveNum, checkRequest.Data.PayTotal, "出场", count, UIDs));
                    // From pass 4 on, nothing is compared or re-uploaded and no further pass
                    // starts, so this ends the run. The file log holds the full UID JSON, and the
                    // on-screen line points to the log instead.
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("停车记录日对账[{0}]已达到最大次数限制，请联系城市大脑停车系统运维人员进行人工校对。\r\n                                [本地入场数:{1},出场数:{2},金额(分):{3}；服务器{4}数:{5}],UID在日志中查看。", checkRequest.Data.CheckDate, checkRequest.Data.AarriveNum, checkRequest.Data.LeaveNum, checkRequest.Data.PayTotal, "出场", count));
                }
                else
                {

                    //成功
                    if (downUidWSResult.Status == "200")
                    {
                        Logger.GetRoot().Info(String.Format("停车记录流水号下载[{0}]成功。", checkRequest.Data.CheckDate));
                        LogListView.Info(LogType.PARKINGUPLOAD, String.Format("停车记录流水号下载[{0}]成功。", checkRequest.Data.CheckDate));

                        // CheckRecord re-uploads what is missing and starts the next pass itself,
                        // so no recursion happens directly here.
                        CheckRecord(downUidRequest, downUidWSResult);

                    }
                    //没有查询到记录，补传历史表记录
                    else if (downUidWSResult.Status == "204")
                    {
                        Logger.GetRoot().Info(String.Format("在服务器上没有查询到[{0}]数据，准备上传历史记录...", checkRequest.Data.CheckDate));
                        LogListView.Info(LogType.PARKINGUPLOAD, String.Format("在服务器上没有查询到[{0}]数据，准备上传历史记录...", checkRequest.Data.CheckDate));
                        // A "204" reply means the server has nothing for the day. Type 0 resends
                        // the unuploaded entry history and Type 1 the exit history. Type 2 resends
                        // nothing here but still starts another pass.
                        if (downUidRequest.Data.Type == 0)
                        {
                            HstParkEnterService parkenterService = ObjectFactory.GetService<HstParkEnterService>();
                            UploadParkingEnter(parkenterService, true);
                        }
                        if (downUidRequest.Data.Type == 1)
                        {
                            HstParkLeaveService parkleaveService = ObjectFactory.GetService<HstParkLeaveService>();
                            UploadParkingLeave(parkleaveService, true);
                        }
                        // Same step as at the end of CheckRecord: pause one second, raise the pass
                        // number, then reconcile again.
                        Thread.Sleep(1000);
                        _checkRecordNum++;
                        UploadCheckRecordProc();
                    }
                    else
                    {
                        // Any other status is only logged. No further pass starts, so
                        // reconciliation waits for the next scheduled time.
                        Logger.GetRoot().Error(String.Format("停车记录流水号下载[{0}]失败：{1}", checkRequest.Data.CheckDate, downUidResult.ErrorCode));
                        LogListView.Error(LogType.PARKINGUPLOAD, String.Format("停车记录流水号下载[{0}]失败：{1}", checkRequest.Data.CheckDate, downUidResult.ErrorCode));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车记录流水号下载时出现错误。", ex);
                LogListView.Error(LogType.PARKINGUPLOAD, "停车记录流水号下载时出现错误。");
            }
        }

        /// <summary>
        /// 上传场库心跳信息
        /// </summary>        
        private void UploadHeartbeat()
        {
            // The heartbeat loop uses the same run-at-once-then-wait pattern as the other loops,
            // but with 300 ms sleep slices.
            Boolean hasNew = true;
            Int32 timeoutInterval = EltelixConfig.UploadHeartbeatInterval * 1000;
            Int32 currentInterval = 0;
            while (Status != CommunicatorStatus.Closing)
            {
                while ((!hasNew) && (Status != CommunicatorStatus.Closing) && (currentInterval < timeoutInterval))
                {
                    // Example: UploadHeartbeatInterval = 30 gives 30,000 ms, which is 100 sleeps
                    // of 300 ms.
                    Thread.Sleep(300);
                    currentInterval = currentInterval + 300;
                }
                if (Status == CommunicatorStatus.Closing)
                {
                    break;
                }
                hasNew = false;
                currentInterval = 0;
                try
                {
                    Logger.GetRoot().Info(String.Format("正在上传场库心跳......"));
                    LogListView.Info(LogType.PARKINGUPLOAD, String.Format("正在上传场库心跳......"));
                    ZenrerioUploadHeartbeat wsUploadHeartbeat = new ZenrerioUploadHeartbeat();
                    wsUploadHeartbeat.Data = new UploadHeartbeatModel();
                    wsUploadHeartbeat.Data.ParkingCode = EltelixConfig.ParkingCode;
                    // The request carries the configured parking code and the current time as
                    // formatted by DateUtil.Format.
                    wsUploadHeartbeat.Data.UploadTime = DateUtil.Format(DateTime.Now);

                    EltelixService zenrerioService = ObjectFactory.GetService<EltelixService>();
                    // Each heartbeat is a single attempt. A failure is logged and the next one
                    // goes out after the full interval.
                    ZenrerioWSResult wsResult = zenrerioService.UploadHeartbeat(wsUploadHeartbeat);
                    if (wsResult != null && wsResult.Status == "200")
                    {
                        Logger.GetRoot().Info(String.Format("上传场库心跳成功。"));
                        LogListView.Info(LogType.PARKINGUPLOAD, String.Format("上传场库心跳成功。"));
                    }
                    else if (wsResult == null)
                    {
                        Logger.GetRoot().Error(String.Format("上传场库心跳失败。"));
                        LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传场库心跳失败。"));
                    }
                    else
                    {
                        Logger.GetRoot().Error(String.Format("上传场库心跳失败：{0}", wsResult.ErrorCode));
                        LogListView.Error(LogType.PARKINGUPLOAD, String.Format("停上传场库心跳失败：{0}", wsResult.ErrorCode));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(String.Format("上传场库心跳失败："), ex);
                    LogListView.Error(LogType.PARKINGUPLOAD, String.Format("上传场库心跳失败：{0}", ex.Message));
                }
            }

            Logger.GetRoot().Debug("退出线程UploadHeartbeat。");
        }

        /// <summary>
        /// The file logger gets log and the on-screen list gets view. Callers pass a long and a
        /// short text this way, or the same text twice. LogLevel values other than ERROR, INFO and
        /// WARN write nothing.
        /// </summary>
        private void PrintLog(String log, String view, LogType type, LogLevel leve)
        {
            switch (leve)
            {
                case LogLevel.ERROR:
                    Logger.GetRoot().Error(log);
                    LogListView.Error(type, view);
                    break;
                case LogLevel.INFO:
                    Logger.GetRoot().Info(log);
                    LogListView.Info(type, view);
                    break;
                case LogLevel.WARN:
                    Logger.GetRoot().Warn(log);
                    LogListView.Warn(type, view);
                    break;
            }
        }
    }
}
