/*
 * Pushes locally stored parking data to a server over the communicator connection, using four
 * threads started from StartProcess: a daily sign-in, and polling loops for entry, exit and charge
 * records. Each loop fetches records not yet marked uploaded and sends each one alone with
 * SendSync and a 5000 ms timeout. A record is marked uploaded only when the reply carries the
 * success flag, so failed records come back on a later pass, while a missing or wrongly typed
 * reply calls ReOpen. After a batch of exits the leave thread also sends the finished stay
 * records, and the entry and exit threads both send a parking-spot snapshot, sharing the last one
 * sent in oldParkingSpot. Every loop ends once Status reads Closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Pub.Sync.HstSystem;
using tordenia.os.Pub.Sync.HstParkingSpot;
using tordenia.os.Pub.Sync.HstParkRecord;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Pub.Sync.HstCharge;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Only the worker threads and the package parser are supplied here; sending, reconnecting and
    /// the Status lifecycle come from the base communicator.
    /// </summary>
    public class ClientCommunicatorDortavia : ClientCommunicatorDefault
    {
        /// <summary>
        /// Last parking-spot snapshot sent. Both the entry and the exit thread write it through
        /// UploadParkingSpot(Boolean), and the entry thread resends it when a pass finds nothing to
        /// upload.
        /// </summary>
        private HstParkingSpotModel oldParkingSpot = null;

        /// <summary>
        /// The address and port go straight to the base constructor; no connection or thread is
        /// started here.
        /// </summary>
        public ClientCommunicatorDortavia(String ip, int port)
            : base(ip, port)
        {
            // Starts in Created; every worker loop below keeps running for any status other than
            // Closed.
            this.Status = tordenia.os.Communicator.Communicate.CommunicatorStatus.Created;
        }

        /// <summary>
        /// Four threads are started before the base StartProcess runs, and none is stored or
        /// joined, so each ends on its own once Status reads Closed. Threads made with new Thread
        /// are foreground by default, so they keep the process alive until then.
        /// </summary>
        protected override void StartProcess()
        {
            //启动停车场/采集设备签到线程
            Thread tr1 = null;
            // One variable is reused for all four threads because each is started at once and
            // never referenced again.
            tr1 = new Thread(new ThreadStart(ParkSignIn));
            tr1.Start();

            //启动上传进场记录线程
            tr1 = new Thread(new ThreadStart(UploadParkingEnter));
            tr1.Start();

            //启动上传出场记录线程
            tr1 = new Thread(new ThreadStart(UploadParkingLeave));
            tr1.Start();

            //启动上传交易记录线程
            tr1 = new Thread(new ThreadStart(UploadChargeRecord));
            tr1.Start();

            base.StartProcess();
        }

        //上传未上传的进场记录
        protected virtual void UploadParkingEnter()
        {
            //是否要立即刷新
            Boolean refresh = true;

            //上传时间间隔内的所有进场车辆
            int interval = HstConfig.UploadParkingEnterInterval * 1000;
            // Counts milliseconds slept since the last pass. It grows only in the 200 ms sleep
            // steps, so time spent uploading is not counted. With an interval setting of 30,
            // interval is 30000 and a pass starts after 150 sleeps.
            int time = 0;

            // The service is resolved once for the life of the thread and reused on every pass.
            HstParkEnterService heis = ObjectFactory.GetService<HstParkEnterService>();
            // refresh starts true, so the first pass runs at once instead of after a full
            // interval; later passes wait until time reaches interval. The 200 ms steps let the
            // thread notice Closed within about 200 ms.
            while (this.Status != CommunicatorStatus.Closed)
            {
                //线程间断
                while (!refresh
                    && this.Status != CommunicatorStatus.Closed
                    && time < interval)
                {
                    Thread.Sleep(200);
                    time += 200;
                }
                // Needed after the wait because the inner loop also ends on Closed, and no fetch
                // or upload should start then.
                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }

                //上传间隔
                time = 0;

                //刷新完毕
                refresh = false;

                List<HstParkEnterModel> modelList = null;
                try
                {
                    // The argument 0 is passed to the service as given. If the call throws,
                    // modelList stays null, and the check below treats that like an empty list.
                    modelList = heis.GetUnuploadList(0);
                }
                catch (Exception exc)
                {
                    Logger.GetRoot().Error("获取未上传的场库进场记录列表时出现错误。", exc);
                    this.LogListView.Error(LogType.UploadParkingRecord, "获取未上传的场库进场记录列表时出现错误。");
                }

                // Even an idle pass sends a spot snapshot. With false, UploadParkingSpot resends
                // the previously sent snapshot if there is one, instead of the current first row.
                if (modelList == null || modelList.Count == 0)
                {
                    UploadParkingSpot(false);
                    continue;
                }

                Logger.GetRoot().Info(String.Format("正在上传场库进场记录({0})......", modelList.Count));
                this.LogListView.Info(LogType.UploadParkingRecord, String.Format("正在上传场库进场记录({0})......", modelList.Count));

                //响应
                DortaviaConfirmDataResPackage resPackage = null;

                // Counts records that the server accepted and the store then marked. The summary
                // shows failures as Count minus this, so send failures and status-update failures
                // are counted together. For 5 records where one gets no reply and one fails to
                // update, it logs success 3, failure 2.
                int success = 0;

                foreach (HstParkEnterModel model in modelList)
                {
                    // Each record goes in its own request with a one-item list. The record Version
                    // is used as both the request Version and SeqNo, so a record retried on a
                    // later pass is sent again with the same sequence number.
                    DortaviaParkEnterModel reqPackage = new DortaviaParkEnterModel();
                    reqPackage.BusinessLogList = new List<HstParkEnterModel>() { model };
                    reqPackage.Version = model.Version;
                    reqPackage.SeqNo = model.Version;
                    reqPackage.Uid = model.Uid;
                    // Reset for each record so the reply to the previous record cannot mark this
                    // one as uploaded.
                    resPackage = null;

                    try
                    {
                        // SendSync waits up to 5000 ms. A null result means either no reply or a
                        // reply that is not a DortaviaConfirmDataResPackage, and that triggers
                        // ReOpen. A reply with a failure status is only logged.
                        resPackage = SendSync(reqPackage, 5000) as DortaviaConfirmDataResPackage;

                        if (resPackage != null && resPackage.Status == PackageConfig.SuccessFlag)
                        {
                            Logger.GetRoot().Info(String.Format("上传场库进场记录[{0}]成功。", model.Version));
                            this.LogListView.Info(LogType.UploadParkingRecord, String.Format("上传场库进场记录[{0}]成功。", model.Version));
                        }
                        else
                        {
                            if (resPackage == null)
                            {
                                Logger.GetRoot().Error(String.Format("上传场库进场记录[{0}]失败。", model.Version));
                                this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传场库进场记录[{0}]失败。", model.Version));

                                //尝试重连服务器
                                ReOpen();
                            }
                            else
                            {
                                // A failure reply may carry no CommResponse; the message is then
                                // logged as empty.
                                Logger.GetRoot().Error(String.Format("上传场库进场记录[{0}]失败：{1}", model.Version, resPackage.CommResponse == null ? "" : resPackage.CommResponse.Msg));
                                this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传场库进场记录[{0}]失败：{1}", model.Version, resPackage.CommResponse == null ? "" : resPackage.CommResponse.Msg));
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.GetRoot().Error(String.Format("上传场库进场记录[{0}]失败：{1}", model.Version, exc.Message));
                        this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传场库进场记录[{0}]失败：{1}", model.Version, exc.Message));
                    }

                    // The success test is repeated outside the try so the store is updated only
                    // after a confirmed reply. A record whose reply failed stays unuploaded and is
                    // returned by GetUnuploadList again on a later pass.
                    if (resPackage != null && resPackage.Status == PackageConfig.SuccessFlag)
                    {
                        try
                        {
                            // A result of 0 is treated as nothing updated. The record then stays
                            // unuploaded locally even though the server accepted it, so it can be
                            // sent again on a later pass.
                            int result = heis.UpdateHstParkEnterSuccess(model);
                            if (result == 0)
                            {
                                Logger.GetRoot().Error(String.Format("更新场库进场记录[{0}]的上传状态失败。", model.Version));
                                this.LogListView.Error(LogType.UploadParkingRecord, String.Format("更新场库进场记录[{0}]的上传状态失败。", model.Version));
                            }
                            else
                            {
                                success++;
                            }
                        }
                        catch (Exception exc)
                        {
                            Logger.GetRoot().Error(String.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, exc.Message));
                            this.LogListView.Error(LogType.UploadParkingRecord, String.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, exc.Message));
                        }
                    }
                }

                //更新停车场信息
                UploadParkingSpot(true);

                // A fresh spot snapshot, sent with true just before this summary, follows every
                // non-empty batch, even when every send in the batch failed.
                Logger.GetRoot().Info(String.Format("上传场库进场记录完成(成功={0}，失败={1})。", success, modelList.Count - success));
                this.LogListView.Info(LogType.UploadParkingRecord, String.Format("上传场库进场记录完成(成功={0}，失败={1})。", success, modelList.Count - success));
            }
            Logger.GetRoot().Debug("退出线程UploadParkingEnter。");
        }

        //上传未上传的出场记录
        protected virtual void UploadParkingLeave()
        {
            //是否要立即刷新
            Boolean refresh = true;

            //上传时间间隔内的所有出场车辆
            int interval = HstConfig.UploadParkingLeaveInterval * 1000;
            // Same wait scheme as the entry loop, driven by UploadParkingLeaveInterval, with the
            // first pass run at once.
            int time = 0;

            HstParkLeaveService hlis = ObjectFactory.GetService<HstParkLeaveService>();
            while (this.Status != CommunicatorStatus.Closed)
            {
                //线程间断
                while (!refresh
                    && this.Status != CommunicatorStatus.Closed
                    && time < interval)
                {
                    Thread.Sleep(200);
                    time += 200;
                }
                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }

                //上传间隔
                time = 0;

                //刷新完毕
                refresh = false;

                List<HstParkLeaveModel> modelList = null;
                try
                {
                    modelList = hlis.GetUnuploadList(0);
                }
                catch (Exception exc)
                {
                    Logger.GetRoot().Error("获取未上传的场库出场记录列表时出现错误。", exc);
                    this.LogListView.Error(LogType.UploadParkingRecord, "获取未上传的场库出场记录列表时出现错误。");
                }

                // Unlike the entry loop, an empty or failed fetch here sends no spot snapshot and
                // simply waits for the next interval.
                if (modelList == null || modelList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(String.Format("正在上传场库出场记录({0})......", modelList.Count));
                this.LogListView.Info(LogType.UploadParkingRecord, String.Format("正在上传场库出场记录({0})......", modelList.Count));

                //响应
                DortaviaConfirmDataResPackage resPackage = null;

                int success = 0;

                foreach (HstParkLeaveModel model in modelList)
                {
                    // Requests are built as for entries: one record per request, keyed by the
                    // record Version.
                    DortaviaParkLeaveModel reqPackage = new DortaviaParkLeaveModel();
                    reqPackage.BusinessLogList = new List<HstParkLeaveModel>() { model };
                    resPackage = null;
                    reqPackage.Version = model.Version;
                    reqPackage.SeqNo = model.Version;
                    reqPackage.Uid = model.Uid;

                    try
                    {
                        resPackage = SendSync(reqPackage, 5000) as DortaviaConfirmDataResPackage;

                        if (resPackage != null && resPackage.Status == PackageConfig.SuccessFlag)
                        {
                            Logger.GetRoot().Info(String.Format("上传场库出场记录[{0}]成功。", model.Version));
                            this.LogListView.Info(LogType.UploadParkingRecord, String.Format("上传场库出场记录[{0}]成功。", model.Version));
                        }
                        else
                        {
                            if (resPackage == null)
                            {
                                Logger.GetRoot().Error(String.Format("上传场库出场记录[{0}]失败。", model.Version));
                                this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传场库出场记录[{0}]失败。", model.Version));

                                //尝试重连服务器
                                ReOpen();
                            }
                            else
                            {
                                Logger.GetRoot().Error(String.Format("上传场库出场记录[{0}]失败：{1}", model.Version, resPackage.CommResponse == null ? "" : resPackage.CommResponse.Msg));
                                this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传场库出场记录[{0}]失败：{1}", model.Version, resPackage.CommResponse == null ? "" : resPackage.CommResponse.Msg));
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.GetRoot().Error(String.Format("上传场库出场记录[{0}]失败：{1}", model.Version, exc.Message));
                        this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传场库出场记录[{0}]失败：{1}", model.Version, exc.Message));
                    }

                    // As with entries, only a confirmed reply leads to marking the exit record
                    // uploaded; anything else leaves it for the next pass.
                    if (resPackage != null && resPackage.Status == PackageConfig.SuccessFlag)
                    {
                        try
                        {
                            int result = hlis.UpdateHstParkLeaveSuccess(model);
                            if (result == 0)
                            {
                                Logger.GetRoot().Error(String.Format("更新场库出场记录[{0}]的上传状态失败。", model.Version));
                                this.LogListView.Error(LogType.UploadParkingRecord, String.Format("更新场库出场记录[{0}]的上传状态失败。", model.Version));
                            }
                            else
                            {
                                success++;
                            }
                        }
                        catch (Exception exc)
                        {
                            Logger.GetRoot().Error(String.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, exc.Message));
                            this.LogListView.Error(LogType.UploadParkingRecord, String.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, exc.Message));
                        }
                    }
                }

                //上传完整停车记录
                UploadParkingRecord();

                //更新停车场信息
                UploadParkingSpot(true);

                // Before this summary the thread has run UploadParkingRecord, which can block it
                // for about 10 seconds while it waits for stay records, and has then sent a fresh
                // spot snapshot. Both happen after every non-empty exit batch.
                Logger.GetRoot().Info(String.Format("上传场库出场记录完成(成功={0}，失败={1})。", success, modelList.Count - success));
                this.LogListView.Info(LogType.UploadParkingRecord, String.Format("上传场库出场记录完成(成功={0}，失败={1})。", success, modelList.Count - success));
            }
            Logger.GetRoot().Debug("退出线程UploadParkingLeave。");
        }

        //上传未上传的停车记录
        protected virtual void UploadParkingRecord()
        {
            // delay totals the time spent waiting for stay records, and wait caps it at 10000 ms.
            int delay = 0;
            int wait = 10000;

            List<HstParkRecordModel> modelList = null;

            HstParkRecordService hlis = ObjectFactory.GetService<HstParkRecordService>();

            // Polls the store until it returns at least one unuploaded stay record. Each empty
            // poll sleeps 2000 ms in 200 ms steps, so with wait at 10000 there are at most five
            // polls, at delay 0, 2000, 4000, 6000 and 8000. A Closed status cuts the sleep short,
            // and the loop then ends.
            while (delay < wait && this.Status != CommunicatorStatus.Closed)
            {
                try
                {
                    // A non-empty list ends the polling at once; an empty one falls through to the
                    // sleep below.
                    modelList = hlis.GetUnuploadList();
                    if (modelList != null && modelList.Count > 0)
                    {
                        break;
                    }

                    int time = 0;
                    while (this.Status != CommunicatorStatus.Closed
                        && time < 2000)//等待停车记录生成
                    {
                        Thread.Sleep(200);
                        time += 200;
                        delay += 200;
                    }
                }
                catch (Exception exc)
                {
                    Logger.GetRoot().Error("获取未上传的完整停车记录列表时出现错误。", exc);
                    this.LogListView.Error(LogType.UploadParkingRecord, "获取未上传的完整停车记录列表时出现错误。");
                    // A failed fetch also uses 2000 ms of the budget, but this sleep does not
                    // check Status.
                    Thread.Sleep(2000);
                    delay += 2000;
                }
            }

            // Reached when the budget ran out or the status closed without any records. This only
            // logs; the exit records already sent keep their uploaded state.
            if (modelList == null || modelList.Count == 0)
            {
                Logger.GetRoot().Error("无法获取本次完整停车记录。");
                this.LogListView.Error(LogType.UploadParkingRecord, "无法获取本次完整停车记录。");
                return;
            }

            Logger.GetRoot().Info(String.Format("正在上传完整停车记录({0})......", modelList.Count));
            this.LogListView.Info(LogType.UploadParkingRecord, String.Format("正在上传完整停车记录({0})......", modelList.Count));

            //响应
            DortaviaConfirmDataResPackage resPackage = null;

            int success = 0;

            foreach (HstParkRecordModel model in modelList)
            {
                DortaviaParkRecordModel reqPackage = new DortaviaParkRecordModel();
                // Same per-record pattern as the other loops, except that the record goes into
                // CommParkingRecord rather than BusinessLogList.
                reqPackage.CommParkingRecord = new List<HstParkRecordModel>() { model };
                resPackage = null;
                reqPackage.Version = model.Version;
                reqPackage.SeqNo = model.Version;
                reqPackage.Uid = model.Uid;

                try
                {
                    resPackage = SendSync(reqPackage, 5000) as DortaviaConfirmDataResPackage;

                    if (resPackage != null && resPackage.Status == PackageConfig.SuccessFlag)
                    {
                        Logger.GetRoot().Info(String.Format("上传完整停车记录[{0}]成功。", model.Version));
                        this.LogListView.Info(LogType.UploadParkingRecord, String.Format("上传完整停车记录[{0}]成功。", model.Version));
                    }
                    else
                    {
                        if (resPackage == null)
                        {
                            Logger.GetRoot().Error(String.Format("上传完整停车记录[{0}]失败。", model.Version));
                            this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传完整停车记录[{0}]失败。", model.Version));

                            //尝试重连服务器
                            ReOpen();
                        }
                        else
                        {
                            Logger.GetRoot().Error(String.Format("上传完整停车记录[{0}]失败：{1}", model.Version, resPackage.CommResponse == null ? "" : resPackage.CommResponse.Msg));
                            this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传完整停车记录[{0}]失败：{1}", model.Version, resPackage.CommResponse == null ? "" : resPackage.CommResponse.Msg));
                        }
                    }
                }
                catch (Exception exc)
                {
                    Logger.GetRoot().Error(String.Format("上传完整停车记录[{0}]失败：{1}", model.Version, exc.Message));
                    this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传完整停车记录[{0}]失败：{1}", model.Version, exc.Message));
                }

                // Only a confirmed reply leads to marking the stay record uploaded; failed ones
                // are returned by GetUnuploadList the next time this method runs.
                if (resPackage != null && resPackage.Status == PackageConfig.SuccessFlag)
                {
                    try
                    {
                        int result = hlis.UpdateHstParkRecordSuccess(model);
                        if (result == 0)
                        {
                            Logger.GetRoot().Error(String.Format("更新完整停车记录[{0}]的上传状态失败。", model.Version));
                            this.LogListView.Error(LogType.UploadParkingRecord, String.Format("更新完整停车记录[{0}]的上传状态失败。", model.Version));
                        }
                        else
                        {
                            success++;
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.GetRoot().Error(String.Format("更新完整停车记录[{0}]的上传状态失败：{1}", model.Version, exc.Message));
                        this.LogListView.Error(LogType.UploadParkingRecord, String.Format("更新完整停车记录[{0}]的上传状态失败：{1}", model.Version, exc.Message));
                    }
                }
            }

            Logger.GetRoot().Info(String.Format("上传完整停车记录完成(成功={0}，失败={1})。", success, modelList.Count - success));
            this.LogListView.Info(LogType.UploadParkingRecord, String.Format("上传完整停车记录完成(成功={0}，失败={1})。", success, modelList.Count - success));
        }

        //上传最后上传的一次停车场信息
        protected virtual void UploadParkingSpot(Boolean hasRecord)
        {
            // The service is resolved on each call. A failed or empty fetch returns without
            // sending anything and leaves oldParkingSpot unchanged.
            HstParkingSpotService spotService = ObjectFactory.GetService<HstParkingSpotService>();
            List<HstParkingSpotModel> modelList = null;
            try
            {
                modelList = spotService.GetList();
            }
            catch (Exception exc)
            {
                Logger.GetRoot().Error("获取未上传的停车点信息列表时出现错误。", exc);
                this.LogListView.Error(LogType.UploadParkingRecord, "获取未上传的停车点信息列表时出现错误。");
                return;
            }
            if (modelList == null || modelList.Count == 0)
            {
                return;
            }

            //重发
            HstParkingSpotModel model = modelList[0];
            // Only the first row of the list is used. When hasRecord is false and a snapshot was
            // sent before, that older snapshot is sent again instead. Either way the chosen model
            // becomes oldParkingSpot, so an idle entry loop keeps resending the same object until
            // a batch passes true.
            if (!hasRecord && oldParkingSpot != null)
            {
                model = oldParkingSpot;
            }
            //备份当前
            oldParkingSpot = model;

            UploadParkingSpot(model);
        }

        //上传(最新)停车点信息
        protected virtual void UploadParkingSpot(HstParkingSpotModel model)
        {
            try
            {
                // The cast keeps the same object, so the fields set below also change the snapshot
                // held in oldParkingSpot. A model of any other type gives null here and ends in
                // the catch block.
                DortaviaParkingSpotModel reqPackage = model as DortaviaParkingSpotModel;

                reqPackage.SeqNo = model.Version;
                // The spot Version fills SeqNo and BizSn, and its text form is the BatchCode,
                // while Uid is left empty; for Version 42, BatchCode is "42".
                reqPackage.Uid = String.Empty;
                reqPackage.BatchCode = model.Version.ToString();
                reqPackage.BizSn = model.Version;

                Logger.GetRoot().Info(String.Format("正在上传停车点信息[{0}]......", model.ParkingSpotId));
                this.LogListView.Info(LogType.UploadParkingRecord, String.Format("正在上传停车点信息[{0}]......", model.ParkingSpotId));

                //响应
                DortaviaConfirmDataResPackage resPackage = SendSync(reqPackage, 5000) as DortaviaConfirmDataResPackage;

                // This reply is handled like the record uploads: no reply calls ReOpen, and a
                // failure status is only logged. Nothing is marked, so the next call sends
                // whatever snapshot it picks.
                if (resPackage != null && resPackage.Status == PackageConfig.SuccessFlag)
                {
                    Logger.GetRoot().Info(String.Format("上传停车点信息[{0}]成功。", model.ParkingSpotId));
                    this.LogListView.Info(LogType.UploadParkingRecord, String.Format("上传停车点信息[{0}]成功。", model.ParkingSpotId));
                }
                else
                {
                    if (resPackage == null)
                    {
                        Logger.GetRoot().Error(String.Format("上传停车点信息[{0}]失败。", model.Version));
                        this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传停车点信息[{0}]失败。", model.Version));

                        //尝试重连服务器
                        ReOpen();
                    }
                    else
                    {
                        Logger.GetRoot().Error(String.Format("上传停车点信息[{0}]失败：{1}", model.ParkingSpotId, resPackage.CommResponse == null ? "" : resPackage.CommResponse.Msg));
                        this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传停车点信息[{0}]失败：{1}", model.ParkingSpotId, resPackage.CommResponse == null ? "" : resPackage.CommResponse.Msg));
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.GetRoot().Error(String.Format("上传停车点信息[{0}]失败：{1}", model.ParkingSpotId, exc.Message));
                this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传停车点信息[{0}]失败：{1}", model.ParkingSpotId, exc.Message));
            }
        }

        //停车场/采集设备签到
        private void ParkSignIn()
        {
            //是否要立即签到
            Boolean isSign = true;

            //签到时间
            int trSignInTimeHour = HstConfig.ParkSignInTimeHour;
            // The sign-in hour and minute are copied from HstConfig once when the thread starts,
            // so later changes to those settings are not seen by this thread.
            int trSignInTimeMinute = HstConfig.ParkSignInTimeMinute;

            //线程未关闭
            while (this.Status != CommunicatorStatus.Closed)
            {
                //线程间断
                while (!isSign
                    && this.Status != CommunicatorStatus.Closed
                    && !(System.DateTime.Now.Hour == trSignInTimeHour
                        && System.DateTime.Now.Minute == trSignInTimeMinute
                        && System.DateTime.Now.Second == 0))
                {
                    // After the first pass, the wait ends only during second 0 of the configured
                    // minute; with hour 2 and minute 30 that is 02:30:00 to 02:30:00.999. Because
                    // the poll step is 200 ms, a poll normally falls inside that second. isSign
                    // starts true, so the first sign-in is sent as soon as the thread runs.
                    Thread.Sleep(200);
                }
                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }

                //签到
                isSign = false;

                DortaviaParkSignInModel spsim = null;
                try
                {
                    // If building the sign-in data throws, this attempt is dropped. isSign is
                    // already false, so the loop waits for the next scheduled time.
                    spsim = DortaviaParkSignInModel.Create();
                }
                catch (Exception exc)
                {
                    Logger.GetRoot().Error("获取停车场/采集设备签到信息时出现错误。", exc);
                    this.LogListView.Error(LogType.UploadParkingRecord, "获取停车场/采集设备签到信息时出现错误。");
                    continue;
                }

                DortaviaConfirmDataResPackage resPackage;
                try
                {
                    Logger.GetRoot().Info(String.Format("停车场/采集设备[{0}]正在签到......", spsim.ParkingSpotId));
                    this.LogListView.Info(LogType.UploadParkingRecord, String.Format("停车场/采集设备[{0}]正在签到......", spsim.ParkingSpotId));

                    // The reply is handled as in the uploads, but a failed sign-in is not retried
                    // before the next scheduled time.
                    resPackage = SendSync(spsim, 5000) as DortaviaConfirmDataResPackage;
                    if (resPackage != null && resPackage.Status == PackageConfig.SuccessFlag)
                    {
                        Logger.GetRoot().Info(String.Format("停车场/采集设备[{0}]签到成功。", spsim.ParkingSpotId));
                        this.LogListView.Info(LogType.UploadParkingRecord, String.Format("停车场/采集设备[{0}]签到成功。", spsim.ParkingSpotId));
                    }
                    else
                    {
                        if (resPackage == null)
                        {
                            Logger.GetRoot().Error(String.Format("停车场/采集设备[{0}]签到失败。", spsim.Version));
                            this.LogListView.Error(LogType.UploadParkingRecord, String.Format("停车场/采集设备[{0}]签到失败。", spsim.Version));

                            //尝试重连服务器
                            ReOpen();
                        }
                        else
                        {
                            Logger.GetRoot().Error(String.Format("停车场/采集设备[{0}]签到失败：{1}", spsim.ParkingSpotId, resPackage.CommResponse == null ? "" : resPackage.CommResponse.Msg));
                            this.LogListView.Error(LogType.UploadParkingRecord, String.Format("停车场/采集设备[{0}]签到失败：{1}", spsim.ParkingSpotId, resPackage.CommResponse == null ? "" : resPackage.CommResponse.Msg));
                        }
                    }
                }
                catch (Exception exc)
                {
                    Logger.GetRoot().Error(String.Format("停车场/采集设备[{0}]签到失败：{1}", spsim.ParkingSpotId, exc.Message));
                    this.LogListView.Error(LogType.UploadParkingRecord, String.Format("停车场/采集设备[{0}]签到失败：{1}", spsim.ParkingSpotId, exc.Message));
                }

                // The 1000 ms pause moves the clock past second 0 of the sign-in minute, so the
                // wait loop does not fire a second time for the same minute.
                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出线程ParkSignIn。");
        }

        //上传未上传的交易记录
        private void UploadChargeRecord()
        {
            // Same wait scheme as the entry loop, driven by UploadChargeRecordInterval, with the
            // first pass run at once.
            Boolean refresh = true;

            int interval = HstConfig.UploadChargeRecordInterval * 1000;
            int time = 0;

            HstChargeService chargeService = ObjectFactory.GetService<HstChargeService>();
            while (this.Status != CommunicatorStatus.Closed)
            {
                //线程间断
                while (!refresh
                    && this.Status != CommunicatorStatus.Closed
                    && time < interval)
                {
                    Thread.Sleep(200);
                    time += 200;
                }
                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }

                //上传间隔
                time = 0;

                //刷新完毕
                refresh = false;

                List<HstChargeModel> modelList = null;
                try
                {
                    modelList = chargeService.GetUnuploadList();
                }
                catch (Exception exc)
                {
                    Logger.GetRoot().Error("获取未上传的场库交通卡记录列表时出现错误。", exc);
                    this.LogListView.Error(LogType.UploadParkingRecord, "获取未上传的场库交通卡记录列表时出现错误。");
                }

                // An empty or failed fetch just waits for the next interval; no snapshot is sent
                // from this thread.
                if (modelList == null || modelList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(String.Format("正在上传场库交通卡记录({0})......", modelList.Count));
                this.LogListView.Info(LogType.UploadParkingRecord, String.Format("正在上传场库交通卡记录({0})......", modelList.Count));

                //响应
                DortaviaConfirmDataResPackage resPackage = null;

                int success = 0;

                foreach (HstChargeModel model in modelList)
                {
                    DortaviaChargeModel reqPackage = new DortaviaChargeModel();
                    // Each charge record is sent alone in CommTradeRecord.
                    reqPackage.CommTradeRecord = new List<HstChargeModel>() { model };
                    resPackage = null;

                    // Charge requests get a fresh number from PackageUtil.NewSeqNo on every
                    // attempt instead of the record's Version, and most log lines show that
                    // number. A record retried on a later pass therefore goes out under a new
                    // sequence number.
                    reqPackage.Version = PackageUtil.NewSeqNo();
                    reqPackage.SeqNo = reqPackage.Version;
                    reqPackage.Uid = String.Empty;

                    try
                    {
                        resPackage = SendSync(reqPackage, 5000) as DortaviaConfirmDataResPackage;
                        
                        if (resPackage != null && resPackage.Status == PackageConfig.SuccessFlag)
                        {
                            Logger.GetRoot().Info(String.Format("上传场库交通卡记录[{0}]成功。", reqPackage.Version));
                            this.LogListView.Info(LogType.UploadParkingRecord, String.Format("上传场库交通卡记录[{0}]成功。", reqPackage.Version));
                        }
                        else
                        {
                            if (resPackage == null)
                            {
                                Logger.GetRoot().Error(String.Format("上传场库交通卡记录[{0}]失败。", model.Version));
                                this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传场库交通卡记录[{0}]失败。", model.Version));

                                //尝试重连服务器
                                ReOpen();
                            }
                            else
                            {
                                Logger.GetRoot().Error(String.Format("上传场库交通卡记录[{0}]失败：{1}", reqPackage.Version, resPackage.CommResponse == null ? "" : resPackage.CommResponse.Msg));
                                this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传场库交通卡记录[{0}]失败：{1}", reqPackage.Version, resPackage.CommResponse == null ? "" : resPackage.CommResponse.Msg));
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.GetRoot().Error(String.Format("上传场库交通卡记录[{0}]失败：{1}", reqPackage.Version, exc.Message));
                        this.LogListView.Error(LogType.UploadParkingRecord, String.Format("上传场库交通卡记录[{0}]失败：{1}", reqPackage.Version, exc.Message));
                    }

                    if (resPackage != null && resPackage.Status == PackageConfig.SuccessFlag)
                    {
                        try
                        {
                            // As in the other loops, a result of 0 leaves the record unuploaded,
                            // so it is sent again on a later pass.
                            int result = chargeService.UpdateHstChargeSuccess(model);
                            if (result == 0)
                            {
                                Logger.GetRoot().Error(String.Format("更新场库交通卡记录[{0}]的上传状态失败。", reqPackage.Version));
                                this.LogListView.Error(LogType.UploadParkingRecord, String.Format("更新场库交通卡记录[{0}]的上传状态失败。", reqPackage.Version));
                            }
                            else
                            {
                                success++;
                            }
                        }
                        catch (Exception exc)
                        {
                            Logger.GetRoot().Error(String.Format("更新场库交通卡记录[{0}]的上传状态失败：{1}", reqPackage.Version, exc.Message));
                            this.LogListView.Error(LogType.UploadParkingRecord, String.Format("更新场库交通卡记录[{0}]的上传状态失败：{1}", reqPackage.Version, exc.Message));
                        }
                    }
                }

                // Failures here also count both send failures and status-update failures.
                Logger.GetRoot().Info(String.Format("上传场库交通卡记录完成(成功={0}，失败={1})。", success, modelList.Count - success));
                this.LogListView.Info(LogType.UploadParkingRecord, String.Format("上传场库交通卡记录完成(成功={0}，失败={1})。", success, modelList.Count - success));
            }
            Logger.GetRoot().Debug("退出线程UploadChargeRecord。");
        }

        /// <summary>
        /// Replies are decoded with the Dortavia parser, which is where the DortaviaConfirmDataResPackage
        /// instances checked above come from.
        /// </summary>
        public override tordenia.os.Communicator.Packages.PackageParser GetPackageParser()
        {
            // A new parser instance is created on each call.
            return new PackageParserDortavia();
        }
    }
}
