/*
 * Uploads parking-lot entry and exit records to a web service from two polling threads that run
 * alongside the base communicator until its Status becomes Closed. Each thread fetches records
 * from its own data service, posts them as one batch, and, when the result status is 201, sets
 * SendFlag to 1 on every record and persists that change. Every wait is split into 200 ms sleeps,
 * so a Closed status is noticed within about 200 ms and the thread ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Custom.ZENVELIO;
using tordenia.os.Util;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 通讯对象-ZENVELIO
    /// </summary>
    public class ClientCommunicatorZENVELIO : ClientCommunicatorDefault
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ip">服务端域名或IP地址</param>
        /// <param name="port">端口号</param>
        public ClientCommunicatorZENVELIO(string ip, int port)
        :base(ip, port)
        {
        }

        /// <summary>
        /// 服务端响应数据处理
        /// </summary>
        /// <param name="reqPackage"></param>
        /// <param name="resPackage"></param>
        protected override void DoServerResponse(Package reqPackage, ServerResPackage resPackage)
        {
           
        }

        /// <summary>
        /// Starts both upload threads before the base processing. They are foreground threads, so
        /// they keep running until Status is Closed. The same local is reused for the second thread
        /// because neither thread is joined or kept.
        /// </summary>
        protected override void StartProcess()
        {
            Thread thread=null;
            thread=new Thread(new ThreadStart(UploadInParkingData));
            thread.Start();
            thread = new Thread(new ThreadStart(UploadOutParkingData));
            thread.Start();

            base.StartProcess();
        }

        /// <summary>
        /// 上传停车场进场记录
        /// </summary>
        private void UploadInParkingData()
        {
            int uploadSuccessNum = 0;
            int uploadFailNum = 0;
            bool isFirst = true;
            int interval = 0;
            // Poll period in milliseconds, from a setting given in seconds. For example, 30
            // becomes 30000, which the wait loop below counts off in 200 ms steps.
            int cellTime = ZENVELIODiConfig.UploadCarInfoInterval * 1000;   //单位：秒
            ParkInDataService service = ObjectFactory.GetService<ParkInDataService>();
            while (this.Status != CommunicatorStatus.Closed)
            {
                // Skipped on the first pass, so data is fetched at once on start. Interval may
                // already hold time spent in a retry wait, and that time counts toward this
                // period. With a 10 s period and a 3 s retry wait, only about 7 s more is waited.
                while (!isFirst && this.Status != CommunicatorStatus.Closed && interval < cellTime)
                {
                    Thread.Sleep(200);
                    interval += 200;
                }
                // Checked again after the wait, so a Closed status set during the sleep ends the
                // thread without another fetch.
                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }
                interval = 0;
                isFirst = false;
                List<ParkInDataModel> data = null;
                try
                {
                    data = service.GetUploadCarInData();
                    // Counters are reset only when the fetch succeeds, so the totals logged on
                    // exit describe the last fetched batch, not a running sum.
                    uploadSuccessNum = 0;
                    uploadFailNum = 0;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取车辆入场数据时出现错误。", ex);
                    LogListView.Error(LogType.ZENVELIO, "获取车辆入场数据时出现错误。");
                }
                WSResult wsres = null;
                int uploadRetryNo = 0;
                // A failed or empty fetch skips the upload and goes back to waiting a full period.
                if (data == null || data.Count == 0)
                {
                    continue;
                }
                Logger.GetRoot().Info(string.Format("正在上传停车场车辆入场数据[{0}]......", data.Count));
                LogListView.Info(LogType.ZENVELIO, string.Format("正在上传停车场车辆入场数据[{0}]......", data.Count));
                //上传数据到LCYH停车场系统
                try
                {
                    wsres = service.UploadInCarInfo(data);
                }
                catch (Exception ex)
                {
                    // An exception becomes a result with status -1, so it follows the same failure
                    // branch as a rejected upload.
                    wsres = new WSResult(-1, ex.Message);
                }
                // Only status 201 counts as accepted. A null result also falls to the failure
                // branch.
                if (wsres !=null && wsres.Status == 201)
                {
                    Logger.GetRoot().Info(string.Format("上传车辆入场数据成功。"));
                    LogListView.Info(LogType.ZENVELIO, string.Format("上传车辆入场数据成功。"));
                    //发送成功则更新停车场进场记录的发送状态
                    foreach (ParkInDataModel item in data)
                    {
                        try
                        {
                            // SendFlag is set on the item before persisting, so the in-memory
                            // record stays flagged even if the update throws. uploadSuccessNum
                            // counts only updates that did not throw.
                            item.SendFlag = 1;
                            service.UpdataInCarSendFlag(item);
                            uploadSuccessNum++;
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Error(string.Format("更新停车场入场记录[{0}]的传送状态失败。", item.CardInID), ex);
                            LogListView.Error(LogType.ZENVELIO, string.Format("更新停车场入场记录[{0}]的传送状态失败。", item.CardInID));
                        }
                    }
                    // Equal only when no update threw.
                    if (uploadSuccessNum == data.Count)
                    {
                        Logger.GetRoot().Info(string.Format("车辆入场数据状态全部更新成功。"));
                        LogListView.Info(LogType.ZENVELIO, string.Format("车辆入场数据状态全部更新成功。"));
                    }
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传车辆入场数据成功失败：{0}", wsres==null ? "" : wsres.Message));
                    // uploadRetryNo is declared inside the loop, so it is 1 here. The branch below
                    // leaves through continue only when PackageRetryNumber is 0 or less.
                    uploadRetryNo++;
                    uploadFailNum++;
                    if (PackageConfig.PackageRetryNumber<=0 || uploadRetryNo > PackageConfig.PackageRetryNumber)
                    {
                        LogListView.Error(LogType.ZENVELIO, string.Format("上传车辆入场数据成功失败：{0}", wsres==null ? "" : wsres.Message));
                        continue;
                    }
                    // Retry wait in 200 ms steps. A PackageRetryInterval of 0 or less skips it.
                    // Afterwards the outer loop waits out the rest of the period and fetches the
                    // data again rather than resending this batch.
                    interval = 0;
                    while (PackageConfig.PackageRetryInterval > 0 && (PackageConfig.PackageRetryInterval * 1000) > interval && this.Status != CommunicatorStatus.Closed)
                    {
                        Thread.Sleep(200);
                        interval += 200;
                    }
                    Logger.GetRoot().Error(string.Format("上传停车场实时剩余车位失败，重试中[{0}]......", uploadRetryNo));
                    LogListView.Error(LogType.ZENVELIO, string.Format("上传停车场实时剩余车位失败，重试中[{0}]......", uploadRetryNo));
                }
            }
            // Reached only after Status becomes Closed.
            Logger.GetRoot().Info(string.Format("上传停车场入场记录完成：成功={0}，失败={1}。", uploadSuccessNum, uploadFailNum));
            LogListView.Info(LogType.ZENVELIO, string.Format("上传停车场入场记录完成：成功={0}，失败={1}。", uploadSuccessNum, uploadFailNum));
            Logger.GetRoot().Debug("退出线程UploadInParkingData。");
        }


        /// <summary>
        /// 上传停车场出场记录
        /// </summary>
        private void UploadOutParkingData()
        {
            int uploadSuccessNum = 0;
            int uploadFailNum = 0;
            bool isFirst = true;
            int interval = 0;
            // Same poll period as the entry thread, read from the same setting.
            int cellTime = ZENVELIODiConfig.UploadCarInfoInterval * 1000;   //单位：秒
            ParkOutDataService service = ObjectFactory.GetService<ParkOutDataService>();
            while (this.Status != CommunicatorStatus.Closed)
            {
                while (!isFirst && this.Status != CommunicatorStatus.Closed && interval < cellTime)
                {
                    Thread.Sleep(200);
                    interval += 200;
                }
                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }
                interval = 0;
                isFirst = false;
                List<ParkOutDataModel> data = null;
                try
                {
                    // Unlike the entry thread, the counters are not reset here.
                    data = service.GetUploadCarOutData();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取车辆出场数据时出现错误。", ex);
                    LogListView.Error(LogType.ZENVELIO, "获取车辆出场数据时出现错误。");
                }
                WSResult wsres = null;
                int uploadRetryNo = 0;
                if (data == null || data.Count == 0)
                {
                    continue;
                }
                Logger.GetRoot().Info(string.Format("正在上传停车场车辆出场数据[{0}]......", data.Count));
                LogListView.Info(LogType.ZENVELIO, string.Format("正在上传停车场车辆出场数据[{0}]......", data.Count));
                //上传数据到LCYH停车场系统
                try
                {
                    // Here the counters are reset only after the upload call returns without
                    // throwing. A batch whose upload throws therefore keeps the previous counts.
                    wsres = service.UploadOutCarInfo(data);
                    uploadSuccessNum = 0;
                    uploadFailNum = 0;
                }
                catch (Exception ex)
                {
                    wsres = new WSResult(-1, ex.Message);
                }
                if (wsres != null && wsres.Status == 201)
                {
                    Logger.GetRoot().Info(string.Format("上传车辆入场数据成功。"));
                    LogListView.Info(LogType.ZENVELIO, string.Format("上传车辆入场数据成功。"));
                    //发送成功则更新停车场出场记录的发送状态
                    foreach (ParkOutDataModel item in data)
                    {
                        // Incremented before the update is tried, so after the loop it always
                        // equals data.Count. Failed updates appear only in the log.
                        uploadSuccessNum++;
                        item.SendFlag = 1;
                        try
                        {
                            service.UpdataOutCarSendFlag(item);
                        }
                        catch (Exception ex)
                        {
                            Logger.GetRoot().Error(string.Format("更新停车场出场记录[{0}]的传送状态失败。", item.CardInOutID), ex);
                            LogListView.Error(LogType.ZENVELIO, string.Format("更新停车场出场记录[{0}]的传送状态失败。", item.CardInOutID));
                        }
                    }
                    if (uploadSuccessNum == data.Count)
                    {
                        Logger.GetRoot().Info(string.Format("车辆出场数据状态全部更新成功。"));
                        LogListView.Info(LogType.ZENVELIO, string.Format("车辆出场数据状态全部更新成功。"));
                    }
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传车辆出场数据失败：{0}", wsres == null ? "" : wsres.Message));
                    uploadRetryNo++;
                    uploadFailNum++;
                    // As in the entry thread, uploadRetryNo is 1 at this check, so continue is
                    // taken only when PackageRetryNumber is 0 or less.
                    if (PackageConfig.PackageRetryNumber <= 0 || uploadRetryNo > PackageConfig.PackageRetryNumber)
                    {
                        LogListView.Error(LogType.ZENVELIO, string.Format("上传车辆出场数据失败：{0}", wsres == null ? "" : wsres.Message));
                        continue;
                    }
                    interval = 0;
                    // Same 200 ms retry wait as for entries. The time spent here also counts
                    // toward the next poll period.
                    while (PackageConfig.PackageRetryInterval > 0 && (PackageConfig.PackageRetryInterval * 1000) > interval && this.Status != CommunicatorStatus.Closed)
                    {
                        Thread.Sleep(200);
                        interval += 200;
                    }
                    Logger.GetRoot().Error(string.Format("上传车辆出场数据失败，重试中[{0}]......", uploadRetryNo));
                    LogListView.Error(LogType.ZENVELIO, string.Format("上传车辆出场数据失败，重试中[{0}]......", uploadRetryNo));
                }
            }
            // Logged once, when the loop ends on a Closed status.
            Logger.GetRoot().Info(string.Format("上传停车场出场记录完成：成功={0}，失败={1}。", uploadSuccessNum, uploadFailNum));
            LogListView.Info(LogType.ZENVELIO, string.Format("上传停车场出场记录完成：成功={0}，失败={1}。", uploadSuccessNum, uploadFailNum));
            Logger.GetRoot().Debug("退出线程UploadOutParkingData。");
        }
    }
}
