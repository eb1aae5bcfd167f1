/*
 * Runs a parking lot's sync with a remote web service on several long-lived worker threads, each
 * looping until the communicator's Status reads Stoped. Entry and exit records, bills, heartbeats
 * and spot counts are read from local services and sent through ZenrerioService. They are marked
 * done or failed locally only after a reply whose Status is "200" decides the branch. A daily
 * reconciliation compares local UIDs with the server's, re-uploads gaps and re-runs itself,
 * counting attempts in _checkRecordNum until the fourth. Payment threads push deduction requests
 * and query payment results, writing outcomes through ApplyPaymentService, and every step logs to
 * both the root logger and LogListView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using tordenia.os.Custom.Zenrerio;
using tordenia.os.Util;
using tordenia.os.Park;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Park.Area;
using tordenia.os.Common;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Park.Deal;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Park.Bill;
using tordenia.os.Park.Payment;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Extends ClientCommunicatorDefault by starting its own worker threads before the base
    /// start-up, and by stopping the MQ processor before the base close. The workers take no locks.
    /// The only mutable instance state is the two fields below, and _checkRecordNum is written both
    /// by the reconciliation thread and by the chain of recursive calls that thread starts.
    /// </summary>
    public class ClientCommunicatorZenrerio : ClientCommunicatorDefault
    {
        /// <summary>
        /// Attempt number of the current day's reconciliation. UploadCheckRecord resets it to 1.
        /// CheckRecord and the 204 branch of DownUIDEach add 1 before re-running
        /// UploadCheckRecordProc. Once it reaches 4, DownUIDEach writes only the limit message and
        /// returns, which ends the chain of re-runs.
        /// </summary>
        private int _checkRecordNum = 0;
        /// <summary>
        /// Created in StartProcess only when departure payment is not disabled, and stays null
        /// otherwise, which is why Close checks it before calling Stop.
        /// </summary>
        private tordenia.os.Custom.Zenrerio.ZenrerioMQProcessor _mqProcessor = null;

        /// <summary>
        /// Passes the address and port to the base class unchanged; no worker starts until
        /// StartProcess runs.
        /// </summary>
        public ClientCommunicatorZenrerio(string ip, int port)
            : base(ip, port)
        {
        }

        /// <summary>
        /// Starts one thread per worker. Each is created with default Thread settings, so it is a
        /// foreground thread that keeps the process alive until its loop sees Stoped. The Thread
        /// objects are not stored; the local variable is reused only to start them. The
        /// abnormal-bill, pre-departure payment and MQ parts start only when IsStopDeparturePay is
        /// not "1", and base.StartProcess runs after all of them.
        /// </summary>
        protected override void StartProcess()
        {
            Thread thread = null;

            //实时空位发布
            thread = new Thread(new ThreadStart(UploadParkingState));
            // UploadParkingState has no loop, so this thread sends the spot count once and ends.
            // Later counts are sent from UploadFailedRecord after each retry pass that had
            // records.
            thread.Start();
            //场库进场记录上传
            thread = new Thread(new ThreadStart(UploadParkingEnter));
            thread.Start();
            //场库出场记录上传
            thread = new Thread(new ThreadStart(UploadParkingLeave));
            thread.Start();
            //重传记录上传
            thread = new Thread(new ThreadStart(UploadFailedRecord));
            thread.Start();
            //记录对账
            thread = new Thread(new ThreadStart(UploadCheckRecord));
            thread.Start();
            //上传心跳
            thread = new Thread(new ThreadStart(UploadHeartbeat));
            thread.Start();
            //停车账单记录上传
            thread = new Thread(new ThreadStart(UploadPayRecord));
            thread.Start();
            //停车账单扣费结果查询
            thread = new Thread(new ThreadStart(GetPayResult));
            // This query thread starts even when departure payment is disabled. It polls the
            // after-pay history once an hour.
            thread.Start();

            // 如果禁止离场前支付，则不启用
            if (ZenrerioConfig.IsStopDeparturePay != "1")
            {
                //异常账单上报
                thread = new Thread(new ThreadStart(UploadAbnormalBill));
                thread.Start();
                //离场前缴费缴费
                thread = new Thread(new ThreadStart(UploadApplyPayment));
                thread.Start();
                //启动E-MQ
                try
                {
                    // A failure to create or start the MQ processor is logged and does not stop
                    // the other threads or the base start-up. If the constructor threw,
                    // _mqProcessor stays null. If only Start threw, the field holds the instance,
                    // and Close will still call Stop on it.
                    _mqProcessor = new ZenrerioMQProcessor(LogListView);
                    _mqProcessor.Start();
                }
                catch (Exception ex)
                {
                    WriteError("EMQ启动异常：", ex);
                }
            }

            base.StartProcess();
        }

        public override void Close()
        {
            // Stops the MQ processor before the base close. When StartProcess never created one,
            // only the base close runs.
            if (_mqProcessor != null)
                _mqProcessor.Stop();
            base.Close();
        }

        /// <summary>
        /// 上传停车场基本信息。
        /// </summary>
        protected virtual void UploadParkingInfo()
        {
            // Reads the realtime stall info once and uploads it as a single request; a read
            // failure logs and returns before any request is built. The reply counts as success
            // only when Status is "200". A null reply and any other status are logged as separate
            // failures, the latter with ErrorCode, and nothing is written back locally in any
            // case.
            AreaService areaService = ObjectFactory.GetService<AreaService>();
            AreaRealtimeStallInfo realtimeStallInfo = null;
            try
            {
                realtimeStallInfo = areaService.GetRealtimeStallInfo();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车场基本信息时出现错误。", ex);
                LogListView.Error(LogType.Execption, "获取停车场基本信息时出现错误。");
                return;
            }

            try
            {
                Logger.GetRoot().Info(string.Format("正在上传停车场基本信息......"));
                LogListView.Info(LogType.Execption, string.Format("正在上传停车场基本信息......"));
                ZenrerioUploadParkingInfo request = new ZenrerioUploadParkingInfo();
                request.Data = UploadParkingInfoModel.From(realtimeStallInfo);
                ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
                ZenrerioWSResult result = zenrerioService.UploadParkingInfo(request);
                if (result != null && result.Status == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传停车场基本信息成功。"));
                    LogListView.Info(LogType.Execption, string.Format("上传停车场基本信息成功。"));
                }
                else if (result == null)
                {
                    Logger.GetRoot().Error(string.Format("上传停车场基本信息失败。"));
                    LogListView.Error(LogType.Execption, string.Format("上传停车场基本信息失败。"));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传停车场基本信息失败：{0}", result.ErrorCode));
                    LogListView.Error(LogType.Execption, string.Format("上传停车场基本信息失败：{0}", result.ErrorCode));
                }
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error(string.Format("上传停车场基本信息失败。"), exp);
                LogListView.Error(LogType.Execption, string.Format("上传停车场基本信息失败：{0}", exp.Message));
            }
        }

        /// <summary>
        /// 上传停车场进场记录。
        /// </summary>
        protected void UploadParkingEnter()
        {
            // Polling loop for new entry records. The first pass runs at once; later passes wait
            // UploadParkingEnterInterval seconds in 200 ms steps, so a stop is noticed within
            // about 200 ms. For example, an interval of 30 gives a 30000 ms threshold, which is
            // 150 sleeps.
            bool firstRun = true;
            int sleepThreshold = ZenrerioConfig.UploadParkingEnterInterval * 1000;
            int sleepCount = 0;
            HstParkEnterService dataService = ObjectFactory.GetService<HstParkEnterService>();
            HstParkLeaveService hstParkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();

            while (Status != CommunicatorStatus.Stoped)
            {
                while (!firstRun && Status != CommunicatorStatus.Stoped && sleepCount < sleepThreshold)
                {
                    Thread.Sleep(200);
                    sleepCount += 200;
                }
                // Checked again after the wait because the inner loop also ends on Stoped, and no
                // upload should start once stopping has begun.
                if (Status == CommunicatorStatus.Stoped)
                {
                    break;
                }
                // Reset at the start of a pass rather than after the upload. A pass that ends
                // early through continue therefore still waits a full interval before the next
                // one.
                sleepCount = 0;
                firstRun = false;

                //如果有失败的记录，则无法上传
                int failedCount = 0;
                try
                {
                    // The failed count is read from the leave service even in this entry thread.
                    // While it is above zero, or while the read throws, the pass ends without
                    // uploading new entries, and the pending failures are left to the
                    // UploadFailedRecord loop.
                    failedCount = hstParkLeaveService.GetUploadFailedCount();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("获取重传记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.Execption, string.Format("获取重传记录失败：{0}", ex.Message));
                    continue;
                }
                if (failedCount > 0 || Status == CommunicatorStatus.Stoped) {
                    continue;
                }

                UploadParkingEnter(dataService, false);
            }
            Logger.GetRoot().Debug(string.Format("退出线程UploadParkingEnter。"));
        }

        /// <summary>
        /// Uploads one batch of pending entry records. They come from GetUnuploadHisList when
        /// isHisSource is true, which is the 204 branch of DownUIDEach, or from GetUnuploadList(1)
        /// otherwise. A read error is logged and treated like an empty list. Each record goes
        /// through the single-record overload, whose 1 or 0 results are summed for the summary.
        /// Callers in this file ignore the returned bool.
        /// </summary>
        private bool UploadParkingEnter(HstParkEnterService dataService, bool isHisSource)
        {
            List<HstParkEnterModel> modelList = null;
            bool realTimeRecord = false;
            try
            {
                if (isHisSource)
                {
                    modelList = dataService.GetUnuploadHisList();
                }
                else
                {
                    modelList = dataService.GetUnuploadList(1);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的场库进场记录列表时出现错误。", ex);
                LogListView.Error(LogType.Execption, "获取未上传的场库进场记录列表时出现错误。");
            }

            if (modelList == null || modelList.Count == 0)
            {
                // An empty or unreadable batch logs nothing, so a quiet log between intervals
                // means there was nothing to send.
                return false;
            }

            Logger.GetRoot().Info(string.Format("正在上传场库进场记录({0})......", modelList.Count));
            LogListView.Info(LogType.Execption, string.Format("正在上传场库进场记录({0})......", modelList.Count));
            int successCount = 0;
            foreach (HstParkEnterModel model in modelList)
            {
                successCount += UploadParkingEnter(dataService, model);
            }
            Logger.GetRoot().Info(string.Format("上传场库进场记录完成(成功={0}，失败={1})。",
                successCount, modelList.Count - successCount));
            LogListView.Info(LogType.Execption, string.Format("上传场库进场记录完成(成功={0}，失败={1})。",
                successCount, modelList.Count - successCount));
            return realTimeRecord;
        }

        /// <summary>
        /// Uploads one entry record and returns 1 when it is counted as done, 0 otherwise, so
        /// callers can add the results. Records with no ActTime are not sent. They are moved by
        /// UpdateHstParkEnterSuccess, the same call used after a successful upload, and the method
        /// returns 1 for them.
        /// </summary>
        private int UploadParkingEnter(HstParkEnterService dataService, HstParkEnterModel model)
        {
            if (string.IsNullOrEmpty(model.ActTime))
            {
                try
                {
                    dataService.UpdateHstParkEnterSuccess(model);
                    Logger.GetRoot().Warn(string.Format("数据不全，场库进场记录[{0}]移到历史表。", model.Version));
                    LogListView.Warn(LogType.Execption, string.Format("数据不全，场库进场记录[{0}]移到历史表。", model.Version));
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error(string.Format("数据不全，场库进场记录[{0}]移到历史表时出现错误：{1}", model.Version, exp.Message), exp);
                    LogListView.Error(LogType.Execption, string.Format("数据不全，场库进场记录[{0}]移到历史表时出现错误：{1}", model.Version, exp.Message));
                }

                return 1;
            }

            ZenrerioWSResult wsResult = null;
            int successCount = 0;
            try
            {
                // UpdateTime is stamped on the record before UploadCarInDataModel.From builds the
                // request from it. The same record object is later passed to
                // UpdateHstParkEnterSuccess with this time set.
                model.UpdateTime = DateTime.Now;
                ZenrerioUploadParkIn request = new ZenrerioUploadParkIn();
                request.Data = UploadCarInDataModel.From(model);
                ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
                wsResult = zenrerioService.UploadCarInData(request);
                if (wsResult != null && wsResult.Status == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传场库进场记录[{0}]成功[{1}]。", model.Version, JsonConvert.SerializeObject(request.Data)));
                    LogListView.Info(LogType.Execption, string.Format("上传场库进场记录[{0}]成功。", model.Version));
                }
                else if (wsResult == null)
                {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败。", model.Version));
                    LogListView.Error(LogType.Execption, string.Format("上传场库进场记录[{0}]失败。返回结果为空", model.Version));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败：{1}", model.Version, wsResult.ErrorCode));
                    LogListView.Error(LogType.Execption, string.Format("上传场库进场记录[{0}]失败：{1}", model.Version, wsResult.ErrorCode));
                }
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]异常：{1}", model.Version, exp.StackTrace), exp);
                LogListView.Error(LogType.Execption, string.Format("上传场库进场记录[{0}]异常：{1}", model.Version, exp.Message));
            }

            // The outcome is tested again outside the try so that the local status update runs
            // whether the reply was only logged or the call threw. A thrown call leaves wsResult
            // null and takes the failure branch.
            if (wsResult != null && wsResult.Status == "200")
            {
                try
                {
                    // The success count rises only after the local row is updated. If
                    // UpdateHstParkEnterSuccess throws, neither the count nor the photo upload
                    // happens, even though the server replied "200".
                    dataService.UpdateHstParkEnterSuccess(model);
                    successCount++;
                    // UploadPhoto catches and logs its own errors, so a photo failure cannot skip
                    // the count or reach the catch below.
                    UploadPhoto(model);
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, exp.Message));
                    LogListView.Error(LogType.Execption, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, exp.Message));
                }
            }
            else
            {
                try
                {
                    // Any failed or null reply, and any thrown call, sets upload status 2 on the
                    // row by AutoId. The leave overload writes the same number.
                    dataService.UpdateUploadStatus(model.AutoId, 2);  //传输失败
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：", model.Version), exp);
                    LogListView.Error(LogType.Execption, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, exp.Message));
                }
            }
            return successCount;
        }

        /// <summary>
        /// 上传场库出场记录。
        /// </summary>
        protected void UploadParkingLeave()
        {
            // Same timing and skip rules as the entry loop, using UploadParkingLeaveInterval and
            // reading the failed count from the same service that uploads the exits.
            bool firstRun = true;
            int sleepThreshold = ZenrerioConfig.UploadParkingLeaveInterval * 1000;
            int sleepCount = 0;
            HstParkLeaveService dataService = ObjectFactory.GetService<HstParkLeaveService>();

            while (Status != CommunicatorStatus.Stoped)
            {
                while (!firstRun && Status != CommunicatorStatus.Stoped && sleepCount < sleepThreshold)
                {
                    Thread.Sleep(200);
                    sleepCount += 200;
                }
                if (Status == CommunicatorStatus.Stoped)
                {
                    break;
                }
                sleepCount = 0;
                firstRun = false;
                //如果有失败的记录，则无法上传
                int failedCount = 0;
                try
                {
                    failedCount = dataService.GetUploadFailedCount();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("获取重传记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.Execption, string.Format("获取重传记录失败：{0}", ex.Message));
                    continue;
                }
                if (failedCount > 0 || Status == CommunicatorStatus.Stoped)
                {
                    continue;
                }

                UploadParkingLeave(dataService, false);
            }
            Logger.GetRoot().Debug(string.Format("退出线程UploadParkingLeave。"));
        }

        /// <summary>
        /// Leave-side counterpart of the entry batch method. It reads the history source for the
        /// reconciliation 204 branch and GetUnuploadList(1) otherwise. Read errors are treated as
        /// an empty list with a false result. Callers in this file ignore the returned bool.
        /// </summary>
        private bool UploadParkingLeave(HstParkLeaveService dataService, bool isHisSource)
        {
            bool realTimeRecord = false;

            List<HstParkLeaveModel> modelList = null;
            try
            {
                if (isHisSource)
                {
                    modelList = dataService.GetUnuploadHisList();
                }
                else
                {
                    modelList = dataService.GetUnuploadList(1);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的场库出场记录列表时出现错误。", ex);
                LogListView.Error(LogType.Execption, "获取未上传的场库出场记录列表时出现错误。");
            }

            if (modelList == null || modelList.Count == 0)
            {
                return false;
            }

            Logger.GetRoot().Info(string.Format("正在上传场库出场记录({0})......", modelList.Count));
            LogListView.Info(LogType.Execption, string.Format("正在上传场库出场记录({0})......", modelList.Count));
            int successCount = 0;
            foreach (HstParkLeaveModel model in modelList)
            {
                successCount += UploadParkingLeave(dataService, model);
            }
            Logger.GetRoot().Info(string.Format("上传场库出场记录完成(成功={0}，失败={1})。",
                successCount, modelList.Count - successCount));
            LogListView.Info(LogType.Execption, string.Format("上传场库出场记录完成(成功={0}，失败={1})。",
                successCount, modelList.Count - successCount));

            return realTimeRecord;
        }

        /// <summary>
        /// Uploads one exit record and returns 1 only when the local row is marked as done. Rows
        /// missing HZuId or ActTime are moved without being sent, and they count as 1 only when
        /// that move does not throw. Otherwise the method follows the same send, re-test and local
        /// update steps as the entry overload.
        /// </summary>
        private int UploadParkingLeave(HstParkLeaveService dataService, HstParkLeaveModel model)
        {
            ZenrerioWSResult wsResult = null;
            int successCount = 0;

            if (string.IsNullOrEmpty(model.HZuId) || string.IsNullOrEmpty(model.ActTime))
            {
                try
                {
                    int moveHisResult = dataService.UpdateHstParkLeaveSuccess(model);
                    Logger.GetRoot().Warn(string.Format("数据不全，场库出场记录[{0}]移到历史表。", model.Version));
                    LogListView.Warn(LogType.Execption, string.Format("数据不全，场库出场记录[{0}]移到历史表。", model.Version));
                    successCount++;
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error(string.Format("数据不全，场库出场记录[{0}]移到历史表时出现错误：{1}", model.Version, exp.Message), exp);
                    LogListView.Error(LogType.Execption, string.Format("数据不全，场库出场记录[{0}]移到历史表时出现错误：{1}", model.Version, exp.Message));
                }
                return successCount;
            }
            try
            {
                model.UpdateTime = DateTime.Now;
                ZenrerioUploadParkOut request = new ZenrerioUploadParkOut();
                request.Data = UploadCarOutDataModel.From(model);
                ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
                wsResult = zenrerioService.UploadCarOutData(request);
                if (wsResult != null && wsResult.Status == "200")
                {
                    // Logs here use request.Data.Uid. The exception branch below falls back to
                    // model.Version because request is scoped to this try block.
                    Logger.GetRoot().Info(string.Format("上传场库出场记录[{0}]成功[{1}]。", request.Data.Uid, JsonConvert.SerializeObject(request.Data)));
                    LogListView.Info(LogType.Execption, string.Format("上传场库出场记录[{0}]成功。", request.Data.Uid));
                }
                else if (wsResult == null)
                {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败。param:[{1}]", request.Data.Uid, JsonConvert.SerializeObject(request.Data)));
                    LogListView.Error(LogType.Execption, string.Format("上传场库出场记录[{0}]失败。", request.Data.Uid));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败：{1}, param:[{2}]", request.Data.Uid, wsResult.ErrorCode, JsonConvert.SerializeObject(request.Data)));
                    LogListView.Error(LogType.Execption, string.Format("上传场库出场记录[{0}]失败：{1}", request.Data.Uid, wsResult.ErrorCode));
                }
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]异常：{1}", model.Version, exp.Message));
                LogListView.Error(LogType.Execption, string.Format("上传场库出场记录[{0}异常：{1}", model.Version, exp.Message), exp);
            }

            // The status is tested again after the try so the local update also runs after a
            // thrown call. Success moves the row and uploads its photo; every other outcome sets
            // status 2.
            if (wsResult != null && wsResult.Status == "200")
            {
                try
                {
                    dataService.UpdateHstParkLeaveSuccess(model);
                    successCount++;
                    UploadPhoto(model);
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, exp.Message));
                    LogListView.Error(LogType.Execption, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, exp.Message));
                }
            }
            else
            {
                try
                {
                    dataService.UpdateUploadStatus(model.AutoId, 2);  //传输失败
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, exp.Message));
                    LogListView.Error(LogType.Execption, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, exp.Message));
                }
            }
            return successCount;
        }

        /// <summary>
        /// 上传照片。
        /// </summary>
        /// <param name="parkEnter">停车场进场记录。</param>
        protected virtual void UploadPhoto(HstParkEnterModel parkEnter)
        {
            // Sends one photo request built from the entry record; an empty HZfile is logged as an
            // error and nothing is sent. Every failure is only logged: a null reply, a non-"200"
            // status with its code and ErrorCode, or an exception. Callers never see a photo
            // failure.
            try
            {
                if (string.IsNullOrEmpty(parkEnter.HZfile))
                {
                    Logger.GetRoot().Error(string.Format("不存在照片[{0}]。", parkEnter.CarNumber));
                    LogListView.Error(LogType.Execption, string.Format("不存在照片[{0}]。", parkEnter.CarNumber));
                    return;
                }
                ZenrerioUploadPhoto request = new ZenrerioUploadPhoto();
                request.Data = UploadPhotoModel.From(parkEnter);
                ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
                ZenrerioWSResult result = zenrerioService.UploadPhoto(request);
                if (result != null && result.Status == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传照片[{0}]成功。", parkEnter.CarNumber));
                    LogListView.Info(LogType.Execption, string.Format("上传照片[{0}]成功。", parkEnter.CarNumber));
                }
                else if (result == null)
                {
                    Logger.GetRoot().Error(string.Format("上传照片[{0}]失败。", parkEnter.CarNumber));
                    LogListView.Error(LogType.Execption, string.Format("上传照片[{0}]失败。", parkEnter.CarNumber));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传照片[{0}]失败，状态码：{1}，消息：{2}", parkEnter.CarNumber, result.Status, result.ErrorCode));
                    LogListView.Error(LogType.Execption, string.Format("上传照片[{0}]失败，状态码：{1}，消息：{2}", parkEnter.CarNumber, result.Status, result.ErrorCode));
                }
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error(string.Format("上传照片[{0}]失败。", parkEnter.CarNumber), exp);
                LogListView.Error(LogType.Execption, string.Format("上传照片[{0}]失败：{1}", parkEnter.CarNumber, exp.Message));
            }
        }

        /// <summary>
        /// 上传照片。
        /// </summary>
        /// <param name="parkLeave">停车场出场记录。</param>
        protected virtual void UploadPhoto(HstParkLeaveModel parkLeave)
        {
            // Exit-record counterpart of the overload above, with the same empty-HZfile check and
            // the same log-only handling of failures.
            try
            {
                if (string.IsNullOrEmpty(parkLeave.HZfile))
                {
                    Logger.GetRoot().Error(string.Format("不存在照片[{0}]。", parkLeave.CarNumber));
                    LogListView.Error(LogType.Execption, string.Format("不存在照片[{0}]。", parkLeave.CarNumber));
                    return;
                }
                ZenrerioUploadPhoto request = new ZenrerioUploadPhoto();
                request.Data = UploadPhotoModel.From(parkLeave);
                ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
                ZenrerioWSResult result = zenrerioService.UploadPhoto(request);
                if (result != null && result.Status == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传照片[{0}]成功。", parkLeave.CarNumber));
                    LogListView.Info(LogType.Execption, string.Format("上传照片[{0}]成功。", parkLeave.CarNumber));
                }
                else if (result == null)
                {
                    Logger.GetRoot().Error(string.Format("上传照片[{0}]失败。", parkLeave.CarNumber));
                    LogListView.Error(LogType.Execption, string.Format("上传照片[{0}]失败。", parkLeave.CarNumber));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传照片[{0}]失败，状态码：{1}，消息：{2}", parkLeave.CarNumber, result.Status, result.ErrorCode));
                    LogListView.Error(LogType.Execption, string.Format("上传照片[{0}]失败，状态码：{1}，消息：{2}", parkLeave.CarNumber, result.Status, result.ErrorCode));
                }
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error(string.Format("上传照片[{0}]失败。", parkLeave.CarNumber), exp);
                LogListView.Error(LogType.Execption, string.Format("上传照片[{0}]失败：{1}", parkLeave.CarNumber, exp.Message));
            }
        }

        /// <summary>
        /// 上传空位信息。
        /// </summary>
        protected virtual void UploadParkingState()
        {
            // Reads the spot list and uploads the counts from its first row only. A null or empty
            // list and a read exception each log and return before any request is sent. It runs
            // once from StartProcess's thread, and again after each retry pass in
            // UploadFailedRecord that had records.
            HstParkingSpotService parkingSpotService = ObjectFactory.GetService<HstParkingSpotService>();
            String total;
            String used;

            List<HstParkingSpotModel> parkingSpotList;
            try
            {
                parkingSpotList = parkingSpotService.GetList();
                if (parkingSpotList == null || parkingSpotList.Count == 0)
                {
                    Logger.GetRoot().Error("获取停车场空闲状态时失败。");
                    LogListView.Error(LogType.Execption, "获取停车场空闲状态时失败。");
                    return;
                }
                // Only element 0 is read, and any other rows are ignored. TotBerthNum is passed as
                // total and TotRemainNum as used to UploadParkingStateModel.From.
                total = parkingSpotList[0].TotBerthNum;
                used = parkingSpotList[0].TotRemainNum;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车场空闲状态时出现错误。", ex);
                LogListView.Error(LogType.Execption, "获取停车场空闲状态时出现错误。");
                return;
            }

            try
            {
                Logger.GetRoot().Info(string.Format("正在上传停车场空闲状态......"));
                LogListView.Info(LogType.Execption, string.Format("正在上传停车场空闲状态......"));
                ZenrerioUploadParkingState request = new ZenrerioUploadParkingState();
                request.Data = UploadParkingStateModel.From(total, used);
                ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
                ZenrerioWSResult result = zenrerioService.UploadParkingState(request);
                // The request body is logged before the reply is examined, so it appears in the
                // log even when the result is null.
                Logger.GetRoot().Info(string.Format("上传停车场空闲状态[{0}]。", JsonConvert.SerializeObject(request.Data)));
                if (result != null && result.Status == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传停车场空闲状态成功。"));
                    LogListView.Info(LogType.Execption, string.Format("上传停车场空闲状态成功。"));
                }
                else if (result == null)
                {
                    Logger.GetRoot().Error(string.Format("上传停车场空闲状态失败。"));
                    LogListView.Error(LogType.Execption, string.Format("上传停车场空闲状态失败。"));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传停车场空闲状态失败：{0}", result.ErrorCode));
                    LogListView.Error(LogType.Execption, string.Format("上传停车场空闲状态失败：{0}", result.ErrorCode));
                }
            }
            catch (Exception exp)
            {
                Logger.GetRoot().Error(string.Format("上传停车场空闲状态失败。"), exp);
                LogListView.Error(LogType.Execption, string.Format("上传停车场空闲状态失败：{0}", exp.Message));
            }
        }

        /// <summary>
        /// Retry loop for entry and exit uploads that failed. It is paced by
        /// UploadParkingLeaveInterval rather than a setting of its own, and it reads one mixed list
        /// from the leave service. Rows with InOutFlag 1 go through the entry overload, and rows
        /// with any other value go through the exit overload.
        /// </summary>
        protected virtual void UploadFailedRecord()
        {
            bool firstRun = true;
            int sleepThreshold = ZenrerioConfig.UploadParkingLeaveInterval * 1000;
            int sleepCount = 0;
            HstParkLeaveService dataService = ObjectFactory.GetService<HstParkLeaveService>();
            HstParkEnterService dataService2 = ObjectFactory.GetService<HstParkEnterService>();

            while (Status != CommunicatorStatus.Stoped)
            {
                while (!firstRun && Status != CommunicatorStatus.Stoped && sleepCount < sleepThreshold)
                {
                    Thread.Sleep(200);
                    sleepCount += 200;
                }
                if (Status == CommunicatorStatus.Stoped)
                {
                    break;
                }
                sleepCount = 0;
                firstRun = false;

                List<HstUploadFailedModel> modelList = null;
                try
                {
                    // A read error leaves modelList null, so the pass ends like an empty one and
                    // the spot count is not re-sent.
                    modelList = dataService.GetUploadFailedList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取上传失败的进出记录列表时出现错误。", ex);
                    LogListView.Error(LogType.Execption, "获取上传失败的进出记录列表时出现错误。");
                }
                if (modelList == null || modelList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在重传上传失败的进出记录({0})......", modelList.Count));
                LogListView.Info(LogType.Execption, string.Format("正在重传上传失败的进出记录({0})......", modelList.Count));
                int successCount = 0;
                foreach (HstUploadFailedModel model in modelList)
                {
                    // The summary failure figure is the list size minus the summed 1 or 0 results.
                    // For example, 5 rows with 3 marked done log 3 and 2.
                    if (model.InOutFlag == 1)
                    {
                        successCount += UploadParkingEnter(dataService2, model as HstParkEnterModel);
                    }
                    else
                    {
                        successCount += UploadParkingLeave(dataService, model as HstParkLeaveModel);
                    }
                }
                Logger.GetRoot().Info(string.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。",
                    successCount, modelList.Count - successCount));
                LogListView.Info(LogType.Execption, string.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。",
                    successCount, modelList.Count - successCount));

                // 重传后更新空车位数
                UploadParkingState();
            }
            Logger.GetRoot().Debug(string.Format("退出线程UploadFailedRecord。"));
        }

        /// <summary>
        /// 上传月租缴费信息。
        /// </summary>
        private void UploadMonthlyFee()
        {
            // Polling loop for monthly fee payments, paced by UploadMonthlyFeeInterval and reading
            // up to 200 pending rows per pass. Each row's SeqNo is converted to an int, which
            // serves both as the log key and as the key for UpdateMonthlyChargeUploadStatus.
            bool firstRun = true;
            int sleepThreshold = ZenrerioConfig.UploadMonthlyFeeInterval * 1000;
            int sleepCount = 0;
            ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
            DealService dealService = ObjectFactory.GetService<DealService>();

            while (Status != CommunicatorStatus.Stoped)
            {
                while (!firstRun && Status != CommunicatorStatus.Stoped && sleepCount < sleepThreshold)
                {
                    Thread.Sleep(200);
                    sleepCount += 200;
                }
                if (Status == CommunicatorStatus.Stoped)
                {
                    break;
                }
                sleepCount = 0;
                firstRun = false;

                List<MonthlyPaymentModel> modelList = null;
                try
                {
                    modelList = dealService.GetUnuploadMonthlyChargeList(200);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的月租缴费记录列表时出现错误。", ex);
                    LogListView.Error(LogType.Execption, "获取未上传的月租缴费记录列表时出现错误。");
                }

                // A read error or an empty list ends the pass, and the next one follows after a
                // full interval.
                if (modelList == null || modelList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传月租缴费记录({0})......", modelList.Count));
                LogListView.Info(LogType.Execption, string.Format("正在上传月租缴费记录({0})......", modelList.Count));
                ZenrerioWSResult wsResult = null;
                int successCount = 0;
                foreach (MonthlyPaymentModel model in modelList)
                {
                    int autoId = Convert.ToInt32(model.SeqNo);
                    UploadMonthlyFeeModel uploadModel = UploadMonthlyFeeModel.From(model);
                    ZenrerioUploadMonthlyFee request = new ZenrerioUploadMonthlyFee();
                    request.Data = uploadModel;
                    try
                    {
                        wsResult = zenrerioService.UploadMonthlyFee(request);
                        if (wsResult != null && wsResult.Status == "200")
                        {
                            Logger.GetRoot().Info(string.Format("上传月租缴费记录[{0}]成功。", autoId));
                            LogListView.Info(LogType.Execption, string.Format("上传月租缴费记录[{0}]成功。", autoId));
                        }
                        else if (wsResult == null)
                        {
                            Logger.GetRoot().Error(string.Format("上传月租缴费记录[{0}]失败。", autoId));
                            LogListView.Error(LogType.Execption, string.Format("上传月租缴费记录[{0}]失败。", autoId));
                        }
                        else
                        {
                            Logger.GetRoot().Error(string.Format("上传月租缴费记录[{0}]失败，状态码：{1}，消息：{2}", autoId, wsResult.Status, wsResult.ErrorCode));
                            LogListView.Error(LogType.Execption, string.Format("上传月租缴费记录[{0}]失败，状态码：{1}，消息：{2}", autoId, wsResult.Status, wsResult.ErrorCode));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("上传月租缴费记录[{0}]失败：{1}", autoId, ex.Message));
                        LogListView.Error(LogType.Execption, string.Format("上传月租缴费记录[{0}]失败：{1}", autoId, ex.Message));
                    }

                    // A row counts as a success only when the server returned "200" and the status
                    // update changed at least one row. An update returning 0 is logged as a failed
                    // status update.
                    if (wsResult != null && wsResult.Status == "200")
                    {
                        try
                        {
                            int updateResult = dealService.UpdateMonthlyChargeUploadStatus(autoId);
                            if (updateResult == 0)
                            {
                                Logger.GetRoot().Error(string.Format("更新月租缴费记录[{0}]的上传状态失败。", autoId));
                                LogListView.Error(LogType.Execption, string.Format("更新月租缴费记录[{0}]的上传状态失败。", autoId));
                            }
                            else
                            {
                                successCount++;
                            }
                        }
                        catch (Exception exp)
                        {
                            Logger.GetRoot().Error(string.Format("更新月租缴费记录[{0}]的上传状态失败：{1}", autoId, exp.Message));
                            LogListView.Error(LogType.Execption, string.Format("更新月租缴费记录[{0}]的上传状态失败：{1}", autoId, exp.Message));
                        }
                    }
                }
                Logger.GetRoot().Info(string.Format("上传月租缴费记录完成(成功={0}，失败={1})。",
                    successCount, modelList.Count - successCount));
                LogListView.Info(LogType.Execption, string.Format("上传月租缴费记录完成(成功={0}，失败={1})。",
                    successCount, modelList.Count - successCount));
            }

            Logger.GetRoot().Debug(string.Format("退出线程UploadMonthlyFee。"));
        }

        /// <summary>
        /// 上传停车记录对对账信息。
        /// 按天对账
        /// </summary>
        private void UploadCheckRecord()
        {
            // Daily reconciliation trigger. The first pass runs as soon as the thread starts.
            // After that the loop polls every 200 ms until the clock reads
            // UploadCheckRecordTimeHour:UploadCheckRecordTimeMinute with seconds at 0; for
            // example, 2 and 30 fire at 02:30:00.
            bool firstRun = true;
            int checkHour = ZenrerioConfig.UploadCheckRecordTimeHour;
            int checkMinute = ZenrerioConfig.UploadCheckRecordTimeMinute;

            while (Status != CommunicatorStatus.Stoped)
            {
                while (!firstRun && Status != CommunicatorStatus.Stoped
                    && !(DateTime.Now.Hour == checkHour && DateTime.Now.Minute == checkMinute && DateTime.Now.Second == 0))
                {
                    Thread.Sleep(200);
                }
                if (Status == CommunicatorStatus.Stoped)
                {
                    break;
                }
                firstRun = false;

                // Each daily run starts the attempt counter at 1. The calls UploadCheckRecordProc
                // makes raise it on every re-check.
                _checkRecordNum = 1;
                UploadCheckRecordProc();
                // The one-second sleep moves the clock past the :00 second that matched, so a run
                // that finishes within that second does not start again in the same minute.
                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug(string.Format("退出线程UploadCheckRecord。"));
        }

        /// <summary>
        /// Runs one reconciliation attempt for the previous day. It reads yesterday's totals,
        /// uploads them, and on a "200" reply hands the server's verdict to DownUID. It re-enters
        /// itself after a totals read error, and it is also re-entered from DownUIDEach and
        /// CheckRecord, which add 1 to _checkRecordNum first. A null totals model ends the attempt
        /// without a log.
        /// </summary>
        private void UploadCheckRecordProc()
        {
            if (Status == CommunicatorStatus.Stoped)
            {
                return;
            }
            Logger.GetRoot().Info(string.Format("正在停车记录日对账(第{0}次)......", _checkRecordNum));
            LogListView.Info(LogType.Execption, string.Format("正在停车记录日对账(第{0}次)......", _checkRecordNum));
            ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
            // The leave service used for the totals is selected by YktType, unlike the default
            // instances the upload loops use.
            HstParkLeaveService dataService = ObjectFactory.GetService<HstParkLeaveService>(ZenrerioConfig.YktType);

            HstParkTotalModel hstParkTotalModel = null;
            ZenrerioWSResult checkResult = null;
            try
            {
                // DateTime.Now.AddDays(-1) selects yesterday; for example, a run at 02:30 on the
                // 5th asks for the 4th's totals.
                hstParkTotalModel = dataService.GetHstParkTotal(DateTime.Now.AddDays(-1));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车统计信息时出现错误。", ex);
                LogListView.Error(LogType.Execption, "获取停车统计信息时出现错误。");
                // After a read error the attempt waits 10 seconds and calls itself again without
                // changing _checkRecordNum, so these retries do not count toward the limit of 4.
                // The return after the call keeps this frame from continuing with a null model.
                Thread.Sleep(10000);
                UploadCheckRecordProc();
                return;
            }

            if (hstParkTotalModel == null)
            {
                return;
            }

            ZenrerioUploadCheckRecord checkRequest;
            try
            {
                checkRequest = new ZenrerioUploadCheckRecord();
                checkRequest.Data = UploadCheckRecordModel.From(hstParkTotalModel);
                checkResult = zenrerioService.UploadCheckRecord(checkRequest);
                if (checkResult != null && checkResult.Status == "200")
                {
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]:[{1}]成功。", hstParkTotalModel.CheckDate, JsonConvert.SerializeObject(checkRequest.Data)));
                    LogListView.Info(LogType.Execption, string.Format("获取停车记录日对账信息[{0}]成功。", hstParkTotalModel.CheckDate));
                    // The reply is cast to the reconciliation result type. If the service returned
                    // another type, the InvalidCastException is caught below and logged as a
                    // reconciliation error.
                    DownUID(zenrerioService, checkRequest, (ZenrerioUploadCheckRecordWSResult)checkResult);
                }
                else if (checkResult == null)
                {
                    Logger.GetRoot().Error(string.Format("获取停车记录日对账信息[{0}]失败。", hstParkTotalModel.CheckDate));
                    LogListView.Error(LogType.Execption, string.Format("获取停车记录日对账信息[{0}]失败。", hstParkTotalModel.CheckDate));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("获取停车记录日对账信息[{0}]失败：{1}", hstParkTotalModel.CheckDate, checkResult.ErrorCode));
                    LogListView.Error(LogType.Execption, string.Format("获取停车记录日对账信息[{0}]失败：{1}", hstParkTotalModel.CheckDate, checkResult.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车记录日对账信息时出现错误。", ex);
                LogListView.Error(LogType.Execption, "获取停车记录日对账信息时出现错误。");
            }
        }

        /// <summary>
        /// Turns the server's AccountMark into a set of CheckRecordType bit flags for arrivals,
        /// departures and bills. CheckSucceed returns at once. A mark that matches no case leaves
        /// the flags at 0, so no download follows. One request object is reused for every kind,
        /// with only Type changed: 0 for arrivals, 1 for departures, 2 for bills.
        /// </summary>
        private void DownUID(ZenrerioService zenrerioService, ZenrerioUploadCheckRecord checkRequest, ZenrerioUploadCheckRecordWSResult checkResult)
        {
            if (checkResult == null || Status == CommunicatorStatus.Stoped)
            {
                return;
            }
            ZenrerioDownUID downUidRequest = new ZenrerioDownUID();
            downUidRequest.Data = new DownUIDModel();
            String typeName = "入场";

            int checkTypeFlag = 0;
            Logger.GetRoot().InfoFormat("对账信息进行对比：{0}", checkResult.AccountMark);
            switch (checkResult.AccountMark)
            {
                case (int)CheckRecordResultType.CheckSucceed:
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]全一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Execption, string.Format("获取停车记录日对账信息[{0}]全一致。", checkRequest.Data.CheckDate));
                    return;
                case (int)CheckRecordResultType.NotEqualToArrive:
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]到达记录数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Execption, string.Format("获取停车记录日对账信息[{0}]到达记录数不一致。", checkRequest.Data.CheckDate));
                    checkTypeFlag = (int)CheckRecordType.CheckArriveRecord;
                    break;
                case (int)CheckRecordResultType.NotEqualToLeave:
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]离开记录数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Execption, string.Format("获取停车记录日对账信息[{0}]离开记录数不一致。", checkRequest.Data.CheckDate));
                    checkTypeFlag = (int)CheckRecordType.CheckLeaveRecord;
                    typeName = "出场";
                    break;
                case (int)CheckRecordResultType.NotEqualToArriveAndLeave:
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]到达、离开记录数都不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Execption, string.Format("获取停车记录日对账信息[{0}]到达、离开记录数都不一致。", checkRequest.Data.CheckDate));
                    checkTypeFlag = (int)CheckRecordType.CheckArriveRecord | (int)CheckRecordType.CheckLeaveRecord;
                    break;
                case (int)CheckRecordResultType.NotEqualToParkMoneyTotal:
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Execption, string.Format("获取停车记录日对账信息[{0}]账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    checkTypeFlag = (int)CheckRecordType.CheckBillRecord;
                    break;
                case (int)CheckRecordResultType.NotEqualToATAndPMT:
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]到达记录数不一致，账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Execption, string.Format("获取停车记录日对账信息[{0}]到达记录数不一致，账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    checkTypeFlag = (int)CheckRecordType.CheckArriveRecord | (int)CheckRecordType.CheckBillRecord;
                    break;
                case (int)CheckRecordResultType.NotEqualToLTAndPMT:
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]离开记录数不一致，账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Execption, string.Format("获取停车记录日对账信息[{0}]离开记录数不一致，账单记录总金额或笔数不一致。", checkRequest.Data.CheckDate));
                    checkTypeFlag = (int)CheckRecordType.CheckLeaveRecord | (int)CheckRecordType.CheckBillRecord;
                    break;
                case (int)CheckRecordResultType.AllNotEqual:
                    Logger.GetRoot().Info(string.Format("获取停车记录日对账信息[{0}]全都不一致。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Execption, string.Format("获取停车记录日对账信息[{0}]全都不一致。", checkRequest.Data.CheckDate));
                    checkTypeFlag = (int)CheckRecordType.CheckArriveRecord | (int)CheckRecordType.CheckLeaveRecord | (int)CheckRecordType.CheckBillRecord;
                    break;
            }

            // These three fields are shared by every DownUIDEach call below. AccountDate must stay
            // in a form DateTime.Parse accepts, because CheckRecord parses it to select the local
            // UIDs.
            downUidRequest.Data.ParkingCode = checkRequest.Data.ParkingCode;
            downUidRequest.Data.AccountDate = checkRequest.Data.CheckDate;
            downUidRequest.Data.UploadTime = DateUtil.Format(DateTime.Now);
            // Each test isolates one flag with AND, which tells the kinds apart only while the
            // CheckRecordType values occupy separate bits. Kinds run in the order arrivals,
            // departures, bills; for example, NotEqualToLTAndPMT runs Type 1 and then Type 2.
            if ((checkTypeFlag & (int)CheckRecordType.CheckArriveRecord) == (int)CheckRecordType.CheckArriveRecord)
            {
                downUidRequest.Data.Type = 0;
                DownUIDEach(ref zenrerioService, ref downUidRequest, ref checkRequest);
            }
            if ((checkTypeFlag & (int)CheckRecordType.CheckLeaveRecord) == (int)CheckRecordType.CheckLeaveRecord)
            {
                downUidRequest.Data.Type = 1;
                DownUIDEach(ref zenrerioService, ref downUidRequest, ref checkRequest);
            }
            if ((checkTypeFlag & (int)CheckRecordType.CheckBillRecord) == (int)CheckRecordType.CheckBillRecord)
            {
                downUidRequest.Data.Type = 2;
                DownUIDEach(ref zenrerioService, ref downUidRequest, ref checkRequest);
            }
        }

        /// <summary>
        /// Downloads the server's UID list for the kind in downUidRequest.Data.Type and picks the
        /// next step. A null reply ends the step. The attempt limit is checked before the status,
        /// so at _checkRecordNum 4 or more only the limit message is written, with the local totals
        /// and the server list or its ErrorCode. Status "200" goes to CheckRecord, "204" uploads
        /// history records and re-checks, and any other status is logged.
        /// </summary>
        private void DownUIDEach(ref ZenrerioService zenrerioService, ref ZenrerioDownUID downUidRequest, ref ZenrerioUploadCheckRecord checkRequest)
        {
            try
            {
                ZenrerioWSResult downUidResult = zenrerioService.DownUID(downUidRequest);
                if (downUidResult == null)
                {
                    Logger.GetRoot().Error(string.Format("停车记录流水号下载[{0}]失败。", checkRequest.Data.CheckDate));
                    LogListView.Error(LogType.Execption, string.Format("停车记录流水号下载[{0}]失败。", checkRequest.Data.CheckDate));
                    return;
                }
                var dar = (ZenrerioDownUIDWSResult)downUidResult;
                // The count and text come from Result only on "200". Otherwise the count is 0 and
                // the text is the ErrorCode, so the limit message has something to show either
                // way.
                int hzcsdndBillUidCount = dar.Status == "200" ? dar.Data.Result.Length : 0;
                var hzcsdnbillUidStr = dar.Status == "200" ? JsonConvert.SerializeObject(dar.Data.Result, Formatting.None) : dar.ErrorCode;
                if (_checkRecordNum >= 4)
                {
                    Logger.GetRoot().Error(string.Format(@"停车记录日对账[{0}]已达到最大次数限制，请联系城市大脑停车系统运维人员进行人工校对。
                                [本地入场数:{1},出场数:{2},金额(分):{3}；服务器{4}数:{5}],UID:\r\n{6}"
                           , checkRequest.Data.CheckDate
                            , checkRequest.Data.AarriveNum
                            , checkRequest.Data.LeaveNum
                            , checkRequest.Data.PayTotal
                            , "出场"
                            , hzcsdndBillUidCount
                            , hzcsdnbillUidStr
                           ));
                    LogListView.Error(LogType.Execption, string.Format(@"停车记录日对账[{0}]已达到最大次数限制，请联系城市大脑停车系统运维人员进行人工校对。
                                [本地入场数:{1},出场数:{2},金额(分):{3}；服务器{4}数:{5}],UID在日志中查看。"
                           , checkRequest.Data.CheckDate
                            , checkRequest.Data.AarriveNum
                            , checkRequest.Data.LeaveNum
                            , checkRequest.Data.PayTotal
                            , "出场"
                            , hzcsdndBillUidCount
                           ));
                    return;
                }
                else if (dar.Status == "200")
                {
                    Logger.GetRoot().Info(string.Format("停车记录流水号下载[{0}]成功。", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Execption, string.Format("停车记录流水号下载[{0}]成功。", checkRequest.Data.CheckDate));
                    CheckRecord(downUidRequest, dar);
                }
                // 如果当天无数据则上传数据
                else if (dar.Status == "204")
                {
                    Logger.GetRoot().Info(string.Format("在服务器上没有查询到[{0}]数据，准备上传历史记录...", checkRequest.Data.CheckDate));
                    LogListView.Info(LogType.Execption, string.Format("在服务器上没有查询到[{0}]数据，准备上传历史记录...", checkRequest.Data.CheckDate));

                    // Type 0 and Type 1 upload their whole history batch before the re-check. Type
                    // 2 has no history upload, so for bills this branch only waits, raises the
                    // counter and re-checks.
                    if (downUidRequest.Data.Type == 0)
                    {
                        HstParkEnterService parkEnterService = ObjectFactory.GetService<HstParkEnterService>();
                        UploadParkingEnter(parkEnterService, true);
                    }
                    if (downUidRequest.Data.Type == 1)
                    {
                        HstParkLeaveService parkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();
                        UploadParkingLeave(parkLeaveService, true);
                    }
                    if (downUidRequest.Data.Type == 2)
                    {

                    }

                    // The pause and the increment come before the recursive call, so each 204
                    // reply moves the attempt count one step closer to the limit of 4.
                    Thread.Sleep(1000);
                    _checkRecordNum++;
                    UploadCheckRecordProc();
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("停车记录流水号下载[{0}]失败：{1}", checkRequest.Data.CheckDate, downUidResult.ErrorCode));
                    LogListView.Error(LogType.Execption, string.Format("停车记录流水号下载[{0}]失败：{1}", checkRequest.Data.CheckDate, downUidResult.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车记录流水号下载时出现错误。", ex);
                LogListView.Error(LogType.Execption, "停车记录流水号下载时出现错误。");
            }
        }

        /// <summary>
        /// Compares the local UIDs for the account date and kind with the server's list. Each local
        /// UID missing on the server is re-uploaded through the matching single-record path; server
        /// UIDs that never match are only logged. It then waits one second, raises _checkRecordNum
        /// and runs the next attempt. A run ends when the server agrees, when the limit in
        /// DownUIDEach is reached, or when a step returns early.
        /// </summary>
        private void CheckRecord(
            ZenrerioDownUID downUidRequest,
            ZenrerioDownUIDWSResult downUidResult)
        {
            // An empty or missing server list returns here before the counter is raised, so no
            // re-check follows.
            if (downUidResult == null || downUidResult.Data == null || downUidResult.Data.Result == null
                || downUidResult.Data.Result.Length == 0 || Status == CommunicatorStatus.Stoped)
            {
                return;
            }
            
            HstParkLeaveService hstParkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();
            HstParkEnterService hstParkEnterService = ObjectFactory.GetService<HstParkEnterService>();
            ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
            BillService billService = ObjectFactory.GetService<BillService>(ZenrerioConfig.YktType);

            string[] uidList = null;
            Logger.GetRoot().InfoFormat("对账类型:{0}, 对账日期:{1}", downUidRequest.Data.Type, downUidRequest.Data.AccountDate);
            if (downUidRequest.Data.Type == 0)
            {
                // Each kind reads its UIDs from its own service for the parsed account date.
                // DateTime.Parse uses the current culture, so the date text must match it.
                uidList = hstParkEnterService.GetZenrerioUIDs(DateTime.Parse(downUidRequest.Data.AccountDate));
            }
            else if (downUidRequest.Data.Type == 1)
            {
                uidList = hstParkLeaveService.GetZenrerioUIDs(DateTime.Parse(downUidRequest.Data.AccountDate));
            }
            else if (downUidRequest.Data.Type == 2)
            {
                uidList = billService.GetZenrerioUIDs(DateTime.Parse(downUidRequest.Data.AccountDate));
            }

            //如果当天数据为空, 则不比对，直接返回
            if (uidList == null || uidList.Length == 0)
            {
                // Having no local UIDs also ends the run without a re-check, even when the server
                // list has entries.
                Logger.GetRoot().Info(string.Format("[{0}-[{1}]-[{2}]]不存在停车记录，无法对账。",
                    downUidRequest.Data.AccountDate, downUidRequest.Data.Type, JsonConvert.SerializeObject(uidList)));
                LogListView.Info(LogType.Execption, string.Format("[{0}]不存在停车记录，无法对账。",
                    downUidRequest.Data.AccountDate));
                return;
            }

            //本地记录与平台记录逐条比对
            foreach (string uid in uidList)
            {
                // Matching is one-to-one. A server entry marked CheckSuccess is skipped
                // afterwards, so duplicate local UIDs must each find their own server entry. For
                // local [a, a, b] and server [a, b], the first a and the b match, and the second a
                // is re-uploaded. The scan is nested, so its cost grows with the product of both
                // list sizes.
                bool checkSucceed = false;
                if (Status == CommunicatorStatus.Stoped)
                    break;
                foreach (ZenrerioDownUIDWSResultDataUID u in downUidResult.Data.Result)
                {
                    if (!u.CheckSuccess && uid == u.UID)   //本地与平台记录对碰
                    {
                        checkSucceed = true;
                        u.CheckSuccess = true;
                        break;
                    }
                }

                //如果出现了不同的，则判断出现在哪里，进行数据处理
                if (!checkSucceed)
                {
                    if (downUidRequest.Data.Type == 0)
                    {
                        Logger.GetRoot().Info(string.Format("对账失败，类型[{0}]，需要重新上传场库进场记录[{1}]。", downUidRequest.Data.Type, uid));
                        LogListView.Info(LogType.Execption, string.Format("对账失败，类型[{0}]，需要重新上传场库进场记录[{1}]。", downUidRequest.Data.Type, uid));

                        HstParkEnterModel model = hstParkEnterService.GetZenrerioParkEnter(uid);
                        // The re-upload goes through the same single-record method as the polling
                        // thread. Success moves the row and sends its photo, and failure sets
                        // status 2 on it again.
                        UploadParkingEnter(hstParkEnterService, model);
                    }
                    else if (downUidRequest.Data.Type == 1)
                    {
                        Logger.GetRoot().Info(string.Format("对账失败，类型[{0}]，需要重新上传场库出场记录[{1}]。", downUidRequest.Data.Type, uid));
                        LogListView.Info(LogType.Execption, string.Format("对账失败，类型[{0}]，需要重新上传场库出场记录[{1}]。", downUidRequest.Data.Type, uid));
                        HstParkLeaveModel modelOut = hstParkLeaveService.GetParkOut(uid);
                        UploadParkingLeave(hstParkLeaveService, modelOut);
                    }
                    else if (downUidRequest.Data.Type == 2)
                    {
                        Logger.GetRoot().Info(string.Format("对账失败，类型[{0}]，需要重新上传场库停车账单记录记录[{1}]。", downUidRequest.Data.Type, uid));
                        LogListView.Info(LogType.Execption, string.Format("对账失败，类型[{0}]，需要重新上传场库停车账单记录记录[{1}]。", downUidRequest.Data.Type, uid));
                        // Bills are re-sent through UploadBillModel, the same path as the bill
                        // loop. A UID with no local bill is only logged.
                        var billModel = billService.GetBillModel(uid);
                        if (billModel != null)
                        {
                            UploadBillModel(ref zenrerioService, ref billService, billModel);
                        }
                        else
                        {
                            Logger.GetRoot().Info(string.Format("对账失败，类型[{0}]，账单记录找不到[{1}]。", downUidRequest.Data.Type, uid));
                        }                         
                    }
                }
            }

            //对账后未成功的记录
            StringBuilder sb = new StringBuilder();
            // Server entries still unmatched after the loop exist on the server but not locally.
            // They are joined with commas for the summary; for example, x and y give "x,y".
            int cnt = 0;
            foreach (ZenrerioDownUIDWSResultDataUID u in downUidResult.Data.Result)
            {
                if (!u.CheckSuccess)
                {
                    if (cnt > 0)
                        sb.Append(",");
                    sb.Append(u.UID);
                    cnt++;
                }
            }

            Logger.GetRoot().Info(string.Format("第{1}次停车记录日对账[{0}]完成: {2}"
                , downUidRequest.Data.AccountDate
                , _checkRecordNum
                , cnt == 0 ? "已全部补传" : cnt + "个UID不存在于本地：" + sb.ToString()
            )
           );
            LogListView.Info(LogType.Execption, string.Format("第{1}次停车记录日对账[{0}]完成: {2}",
                downUidRequest.Data.AccountDate,
                _checkRecordNum,
                cnt == 0 ? "已全部补传" : cnt + "个UID不存在于本地：" + sb.ToString()
            )
           );

            //重新对账
            Thread.Sleep(1000);
            // Raising the counter before the re-run means the attempt after the third comparison
            // reaches 4 and stops in DownUIDEach.
            _checkRecordNum++;
            UploadCheckRecordProc();
        }

        /// <summary>
        /// 上传心跳信息
        /// </summary>
        private void UploadHeartbeat()
        {
            // Heartbeat loop paced by UploadHeartbeatInterval in 300 ms steps rather than 200. The
            // wait overshoots when the threshold is not a multiple of 300; for example, 10 seconds
            // takes 34 sleeps, or 10200 ms. Failures are only logged, and the next beat follows
            // after a full interval.
            bool firstRun = true;
            int sleepThreshold = ZenrerioConfig.UploadHeartbeatInterval * 1000;
            int sleepCount = 0;

            while (Status != CommunicatorStatus.Stoped)
            {
                while (!firstRun && Status != CommunicatorStatus.Stoped && sleepCount < sleepThreshold)
                {
                    Thread.Sleep(300);
                    sleepCount += 300;
                }
                if (Status == CommunicatorStatus.Stoped)
                {
                    break;
                }
                sleepCount = 0;
                firstRun = false;

                try
                {
                    Logger.GetRoot().Info(string.Format("正在上传场库心跳......"));
                    LogListView.Info(LogType.Execption, string.Format("正在上传场库心跳......"));
                    ZenrerioUploadHeartbeat request = new ZenrerioUploadHeartbeat();
                    request.Data = new UploadHeartbeatModel();
                    // The parking code comes from system.parkID, not from ZenrerioConfig.ParkID.
                    request.Data.ParkingCode = Config.Get("system.parkID");
                    // The upload time is the local clock at the moment of sending, formatted by
                    // DateUtil.Format, the same helper DownUID uses.
                    request.Data.UploadTime = DateUtil.Format(DateTime.Now);
                    ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
                    ZenrerioWSResult result = zenrerioService.UploadHeartbeat(request);
                    if (result != null && result.Status == "200")
                    {
                        Logger.GetRoot().Info(string.Format("上传场库心跳成功。"));
                        LogListView.Info(LogType.Execption, string.Format("上传场库心跳成功。"));
                    }
                    else if (result == null)
                    {
                        Logger.GetRoot().Error(string.Format("上传场库心跳失败。"));
                        LogListView.Error(LogType.Execption, string.Format("上传场库心跳失败。"));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传场库心跳失败：{0}", result.ErrorCode));
                        LogListView.Error(LogType.Execption, string.Format("停上传场库心跳失败：{0}", result.ErrorCode));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传场库心跳失败："), ex);
                    LogListView.Error(LogType.Execption, string.Format("上传场库心跳失败：{0}", ex.Message));
                }
            }

            Logger.GetRoot().Debug(string.Format("退出线程UploadHeartbeat。"));
        }

        /// <summary>
        /// 上传停车账单记录。
        /// </summary>
        private void UploadPayRecord()
        {
            // Bill upload loop paced by UploadInterval, taking at most 10 bills per pass. Each
            // bill goes through UploadBillModel, which changes the bill's local upload status only
            // on a "200" reply. A failed bill keeps its status as it was.
            bool firstRun = true;
            int sleepThreshold = ZenrerioConfig.UploadInterval * 1000;
            int sleepCount = 0;
            ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
            BillService billService = ObjectFactory.GetService<BillService>(ZenrerioConfig.YktType);

            while (Status != CommunicatorStatus.Stoped)
            {
                while (!firstRun && Status != CommunicatorStatus.Stoped && sleepCount < sleepThreshold)
                {
                    Thread.Sleep(200);
                    sleepCount += 200;
                }
                if (Status == CommunicatorStatus.Stoped)
                {
                    break;
                }
                sleepCount = 0;
                firstRun = false;

                // 先取进场账单，一体机版本再取进出场账单
                List<BillModel> modelList = null;
                try
                {
                    modelList = billService.GetUnuploadBillInList(10);
                    // YktType "1" is the only value that enables the in-out fallback, and it is
                    // read only when the entry list came back empty.
                    if ((modelList == null || modelList.Count == 0) && ZenrerioConfig.YktType == "1")
                    {
                        modelList = billService.GetUnuploadBillInOutList(10);
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的停车账单记录列表时出现错误。", ex);
                    LogListView.Error(LogType.Execption, "获取未上传的停车账单记录列表时出现错误。");
                }

                if (modelList == null || modelList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传停车账单记录({0})......", modelList.Count));
                LogListView.Info(LogType.Execption, string.Format("正在上传停车账单记录({0})......", modelList.Count));
                ZenrerioWSResult wsResult = null;
                int successCount = 0;
                foreach (BillModel billModel in modelList)
                {
                    UploadBillModel(ref zenrerioService, ref billService, billModel);
                }
            }

            Logger.GetRoot().Debug(string.Format("退出线程UploadPayRecord。"));
        }

        /// <summary>
        /// Sends one bill and records the upload locally only on a "200" reply. A bill with
        /// actualPay 0 and calcChargeInsert "3" is marked with UpdateBillUploadedStatusExt, and any
        /// other bill with UpdateBillUploadedStatus; for example, actualPay 0 with calcChargeInsert
        /// "1" takes the plain update. A returned row count of 0 is logged as a failed update. Used
        /// by the bill loop and by CheckRecord's bill branch.
        /// </summary>
        private void UploadBillModel(ref ZenrerioService zenrerioService, ref BillService billService, BillModel billModel)
        {
            var id = billModel.billID;
            ZenrerioUploadPayRecord request = new ZenrerioUploadPayRecord();
            request.data = new UploadPayRecordModel();
            request.data.From(billModel);
            ZenrerioWSResult wsResult = null;
            try
            {
                wsResult = zenrerioService.UploadPayRecord(request);
                if (wsResult != null && wsResult.Status == "200")
                {
                    Logger.GetRoot().Info(string.Format("上传停车账单记录[{0}]成功[{1}]。", id, billModel.actualPay));
                    LogListView.Info(LogType.Execption, string.Format("上传停车账单记录[{0}]成功[{1}]。", id, billModel.actualPay));
                }
                else if (wsResult == null)
                {
                    Logger.GetRoot().Error(string.Format("上传停车账单记录[{0}]失败[{1}]。", id, billModel.actualPay));
                    LogListView.Error(LogType.Execption, string.Format("上传停车账单记录[{0}]失败[{1}]。", id, billModel.actualPay));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传停车账单记录[{0}]失败，状态码：{1}，消息：{2}", id, wsResult.Status, wsResult.ErrorCode));
                    LogListView.Error(LogType.Execption, string.Format("上传停车账单记录[{0}]失败，状态码：{1}，消息：{2}", id, wsResult.Status, wsResult.ErrorCode));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传停车账单记录[{0}]失败：{1}", id, ex.Message), ex);
                LogListView.Error(LogType.Execption, string.Format("上传停车账单记录[{0}]失败：{1}", id, ex.Message));
            }

            // Tested again after the try so that a thrown upload, which leaves wsResult null,
            // skips the local update.
            if (wsResult != null && wsResult.Status == "200")
            {
                try
                {
                    int updateResult = 0;
                    if (billModel.actualPay == 0 && string.Equals(billModel.calcChargeInsert, "3"))
                    {
                        updateResult = billService.UpdateBillUploadedStatusExt(id);
                    }
                    else
                    {
                        updateResult = billService.UpdateBillUploadedStatus(id);
                    }
                    if (updateResult == 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新停车账单记录[{0}]的上传状态失败。", id));
                        LogListView.Error(LogType.Execption, string.Format("更新停车账单记录[{0}]的上传状态失败。", id));
                    }
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error(string.Format("更新停车账单记录[{0}]的上传状态失败：{1}", id, exp.Message));
                    Logger.GetRoot().Error("", exp);
                    LogListView.Error(LogType.Execption, string.Format("更新停车账单记录[{0}]的上传状态失败：{1}", id, exp.Message));
                }
            }
        }

        /// <summary>
        /// 扣费结果查询。
        /// </summary>
        private void GetPayResult()
        {
            // Hourly loop: 60 * 60 * 1000 gives 3600000 ms, reached after 18000 sleeps of 200 ms,
            // and the first pass runs at start. Each pass queries every after-pay history record
            // through QueryPayResult with isHistory left true. An exception ends the rest of that
            // pass and is logged as a warning, with the stack trace in the file log.
            string logMsg = string.Empty;
            string viewMsg = string.Empty;
            bool firstRun = true;
            int sleepThreshold = 60 * 60 * 1000;
            int sleepCount = 0;
            ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
            ApplyPaymentService applyPaymentService = ObjectFactory.GetService<ApplyPaymentService>(ZenrerioConfig.YktType);

            while (Status != CommunicatorStatus.Stoped)
            {
                while (!firstRun && Status != CommunicatorStatus.Stoped && sleepCount < sleepThreshold)
                {
                    Thread.Sleep(200);
                    sleepCount += 200;
                }

                if (Status == CommunicatorStatus.Stoped)
                {
                    break;
                }
                sleepCount = 0;
                firstRun = false;

                try
                {
                    List<AfterPayModel> afterPayList = applyPaymentService.GetAfterPayHistoryList();
                    foreach (AfterPayModel item in afterPayList)
                    {
                        QueryPayResult(zenrerioService, applyPaymentService, item);
                    }
                }
                catch (Exception ex)
                {
                    logMsg = string.Format("账单支付扣费结果查询异常[{0}]", ex.StackTrace);
                    viewMsg = string.Format("账单支付扣费结果查询异常[{0}]", ex.Message);
                    PrintLog(logMsg, viewMsg, LogType.Warn, LogLevel.Warnning);
                    continue;
                }
            }

        }

        /// <summary>
        /// 账单支付扣费结果查询
        /// </summary>
        /// <param name="zenrerioService">hzcsdn接口</param>
        /// <param name="applyPaymentService">支付扣款记录</param>
        /// <param name="afterPayModel">查询账单</param>
        /// <param name="isHistory">是否只更新历史表记录</param>
        private bool QueryPayResult(ZenrerioService zenrerioService, ApplyPaymentService applyPaymentService, AfterPayModel afterPayModel, bool isHistory = true)
        {
            // Asks the server for the payment result of one after-pay order and, when payStatus is
            // 1, writes the deduction locally. The request takes its parking code from
            // ZenrerioConfig.ParkID, while other requests in this file use system.parkID. The
            // method returns true only for payStatus 1, whatever the local update did.
            string logMsg = string.Empty;
            string viewMsg = string.Empty;
            ZenrerioGetPayResult getPayResult = new ZenrerioGetPayResult();
            getPayResult.data = new GetPayResultModel();
            getPayResult.data.billID = afterPayModel.OrderNo;
            getPayResult.data.parkingCode = ZenrerioConfig.ParkID;
            getPayResult.data.plateNo = afterPayModel.PlateNo;
            // Status decides only the log level below. The local write depends on payStatus alone,
            // so a non-"200" reply that still reports 1 is written.
            ZenrerioGetPayResultWSResult result = zenrerioService.GetPayResult(getPayResult);
            //记录成功和失败的结果
            if (result.Status == "200")
            {
                //记录成功的日志
                logMsg = string.Format("账单支付扣费结果查询成功[{0}]", JsonConvert.SerializeObject(result));
                viewMsg = string.Format("账单支付扣费结果查询成功:账单[{0}],车牌[{1}],结果[{2}]", getPayResult.data.billID, getPayResult.data.plateNo, result.ErrorCode);
                PrintLog(logMsg, viewMsg, LogType.Warn, LogLevel.Info);
            }
            else
            {
                //记录失败的日志
                logMsg = string.Format("账单支付扣费结果查询失败[{0}][{1}]", JsonConvert.SerializeObject(getPayResult), JsonConvert.SerializeObject(result));
                viewMsg = string.Format("账单支付扣费结果查询失败:账单[{0}],车牌[{1}],结果[{2}]", getPayResult.data.billID, getPayResult.data.plateNo, result.ErrorCode);
                PrintLog(logMsg, viewMsg, LogType.Warn, LogLevel.Warnning);
            }
            //支付成功记录
            if (result.payStatus == 1)
            {
                // A null paidType is stored as -1. ResultCode and Msg copy the reply's Status and
                // ErrorCode, and AfterPay is set to AfterPayType.After.
                DeductPaymentModel model = new DeductPaymentModel()
                {
                    BillID = result.billID,
                    PlateNo = result.plateNo,
                    PayStatus = result.payStatus,
                    ActualPay = result.actualPay,
                    OrderCode = result.orderCode,
                    PaidType = result.paidType.HasValue ? result.paidType : -1,
                    AfterPay = (short)AfterPayType.After,
                    CreateTime = DateTime.Now,
                    ResultCode = result.Status,
                    Msg = result.ErrorCode
                };
                bool isSucceed;
                // isHistory selects the update call. True is the default used by the hourly thread
                // and calls UpdateAfterPayHistory. False is passed by UploadApplyPayment after a
                // failed send and calls UpdateAfterPay.
                if (isHistory)
                {
                    isSucceed = applyPaymentService.UpdateAfterPayHistory(afterPayModel, model);
                }
                else
                {
                    isSucceed = applyPaymentService.UpdateAfterPay(afterPayModel, model);
                }
                if (isSucceed)
                {
                    logMsg = string.Format("更新账单状态成功[{0}]", JsonConvert.SerializeObject(getPayResult));
                    viewMsg = string.Format("更新账单状态成功:账单[{0}],车牌[{1}]", getPayResult.data.billID, getPayResult.data.plateNo);
                    PrintLog(logMsg, viewMsg, LogType.Warn, LogLevel.Info);
                }
                else
                {
                    logMsg = string.Format("更新账单状态失败[{0}]", JsonConvert.SerializeObject(getPayResult));
                    viewMsg = string.Format("更新账单状态失败:账单[{0}],车牌[{1}]", getPayResult.data.billID, getPayResult.data.plateNo);
                    PrintLog(logMsg, viewMsg, LogType.Warn, LogLevel.Warnning);
                }
            }
            return result.payStatus == 1;

        }
        /// <summary>
        /// 上传支付异常
        /// </summary>
        private void UploadAbnormalBill()
        {
            // Hourly loop that reports abnormal payment records. Here the ApplyPaymentService is
            // held in the variable named zenrerioService, and the web service in the one named
            // service. Each record's request gets its parking code set from system.parkID. On
            // "200" the record is updated with SendFlag ProcessSucceed; otherwise it is only
            // logged, and it remains for the next hourly pass.
            string logMsg = string.Empty;
            string viewMsg = string.Empty;
            bool firstRun = true;
            int sleepThreshold = 60 * 60 * 1000;
            int sleepCount = 0;
            ApplyPaymentService zenrerioService = ObjectFactory.GetService<ApplyPaymentService>(ZenrerioConfig.YktType);
            ZenrerioService service = ObjectFactory.GetService<ZenrerioService>();
            // Each pass is inside its own try block, so an exception ends only that pass.
            while (Status != CommunicatorStatus.Stoped)
            {
                try
                {
                    while (!firstRun && Status != CommunicatorStatus.Stoped && sleepCount < sleepThreshold)
                    {
                        Thread.Sleep(200);
                        sleepCount += 200;
                    }

                    if (Status == CommunicatorStatus.Stoped)
                    {
                        break;
                    }
                    sleepCount = 0;
                    firstRun = false;

                    //获取异常支付记录
                    List<ApplyPaymentModel> modelList = zenrerioService.GetAbnormalBillList();
                    foreach (var item in modelList)
                    {
                        var abnormalModel = ZenrerioUploadAbnormalBillModel.From(item);
                        abnormalModel.parkingCode = Config.Get("system.parkID");
                        ZenrerioUploadAbnormalBill request = new ZenrerioUploadAbnormalBill();
                        request.Data = abnormalModel;
                        var result = service.UploadAbnormalBill(request);
                        if (result.Status == "200")
                        {
                            viewMsg = string.Format("异常账单上报成功:账单[{0}],车牌[{1}]", item.BillID, item.PlateNo);
                            logMsg = string.Format("异常账单上报成功:[{0}]", JsonConvert.SerializeObject(item));
                            PrintLog(logMsg, viewMsg, LogType.Error, LogLevel.Info);

                            // The model maps the record's keys and its BillID as OrderNo, the same
                            // mapping UploadApplyPayment uses, and sets SendFlag to
                            // ProcessSucceed.
                            AfterPayModel afterPayModel = new AfterPayModel()
                            {
                                AutoId = item.AutoId,
                                CardInOutID = item.CardInOutID,
                                OrderNo = item.BillID,
                                ParkingCode = Config.Get("system.parkID"),
                                ParkInOutDataDetailAutoId = item.ParkInOutDataDetailAutoId,
                                SendFlag = (int)ApplyPayStatus.ProcessSucceed/*mq处理成功状态*/,
                                CreateTime = DateTime.Now
                            };
                            bool isSucceed = zenrerioService.UpdateAbnormalBill(afterPayModel);
                            if (!isSucceed)
                            {
                                viewMsg = string.Format("更新异常账单失败:账单[{0}],车牌[{1}]", item.BillID, item.PlateNo);
                                PrintLog(viewMsg, viewMsg, LogType.Fatal, LogLevel.Warnning);
                                continue;
                            }
                        }
                        else
                        {
                            viewMsg = string.Format("异常账单上报失败:账单[{0}],车牌[{1}],结果[{2}:{3}]", item.BillID, item.PlateNo, result.Status, result.ErrorCode);
                            logMsg = string.Format("异常账单上报失败:参数[{0}],结果[{1}:{2}]", JsonConvert.SerializeObject(request), result.Status, result.ErrorCode);
                            PrintLog(logMsg, viewMsg, LogType.Warn, LogLevel.Warnning);
                            continue;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The exception message is used for both sinks, so no stack trace is written.
                    // Because the wait sits inside the try, the next pass still waits the hour
                    // when sleepCount was already reset.
                    viewMsg = string.Format("异常账单上报异常[{0}]", ex.Message);
                    PrintLog(viewMsg, viewMsg, LogType.Execption, LogLevel.Warnning);
                }
            }
        }

        /// <summary>
        /// Writes one message to the file log and another to LogListView, choosing the level from
        /// leve. Warnning writes at error level, Info at info level and WarnningLog at warn level;
        /// any other value writes nothing. type is passed only to LogListView.
        /// </summary>
        private void PrintLog(string log, string view, tordenia.os.Util.LogType type, LogLevel leve)
        {
            switch (leve)
            {
                case LogLevel.Warnning:
                    Logger.GetRoot().Error(log);
                    LogListView.Error(type, view);
                    break;
                case LogLevel.Info:
                    Logger.GetRoot().Info(log);
                    LogListView.Info(type, view);
                    break;
                case LogLevel.WarnningLog:
                    Logger.GetRoot().Warn(log);
                    LogListView.Warn(type, view);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 写出错日志
        /// </summary>
        /// <param name="str"></param>
        /// <param name="ex"></param>
        private void WriteError(string str, Exception ex = null)
        {
            // A null message becomes empty. A blank message with no exception writes nothing,
            // while a blank message with an exception is still logged so the exception is kept.
            // Both sinks get it at error level, with LogType.Info on the view.
            str = str == null ? "" : str;
            if (string.IsNullOrWhiteSpace(str) == true && ex == null)
                return;
            if (ex == null)
            {
                Logger.GetRoot().Error(str);
                LogListView.Error(LogType.Info, str);
            }
            else
            {
                Logger.GetRoot().Error(str, ex);
                LogListView.Error(LogType.Info, str, ex);
            }
        }

        /// <summary>
        /// 写信息日志
        /// </summary>
        /// <param name="str"></param>
        private void WriteInfo(string str)
        {
            // Null, empty and whitespace-only messages are dropped; any other message goes to both
            // sinks at info level with LogType.Info.
            if (string.IsNullOrWhiteSpace(str) == true)
                return;

            Logger.GetRoot().Info(str);
            LogListView.Info(LogType.Info, str);
        }

        private void UploadApplyPayment()
        {
            // Sends pending deduction requests, at most 30 per pass, paced by
            // UploadApplyPaymentInterval. On a "200" reply the record is archived with the reply's
            // deduction details through Update. On any other reply, QueryPayResult first checks
            // whether the order was already paid, and a send failure is recorded only when it was
            // not. A null reply or a thrown call writes nothing locally.
            bool firstRun = true;
            int sleepThreshold = ZenrerioConfig.UploadApplyPaymentInterval * 1000;
            int sleepCount = 0;
            ZenrerioService zenrerioService = ObjectFactory.GetService<ZenrerioService>();
            ApplyPaymentService applyPaymentService = ObjectFactory.GetService<ApplyPaymentService>(ZenrerioConfig.YktType);

            while (Status != CommunicatorStatus.Stoped)
            {
                while (!firstRun && Status != CommunicatorStatus.Stoped && sleepCount < sleepThreshold)
                {
                    Thread.Sleep(200);
                    sleepCount += 200;
                }
                if (Status == CommunicatorStatus.Stoped)
                {
                    break;
                }
                sleepCount = 0;
                firstRun = false;

                List<ApplyPaymentModel> modelList = null;
                try
                {
                    // A read error leaves the list null, so the pass ends like an empty one and
                    // waits a full interval.
                    modelList = applyPaymentService.GetList(30);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取支付扣款记录列表时出现错误。", ex);
                    LogListView.Error(LogType.Execption, "获取支付扣款记录列表时出现错误。");
                }

                if (modelList == null || modelList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传支付扣款记录({0})......", modelList.Count));
                LogListView.Info(LogType.Execption, string.Format("正在上传支付扣款记录({0})......", modelList.Count));
                ZenrerioApplyPaymentResult applyPaymentResult = null;
                int successCount = 0;
                foreach (ApplyPaymentModel model in modelList)
                {
                    long autoId = model.AutoId;
                    // Cleared for every record because the variable is declared outside the loop
                    // body. Without this, a thrown upload would leave the previous record's reply
                    // in place.
                    applyPaymentResult = null;
                    ZenrerioApplyPayment uploadModel = ZenrerioApplyPayment.From(model);
                    ZenrerioApplyPaymentRequest request = new ZenrerioApplyPaymentRequest();
                    request.data = uploadModel;
                    try
                    {
                        applyPaymentResult = zenrerioService.UploadApplyPayment(request);
                        if (applyPaymentResult != null && applyPaymentResult.Status == "200")
                        {
                            Logger.GetRoot().Info(string.Format("上传申请支付扣款记录[{0}]成功。", autoId));
                            LogListView.Info(LogType.Execption, string.Format("上传月租缴费记录[{0}]成功。", autoId));
                        }
                        else if (applyPaymentResult == null)
                        {
                            Logger.GetRoot().Error(string.Format("上传申请支付扣款记录[{0}]失败。", autoId));
                            LogListView.Error(LogType.Execption, string.Format("上传申请支付扣款记录[{0}]失败。", autoId));
                        }
                        else
                        {
                            Logger.GetRoot().Error(string.Format("上传申请支付扣款记录[{0}]失败，状态码：{1}，消息：{2}", autoId, applyPaymentResult.Status, applyPaymentResult.ErrorCode));
                            LogListView.Error(LogType.Execption, string.Format("上传申请支付扣款记录[{0}]失败，状态码：{1}，消息：{2}", autoId, applyPaymentResult.Status, applyPaymentResult.ErrorCode));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("上传申请支付扣款记录[{0}]失败：{1}", autoId, ex.Message));
                        LogListView.Error(LogType.Execption, string.Format("上传申请支付扣款记录[{0}]失败：{1}", autoId, ex.Message));
                    }

                    if (applyPaymentResult != null)
                    {
                        if (applyPaymentResult.Status == "200")
                        {
                            #region 上传成功
                            //1、上传支付历史
                            try
                            {
                                AfterPayModel afterPay = new AfterPayModel();
                                afterPay.AutoId = autoId;
                                afterPay.CardInOutID = model.CardInOutID;
                                afterPay.OrderNo = model.BillID;
                                afterPay.ParkingCode = Config.Get("system.parkID");
                                afterPay.ParkInOutDataDetailAutoId = model.ParkInOutDataDetailAutoId;
                                afterPay.PayType = applyPaymentResult.paidType.Value;
                                afterPay.SendFlag = (int)ApplyPayStatus.SendSucceed;
                                afterPay.CreateTime = DateTime.Now;
                                DeductPaymentModel deduct = new DeductPaymentModel()
                                {
                                    BillID = applyPaymentResult.billID,
                                    PlateNo = applyPaymentResult.plateNo,
                                    PayStatus = applyPaymentResult.payStatus,
                                    ActualPay = applyPaymentResult.actualPay,
                                    OrderCode = applyPaymentResult.orderCode,
                                    PaidType = applyPaymentResult.paidType,
                                    AfterPay = (short)AfterPayType.After,
                                    CreateTime = DateTime.Now,
                                    ResultCode = applyPaymentResult.Status,
                                    Msg = applyPaymentResult.ErrorCode
                                };
                                // dealTime is parsed only when it is present. Convert.ToDateTime
                                // throws on text it cannot read, and the catch below logs that as
                                // an archive failure.
                                if (!string.IsNullOrWhiteSpace(applyPaymentResult.dealTime))
                                {
                                    deduct.DealTime = Convert.ToDateTime(applyPaymentResult.dealTime);
                                }
                                // Update returns a row count. A count of 0 is logged as an archive
                                // failure and the record is not counted as a success.
                                int result = applyPaymentService.Update(afterPay, deduct);
                                if (result == 0)
                                {
                                    Logger.GetRoot().Error(string.Format("归档申请支付扣款记录[{0}]失败。", autoId));
                                    LogListView.Error(LogType.Execption, string.Format("归档申请支付扣款记录[{0}]失败。", autoId));
                                    continue;
                                }
                                else
                                {
                                    successCount++;
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Error(string.Format("归档申请支付扣款记录[{0}]失败：{1}", autoId, ex.Message));
                                LogListView.Error(LogType.Execption, string.Format("归档申请支付扣款记录[{0}]失败：{1}", autoId, ex.ToString()));
                            }
                            #endregion
                        }
                        else
                        {
                            //更新发送状态
                            try
                            {
                                AfterPayModel afterPay = new AfterPayModel();
                                afterPay.AutoId = autoId;
                                afterPay.CardInOutID = model.CardInOutID;
                                afterPay.OrderNo = model.BillID;
                                afterPay.ParkingCode = Config.Get("system.parkID");
                                afterPay.ParkInOutDataDetailAutoId = model.ParkInOutDataDetailAutoId;
                                // A null paidType becomes -1 in the failure branch.
                                afterPay.PayType = applyPaymentResult.paidType.GetValueOrDefault(-1);
                                afterPay.SendFlag = (int)ApplyPayStatus.SendFailure;
                                afterPay.CreateTime = DateTime.Now;

                                // The returned flag is true when the server reports the order as
                                // paid. QueryPayResult has then already written the result through
                                // UpdateAfterPay, and UpdateSendFailure is skipped. When it is
                                // false, the failed send is recorded with the reply's details.
                                bool isHaveException = QueryPayResult(zenrerioService, applyPaymentService, afterPay, false);
                                if (!isHaveException)
                                {
                                    DeductPaymentModel deduct = new DeductPaymentModel()
                                    {
                                        BillID = applyPaymentResult.billID,
                                        PlateNo = applyPaymentResult.plateNo,
                                        PayStatus = applyPaymentResult.payStatus,
                                        ActualPay = applyPaymentResult.actualPay,
                                        OrderCode = applyPaymentResult.orderCode,
                                        PaidType = applyPaymentResult.paidType,
                                        AfterPay = (short)AfterPayType.After,
                                        CreateTime = DateTime.Now,
                                        ResultCode = applyPaymentResult.Status,
                                        Msg = applyPaymentResult.ErrorCode
                                    };
                                    if (!string.IsNullOrWhiteSpace(applyPaymentResult.dealTime))
                                    {
                                        deduct.DealTime = Convert.ToDateTime(applyPaymentResult.dealTime);
                                    }
                                    bool isSucceed = applyPaymentService.UpdateSendFailure(autoId, deduct);
                                    if (!isSucceed)
                                    {
                                        Logger.GetRoot().Info(string.Format("申请支付扣款更新发送状态失败。[{0}]", autoId));
                                        LogListView.Info(LogType.Execption, string.Format("申请支付扣款更新发送状态失败。[{0}]", autoId));
                                        continue;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Error(string.Format("申请支付扣款[{0}]更新发送状态异常：{1}", autoId, ex.Message));
                                LogListView.Error(LogType.Execption, string.Format("申请支付扣款[{0}]更新发送状态异常：{1}", autoId, ex.ToString()));
                            }
                        }
                    }
                }
                // Only archived records count as successes. Failed sends, null replies and failed
                // archives all fall in the failure figure; for example, 30 read and 27 archived
                // logs 27 and 3.
                Logger.GetRoot().Info(string.Format("上传申请支付扣款记录完成(成功={0}，失败={1})。",
                    successCount, modelList.Count - successCount));
                LogListView.Info(LogType.Execption, string.Format("上传申请支付扣款记录完成(成功={0}，失败={1})。",
                    successCount, modelList.Count - successCount));
            }
            Logger.GetRoot().Debug(string.Format("退出线程UploadApplyPayment。"));
        }
    }
}
