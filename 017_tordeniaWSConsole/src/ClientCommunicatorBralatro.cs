/*
 * Connects ClientSyncCommunicator to BralatroService. InitHandler sets the upload intervals and
 * flags, attaches four handlers and starts two background threads. Each handler turns an event's
 * request into a service call and writes the result into e.Response. One thread sends a heartbeat
 * on a fixed interval. The other runs a daily reconciliation at a configured time: it sends
 * yesterday's local totals, and when the server's mark has bit 4 set it downloads the server's
 * bill IDs, re-uploads local bills missing there, and runs again with _checkRecordNum raised. The
 * loops and the reconciliation steps check Status and stop once it is Exited.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util;
using Bralatro = tordenia.os.Custom.Bralatro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Custom.Bralatro;
using tordenia.os.Custom.Zenrerio;
using tordenia.os.Park.Area;
using tordenia.os.Park.Bill;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Park.Car;
using tordenia.os.Park.Deal;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Supplies the Bralatro-specific uploads for ClientSyncCommunicator by overriding InitHandler
    /// and attaching methods to the base's upload events.
    /// </summary>
    public class ClientCommunicatorBralatro : ClientSyncCommunicator
    {
        /// <summary>
        /// Attempt counter for the daily reconciliation. Each scheduled run resets it to 1.
        /// CheckRecord and the empty-list branch of DownUIDEach raise it before calling
        /// UploadCheckRecordProc again. Once it reaches 4, DownUIDEach logs for manual checking and
        /// stops.
        /// </summary>
        private int _checkRecordNum = 0;

        public ClientCommunicatorBralatro(string ip, int port)
            : base(ip, port)
        {
            
        }

        /// <summary>
        /// Each call attaches the four handlers again and starts two more threads, so one call per
        /// instance gives one set of handlers and threads.
        /// </summary>
        protected override void InitHandler()
        {
            Thread thread = null;

            SingleUploadParkingLeavePhoto = true;
            //是否需要入场数据从离场数据中获取？
            FromOriginalParkInOut = true;

            FromOriginalCharge = true;

            //上传车位状态间隔时间，秒
            UploadParkingStateInterval = BralatroConfig.UploadParkingStateInterval;

            //上传入场记录间隔时间，秒
            UploadParkingEnterInterval = BralatroConfig.UploadParkInInterval;

            //上传缴费记录间隔时间，秒
            UploadChargeRecordInterval = BralatroConfig.UploadChargeRecordInterval;

            //上传离场图片间隔时间，秒
            UploadParkingLeavePhotoInterval = BralatroConfig.UploadPhotoInterval;

            //上传车位统计事件
            UploadParkingStateHandler += UploadParkingState;
            
            //上传入场记录事件
            UploadCarInDataHandler += UploadParkIn;
            //上传缴费记录事件
            UploadChargeRecordHandler += UploadChargeRecord;
            //上传离场图片事件
            UploadParkingLeavePhotoHandler += UploadParkingLeavePhoto;
            //上传心跳
            thread = new Thread(UploadHeathInfo);
            // Background threads do not keep the process alive, and both loops also end on their
            // own once Status becomes Exited.
            thread.IsBackground = true;
            thread.Start();
            //上传停车记录日对账
            thread = new Thread(UploadCheckRecord);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 上传心跳
        /// </summary>
        private void UploadHeathInfo()
        {
            // uploadNow starts true, so the first heartbeat goes out as soon as the thread starts
            // instead of after one interval.
            bool uploadNow = true;
            // Polling step in milliseconds; an Exited status is noticed within about this long.
            int oneScond = 200;
            // Configured seconds become milliseconds. For example, 30 becomes 30000, which the
            // wait loop reaches after 150 steps of 200 ms.
            int intervalTime = BralatroConfig.UploadHeartbeatInterval * 1000;
            int timeElapsed = 0;

            while (Status != CommunicatorStatus.Exited)
            {
                //每N秒上传一次心跳
                while (!uploadNow && Status != CommunicatorStatus.Exited && timeElapsed < intervalTime)
                {
                    // Short sleeps instead of one long one let shutdown end the wait quickly.
                    // timeElapsed counts only the sleeps, so the time the upload itself takes is
                    // added to each real interval.
                    Thread.Sleep(oneScond);
                    timeElapsed += oneScond;
                }

                // Checked again after waiting so no heartbeat is sent once the communicator has
                // exited.
                if (Status == CommunicatorStatus.Exited)
                    break;

                // Reset before the upload, so the next interval starts from this attempt whether
                // it succeeds, fails or throws.
                timeElapsed = 0;
                uploadNow = false;

                try
                {
                    var bralatroService = ObjectFactory.GetService<BralatroService>();
                    var request = new BralatroHeartbeatRequest();
                    // The request object gets no properties set here; the config key and secret go
                    // with it.
                    var res = bralatroService.UploadHeartbeat(BralatroConfig.AppKey, BralatroConfig.AppSecret, request);

                    // ErrCode 0 counts as success, and any other code is logged with the server's
                    // ErrMsg. Exceptions are caught below, so the loop keeps running.
                    if (res.ErrCode == 0)
                    {
                        Logger.GetRoot().Info(string.Format("上传场库心跳成功..."));
                        LogListView.Info(LogType.系统, string.Format("上传场库心跳成功..."));
                    }
                    else
                    {
                        LogListView.Error(LogType.苏州通停通付停车, string.Format("上传场库心跳失败：{0}", res.ErrMsg));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传场库心跳时出错....错误信息:", ex);
                }
            }
            Logger.GetRoot().Debug("退出线程UploadHeathInfo");
        }

        /// <summary>
        /// 上传停车记录日对账
        /// </summary>
        private void UploadCheckRecord()
        {
            // uploadNow starts true, so one reconciliation runs as soon as the thread starts;
            // after that, runs happen only at the configured time.
            bool uploadNow = true;
            int hour = BralatroConfig.CheckRecordHour;
            int minute = BralatroConfig.CheckRecordMinute;

            while (Status != CommunicatorStatus.Exited)
            {

                // Polls every 200 ms until the clock reads exactly hour:minute:00. For example,
                // hour 2 and minute 30 release at 02:30:00. The short step is what makes second 0
                // observable. Each DateTime.Now is read separately.
                while (!uploadNow && Status != CommunicatorStatus.Exited && (DateTime.Now.Hour != hour || DateTime.Now.Minute != minute || DateTime.Now.Second != 0))
                {
                    Thread.Sleep(200);
                }

                if (Status == CommunicatorStatus.Exited)
                    break;

                uploadNow = false;

                // Every scheduled run starts its attempt count fresh at 1.
                _checkRecordNum = 1;

                // Runs on this thread together with all its retries and sleeps, so the wait for
                // the next scheduled time only resumes after it returns.
                UploadCheckRecordProc();

                // Sleeping one second moves the clock past second 0, so the wait loop cannot
                // release twice in the same minute.
                Thread.Sleep(1000);

            }
            Logger.GetRoot().Debug("退出线程UploadCheckRecord。");
        }

        /// <summary>
        /// Sends yesterday's local totals and hands the server's comparison to DownUID. It is
        /// called from the scheduler thread and again from CheckRecord and DownUIDEach for retries,
        /// so every retry nests one level deeper until a step returns without calling back.
        /// </summary>
        private void UploadCheckRecordProc()
        {
            if (Status == CommunicatorStatus.Exited)
                return;

            Logger.GetRoot().Info(string.Format("正在停车记录日对账(第{0}次)......", _checkRecordNum));
            LogListView.Info(LogType.苏州通停通付停车, string.Format("正在停车记录日对账(第{0}次)......", _checkRecordNum));

            var bralatroService = ObjectFactory.GetService<BralatroService>();
            var hstParkLeaveService = ObjectFactory.GetService<HstParkLeaveService>();

            HstParkTotalModel totalModel = null;
            ResResult result = null;

            try
            {
                // AddDays(-1) makes the check date the day before the moment this runs, so a run
                // shortly after midnight reconciles the day that just ended.
                totalModel = hstParkLeaveService.GetHstParkTotal(DateTime.Now.AddDays(-1));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车统计信息时出现错误。", ex);
                LogListView.Error(LogType.苏州通停通付停车, "获取停车统计信息时出现错误。");
                // On a read failure it waits 10 seconds and calls itself again with the same
                // attempt count, returning after that nested call finishes.
                Thread.Sleep(10 * 1000);
                UploadCheckRecordProc();
                return;
            }

            // With no totals there is nothing to compare, and this attempt ends without contacting
            // the server.
            if (totalModel == null)
                return;

            BralatroCheckRecordRequest request;

            try
            {
                request = BralatroCheckRecordRequest.From(totalModel);

                result = bralatroService.UploadCheckRecord(BralatroConfig.AppKey, BralatroConfig.AppSecret, request);

                if (result != null && result.ErrCode == 0)
                {
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]:[{1}]成功。", totalModel.CheckDate, Newtonsoft.Json.JsonConvert.SerializeObject(request)));
                    LogListView.Info(LogType.苏州通停通付停车, string.Format("获取停车记录日对账信息[{0}]成功。", totalModel.CheckDate));

                    // Data2 is cast to BralatroCheckRecord; if it is null, DownUID returns at
                    // once.
                    DownUID(bralatroService, request, (BralatroCheckRecord)result.Data2);
                }
                else
                {
                    if (result == null)
                    {
                        Logger.GetRoot().Error(String.Format("获取停车记录日对账信息[{0}]失败。", totalModel.CheckDate));
                        LogListView.Error(LogType.苏州通停通付停车, string.Format("获取停车记录日对账信息[{0}]失败。", totalModel.CheckDate));
                    }
                    else
                    {
                        Logger.GetRoot().Error(String.Format("获取停车记录日对账信息[{0}]失败：{1}", totalModel.CheckDate, result.ErrMsg));
                        LogListView.Error(LogType.苏州通停通付停车, string.Format("获取停车记录日对账信息[{0}]失败：{1}", totalModel.CheckDate, result.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车记录日对账信息时出现错误。", ex);
                LogListView.Error(LogType.苏州通停通付停车, "获取停车记录日对账信息时出现错误。");
            }
        }

        /// <summary>
        /// Reads AccountMark as flags, as the log message for each case shows: 1 for the arrival
        /// count, 2 for the leave count, 4 for the bill total or count. So 5 means 1 and 4. Only
        /// the bill flag leads to further work; arrival and leave mismatches are only logged.
        /// Values outside 0 to 7 leave iType at 0 and do nothing more.
        /// </summary>
        private void DownUID(BralatroService bralatroService, BralatroCheckRecordRequest checkRequest, BralatroCheckRecord checkResult)
        {
            if (checkResult == null || Status == CommunicatorStatus.Exited)
                return;

            BralatroRecordOrderRequest downUidRequest = new BralatroRecordOrderRequest();

            string type = "入场";

            int iType = 0;

            Logger.GetRoot().InfoFormat("对账信息进行对比：{0}", checkResult.AccountMark);

            switch (checkResult.AccountMark)
            {
                // Mark 0 means every total matched, and reconciliation for this run ends here.
                case 0:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]全一致。", checkRequest.CheckDate));
                    LogListView.Info(LogType.苏州通停通付停车, string.Format("获取停车记录日对账信息[{0}]全一致。", checkRequest.CheckDate));
                    return;
                case 1:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]到达记录数不一致。", checkRequest.CheckDate));
                    LogListView.Info(LogType.苏州通停通付停车, string.Format("获取停车记录日对账信息[{0}]到达记录数不一致。", checkRequest.CheckDate));
                    iType = 1;
                    break;
                case 2:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]离开记录数不一致。", checkRequest.CheckDate));
                    LogListView.Info(LogType.苏州通停通付停车, string.Format("获取停车记录日对账信息[{0}]离开记录数不一致。", checkRequest.CheckDate));
                    iType = 2;
                    type = "出场";
                    break;
                case 3:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]到达、离开记录数都不一致。", checkRequest.CheckDate));
                    LogListView.Info(LogType.苏州通停通付停车, string.Format("获取停车记录日对账信息[{0}]到达、离开记录数都不一致。", checkRequest.CheckDate));
                    iType = 3;
                    break;
                case 4:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]账单记录总金额或笔数不一致。", checkRequest.CheckDate));
                    LogListView.Info(LogType.苏州通停通付停车, string.Format("获取停车记录日对账信息[{0}]账单记录总金额或笔数不一致。", checkRequest.CheckDate));
                    iType = 4;
                    break;
                case 5:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]到达记录数不一致，账单记录总金额或笔数不一致。", checkRequest.CheckDate));
                    LogListView.Info(LogType.苏州通停通付停车, string.Format("获取停车记录日对账信息[{0}]到达记录数不一致，账单记录总金额或笔数不一致。", checkRequest.CheckDate));
                    iType = 5;
                    break;
                case 6:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]离开记录数不一致，账单记录总金额或笔数不一致。", checkRequest.CheckDate));
                    LogListView.Info(LogType.苏州通停通付停车, string.Format("获取停车记录日对账信息[{0}]离开记录数不一致，账单记录总金额或笔数不一致。", checkRequest.CheckDate));
                    iType = 6;
                    break;
                case 7:
                    Logger.GetRoot().Info(String.Format("获取停车记录日对账信息[{0}]全都不一致。", checkRequest.CheckDate));
                    LogListView.Info(LogType.苏州通停通付停车, string.Format("获取停车记录日对账信息[{0}]全都不一致。", checkRequest.CheckDate));
                    iType = 7;
                    break;
            }

            downUidRequest.OrderDate = checkRequest.CheckDate;

            // Bit test: marks 4, 5, 6 and 7 pass (for example 6 & 4 = 4), while 1, 2 and 3 give 0.
            if ((iType & 4) == 4)
            {
                // Collects the previous day's local bill IDs from the bill service selected by
                // ZenrerioConfig.YktType. CheckRecord later compares them with the server's list.
                var billService = ObjectFactory.GetService<BillService>(ZenrerioConfig.YktType);
                //停车金额或笔数不一致
                downUidRequest.ParkBillID = billService.GetZenrerioUIDs(DateTime.Now.AddDays(-1));

                // The last argument is carried into CheckRecord, where it appears only in log
                // messages.
                DownUIDEach(ref bralatroService, ref downUidRequest, ref checkRequest, 2);

                return;
            }
        }

        private void DownUIDEach(ref BralatroService bralatroService, ref BralatroRecordOrderRequest downUidRequest, ref BralatroCheckRecordRequest checkRequest, int type)
        {
            try
            {
                var res = bralatroService.DownRecordOrderList(BralatroConfig.AppKey, BralatroConfig.AppSecret, downUidRequest);

                if (res == null)
                {
                    Logger.GetRoot().Error(string.Format("停车记录流水号下载[{0}]失败。", checkRequest.CheckDate));
                    LogListView.Error(LogType.苏州通停通付停车, string.Format("停车记录流水号下载[{0}]失败。", checkRequest.CheckDate));
                }
                else
                {
                    // On a non-zero ErrCode the list is not used for counting: the server count is
                    // reported as 0, and the error message replaces the serialized UIDs in the
                    // log.
                    int serverCount = res.ErrCode == 0 ? res.List.Count : 0;
                    String uidStr = res.ErrCode == 0 ? Newtonsoft.Json.JsonConvert.SerializeObject(res.List) : res.ErrMsg;

                    // This is checked before the success branch, so on the fourth attempt or later
                    // even a good download is not compared. Counts are logged (UIDs to the log
                    // file only) and the retry chain ends.
                    if (_checkRecordNum >= 4)
                    {
                        Logger.GetRoot().Error(string.Format("停车记录日对账[{0}]已达到最大次数限制，请联系苏州通停通付停车系统运维人员进行人工校对。[本地入场数:{1},出场数:{2},金额(分):{3}；服务器{4}数:{5}],UID:\r\n{6}",
                            checkRequest.CheckDate, checkRequest.ArriveNum, checkRequest.LeaveNum, checkRequest.PayTotal, "出场", serverCount, uidStr));
                        LogListView.Error(LogType.苏州通停通付停车, string.Format("停车记录日对账[{0}]已达到最大次数限制，请联系苏州通停通付停车系统运维人员进行人工校对。[本地入场数:{1},出场数:{2},金额(分):{3}；服务器{4}数:{5}],UID在日志中查看。",
                            checkRequest.CheckDate, checkRequest.ArriveNum, checkRequest.LeaveNum, checkRequest.PayTotal, "出场", serverCount));
                    }
                    else if (res.ErrCode == 0)
                    {
                        Logger.GetRoot().Info(String.Format("停车记录流水号下载[{0}]成功。", checkRequest.CheckDate));
                        LogListView.Info(LogType.苏州通停通付停车, string.Format("停车记录流水号下载[{0}]成功。", checkRequest.CheckDate));

                        // Lists are compared only after a successful download, and CheckRecord
                        // starts the next attempt itself.
                        CheckRecord(downUidRequest, res, type);
                    }
                    else if (res.List.Count <= 0)
                    {
                        //如果不存在订单
                        Logger.GetRoot().Info(String.Format("在服务器上没有查询到[{0}]数据，准备上传历史记录...", checkRequest.CheckDate));
                        LogListView.Info(LogType.苏州通停通付停车, string.Format("在服务器上没有查询到[{0}]数据，准备上传历史记录...", checkRequest.CheckDate));
                        // An error reply with an empty list is treated as the server holding no
                        // data for that day. It waits one hour (3,600,000 ms), raises the attempt
                        // count and reconciles again.
                        Thread.Sleep(60 * 60 * 1000);
                        _checkRecordNum++;

                        UploadCheckRecordProc();
                    }
                    else
                    {
                        Logger.GetRoot().Error(String.Format("停车记录流水号下载[{0}]失败：{1}", checkRequest.CheckDate, res.ErrMsg));
                        LogListView.Error(LogType.苏州通停通付停车, string.Format("停车记录流水号下载[{0}]失败：{1}", checkRequest.CheckDate, res.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("停车记录流水号下载时出现错误。", ex);
                LogListView.Error(LogType.苏州通停通付停车, "停车记录流水号下载时出现错误。");
            }
        }

        /// <summary>
        /// For each local bill ID, scans the whole server list for a matching ParkBillId and
        /// re-uploads the bill when none matches. The work grows with local count times server
        /// count.
        /// </summary>
        private void CheckRecord(BralatroRecordOrderRequest downUidRequest, ResResult downUidResult, int type)
        {
            // An empty server list or shutdown returns without a retry, which ends reconciliation
            // for this run.
            if (downUidResult.List.Count == 0 || Status == CommunicatorStatus.Exited)
                return;

            // This lookup passes no key, unlike the one DownUID uses to collect the IDs.
            var billService = ObjectFactory.GetService<BillService>();

            if (downUidRequest.ParkBillID == null || downUidRequest.ParkBillID.Length == 0)
            {
                Logger.GetRoot().Info(string.Format("[{0}-[{1}]]不存在停车记录，无法对账。", downUidRequest.OrderDate, type));
                LogListView.Info(LogType.苏州通停通付停车, string.Format("[{0}]不存在停车记录，无法对账。", downUidRequest.OrderDate));
                return;
            }

            foreach (var id in downUidRequest.ParkBillID)
            {
                var isFind = false;

                if (Status == CommunicatorStatus.Exited)
                    break;

                foreach (var item in downUidResult.List)
                {
                    // Each server entry is cast to BralatroRecordOrder. An entry of another type
                    // throws, and DownUIDEach's catch logs it.
                    var uid = (BralatroRecordOrder)item;

                    if (id == uid.ParkBillId)
                    {
                        isFind = true;

                        break;
                    }
                }

                if (!isFind)
                {
                    Logger.GetRoot().Info(string.Format("对账失败，类型[{0}]，需要重新上传场库停车账单记录记录[{1}]。", type, id));
                    LogListView.Info(LogType.苏州通停通付停车, string.Format("对账失败，类型[{0}]，需要重新上传场库停车账单记录记录[{1}]。", type, id));

                    // A bill that cannot be found locally is logged and skipped, and the loop
                    // moves on to the next ID.
                    BillModel billModel = billService.GetBillModel(id);

                    if (billModel != null)
                    {
                        UploadBillModel(ref billService, billModel);
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("对账失败，类型[{0}]，账单记录找不到[{1}]。", type, id));
                    }
                }
            }

            // After the pass it waits one second, raises the attempt count and reconciles again,
            // so the totals are compared once more after the re-uploads.
            Thread.Sleep(1000 * 1);
            _checkRecordNum++;
            UploadCheckRecordProc();
        }

        /// <summary>
        /// Sends one bill through UploadRefundRecord. Errors are logged and not rethrown, so
        /// CheckRecord carries on with the next ID.
        /// </summary>
        private void UploadBillModel(ref BillService billService, BillModel billModel)
        {
            string billID = billModel.billID;
            var request = new BralatroRefundRecordRequest();

            request.From(billModel);

            ResResult result = null;

            try
            {
                var bralatroService = ObjectFactory.GetService<BralatroService>();

                result = bralatroService.UploadRefundRecord(BralatroConfig.AppKey, BralatroConfig.AppSecret, request);

                if (result != null && result.ErrCode == 0)
                {
                    Logger.GetRoot().Info(String.Format("上传停车账单记录[{0}]成功[{1}]。", billID, billModel.actualPay));
                    LogListView.Info(LogType.苏州通停通付停车, string.Format("上传停车账单记录[{0}]成功[{1}]。", billID, billModel.actualPay));
                }
                else
                {
                    if (result == null)
                    {
                        Logger.GetRoot().Error(String.Format("上传停车账单记录[{0}]失败[{1}]。", billID, billModel.actualPay));
                        LogListView.Error(LogType.苏州通停通付停车, string.Format("上传停车账单记录[{0}]失败[{1}]。", billID, billModel.actualPay));
                    }
                    else
                    {
                        Logger.GetRoot().Error(String.Format("上传停车账单记录[{0}]失败，状态码：{1}，消息：{2}", billID, result.ErrCode, result.ErrMsg));
                        LogListView.Error(LogType.苏州通停通付停车, string.Format("上传停车账单记录[{0}]失败，状态码：{1}，消息：{2}", billID, result.ErrCode, result.ErrMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("上传停车账单记录[{0}]失败：{1}", billID, ex.Message), ex);
                LogListView.Error(LogType.苏州通停通付停车, string.Format("上传停车账单记录[{0}]失败：{1}", billID, ex.Message));
            }

            // The local status changes only after a confirmed upload; a failed upload leaves it as
            // it was.
            if (result != null && result.ErrCode == 0)
            {
                try
                {
                    int res;

                    //如果金额为0，则需要调用缴费通道免费
                    if (billModel.actualPay == 0 && string.Equals(billModel.calcChargeInsert, "3"))
                    {
                        res = billService.UpdateBillUploadedStatusExt(billID);
                    }
                    else
                    {
                        res = billService.UpdateBillUploadedStatus(billID);
                    }

                    // A result of 0 is logged as a failed status update, and any other value is
                    // accepted silently.
                    if (res == 0)
                    {
                        Logger.GetRoot().Error(String.Format("更新停车账单记录[{0}]的上传状态失败。", billID));
                        LogListView.Error(LogType.苏州通停通付停车, string.Format("更新停车账单记录[{0}]的上传状态失败。", billID));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(String.Format("更新停车账单记录[{0}]的上传状态失败：", billID), ex);
                    LogListView.Error(LogType.苏州通停通付停车, string.Format("更新停车账单记录[{0}]的上传状态失败：{1}", billID, ex.Message));
                }
            }
        }

        //车位通知
        private void UploadParkingState(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // The request is cast to AreaRealtimeStallInfo. With no try block here, any exception
            // passes to whatever raised the event.
            var request = BralatroParkingStateRequest.From((AreaRealtimeStallInfo)e.Request);

            var bralatroService = ObjectFactory.GetService<BralatroService>();

            e.Response = ClientSyncCommunicatorResponse.From(bralatroService.UploadParkingState(BralatroConfig.AppKey, BralatroConfig.AppSecret, request));
        }

        //入场
        protected void UploadParkIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // Uploads the entry record first and the photo only after that succeeds, so no photo
            // is sent for an entry the server rejected.
            var parkIn = ((HstParkEnterModel)e.Request);
            var request = Bralatro.BralatroParkEnterRequest.From(parkIn);

            var bralatroService = ObjectFactory.GetService<Bralatro.BralatroService>();
            //上传入口
            var res = bralatroService.UploadParkIn(Bralatro.BralatroConfig.AppKey, Bralatro.BralatroConfig.AppSecret, request);

            // If the entry upload failed, its result is the reply and the photo step is skipped.
            if (res.ErrCode != 0)
            {
                e.Response = ClientSyncCommunicatorResponse.From(res);
            }
            else if (!string.IsNullOrEmpty(parkIn.HZfile) && !System.IO.File.Exists(parkIn.HZfile))
            {
                // A photo path that does not exist on disk is reported with code 300 even though
                // the entry was accepted. This branch sets Code and Msg on the existing e.Response
                // object.
                e.Response.Code = 300;
                e.Response.Msg = string.Format("[{0}]入场图片不存在，取消上传：{1}", parkIn.BizSn, parkIn.HZfile);
            }
            else if (!string.IsNullOrEmpty(parkIn.HZfile))
            {
                var requestPhoto = BralatroPhotoRequest.From(parkIn);

                res = bralatroService.UploadPhoto(BralatroConfig.AppKey, BralatroConfig.AppSecret, requestPhoto);
                
                e.Response = ClientSyncCommunicatorResponse.From(res);
                // The photo result replaces the entry result. A failed photo upload overrides it
                // with code 300 and a message saying the entry was accepted.
                if (res.ErrCode != 0)
                {
                    e.Response.Code = 300;
                    e.Response.Msg = string.Format("[{0}]上传入场记录成功，但上传入场图片失败：{1}", parkIn.BizSn, res.ErrMsg);
                }
            }
            else
            {
                // With no photo path, the entry result alone is the reply.
                e.Response = ClientSyncCommunicatorResponse.From(res);
            }
        }

        /// <summary>
        /// Builds a payment request from one of two event shapes and applies it. Any other request
        /// type throws NotSupportedException. Every throw here leaves e.Response unassigned by this
        /// handler.
        /// </summary>
        protected void UploadChargeRecord(object sender, ClientSyncCommunicatorEventArgs e)
        {
            BralatroPaymentRequest request = null;

            if (e.RequestType == ClientSyncCommunicatorRequestType.InOutCharge)
            {
                var paymentModel = (InOutChargeCenterModel)e.Request;

                // An InOutCharge needs CardInId to find its exit record; without it the handler
                // throws instead of sending a request.
                if (!paymentModel.CardInId.HasValue)
                {
                    throw new CAException(701, "入场序号为空");
                }

                CarService carService = ObjectFactory.GetService<CarService>();

                // Loads the exit record keyed by the entry ID, and both models go into the
                // request.
                CarOutDetailModel carOutDetailModel = carService.GetCarOutDetailByCardInOutID(paymentModel.CardInId.Value);

                if (carOutDetailModel == null)
                {
                    throw new CAException(3, $"未找到对应的出场记录:[{paymentModel.CardInId}]");
                }

                request = BralatroPaymentRequest.From(paymentModel, carOutDetailModel);
            }
            else if (e.RequestType == ClientSyncCommunicatorRequestType.CarOutDetail)
            {
                // A CarOutDetail event already holds the exit record, so no lookup is needed.
                request = BralatroPaymentRequest.From((CarOutDetailModel)e.Request);
            }
            else
            {
                throw new NotSupportedException($"不支持上传的缴费记录:[{e.RequestType}]");
            }

            var bralatroService = ObjectFactory.GetService<Bralatro.BralatroService>();

            e.Response = ClientSyncCommunicatorResponse.From(bralatroService.ApplyPayment(Bralatro.BralatroConfig.AppKey, Bralatro.BralatroConfig.AppSecret, request));
        }

        //离场图片
        protected void UploadParkingLeavePhoto(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // Casts to HstParkLeaveModel; unlike UploadParkIn, there is no file-existence check
            // before the photo upload.
            var request = BralatroPhotoRequest.From((HstParkLeaveModel)e.Request);

            var bralatroService = ObjectFactory.GetService<BralatroService>();

            var res = bralatroService.UploadPhoto(BralatroConfig.AppKey, BralatroConfig.AppSecret, request);

            e.Response = ClientSyncCommunicatorResponse.From(res);
        }
    }
}
