/*
 * Uploads entry and exit records to the RENROFEN platform from two polling threads that run beside
 * the base communicator. StartProcess starts both threads and then the base processing. Each
 * thread loops until Status becomes Close. On every pass it fetches pending records from
 * RENROFENService, uploads them as one batch and, when the server answers status 201, marks each
 * record as sent. All waits are cut into 200 ms slices, so a close is noticed within about 200 ms.
 * DoServerResponse is empty, so packages coming from the cloud get no handling here.
 */
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Custom.RENROFEN;
using tordenia.os.CATone;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
using System;
using System.Threading;
using System.Collections.Generic;
using tordenia.os.Custom.MIBEVIK;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 浙江星空智慧停车场客户端通讯器
    /// </summary>
    public class ClientCommunicatorRENROFEN : ClientCommunicatorDefault
    {
        //浙江星空智慧停车数据服务实现
        private RENROFENService renroFenDataService
        {
            // Falls back to a lazy lookup if the field is null. The field is also set eagerly by
            // its initializer.
            get
            {
                if (_renroFenDataService == null)
                {
                    _renroFenDataService = ObjectFactory.GetService<RENROFENService>();
                }

                return _renroFenDataService;
            }
        }

        private RENROFENService _renroFenDataService = ObjectFactory.GetService<RENROFENService>();

        /// <summary>
        /// 构造浙江星空停车数据通讯类
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public ClientCommunicatorRENROFEN(string ip, int port) : base(ip, port)
        {
        }

        /// <summary>
        /// 进入云端通讯器的数据
        /// </summary>
        /// <param name="reqPackage"></param>
        /// <param name="resPackage"></param>
        protected override void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        {
           
        }

        /// <summary>
        /// 启动通讯器
        /// </summary>
        protected override void StartProcess()
        {
            // The thread references are not kept, so nothing joins them. They are foreground
            // threads by default and keep the process alive until their loops see Close.
            Thread thread = null;
            thread = new Thread(UploadInParkingData);
            thread.Start();
            thread = new Thread(UploadOutParkingData);
            thread.Start();

            base.StartProcess();
        }

        /// <summary>
        /// 上传停车场入场记录
        /// </summary>
        private void UploadInParkingData()
        {
            int success = 0;
            int failed = 0;
            bool firstPass = true;
            int sleepTotalTime = 0;
            // The interval is in seconds. For example, 30 gives 30000 ms, which is 150 sleeps of
            // 200 ms between passes.
            int sleepTime = RENROFENConfig.UploadCarInfoInterval * 1000;
            while (Status != CommunicatorStatus.Close)
            {
                // The first pass skips the wait, so the first upload happens right after start.
                while (!firstPass && Status != CommunicatorStatus.Close && sleepTotalTime < sleepTime)
                {
                    Thread.Sleep(200);
                    sleepTotalTime += 200;
                }

                // Checked again after waiting, so no fetch or upload starts once the communicator
                // is closing.
                if (Status == CommunicatorStatus.Close)
                    break;

                sleepTotalTime = 0;
                firstPass = false;

                List<CheckInReqPack> checkInReqPackList = null;
                try
                {
                    checkInReqPackList = renroFenDataService.GetUploadCheckInData();
                    // The counters are reset only when a fetch succeeds, so the final summary
                    // covers the last batch only.
                    success = failed = 0;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取车辆入场数据时出现错误。", ex);
                    LogListView.Error(LogType.RENROFEN, "获取车辆入场数据时出现错误。");
                }

                WSResult wsResult = null;
                int retryCount = 0;
                // An empty result, or a failed fetch that left the list null, goes straight back
                // to the wait at the top of the loop.
                if (checkInReqPackList == null || checkInReqPackList.Count == 0)
                    continue;
                Logger.GetRoot().Info($"正在上传停车场车辆入场数据[{checkInReqPackList.Count}]......");
                LogListView.Info(LogType.RENROFEN, $"正在上传停车场车辆入场数据[{checkInReqPackList.Count}]......");
                try
                {
                    // Any exception becomes a WSResult with status -1, so it takes the failure
                    // branch below.
                    wsResult = renroFenDataService.UploadInCarInfo(checkInReqPackList);
                }
                catch (Exception ex)
                {
                    wsResult = new WSResult(-1, ex.Message);
                }

                // Only status 201 counts as success. Every record in the batch is then marked as
                // sent, even when FailCount is above zero.
                if (wsResult != null && wsResult.Status == 201)
                {
                    if (wsResult.FailCount == 0)
                    {
                        Logger.GetRoot().Info($"上传车辆入场数据成功。");
                        LogListView.Info(LogType.RENROFEN, $"上传车辆入场数据成功。");
                    }
                    else
                    {
                        Logger.GetRoot().Info($"有{wsResult.FailCount}条车辆入场数据上传失败。");
                        LogListView.Error(LogType.RENROFEN, $"有{wsResult.FailCount}条车辆入场数据上传失败。");
                    }

                    foreach (CheckInReqPack checkInReqPack in checkInReqPackList)
                    {
                        try
                        {
                            renroFenDataService.UpdataInCarUploadStatus(checkInReqPack);
                            // Counted only after the status update succeeds, so a failed update
                            // keeps success below the list count and the 'all updated' message is
                            // skipped.
                            success++;
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Error($"更新停车场入场记录[{checkInReqPack.AutoID}]的传送状态失败。", ex);
                            LogListView.Error(LogType.RENROFEN, $"更新停车场入场记录[{checkInReqPack.AutoID}]的传送状态失败。");
                        }
                    }

                    if (success == checkInReqPackList.Count)
                    {
                        Logger.GetRoot().Info($"车辆入场数据状态全部更新成功。");
                        LogListView.Info(LogType.RENROFEN, $"车辆入场数据状态全部更新成功。");
                    }
                        
                }
                else
                {
                    Logger.GetRoot().Error($"上传车辆入场数据成功失败：{(wsResult == null ? "" : wsResult.Message)}");

                    retryCount++;
                    failed++;

                    // retryCount is declared inside the loop, so it is 1 here on every failure.
                    // With PackageRetryNumber 3, 1 > 3 is false and the retry wait runs. Only a
                    // setting of 0 or less takes this final-failure branch.
                    if (PackageConfig.PackageRetryNumber <= 0 || retryCount > PackageConfig.PackageRetryNumber)
                    {
                        LogListView.Error(LogType.RENROFEN, $"上传车辆入场数据成功失败：{(wsResult == null ? "" : wsResult.Message)}");
                    }
                    else
                    {
                        int sleepTime2 = 0;
                        // Waits PackageRetryInterval seconds in 200 ms slices. The loop then waits
                        // the normal upload interval again before refetching, so the total delay
                        // is both intervals added together.
                        while (PackageConfig.PackageRetryInterval > 0 && PackageConfig.PackageRetryInterval * 1000 > sleepTime2 && Status != CommunicatorStatus.Close)
                        {
                            Thread.Sleep(200);
                            sleepTime2 += 200;
                        }

                        Logger.GetRoot().Error($"上传车辆入场数据成功失败，重试中[{retryCount}]......");
                        LogListView.Error(LogType.RENROFEN, $"上传车辆入场数据成功失败，重试中[{retryCount}]......");
                    }
                }
            }

            // Runs once, after Close ends the loop. It reports the counters from the last
            // processed batch.
            Logger.GetRoot().Info($"上传停车场入场记录完成：成功={success}，失败={failed}。");
            LogListView.Info(LogType.RENROFEN, $"上传停车场入场记录完成：成功={success}，失败={failed}。");
            Logger.GetRoot().Debug($"退出线程UploadInParkingData。");
        }

        /// <summary>
        /// 上传停车场出场记录
        /// </summary>
        private void UploadOutParkingData()
        {
            int success = 0;
            int failed = 0;
            bool firstPass = true;
            int sleepTotalTime = 0;
            // Uses the same interval setting as the entry thread, so both record types are polled
            // on the same schedule.
            int sleepTime = RENROFENConfig.UploadCarInfoInterval * 1000;
            while (Status != CommunicatorStatus.Close)
            {
                while (!firstPass && Status != CommunicatorStatus.Close && sleepTotalTime < sleepTime)
                {
                    Thread.Sleep(200);
                    sleepTotalTime += 200;
                }

                if (Status == CommunicatorStatus.Close)
                    break;

                sleepTotalTime = 0;
                firstPass = false;

                List<CheckOutReqPack> checkOutReqPackList = null;
                try
                {
                    // Unlike the entry thread, the counters are not reset here. They are reset
                    // only after a successful upload call, further down.
                    checkOutReqPackList = renroFenDataService.GetUploadCheckOutData();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取车辆出场数据时出现错误。", ex);
                    LogListView.Error(LogType.RENROFEN, "获取车辆出场数据时出现错误。");
                }

                WSResult wsResult = null;
                int retryCount = 0;
                if (checkOutReqPackList == null || checkOutReqPackList.Count == 0)
                    continue;
                Logger.GetRoot().Info($"正在上传停车场车辆出场数据[{checkOutReqPackList.Count}]......");
                LogListView.Info(LogType.RENROFEN, $"正在上传停车场车辆出场数据[{checkOutReqPackList.Count}]......");
                try
                {
                    wsResult = renroFenDataService.UploadOutCarInfo(checkOutReqPackList);
                    // Reset here only when UploadOutCarInfo returns without throwing, so the
                    // counters cover the last batch whose upload call completed.
                    success = failed = 0;
                }
                catch (Exception ex)
                {
                    wsResult = new WSResult(-1, ex.Message);
                }

                // Same rule as the entry thread: status 201 marks every fetched exit record as
                // sent.
                if (wsResult != null && wsResult.Status == 201)
                {
                    if (wsResult.FailCount == 0)
                    {
                        Logger.GetRoot().Info($"上传车辆出场数据成功。");
                        LogListView.Info(LogType.RENROFEN, $"上传车辆出场数据成功。");
                    }
                    else
                    {
                        Logger.GetRoot().Info($"有{wsResult.FailCount}条车辆出场数据上传失败。");
                        LogListView.Error(LogType.RENROFEN, $"有{wsResult.FailCount}条车辆出场数据上传失败。");
                    }

                    foreach (CheckOutReqPack checkOutReqPack in checkOutReqPackList)
                    {
                        // Incremented before the update attempt, so success counts records
                        // processed rather than updates that succeeded.
                        success++;
                        try
                        {
                            renroFenDataService.UpdataOutCarUploadStatus(checkOutReqPack);
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Error($"更新停车场出场记录[{checkOutReqPack.AutoID}]的传送状态失败。", ex);
                            LogListView.Error(LogType.RENROFEN, $"更新停车场出场记录[{checkOutReqPack.AutoID}]的传送状态失败。");
                        }
                    }
                  
                    if (success == checkOutReqPackList.Count)
                    {
                        Logger.GetRoot().Info($"车辆出场数据状态全部更新成功。");
                        LogListView.Info(LogType.RENROFEN, $"车辆出场数据状态全部更新成功。");
                    }
                }
                else
                {
                    Logger.GetRoot().Error($"上传车辆出场数据失败：{(wsResult == null ? "" : wsResult.Message)}");

                    retryCount++;
                    failed++;
                    //超过最大重试次数，不重试。
                    if (PackageConfig.PackageRetryNumber <= 0 || retryCount > PackageConfig.PackageRetryNumber)
                    {
                        LogListView.Error(LogType.RENROFEN, $"上传车辆出场数据失败：{(wsResult == null ? "" : wsResult.Message)}");
                    }
                    else
                    {
                        int sleepTime2 = 0;
                        // The same sliced retry wait as the entry thread. A close cuts it short.
                        while (PackageConfig.PackageRetryInterval > 0 && PackageConfig.PackageRetryInterval * 1000 > sleepTime2 && Status != CommunicatorStatus.Close)
                        {
                            Thread.Sleep(200);
                            sleepTime2 += 200;
                        }

                        Logger.GetRoot().Error($"上传车辆出场数据失败，重试中[{retryCount}]......");
                        LogListView.Error(LogType.RENROFEN, $"上传车辆出场数据失败，重试中[{retryCount}]......");
                    }
                }
            }

            // Logs the exit thread's last-batch counters once the loop has ended because of Close.
            Logger.GetRoot().Info($"上传停车场出场记录完成：成功={success}，失败={failed}。");
            LogListView.Info(LogType.RENROFEN, $"上传停车场出场记录完成：成功={success}，失败={failed}。");
            Logger.GetRoot().Debug($"退出线程UploadOutParkingData。");
        }

    }
}
