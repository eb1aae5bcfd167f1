/*
 * Runs two background upload loops beside the base communicator. One sends parking in/out records
 * and the other sends parking state records to a parking web service. Each record is serialized to
 * XML and sent through Parkinginfo, using the system type and serial values from
 * JiaoGuanSuoConfig. StartProcess launches both threads before handing over to the base start, and
 * each loop keeps running until the inherited Status reads 初始化. A record counts as uploaded only
 * when the reply parses and its Result is "01". In/out records are then flagged as sent through
 * InOutDataService, while state records are only counted.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Custom.JiaoGuanSuo;
using tordenia.os.Custom.JiaoGuanSuo.ParkingInOut;
using tordenia.os.Custom.JiaoGuanSuo.ParkingState;
using tordenia.os.Util;
using tordenia.os.WSProxy;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 交管所
    /// </summary>
    public class ClientCommunicatorJgs : ClientCommunicatorDefault
    {
        public ClientCommunicatorJgs(string ip, int port)
            : base(ip, port)
        {
        }

        /// <summary>
        /// Replies from the base connection need no handling here, so the override does nothing.
        /// </summary>
        protected override void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        {
        }

        protected override void StartProcess()
        {
            // This one client is handed to both threads, but only the state thread uses it; the
            // in/out thread builds its own.
            var client = new ParkingPortTypeClient();

            // 停车场进出场记录上传
            Thread thrInOutData = new Thread(UploadParkInOutRecords);
            thrInOutData.Start(client);

            // 停车场状态信息上传
            var thr = new Thread(UploadParkingStateRecord);
            thr.Start(client);

            // The threads start before the base start; if Status still reads 初始化 when a loop first
            // checks it, that loop ends without uploading anything.
            base.StartProcess();
        }

        private void UploadParkInOutRecords(object obj)
        {
            // The thread argument is ignored, and this instance serves every pass of the loop.
            var client = new ParkingPortTypeClient();

            // Each pass uploads whatever batch the service returns, then pauses 300 ms. Status is
            // checked only between passes, so a batch already under way is finished before the
            // thread exits.
            while (Status != tordenia.os.Communicator.Communicate.CommunicatorStatus.初始化)
            {
                UploadParkInOutRecords(client);
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Uploads one batch: fetch, then for each record serialize, send, parse the reply and, on
        /// success, save the sent flag. The counters are local, so the summary logged at the end
        /// covers only this batch.
        /// </summary>
        private void UploadParkInOutRecords(ParkingPortTypeClient service)
        {
            int successCount = 0;
            int failureCount = 0;

            InOutDataService inOutDataService = ObjectFactory.GetService<InOutDataService>();
            List<InOutData> updateInOutDatas = null;

            Logger.GetRoot().Debug(string.Format("正在获取未上传的进出场记录......"));

            // A failed fetch is logged and leaves the list null, which ends the pass at the check
            // below.
            try
            {
                updateInOutDatas = inOutDataService.GetUploadInOutData();
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车场未上传的进出场记录时出现错误。", ex);
                LogListView.Error(tordenia.os.Util.LogType.停车场, "获取停车场未上传的进出场记录时出现错误。");
            }

            if (updateInOutDatas == null || updateInOutDatas.Count == 0)
                return;

            Logger.GetRoot().Info(String.Format("正在上传停车场进出场记录[{0}]......", updateInOutDatas.Count));
            LogListView.Info(tordenia.os.Util.LogType.停车场, String.Format("正在上传停车场进出场记录[{0}]......", updateInOutDatas.Count));

            foreach (InOutData inOutData in updateInOutDatas)
            {
                string inOutDataText = string.Empty;

                InOutDataData dataItem = inOutData.Data;
                InOutDataHead headItem = inOutData.Head;

                try
                {
                    // A record that cannot be serialized is skipped without being sent or counted
                    // in either total.
                    inOutDataText = ObjectFactory.XmlSerialize<InOutData>(inOutData);
                }
                catch (Exception serException)
                {
                    Logger.GetRoot().Error(string.Format("无法把停车进出场记录[{0}]转换为XML字符串。", dataItem.Jccsjid), serException);
                    LogListView.Error(tordenia.os.Util.LogType.停车场, string.Format("无法把停车场进出场记录[{0}]转换为XML字符串。", dataItem.Jccsjid));
                    continue;
                }

                InOutResponseResult responseResult = null;
                InOutResponseResultResponse response = null;

                headItem.Scsj = DateUtil.Format(DateTime.Now);

                try
                {
                    Logger.GetRoot().Info(string.Format("上传停车场进出场数据: {0}。", inOutDataText));

                    // Any exception from the call or from parsing its reply leaves responseResult
                    // null. The record then falls into the failure branch and gets no reason
                    // message.
                    var resultText = service.Parkinginfo(JiaoGuanSuoConfig.GetInOutDataSystemType,
                        JiaoGuanSuoConfig.GetInOutDatajkxlh, inOutDataText);
                    Logger.GetRoot().Info(string.Format("上传结果: {0}。", resultText));

                    responseResult = ObjectFactory.XmlDataDeserialize<InOutResponseResult>(resultText);
                    response = responseResult.Response;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传停车场进出场记录[{0}]失败。", dataItem.Jccsjid), ex);
                    LogListView.Error(tordenia.os.Util.LogType.停车场, string.Format("上传停车场进出场记录[{0}]失败。", dataItem.Jccsjid));
                }

                // Only the code "01" counts as success; any other code is a failure and is turned
                // into readable text for the log by JGSResponseStatus.
                if (responseResult != null && response.Result == "01")
                {
                    successCount++;

                    // SendFlag 1 marks the record as sent. If saving that flag fails, the error is
                    // logged but the record still stays in the success count.
                    inOutData.SendFlag = 1;

                    try
                    {
                        inOutDataService.UpdateInOutUploadFlag(inOutData);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("更新停车场进出场记录[{0}]的传送状态失败。", dataItem.Jccsjid), ex);
                        LogListView.Error(tordenia.os.Util.LogType.停车场, string.Format("更新停车场进出场记录[{0}]的传送状态失败。", dataItem.Jccsjid));
                    }
                }
                else
                {
                    failureCount++;

                    if (responseResult != null)
                    {
                        string logText = string.Format("上传停车场进出场记录[{0}]失败原因：{1}。", dataItem.Jccsjid, JGSResponseStatus.ToString(response.Result));
                        Logger.GetRoot().Error(logText);
                        LogListView.Error(tordenia.os.Util.LogType.停车场, logText);
                    }
                }
            }

            Logger.GetRoot().Info(string.Format("上传停车场进出场记录完成：成功={0}，失败={1}。", successCount, failureCount));
            LogListView.Info(tordenia.os.Util.LogType.停车场, string.Format("上传停车场进出场记录完成：成功={0}，失败={1}。", successCount, failureCount));
        }

        /// <summary>
        /// State loop: the first pass runs at once because newCycle starts true, and each later
        /// pass first waits the configured interval.
        /// </summary>
        private void UploadParkingStateRecord(object obj)
        {
            var client = obj as ParkingPortTypeClient;

            var newCycle = true;
            // The config value is in seconds. For example, 10 gives 10000 ms, which the wait loop
            // reaches after 34 sleeps of 300 ms (10200 ms), because it only compares after each
            // step.
            var uploadParkingStateInterval = JiaoGuanSuoConfig.UploadParkingStateInterval * 1000;
            var interval = 0;
            var successCount = 0;
            var failureCount = 0;

            var parkingStateService = ObjectFactory.GetService<ParkingStateService>();

            List<ParkingStateData> updateParkingStateDatas = null;

            // The iterator clause logs the totals after every pass, including passes ended by
            // continue. successCount and failureCount are never reset, so these figures are
            // running totals since the thread started.
            for (; Status != tordenia.os.Communicator.Communicate.CommunicatorStatus.初始化;
                Logger.GetRoot().Info(string.Format("上传停车场状态记录完成：成功={0}，失败={1}。", successCount, failureCount)),
                LogListView.Info(tordenia.os.Util.LogType.停车场, string.Format("上传停车场状态记录完成：成功={0}，失败={1}。", successCount, failureCount)))
            {
                // Waiting in 300 ms steps rather than one long sleep lets a status change end the
                // wait within about 300 ms.
                while (!newCycle && Status != tordenia.os.Communicator.Communicate.CommunicatorStatus.初始化 &&
                     interval < uploadParkingStateInterval)
                {
                    Thread.Sleep(300);
                    interval += 300;
                }

                // Leaving by break skips the iterator clause, so no summary is logged on exit.
                if (Status == tordenia.os.Communicator.Communicate.CommunicatorStatus.初始化)
                    break;

                // Resetting here makes the next cycle wait a full interval again.
                interval = 0;
                newCycle = false;

                Logger.GetRoot().Debug("正在获取上传停车场状态记录...");

                try
                {
                    updateParkingStateDatas = parkingStateService.GetUploadParkingState();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取上传停车场状态记录时出现错误。", ex);
                    LogListView.Error(tordenia.os.Util.LogType.停车场, "获取上传停车场状态记录时出现错误。");
                }

                // A null or empty result goes straight to the next wait, still logging the
                // unchanged totals.
                if (updateParkingStateDatas == null || updateParkingStateDatas.Count == 0)
                    continue;

                Logger.GetRoot().Info(String.Format("正在上传停车场状态记录[{0}]......", updateParkingStateDatas.Count));
                LogListView.Info(tordenia.os.Util.LogType.停车场, String.Format("正在上传停车场状态记录[{0}]......", updateParkingStateDatas.Count));

                foreach (ParkingStateData parkingStateData in updateParkingStateDatas)
                {
                    string parkingDataText = string.Empty;

                    Data item = parkingStateData.Data;

                    try
                    {
                        parkingDataText = ObjectFactory.XmlSerialize<ParkingStateData>(parkingStateData);
                    }
                    catch (Exception serException)
                    {
                        Logger.GetRoot().Error(string.Format("无法把停车场状态记录[{0}]转换为XML字符串。", item.Ztsjid), serException);
                        LogListView.Error(tordenia.os.Util.LogType.停车场, string.Format("无法把停车场状态记录[{0}]转换为XML字符串。", item.Ztsjid));
                        // As with in/out records, a record that fails to serialize is left out of
                        // both counts.
                        continue;
                    }

                    ParkingStateResponseResult responseResult = null;
                    ParkingStateResponseResultResponse response = null;

                    item.Scsj = DateUtil.Format(DateTime.Now);

                    try
                    {
                        Logger.GetRoot().Info(string.Format("上传停车场状态数据: {0}。", parkingDataText));
                        var resultText = client.Parkinginfo(JiaoGuanSuoConfig.GetParkingStateSystemType,
                            JiaoGuanSuoConfig.GetParkingStatejkxlh, parkingDataText);
                        Logger.GetRoot().Info(string.Format("上传结果: {0}。", resultText));
                        responseResult =
                            ObjectFactory.XmlDataDeserialize<ParkingStateResponseResult>(resultText);
                        response = responseResult.Response;
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("上传停车场状态记录[{0}]失败。", item.Ztsjid), ex);
                        LogListView.Error(tordenia.os.Util.LogType.停车场, string.Format("上传停车场状态记录[{0}]失败。", item.Ztsjid));
                    }

                    // Unlike in/out records, a successful state record is only counted; nothing is
                    // written back through ParkingStateService.
                    if (responseResult != null && response.Result == "01")
                    {
                        successCount++;
                    }
                    else
                    {
                        failureCount++;
                        if (responseResult != null)
                        {
                            string logText = string.Format("上传停车场状态记录[{0}]失败原因：{1}。", item.Ztsjid, JGSResponseStatus.ToString(response.Result));
                            Logger.GetRoot().Error(logText);
                            LogListView.Error(tordenia.os.Util.LogType.停车场, logText);
                        }
                    }
                }
            }

            // Reached either through the break above or when the for condition finds Status at
            // 初始化.
            Logger.GetRoot().Debug("退出线程UploadParkingStateRecord。");
        }
    }
}
