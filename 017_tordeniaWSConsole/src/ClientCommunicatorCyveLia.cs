/*
 * Runs the periodic upload and monitoring jobs of a client communicator. Start-up first removes
 * repeated upload records and sends the device list on the calling thread, then starts eight
 * worker threads. Each worker reads local data from services obtained through ObjectFactory,
 * converts it with DataConverter and sends it to a remote service. Every worker loop ends once the
 * inherited Status equals CommunicatorStatus.StartService (a stop, as the comments here call it),
 * and every wait sleeps in 200 ms steps that re-read Status. Failed sends are retried up to
 * PackageRetryNumber times, PackageRetryInterval seconds apart, and local records are marked as
 * uploaded only after the remote side reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

using tordenia.os.Util;
using tordenia.os.Pub;
using tordenia.os.Park;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;

using RestSharp;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 提供飞凡接口客户端通讯功能
    /// </summary>
    public class ClientCommunicatorCyveLia : ClientCommunicatorDefault
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="ip">服务器的IP地址</param>
        /// <param name="port">服务器端口</param>
        public ClientCommunicatorCyveLia(string ip, int port)
            : base(ip, port)
        {
        }

        /// <summary>
        /// 选择该线程执行后服务器要返回的包来调用这个方法
        /// </summary>
        /// <param name="reqPackage">请求数据包</param>
        /// <param name="resPackage">返回数据包</param>
        protected override void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        {
        }

        /// <summary>
        /// 开始处理
        /// </summary>
        protected override void StartProcess()
        {
            // The two preparation steps run on the calling thread, then the workers start, and
            // only after that does the base StartProcess run. The single thread variable is
            // reused, so no worker handle is kept or joined.
            Thread thread = null;

            Logger.GetRoot().Debug("系统数据准备中......");
            LogListView.Info(LogType.System, "系统数据准备中......");
            // Repeated upload records are removed before the device list is sent, and both finish
            // before any worker exists. The ReportMachines worker started below fetches and sends
            // the unuploaded device list again on its first pass, because that pass does not wait.
            DeleteRepeatData();
            ReportAllMachines();
            Logger.GetRoot().Debug("系统数据准备完成");
            LogListView.Info(LogType.System, "系统数据准备完成");

            // Each job gets its own thread built with default settings, so these are foreground
            // threads. Each one ends only when its own loop sees the stop status.
            thread = new Thread(new ThreadStart(AddVipMember));
            thread.Start();

            thread = new Thread(new ThreadStart(SyncChargeRule));
            thread.Start();

            thread = new Thread(new ThreadStart(UploadAcrossDayNotLeaveData));
            thread.Start();

            thread = new Thread(new ThreadStart(UploadRealtimeSpaces));
            thread.Start();

            thread = new Thread(new ThreadStart(ReportMachines));
            thread.Start();

            thread = new Thread(new ThreadStart(ReportFault));
            thread.Start();

            thread = new Thread(new ThreadStart(CheckPCStatusUpdate));
            thread.Start();

            thread = new Thread(new ThreadStart(HeartBeat));
            thread.Start();

            base.StartProcess();
        }

        /// <summary>
        /// 删除重复上传记录
        /// </summary>
        private void DeleteRepeatData()
        {
            // A failure is logged and swallowed, so start-up still goes on to the device report
            // and the workers.
            try
            {
                var service = ObjectFactory.GetService<tordenia.os.Pub.Upload.UploadService>();
                service.DeleteRepeatData();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("删除重复上传记录时出现错误。", ex);
                LogListView.Error(LogType.System, "删除重复上传记录时出现错误。");
            }
        }

        /// <summary>
        /// 固定用户上传
        /// </summary>
        private void AddVipMember()
        {
            // run starts true, so the first pass skips the wait. It is set false on every pass, so
            // each later pass waits a full interval.
            var run = true;
            // AddVipMemberInterval is in minutes. For example, 5 gives 5 * 60 * 1000 = 300000 ms,
            // which takes 1500 sleeps of 200 ms.
            var syncInterval = tordenia.os.Custom.CyveLia.CyveLiaConfig.AddVipMemberInterval * 60 * 1000;
            var syncRest = 0;

            var uploadService = ObjectFactory.GetService<tordenia.os.Pub.Upload.UploadService>();
            var userService = ObjectFactory.GetService<tordenia.os.Custom.CyveLia.User.UserService>();
            // The outer loop repeats pass after pass until a stop. The inner wait also tests
            // Status, so a stop during the pause is seen within one 200 ms step.
            while (Status != CommunicatorStatus.StartService)
            {
                while (!run
                    && Status != CommunicatorStatus.StartService
                    && syncRest < syncInterval)
                {
                    Thread.Sleep(200);
                    syncRest += 200;
                }
                // A stop seen during the wait ends the thread before any more data is fetched.
                if (Status == CommunicatorStatus.StartService)
                {
                    break;
                }

                syncRest = 0;
                run = false;
                // Both lists stay null when fetching or converting fails. The check below turns
                // that into a skipped pass, not an exit from the thread.
                List<tordenia.os.Pub.Upload.UploadModel> unuploadList = null;
                List<tordenia.os.Custom.CyveLia.User.CarFreeTimeInfo> carFreeTimeList = null;
                try
                {
                    unuploadList = uploadService.GetUnuploadVipMemberList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的固定用户记录列表时出现错误。", ex);
                    LogListView.Error(LogType.OtherProcess, "获取未上传的固定用户记录列表时出现错误。");
                }
                // Conversion runs only for a non-empty fetch. For an empty or failed fetch,
                // carFreeTimeList stays null.
                if (unuploadList != null && unuploadList.Count > 0)
                {
                    try
                    {
                        carFreeTimeList = DataConverter.ToCarFreeTimeInfos(unuploadList);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("获取固定用户记录详细信息时出现错误。", ex);
                        LogListView.Error(LogType.OtherProcess, "获取固定用户记录详细信息时出现错误。");
                    }
                }
                // An empty or failed pass goes back to the interval wait. run is already false, so
                // the pass does not repeat at once.
                if (carFreeTimeList == null || carFreeTimeList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传固定用户记录[{0}]......", carFreeTimeList.Count));
                LogListView.Info(LogType.OtherProcess, string.Format("正在上传固定用户记录[{0}]......", carFreeTimeList.Count));
                // AddVipMemberMax is the batch size. A list of at most max records goes in one
                // call, and a longer list is split into consecutive batches. Because count is
                // above zero here, a max of zero or less always takes the split path.
                var max = tordenia.os.Custom.CyveLia.CyveLiaConfig.AddVipMemberMax;
                var num = 0;
                var uplaodList = new List<tordenia.os.Custom.CyveLia.User.CarFreeTimeInfo>();
                var result = false;
                var msg = string.Empty;
                var retryCount = 0;
                // This retry loop sends the whole list on each attempt. result holds only the
                // outcome of the latest call, so true after an attempt means every batch sent in
                // it was accepted.
                while (Status != CommunicatorStatus.StartService)
                {
                    try
                    {
                        if (carFreeTimeList.Count <= max)
                        {
                            // For this service a remote Status of 0 counts as success. Any other
                            // value puts response.Msg into the failure message that is used if
                            // retries run out.
                            var response = userService.AddVipMember(carFreeTimeList);
                            result = response.Status == 0;
                            msg = string.Format("上传固定用户记录{0}。", result ? "成功" : "失败：" + response.Msg);

                            if (result)
                            {
                                Logger.GetRoot().Info(msg);
                                LogListView.Info(LogType.OtherProcess, msg);
                            }
                        }
                        else
                        {
                            // Each attempt rebuilds the batches from the first record. A retry
                            // after a failed batch therefore sends the earlier, already accepted
                            // batches again.
                            num = 0;
                            uplaodList = new List<tordenia.os.Custom.CyveLia.User.CarFreeTimeInfo>();
                            for (var j = 0; j < carFreeTimeList.Count; j++)
                            {
                                uplaodList.Add(carFreeTimeList[j]);
                                num++;
                                // A batch is sent when it holds max records or at the last record.
                                // With 25 records and max 10, sends happen at j = 9, 19 and 24,
                                // logged as 1-10, 11-20 and 21-25, since j + 2 - num is the
                                // one-based first index. A max of zero or less sends every record
                                // alone.
                                if (j >= carFreeTimeList.Count - 1 || num >= max)
                                {
                                    msg = string.Format("正在上传固定用户记录[{0}-{1}]......", j + 2 - num, j + 1);
                                    Logger.GetRoot().Info(msg);
                                    LogListView.Info(LogType.OtherProcess, msg);

                                    // Each batch goes out as its own list. That is why uplaodList
                                    // is replaced with a new list after a send, not cleared.
                                    var response = userService.AddVipMember(uplaodList);
                                    result = response.Status == 0;
                                    msg = string.Format("上传固定用户记录[{0}-{1}]{2}。", j + 2 - num, j + 1, result ? "成功" : "失败：" + response.Msg);

                                    if (result)
                                    {
                                        Logger.GetRoot().Info(msg);
                                        LogListView.Info(LogType.OtherProcess, msg);
                                        if (Status == CommunicatorStatus.StartService)
                                        {
                                            // If the service stops after a good batch, the loop
                                            // leaves with result still true. The outer loop then
                                            // breaks, and the list is left unmarked because the
                                            // service stopped.
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // A rejected batch ends this attempt with result false, so
                                        // the later batches of the attempt are not sent.
                                        break;
                                    }

                                    // The count and list are reset so the next batch starts empty.
                                    num = 0;
                                    uplaodList = new List<tordenia.os.Custom.CyveLia.User.CarFreeTimeInfo>();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception is logged with its message only and then falls through to
                        // the same result and retry checks as a rejected call.
                        Logger.GetRoot().Error(string.Format("上传固定用户记录失败: {0}", ex.Message));
                        LogListView.Error(LogType.OtherProcess, string.Format("上传固定用户记录失败: {0}", ex.Message));
                    }

                    if (result)
                    {
                        break;
                    }

                    // PackageRetryNumber bounds the retries. With 3, failures raise retryCount to
                    // 1, 2 and 3 and retry, and the fourth failure raises it to 4 and gives up, so
                    // there are at most four attempts. A value of zero or less allows a single
                    // attempt.
                    retryCount++;
                    if (ServerConfig.PackageConfig.PackageRetryNumber <= 0 || retryCount > ServerConfig.PackageConfig.PackageRetryNumber)
                    {
                        Logger.GetRoot().Error(msg);
                        LogListView.Error(LogType.OtherProcess, msg);
                        break;
                    }

                    // The pause lasts PackageRetryInterval seconds in 200 ms steps. It is skipped
                    // when that interval is zero or less, and it is cut short by a stop.
                    var retryRest = 0;
                    while (ServerConfig.PackageConfig.PackageRetryInterval > 0
                        && ServerConfig.PackageConfig.PackageRetryInterval * 1000 > retryRest
                        && Status != CommunicatorStatus.StartService)
                    {
                        Thread.Sleep(200);
                        retryRest += 200;
                    }

                    Logger.GetRoot().Error(string.Format("{0}重试中[{1}]......", msg, retryCount));
                    LogListView.Error(LogType.OtherProcess, string.Format("{0}重试中[{1}]......", msg, retryCount));
                }

                // Records are marked only when the retry loop ended with success and no stop.
                // After retries run out, or after a stop, they stay unmarked.
                if (Status != CommunicatorStatus.StartService && result)
                {
                    try
                    {
                        // The original upload records are marked, not the converted list. A
                        // returned count of zero is reported only as a warning.
                        num = uploadService.UpdateUploadSuccess(unuploadList);
                        if (num == 0)
                        {
                            Logger.GetRoot().Warn(string.Format("更新固定用户记录的上传状态失败。"));
                            LogListView.Warn(LogType.OtherProcess, string.Format("更新固定用户记录的上传状态失败。"));
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("更新固定用户记录的上传状态失败：{0}", ex.Message));
                        LogListView.Error(LogType.OtherProcess, string.Format("更新固定用户记录的上传状态失败：{0}", ex.Message));
                    }
                }
                Logger.GetRoot().Info(string.Format("上传固定用户记录完成。"));
                LogListView.Info(LogType.OtherProcess, string.Format("上传固定用户记录完成。"));
            }

            Logger.GetRoot().Debug("退出线程AddVipMember。");
        }

        /// <summary>
        /// 停车场计费规则上传
        /// </summary>
        private void SyncChargeRule()
        {
            // run starts true, so the charge rules are sent once as soon as the thread starts,
            // whatever the time. Each later pass waits for the configured hour and minute.
            var run = true;
            var syncTimeHour = tordenia.os.Custom.CyveLia.CyveLiaConfig.SyncChargeRuleTimeHour;
            var syncTimeMinute = tordenia.os.Custom.CyveLia.CyveLiaConfig.SyncChargeRuleTimeMinute;
            var syncRest = 0;

            var tariffService = ObjectFactory.GetService<tordenia.os.Park.Tariff.TariffService>();
            var uploadService = ObjectFactory.GetService<tordenia.os.Custom.CyveLia.Upload.UploadService>();
            while (Status != CommunicatorStatus.StartService)
            {
                // The wait ends when both the hour and the minute of the local clock match
                // SyncChargeRuleTimeHour and SyncChargeRuleTimeMinute. For example, 2 and 30
                // trigger during 02:30. syncRest grows here but is reset before it is read.
                while (!run
                    && Status != CommunicatorStatus.StartService
                    && (DateTime.Now.Hour != syncTimeHour || DateTime.Now.Minute != syncTimeMinute))
                {
                    Thread.Sleep(200);
                    syncRest += 200;
                }
                if (Status == CommunicatorStatus.StartService)
                {
                    break;
                }

                // syncRest is reset so the two-minute pause at the end of the pass counts from
                // zero.
                syncRest = 0;
                run = false;
                List<tordenia.os.Park.Tariff.TariffModel> tariffList = null;
                List<tordenia.os.Custom.CyveLia.Tariff.ChargeRule> chardeRuleList = null;
                try
                {
                    tariffList = tariffService.GetTariffMasterList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取停车场计费规则列表时出现错误。", ex);
                    LogListView.Error(LogType.OtherProcess, "获取停车场计费规则列表时出现错误。");
                }
                // Conversion runs only when rules were fetched. A failure leaves chardeRuleList
                // null, so the pass sends nothing but still takes the two-minute pause.
                if (tariffList != null && tariffList.Count > 0)
                {
                    try
                    {
                        chardeRuleList = DataConverter.ToChargeRules(tariffList);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("停车场计费规则转换时出现错误。", ex);
                        LogListView.Error(LogType.OtherProcess, "停车场计费规则转换时出现错误。");
                    }
                }

                tordenia.os.Custom.CyveLia.WSResult response = null;
                var retryCount = 0;
                var idx = 0;
                // Rules are sent one at a time. idx moves on after a success, or after the retries
                // for that rule run out, so one failing rule does not hold back the rest.
                while (chardeRuleList != null && chardeRuleList.Count > 0 && idx < chardeRuleList.Count)
                {
                    // A retryCount of 0 marks the first try for the current rule. A higher value
                    // logs the attempt as a retry.
                    if (retryCount == 0)
                    {
                        Logger.GetRoot().Info(string.Format("正在上传停车场计费规则[{0}]......", chardeRuleList[idx].RuleName));
                        LogListView.Info(LogType.OtherProcess, string.Format("正在上传停车场计费规则[{0}]......", chardeRuleList[idx].RuleName));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传停车场计费规则[{0}]失败，重试中[{1}]......", chardeRuleList[idx].RuleName, retryCount));
                        LogListView.Error(LogType.OtherProcess, string.Format("上传停车场计费规则[{0}]失败，重试中[{1}]......", chardeRuleList[idx].RuleName, retryCount));
                    }

                    try
                    {
                        response = uploadService.SyncChargeRule(chardeRuleList[idx]);
                    }
                    catch (Exception ex)
                    {
                        // An exception becomes a result with Status 1 and the exception text, so
                        // it goes through the same failure path as a remote rejection.
                        response = new tordenia.os.Custom.CyveLia.WSResult(1, ex.Message);
                    }
                    // A stop during the call ends the pass before the result is judged or idx
                    // moves.
                    if (Status == CommunicatorStatus.StartService)
                    {
                        break;
                    }
                    // Status 0 is success here. retryCount is reset so the next rule starts with a
                    // full retry budget.
                    if (response != null && response.Status == 0)
                    {
                        Logger.GetRoot().Info(string.Format("上传停车场计费规则[{0}]成功。", chardeRuleList[idx].RuleName));
                        LogListView.Info(LogType.OtherProcess, string.Format("上传停车场计费规则[{0}]成功。", chardeRuleList[idx].RuleName));
                        retryCount = 0;
                        idx++;
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传停车场计费规则[{0}]失败：{1}", chardeRuleList[idx].RuleName, response == null ? "" : response.Msg));

                        // With PackageRetryNumber 2, a rule is tried up to three times. After that
                        // the failure is also shown in the list view, and idx moves to the next
                        // rule with retryCount back at 0.
                        retryCount++;
                        if (tordenia.os.Communicator.ServerConfig.PackageConfig.PackageRetryNumber <= 0 || retryCount > tordenia.os.Communicator.ServerConfig.PackageConfig.PackageRetryNumber)
                        {
                            LogListView.Error(LogType.OtherProcess, string.Format("上传停车场计费规则[{0}]失败：{1}", chardeRuleList[idx].RuleName, response == null ? "" : response.Msg));
                            retryCount = 0;
                            idx++;
                        }
                        else
                        {
                            var retryRest = 0;
                            while (tordenia.os.Communicator.ServerConfig.PackageConfig.PackageRetryInterval > 0
                                && tordenia.os.Communicator.ServerConfig.PackageConfig.PackageRetryInterval * 1000 > retryRest
                                && Status != CommunicatorStatus.StartService)
                            {
                                Thread.Sleep(200);
                                retryRest += 200;
                            }
                        }
                    }
                }

                // After each pass the thread sleeps 120000 ms, that is, two minutes. A pass can
                // end inside its trigger minute, and this pause moves the clock past that minute
                // so the time check cannot start a second pass in it.
                while (Status != CommunicatorStatus.StartService && syncRest < 120000)
                {
                    Thread.Sleep(200);
                    syncRest += 200;
                }
                syncRest = 0;
            }

            Logger.GetRoot().Debug("退出线程SyncChargeRule。");
        }

        /// <summary>
        /// 跨天未离场上传
        /// </summary>
        private void UploadAcrossDayNotLeaveData()
        {
            // The schedule matches the charge-rule job: one pass at thread start, then one a day
            // at UploadAcrossDayNotLeaveDataTimeHour and UploadAcrossDayNotLeaveDataTimeMinute,
            // with a two-minute pause after each pass.
            var run = true;
            var syncTimeHour = tordenia.os.Custom.CyveLia.CyveLiaConfig.UploadAcrossDayNotLeaveDataTimeHour;
            var syncTimeMinute = tordenia.os.Custom.CyveLia.CyveLiaConfig.UploadAcrossDayNotLeaveDataTimeMinute;
            var syncRest = 0;

            var carService = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>();
            var uploadService = ObjectFactory.GetService<tordenia.os.Custom.CyveLia.Upload.UploadService>();
            while (Status != CommunicatorStatus.StartService)
            {
                while (!run
                    && Status != CommunicatorStatus.StartService
                    && (DateTime.Now.Hour != syncTimeHour || DateTime.Now.Minute != syncTimeMinute))
                {
                    Thread.Sleep(200);
                    syncRest += 200;
                }
                if (Status == CommunicatorStatus.StartService)
                {
                    break;
                }

                syncRest = 0;
                run = false;
                List<tordenia.os.Park.Car.CarInModel> acrossDayNotLeaveList = null;
                List<tordenia.os.Custom.CyveLia.InOut.ParkingData> parkingDataList = null;
                try
                {
                    acrossDayNotLeaveList = carService.GetAcrossDayNotLeaveData();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取跨天未离场停车数据列表时出现错误。", ex);
                    LogListView.Error(LogType.OtherProcess, "获取跨天未离场停车数据列表时出现错误。");
                }
                // Conversion runs only for a non-empty fetch. A failure leaves parkingDataList
                // null, and the pass then goes straight to the closing pause.
                if (acrossDayNotLeaveList != null && acrossDayNotLeaveList.Count > 0)
                {
                    try
                    {
                        parkingDataList = DataConverter.ToParkingData(acrossDayNotLeaveList);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error("跨天未离场停车数据转换时出现错误。", ex);
                        LogListView.Error(LogType.OtherProcess, "跨天未离场停车数据转换时出现错误。");
                    }
                }

                tordenia.os.Custom.CyveLia.WSResult response = null;
                var retryCount = 0;
                // The whole converted list goes in one call. The loop repeats only to retry, and
                // it ends on the first success or when the retries run out.
                while (parkingDataList != null && parkingDataList.Count > 0)
                {
                    if (retryCount == 0)
                    {
                        Logger.GetRoot().Info(string.Format("正在上传跨天未离场停车数据[{0}]......", parkingDataList.Count));
                        LogListView.Info(LogType.OtherProcess, string.Format("正在上传跨天未离场停车数据[{0}]......", parkingDataList.Count));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传跨天未离场停车数据失败，重试中[{0}]......", retryCount));
                        LogListView.Error(LogType.OtherProcess, string.Format("上传跨天未离场停车数据失败，重试中[{0}]......", retryCount));
                    }

                    try
                    {
                        // The last argument is parkingDataList.Count, so the count always matches
                        // the list sent with Config.MerchantID.
                        response = uploadService.UploadAcrossDayNotLeaveData(parkingDataList, tordenia.os.Util.Config.MerchantID, parkingDataList.Count);
                    }
                    catch (Exception ex)
                    {
                        // An exception becomes a Status 1 result and is retried like a remote
                        // failure.
                        response = new tordenia.os.Custom.CyveLia.WSResult(1, ex.Message);
                    }
                    if (response != null && response.Status == 0)
                    {
                        Logger.GetRoot().Info(string.Format("上传跨天未离场停车数据成功。"));
                        LogListView.Info(LogType.OtherProcess, string.Format("上传跨天未离场停车数据成功。"));
                        break;
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传跨天未离场停车数据失败：{0}", response == null ? "" : response.Msg));

                        retryCount++;
                        if (tordenia.os.Communicator.ServerConfig.PackageConfig.PackageRetryNumber <= 0 || retryCount > tordenia.os.Communicator.ServerConfig.PackageConfig.PackageRetryNumber)
                        {
                            LogListView.Error(LogType.OtherProcess, string.Format("上传跨天未离场停车数据失败：{0}", response == null ? "" : response.Msg));
                            // After the last allowed failure the pass ends. Nothing is sent again
                            // until the next scheduled time.
                            break;
                        }
                        else
                        {
                            var retryRest = 0;
                            // The retry loop does not test Status itself. After a stop this pause
                            // is skipped, so any remaining retries run back to back.
                            while (tordenia.os.Communicator.ServerConfig.PackageConfig.PackageRetryInterval > 0
                                && tordenia.os.Communicator.ServerConfig.PackageConfig.PackageRetryInterval * 1000 > retryRest
                                && Status != CommunicatorStatus.StartService)
                            {
                                Thread.Sleep(200);
                                retryRest += 200;
                            }
                        }
                    }
                }

                while (Status != CommunicatorStatus.StartService && syncRest < 120000)
                {
                    Thread.Sleep(200);
                    syncRest += 200;
                }
                syncRest = 0;
            }

            Logger.GetRoot().Debug("退出线程UploadAcrossDayNotLeaveData。");
        }

        /// <summary>
        /// 车位实时状态上传
        /// </summary>
        private void UploadRealtimeSpaces()
        {
            var run = true;
            // UploadRealtimeSpacesInterval is in seconds, unlike the minute-based intervals of the
            // other workers. For example, 30 gives 30000 ms.
            var syncInterval = tordenia.os.Custom.CyveLia.CyveLiaConfig.UploadRealtimeSpacesInterval * 1000;
            var syncRest = 0;

            var areaService = ObjectFactory.GetService<tordenia.os.Park.Area.AreaService>();
            var uploadService = ObjectFactory.GetService<tordenia.os.Custom.CyveLia.Upload.UploadService>();
            while (Status != CommunicatorStatus.StartService)
            {
                while (!run
                    && Status != CommunicatorStatus.StartService
                    && syncRest < syncInterval)
                {
                    Thread.Sleep(200);
                    syncRest += 200;
                }
                if (Status == CommunicatorStatus.StartService)
                {
                    break;
                }

                syncRest = 0;
                run = false;
                tordenia.os.Park.Area.AreaParamsModel areaParams = null;
                try
                {
                    // A fetch failure leaves areaParams null, which skips the send for this
                    // interval.
                    areaParams = areaService.GetRealtimeSpaces();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取停车场实时已用车位总数时出现错误。", ex);
                    LogListView.Error(LogType.OtherProcess, "获取停车场实时已用车位总数时出现错误。");
                }

                tordenia.os.Custom.CyveLia.WSResult response = null;
                var retryCount = 0;
                // Total and Used are sent with Config.MerchantID and a fixed last argument of 0.
                // The loop repeats only to retry, and there is no closing pause, so the next pass
                // waits just the interval.
                while (areaParams != null)
                {
                    Logger.GetRoot().Info(string.Format("正在上传停车场实时已用车位总数[total={0}, used={1}]......", areaParams.Total, areaParams.Used));
                    LogListView.Info(LogType.OtherProcess, string.Format("正在上传停车场实时已用车位总数[total={0}, used={1}]............", areaParams.Total, areaParams.Used));
                    try
                    {
                        response = uploadService.UploadRealtimeSpaces(Config.MerchantID, areaParams.Total, areaParams.Used, 0);
                    }
                    catch (Exception ex)
                    {
                        // An exception becomes a Status 1 result and takes the failure path.
                        response = new tordenia.os.Custom.CyveLia.WSResult(1, ex.Message);
                    }
                    if (response != null && response.Status == 0)
                    {
                        Logger.GetRoot().Info(string.Format("上传停车场实时已用车位总数成功。"));
                        LogListView.Info(LogType.OtherProcess, string.Format("上传停车场实时已用车位总数成功。"));
                        break;
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传停车场实时已用车位总数失败：{0}", response == null ? "" : response.Msg));

                        retryCount++;
                        // The retry bound works as in the other jobs: at most PackageRetryNumber +
                        // 1 attempts, and only one attempt when the setting is zero or less.
                        if (tordenia.os.Communicator.ServerConfig.PackageConfig.PackageRetryNumber <= 0 || retryCount > tordenia.os.Communicator.ServerConfig.PackageConfig.PackageRetryNumber)
                        {
                            LogListView.Error(LogType.OtherProcess, string.Format("上传停车场实时已用车位总数失败：{0}", response == null ? "" : response.Msg));
                            break;
                        }
                        else
                        {
                            var retryRest = 0;
                            while (tordenia.os.Communicator.ServerConfig.PackageConfig.PackageRetryInterval > 0
                                && tordenia.os.Communicator.ServerConfig.PackageConfig.PackageRetryInterval * 1000 > retryRest
                                && Status != CommunicatorStatus.StartService)
                            {
                                Thread.Sleep(200);
                                retryRest += 200;
                            }
                        }

                        // This retry message is logged after the pause, just before the next
                        // attempt.
                        Logger.GetRoot().Error(string.Format("上传停车场实时已用车位总数失败，重试中[{0}]......", retryCount));
                        LogListView.Error(LogType.OtherProcess, string.Format("上传停车场实时已用车位总数失败，重试中[{0}]......", retryCount));
                    }
                }
            }

            Logger.GetRoot().Debug("退出线程UploadRealtimeSpaces。");
        }

        /// <summary>
        /// 设备状态定时更新
        /// </summary>
        private void ReportMachines()
        {
            // The period comes from ReportFaultInterval, in minutes, the same setting the
            // ReportFault worker uses, so both run on the same schedule. run starts true, so the
            // first report happens at once.
            var run = true;
            var syncInterval = tordenia.os.Custom.CyveLia.CyveLiaConfig.ReportFaultInterval * 60 * 1000;
            var syncRest = 0;

            while (Status != CommunicatorStatus.StartService)
            {
                while (!run
                    && Status != CommunicatorStatus.StartService
                    && syncRest < syncInterval)
                {
                    Thread.Sleep(200);
                    syncRest += 200;
                }
                if (Status == CommunicatorStatus.StartService)
                {
                    break;
                }

                syncRest = 0;
                run = false;

                // Each pass fetches the unuploaded device list again and sends it. Fetch,
                // conversion, sending and marking are each guarded inside the called methods.
                ReportAllMachines();
            }

            Logger.GetRoot().Debug("退出线程ReportMachines。");
        }

        /// <summary>
        /// 上传所有设备信息
        /// </summary>
        private void ReportAllMachines()
        {
            // A failed fetch leaves list null, and the ReportMachines overload treats that as
            // nothing to send. Start-up and the periodic worker both use this method.
            List<tordenia.os.Pub.Upload.UploadModel> list = null;
            try
            {
                var uploadService = ObjectFactory.GetService<tordenia.os.Pub.Upload.UploadService>();
                list = uploadService.GetUnuploadNewDeviceList();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的新设备信息时出现错误。", ex);
                LogListView.Error(LogType.OtherProcess, "获取未上传的新设备信息时出现错误。");
            }
            ReportMachines(list);
        }

        /// <summary>
        /// 上传设备信息
        /// </summary>
        /// <param name="list">上传记录</param>
        private void ReportMachines(List<tordenia.os.Pub.Upload.UploadModel> list)
        {
            // Null or empty input returns at once, with no log lines.
            if (list == null || list.Count == 0)
            {
                return;
            }

            // A conversion error leaves deviceInfoList null, and the check below then returns
            // without sending or marking anything.
            List<tordenia.os.Custom.CyveLia.Device.DeviceInfo> deviceInfoList = null;
            try
            {
                deviceInfoList = DataConverter.ToDeviceInfos(list);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("把上传记录转换为飞凡接口的设备信息时出现错误。", ex);
                LogListView.Error(LogType.OtherProcess, "把上传记录转换为飞凡接口的设备信息时出现错误。");
            }

            if (deviceInfoList == null || deviceInfoList.Count == 0)
            {
                return;
            }
            Logger.GetRoot().Debug(string.Format("正在上传设备信息[{0}]......", deviceInfoList.Count));
            LogListView.Info(LogType.OtherProcess, string.Format("正在上传设备信息[{0}]......", deviceInfoList.Count));

            var uploadMervice = ObjectFactory.GetService<tordenia.os.Pub.Upload.UploadService>();
            var deviceService = ObjectFactory.GetService<tordenia.os.Custom.CyveLia.Device.DeviceService>();
            // ReportFaultMax is the batch size for device uploads. Batches split by the same rule
            // as the VIP upload: a send at max records or at the last record.
            var max = tordenia.os.Custom.CyveLia.CyveLiaConfig.ReportFaultMax;
            var num = 0;
            var uplaodList = new List<tordenia.os.Custom.CyveLia.Device.DeviceInfo>();

            var result = false;
            var msg = string.Empty;
            var retryCount = 0;
            // Retries follow the VIP upload: whole-list attempts that each restart from the first
            // batch, bounded by PackageRetryNumber and spaced by PackageRetryInterval seconds.
            while (Status != CommunicatorStatus.StartService)
            {
                try
                {
                    if (deviceInfoList.Count <= max)
                    {
                        var response = deviceService.ReportMachines(deviceInfoList);
                        // For the device service, success is Status 200, not the 0 used by the VIP
                        // and charge-rule calls.
                        result = response.Status == 200;
                        msg = string.Format("上传设备信息{0}。", result ? "成功" : "失败：" + response.Msg);

                        if (result)
                        {
                            Logger.GetRoot().Debug(msg);
                            LogListView.Info(LogType.OtherProcess, msg);
                        }
                    }
                    else
                    {
                        num = 0;
                        uplaodList = new List<tordenia.os.Custom.CyveLia.Device.DeviceInfo>();
                        for (var j = 0; j < deviceInfoList.Count; j++)
                        {
                            uplaodList.Add(deviceInfoList[j]);
                            num++;
                            // For example, 7 devices with max 3 are sent at j = 2, 5 and 6, logged
                            // as 1-3, 4-6 and 7-7.
                            if (j >= deviceInfoList.Count - 1 || num >= max)
                            {
                                msg = string.Format("正在上传设备信息[{0}-{1}]......", j + 2 - num, j + 1);
                                Logger.GetRoot().Debug(msg);
                                LogListView.Info(LogType.OtherProcess, msg);

                                var response = deviceService.ReportMachines(uplaodList);
                                result = response.Status == 200;
                                msg = string.Format("上传设备信息[{0}-{1}]{2}。", j + 2 - num, j + 1, result ? "成功" : "失败：" + response.Msg);

                                if (result)
                                {
                                    Logger.GetRoot().Debug(msg);
                                    LogListView.Info(LogType.OtherProcess, msg);
                                    if (Status == CommunicatorStatus.StartService)
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    // A rejected batch ends the attempt, so the later batches of
                                    // this attempt are not sent.
                                    break;
                                }

                                num = 0;
                                uplaodList = new List<tordenia.os.Custom.CyveLia.Device.DeviceInfo>();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传设备信息失败: {0}", ex.Message));
                    LogListView.Error(LogType.OtherProcess, string.Format("上传设备信息失败: {0}", ex.Message));
                }

                if (result)
                {
                    break;
                }

                retryCount++;
                if (ServerConfig.PackageConfig.PackageRetryNumber <= 0 || retryCount > ServerConfig.PackageConfig.PackageRetryNumber)
                {
                    Logger.GetRoot().Error(msg);
                    LogListView.Error(LogType.OtherProcess, msg);
                    break;
                }

                var retryRest = 0;
                while (ServerConfig.PackageConfig.PackageRetryInterval > 0
                    && ServerConfig.PackageConfig.PackageRetryInterval * 1000 > retryRest
                    && Status != CommunicatorStatus.StartService)
                {
                    Thread.Sleep(200);
                    retryRest += 200;
                }

                Logger.GetRoot().Error(string.Format("{0}重试中[{1}]......", msg, retryCount));
                LogListView.Error(LogType.OtherProcess, string.Format("{0}重试中[{1}]......", msg, retryCount));
            }

            if (Status != CommunicatorStatus.StartService && result)
            {
                try
                {
                    // Marking goes through UpdateUploadSuccessByPkv on the original upload
                    // records. A count of zero is only a warning.
                    num = uploadMervice.UpdateUploadSuccessByPkv(list);
                    if (num == 0)
                    {
                        Logger.GetRoot().Warn(string.Format("更新设备信息的上传状态失败。"));
                        LogListView.Warn(LogType.OtherProcess, string.Format("更新设备信息的上传状态失败。"));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新设备信息的上传状态失败：{0}", ex.Message));
                    LogListView.Error(LogType.OtherProcess, string.Format("更新设备信息的上传状态失败：{0}", ex.Message));
                }
            }
            Logger.GetRoot().Debug(string.Format("上传设备信息完成。"));
            LogListView.Info(LogType.OtherProcess, string.Format("上传设备信息完成。"));
        }

        /// <summary>
        /// 报错信息定时更新
        /// </summary>
        private void ReportFault()
        {
            // The interval is ReportFaultInterval minutes, and the first pass runs at once. Each
            // pass sends the unuploaded status records of three device types in turn.
            var run = true;
            var syncInterval = tordenia.os.Custom.CyveLia.CyveLiaConfig.ReportFaultInterval * 60 * 1000;
            var syncRest = 0;

            var monDeviceStatusService = ObjectFactory.GetService<tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusService>();
            var deviceService = ObjectFactory.GetService<tordenia.os.Custom.CyveLia.Device.DeviceService>();
            while (Status != CommunicatorStatus.StartService)
            {
                while (!run
                    && Status != CommunicatorStatus.StartService
                    && syncRest < syncInterval)
                {
                    Thread.Sleep(200);
                    syncRest += 200;
                }
                if (Status == CommunicatorStatus.StartService)
                {
                    break;
                }

                syncRest = 0;
                run = false;
                List<tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusModel> list = null;
                // One condition object is reused for all three queries, and only DevType changes
                // between them.
                var condition = new tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusConditionModel();
                // Each device type has its own try block, so an error for one type is logged and
                // the next type is still processed.
                try
                {
                    condition.DevType = (int)tordenia.os.Common.MonDeviceType.PassGate;
                    list = monDeviceStatusService.GetCurrentUnuploadStatusList(condition);
                    ReportFault(list);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传道闸控制机状态时出现错误。", ex);
                    LogListView.Error(LogType.OtherProcess, "上传道闸控制机状态时出现错误。");
                }

                try
                {
                    condition.DevType = (int)tordenia.os.Common.MonDeviceType.DVRCompose;
                    list = monDeviceStatusService.GetCurrentUnuploadStatusList(condition);
                    ReportFault(list);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传工作站电脑状态时出现错误。", ex);
                    LogListView.Error(LogType.OtherProcess, "上传工作站电脑状态时出现错误。");
                }

                try
                {
                    condition.DevType = (int)tordenia.os.Common.MonDeviceType.DVRShareDunCamera;
                    list = monDeviceStatusService.GetCurrentUnuploadStatusList(condition);
                    ReportFault(list);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传卡口专用高清摄像状态时出现错误。", ex);
                    LogListView.Error(LogType.OtherProcess, "上传卡口专用高清摄像状态时出现错误。");
                }
            }

            Logger.GetRoot().Debug("退出线程ReportFault。");
        }

        /// <summary>
        /// 报错信息上传
        /// </summary>
        /// <param name="list">设备状态ID列表</param>
        private void ReportFault(List<tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusModel> list)
        {
            // A null or empty list returns without logging.
            if (list == null || list.Count == 0)
            {
                return;
            }

            var monDeviceStatusService = ObjectFactory.GetService<tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusService>();
            var deviceService = ObjectFactory.GetService<tordenia.os.Custom.CyveLia.Device.DeviceService>();
            // hasSend becomes true once any record converts. Only then is the completion line
            // logged at the end.
            var hasSend = false;
            foreach (var m in list)
            {
                // Records are sent one at a time. A stop ends the loop before the next record, and
                // the records left over stay unmarked.
                if (Status == CommunicatorStatus.StartService)
                {
                    break;
                }

                tordenia.os.Custom.CyveLia.Device.DeviceStatusInfo deviceStatusInfo = null;
                try
                {
                    deviceStatusInfo = DataConverter.ToDeviceStatusInfo(m);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("把上传记录转换为飞凡接口的设备状态时出现错误。", ex);
                    LogListView.Error(LogType.OtherProcess, "把上传记录转换为飞凡接口的设备状态时出现错误。");
                }

                // A record whose conversion fails or returns null is skipped and stays unmarked.
                if (deviceStatusInfo == null)
                {
                    continue;
                }
                Logger.GetRoot().Debug(string.Format("正在上传设备状态（{0},{1}）......", m.DevNo, deviceStatusInfo.Desc));
                LogListView.Info(LogType.OtherProcess, string.Format("正在上传设备状态（{0},{1}）......", m.DevNo, deviceStatusInfo.Desc));

                hasSend = true;
                tordenia.os.Custom.CyveLia.WSHardResult response = null;
                // machineType stays 1 for any device type not listed below. For PassGate it is 1
                // when ID is 3 and 2 otherwise; for DVRCompose and DVRShareDunCamera it is 1 when
                // ID is 0 and 2 otherwise.
                int machineType = 1;
                try
                {
                    switch ((tordenia.os.Common.MonDeviceType)m.DevType)
                    {
                        case tordenia.os.Common.MonDeviceType.PassGate:
                            machineType = m.ID == 3 ? 1 : 2;
                            break;
                        case tordenia.os.Common.MonDeviceType.DVRCompose:
                            machineType = m.ID == 0 ? 1 : 2;
                            break;
                        case tordenia.os.Common.MonDeviceType.DVRShareDunCamera:
                            machineType = m.ID == 0 ? 1 : 2;
                            break;
                    }
                    response = deviceService.ReportFault(deviceStatusInfo, machineType);
                    // A failure is either a Status other than 200, reported with Msg, or a 200
                    // whose first Data.List entry has a Status other than 1, reported with that
                    // entry's Desc. A null response logs nothing here.
                    if (response != null && (response.Status != 200 || (response.Data != null && response.Data.List != null && response.Data.List[0].Status != 1)))
                    {
                        var msg = string.Format("上传设备状态（{0}）失败：{1}", m.DevNo, response.Status != 200 ? response.Msg : response.Data.List[0].Desc);
                        Logger.GetRoot().Error(msg);
                        LogListView.Error(LogType.OtherProcess, msg);
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传设备状态（{0}）失败: {1}", m.DevNo, ex.Message));
                    LogListView.Error(LogType.OtherProcess, string.Format("上传设备状态（{0}）失败: {1}", m.DevNo, ex.Message));
                }

                // Only a 200 response whose first list entry has Status 1 marks the record as
                // Sended, found by its SeqNo. Every other outcome leaves it unmarked.
                if (response != null && response.Status == 200 && response.Data != null && response.Data.List != null && response.Data.List[0].Status == 1)
                {
                    try
                    {
                        // An update error is logged for that device and does not stop the
                        // remaining records.
                        monDeviceStatusService.UpdateSendStatus(m.SeqNo, tordenia.os.Common.DataSendStatus.Sended);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("更新上传状态（{0}）失败：{1}", m.DevNo, ex.Message));
                        LogListView.Error(LogType.OtherProcess, string.Format("更新上传状态（{0}）失败：{1}", m.DevNo, ex.Message));
                    }
                }
            }

            if (hasSend)
            {
                Logger.GetRoot().Debug(string.Format("上传设备状态完成。"));
                LogListView.Info(LogType.OtherProcess, string.Format("上传设备状态完成。"));
            }
        }

        /// <summary>
        /// 电脑状态更新检查
        /// </summary>
        private void CheckPCStatusUpdate()
        {
            // Unlike the other workers, run starts false, so the first check happens only after a
            // full CheckPCStatusUpdateInterval, in minutes.
            var run = false;
            var syncInterval = Config.CheckPCStatusUpdateInterval * 60 * 1000;
            var syncRest = 0;

            var pcService = ObjectFactory.GetService<tordenia.os.Pub.PCSet.PCSetService>();
            var monDeviceStatusService = ObjectFactory.GetService<tordenia.os.Pub.MonDeviceStatus.MonDeviceStatusService>();
            while (Status != CommunicatorStatus.StartService)
            {
                while (!run
                    && Status != CommunicatorStatus.StartService
                    && syncRest < syncInterval)
                {
                    Thread.Sleep(200);
                    syncRest += 200;
                }
                if (Status == CommunicatorStatus.StartService)
                {
                    break;
                }

                syncRest = 0;
                run = false;
                try
                {
                    // outtime is now plus twice the interval. For example, a 5-minute interval is
                    // 300000 ms, so outtime is ten minutes ahead. The same value goes to the PC
                    // query and to every status fix in this pass.
                    var outtime = DateTime.Now.AddMilliseconds(syncInterval * 2);
                    var list = pcService.GetUnupdatedStatusPCSet(outtime);
                    if (list != null && list.Count > 0)
                    {
                        Logger.GetRoot().Info(string.Format("正在更新电脑状态【{0}】。", list.Count));
                        LogListView.Info(LogType.OtherProcess, string.Format("正在更新电脑状态【{0}】。", list.Count));
                        foreach (var q in list)
                        {
                            // The device key is the decimal value of MonDeviceType.DVRCompose, an
                            // underscore and the PC number; for an enum value N and PCNo 7 it
                            // reads N_7. Each listed PC is passed with its HostName, a fixed 0 and
                            // outtime.
                            monDeviceStatusService.FixMonDeviceStatus(
                                ((int)tordenia.os.Common.MonDeviceType.DVRCompose).ToString("D") + "_" + q.PCNo,
                                q.HostName, 0, outtime);
                        }
                        Logger.GetRoot().Info(string.Format("更新电脑状态【{0}】完成。", list.Count));
                        LogListView.Info(LogType.OtherProcess, string.Format("更新电脑状态【{0}】完成。", list.Count));
                    }
                }
                catch (Exception ex)
                {
                    // An exception anywhere in the pass, even partway through the list, is logged
                    // once. The PCs not yet fixed wait for the next interval.
                    Logger.GetRoot().Error("检查电脑状态更新时出现错误。", ex);
                    LogListView.Error(LogType.OtherProcess, "检查电脑状态更新时出现错误。");
                }
            }

            Logger.GetRoot().Debug("退出线程CheckPCStatusUpdate。");
        }

        /// <summary>
        /// 心跳包
        /// </summary>
        private void HeartBeat()
        {
            // HeartBeatInterval is in minutes. run starts true, so the first heartbeat is sent as
            // soon as the thread starts.
            var run = true;
            var syncInterval = tordenia.os.Custom.CyveLia.CyveLiaConfig.HeartBeatInterval * 60 * 1000;
            var syncRest = 0;

            var systemService = ObjectFactory.GetService<tordenia.os.Custom.CyveLia.System.SystemService>();
            while (Status != CommunicatorStatus.StartService)
            {
                while (!run
                    && Status != CommunicatorStatus.StartService
                    && syncRest < syncInterval)
                {
                    Thread.Sleep(200);
                    syncRest += 200;
                }
                if (Status == CommunicatorStatus.StartService)
                {
                    break;
                }

                syncRest = 0;
                run = false;
                try
                {
                    // Success is a non-null response with Status 200, and a null response logs an
                    // empty reason. Failures are only logged, and the next heartbeat still waits a
                    // full interval.
                    var response = systemService.HeartBeat();
                    if (response == null || response.Status != 200)
                    {
                        var msg = string.Format("监控广场停车设备与主机通讯状态时出现错误：{0}", response == null ? string.Empty : response.Msg);
                        Logger.GetRoot().Error(msg);
                        LogListView.Error(LogType.OtherProcess, msg);
                    }
                    else
                    {
                        Logger.GetRoot().Debug("与主机通讯正常");
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("监控广场停车设备与主机通讯状态时出现错误。", ex);
                    LogListView.Error(LogType.OtherProcess, string.Format("监控广场停车设备与主机通讯状态时出现错误：{0}", ex.Message));
                }
            }

            Logger.GetRoot().Debug("退出线程HeartBeat。");
        }
    }
}
