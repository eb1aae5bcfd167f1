/*
 * Runs three background loops that push parking entry and exit records to one HTTP endpoint and
 * resend earlier failures. StartProcess reads the pass interval and upload address from config,
 * then starts the entry, exit and resend threads. Each loop runs its first pass at once, then
 * waits the interval in 200 ms naps until the communicator status is STOPPED. The entry and exit
 * loops fetch new rows only while the exit service reports no failed uploads. Each record is
 * posted through TelnotecService.PostData, where a ResCode of "0" counts as success. Per-record
 * failure counts live in two in-memory dictionaries keyed by AutoId; on the fourth failure a
 * record is passed to the same success update as an accepted one.
 */
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Custom.Telnotec;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 进出场记录上传通讯类
    /// </summary>
    public class ClientCommunicatorTelnotec : ClientCommunicatorDefault
    {
        /// <summary>
        /// Seconds between upload passes, read from "telnotec.upload.time". All three worker loops
        /// multiply it by 1000 to get milliseconds.
        /// </summary>
        private int _intervalCount;

        /// <summary>
        /// 上传接口地址
        /// </summary>
        private string _uploadUrl;

        /// <summary>
        /// 进场记录上传失败的字典， 字段：AutoId、FailedCount
        /// </summary>
        private ConcurrentDictionary<int, int> _enterDic = new ConcurrentDictionary<int, int>();

        /// <summary>
        /// 出场记录上传失败的字典， 字段：AutoId、FailedCount
        /// </summary>
        private ConcurrentDictionary<int, int> _leaveDic = new ConcurrentDictionary<int, int>();

        /// <summary>
        /// 构造函数。
        /// </summary>
        public ClientCommunicatorTelnotec(string ip, int port)
            : base(ip, port)
        {
        }

        /// <summary>
        /// 开始服务。<p/>
        /// 
        /// 启动线程上传停车记录、重传记录。若有子类自行重写此方法。
        /// </summary>
        protected override void StartProcess()
        {
            // The base start-up runs first, and both fields below are set before any worker thread
            // starts, so each thread reads the interval and URL when it computes its wait time.
            base.StartProcess();

            // Convert.ToInt32 throws on a non-numeric setting, which ends StartProcess before any
            // thread starts. A value of 0 makes every wait loop end at once, so passes run back to
            // back.
            _intervalCount = Convert.ToInt32(Config.Get("telnotec.upload.time"));
            // One URL serves both entry and exit uploads; both per-record methods post to it.
            _uploadUrl = Config.Get("telnotec.upload.inout");

            //进场开始
            Thread threadUploadEnter = new Thread(new ThreadStart(UploadParkingEnter))
            {
                IsBackground = true,
            };
            // Background threads do not keep the process alive; each loop also ends by itself once
            // Status becomes STOPPED.
            threadUploadEnter.Start();

            //出场开始
            Thread threadUploadLeave = new Thread(new ThreadStart(UploadParkingLeave))
            {
                IsBackground = true,
            };
            threadUploadLeave.Start();

            // The resend thread runs alongside the other two and calls the same per-record upload
            // methods, so the failure dictionaries can be updated from two threads at once.
            Thread threadUploadFailedRecord = new Thread(new ThreadStart(UploadFailedRecord))
            {
                IsBackground = true,
            };
            threadUploadFailedRecord.Start();
        }

        /// <summary>
        /// 上传场库进场记录
        /// </summary>
        protected void UploadParkingEnter()
        {
            // The first pass skips the wait, so records go out as soon as the service starts.
            bool isFisrtUpload = true;//是否第一个上传停车记录
            // Milliseconds between passes; for example an interval of 30 gives 30000 ms, waited as
            // 150 naps of 200 ms.
            int sleepInterval = _intervalCount * 1000;
            int alreadySleep = 0;

            HstParkEnterService hstDatasService = ObjectFactory.GetService<HstParkEnterService>();
            HstParkLeaveService hstLeaveService = ObjectFactory.GetService<HstParkLeaveService>();

            while (!(Status == CommunicatorStatus.STOPPED))
            {
                // Sleeping in 200 ms steps instead of one long sleep lets a stop request be
                // noticed within about 200 ms.
                while (!isFisrtUpload && Status != CommunicatorStatus.STOPPED && (alreadySleep < sleepInterval))
                {
                    Thread.Sleep(200);
                    alreadySleep += 200;
                }

                // The wait can end because of a stop, so the status is checked again before any
                // work is done.
                if (Status == CommunicatorStatus.STOPPED)
                {
                    break;
                }
                // Reset so the next pass waits the full interval again.
                alreadySleep = 0;
                isFisrtUpload = false;


                int failed = 0;
                try
                {
                    // The count comes from the exit service even in this entry loop, so both main
                    // loops are gated by the same number.
                    failed = hstLeaveService.GetUploadFailedCount();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("获取重传记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.高清相机, string.Format("获取重传记录失败：{0}", ex.Message));
                    // On a read error the pass is skipped and the loop goes back to waiting a full
                    // interval.
                    continue;
                }


                // While any failed records exist, no new entry records are fetched; only the
                // resend thread sends until that count returns to zero.
                if (failed > 0 || Status == CommunicatorStatus.STOPPED)
                {
                    //仅重传
                }
                else
                {
                    // false selects the current table rather than the history table; the boolean
                    // result is not used here.
                    UploadParkingEnter(hstDatasService, false);
                }
            }
            // Reached only after Status becomes STOPPED.
            Logger.GetRoot().Debug("退出线程UploadParkingEnter。");
        }

        /// <summary>
        /// 上传场库进场记录
        /// </summary>
        /// <param name="isHisSource">是否从历史记录表中获取</param>
        /// <returns></returns>
        private bool UploadParkingEnter(
            HstParkEnterService dataService,
            bool isHisSource)
        {
            // Stays null if the query throws, so the empty check below also covers a failed fetch.
            List<HstParkEnterModel> hstDatas = null;
            bool hasMore = false;
            try
            {
                if (isHisSource)
                {
                    hstDatas = dataService.GetUnuploadHisList();
                }
                else
                {
                    hstDatas = dataService.GetUnuploadList(1);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的场库进场记录列表时出现错误。", ex);
                LogListView.Error(LogType.高清相机, "获取未上传的场库进场记录列表时出现错误。");
            }

            if (hstDatas == null || hstDatas.Count == 0)
            {
                return false;
            }

            Logger.GetRoot().Info(string.Format("正在上传场库进场记录({0})......", hstDatas.Count));
            LogListView.Info(LogType.高清相机, string.Format("正在上传场库进场记录({0})......", hstDatas.Count));

            // Counts records whose success update went through. The failed figure logged below is
            // the batch size minus this, so a record retired after too many failures is logged as
            // failed.
            int success = 0;
            foreach (HstParkEnterModel hstData in hstDatas)
            {
                success += UploadParkingEnter(dataService, hstData);
            }

            Logger.GetRoot().Info(string.Format("上传场库进场记录完成(成功={0}，失败={1})。",
                success, hstDatas.Count - success));
            LogListView.Info(LogType.高清相机, string.Format("上传场库进场记录完成(成功={0}，失败={1})。",
                success, hstDatas.Count - success));

            return hasMore;
        }

        /// <summary>
        /// 上传场库进场记录。
        /// </summary>
        /// <param name="dataService"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        private int UploadParkingEnter(
            HstParkEnterService dataService,
            HstParkEnterModel model)
        {
            // Records without ActTime are not sent; they go straight to the success update.
            if (string.IsNullOrEmpty(model.ActTime))
            {
                //数据不全
                try
                {
                    dataService.UpdateHstParkEnterSuccess(model);
                    Logger.GetRoot().Warn(string.Format("数据不全，场库进场记录[{0}]移到历史表。", model.Version));
                    LogListView.Warn(LogType.高清相机, string.Format("数据不全，场库进场记录[{0}]移到历史表。", model.Version));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("数据不全，场库进场记录[{0}]移到历史表时出现错误：{1}",
                        model.Version, ex.Message), ex);
                    LogListView.Error(LogType.高清相机, string.Format("数据不全，场库进场记录[{0}]移到历史表时出现错误：{1}",
                        model.Version, ex.Message));
                }
                // Returns 1 even when the update above threw, so the batch log counts the record
                // as a success.
                return 1;
            }

            // upResult stays null if anything in the try block throws, so an exception is handled
            // as a failed upload by the checks after it.
            TelnotecResult upResult = null;
            int iCount = 0;
            try
            {
                model.UpdateTime = DateTime.Now;
                TelnotecRequest telnotecReq = new TelnotecRequest();
                telnotecReq.From(model);
                TelnotecService client = ObjectFactory.GetService<TelnotecService>();

                Logger.GetRoot().Info(string.Format("上传场库进场记录[{0}]。",
                    Newtonsoft.Json.JsonConvert.SerializeObject(telnotecReq)));
                // Both a null result and a ResCode other than "0" are treated below as a failed
                // upload.
                upResult = client.PostData(_uploadUrl, telnotecReq);

                if (upResult != null
                    && string.Equals(upResult.ResCode, "0"))
                {
                    Logger.GetRoot().Info(string.Format("上传场库进场记录[{0}]成功。", model.Version));
                    LogListView.Info(LogType.高清相机, string.Format("上传场库进场记录[{0}]成功。", model.Version));
                }
                else if (upResult == null)
                {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败。", model.Version));
                    LogListView.Error(LogType.高清相机, string.Format("上传场库进场记录[{0}]失败。返回结果为空", model.Version));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败：{1}-{2}",
                        model.Version, upResult.ResCode, upResult.ResMsg));
                    LogListView.Error(LogType.高清相机, string.Format("上传场库进场记录[{0}]失败：{1}-{2}",
                        model.Version, upResult.ResCode, upResult.ResMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]异常：{1}",
                    model.Version, ex.Message), ex);
                LogListView.Error(LogType.高清相机, string.Format("上传场库进场记录[{0}]异常：{1}",
                    model.Version, ex.Message));
            }


            // The status update sits outside the sending try block, so a failure to update the
            // record is logged apart from a failure to send it.
            if (upResult != null
                && string.Equals(upResult.ResCode, "0"))
            {
                //更新状态
                try
                {
                    // iCount rises only if this update succeeds; a record accepted by the endpoint
                    // whose update throws counts as a failure.
                    dataService.UpdateHstParkEnterSuccess(model);
                    iCount += 1;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：{1}",
                        model.Version, ex.Message));
                    LogListView.Error(LogType.高清相机, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}",
                        model.Version, ex.Message));
                }
            }
            else
            {
                //更新状态
                try
                {
                    int failedCount = 0;
                    // The first failure of an AutoId stores 1 and each later one adds 1. The
                    // counts are kept only in memory, so they start again from zero after a
                    // restart.
                    _enterDic.AddOrUpdate(model.AutoId, 1, (key, oldValue) => oldValue + 1);

                    // TryGetValue reads the count just written by AddOrUpdate; another thread can
                    // change it between the two calls.
                    if (_enterDic.TryGetValue(model.AutoId, out failedCount))
                    {
                        // Greater than 3 means the fourth failure: attempts 1 to 3 leave the
                        // record as it is, the fourth hands it to the success update and drops its
                        // counter. The method still returns 0 for that record.
                        if (failedCount > 3)
                        {
                            dataService.UpdateHstParkEnterSuccess(model);
                            _enterDic.TryRemove(model.AutoId, out failedCount);
                        }
                    }
                    else
                    {
                        // Upload status 2 is written only when no counter for this AutoId is found
                        // right after it was added.
                        dataService.UpdateUploadStatus(model.AutoId, 2);
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：", model.Version), ex);
                    LogListView.Error(LogType.高清相机, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}",
                        model.Version, ex.Message));
                }
            }

            // 1 when the record was accepted and its status updated, otherwise 0.
            return iCount;
        }
        /// <summary>
        /// 上传场库出场记录
        /// </summary>
        protected void UploadParkingLeave()
        {
            // Same wait pattern as the entry loop: no wait before the first pass, then the
            // interval in 200 ms naps until Status is STOPPED.
            bool isFisrtUpload = true;//是否第一个上传停车记录
            int sleepInterval = _intervalCount * 1000;
            int alreadySleep = 0;

            HstParkLeaveService hstLeaveService = ObjectFactory.GetService<HstParkLeaveService>();

            while (!(Status == CommunicatorStatus.STOPPED))
            {
                while (!isFisrtUpload && Status != CommunicatorStatus.STOPPED && (alreadySleep < sleepInterval))
                {
                    Thread.Sleep(200);
                    alreadySleep += 200;
                }

                if (Status == CommunicatorStatus.STOPPED)
                {
                    break;
                }
                alreadySleep = 0;
                isFisrtUpload = false;


                int failed = 0;
                try
                {
                    // The same exit-service count that gates the entry loop.
                    failed = hstLeaveService.GetUploadFailedCount();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("获取重传记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.高清相机, string.Format("获取重传记录失败：{0}", ex.Message));
                    continue;
                }


                // As in the entry loop, new exit records are fetched only when the failed count is
                // zero.
                if (failed > 0 || Status == CommunicatorStatus.STOPPED)
                {
                    //仅重传
                }
                else
                {
                    UploadParkingLeave(hstLeaveService, false);
                }
            }
            // Reached only after Status becomes STOPPED.
            Logger.GetRoot().Debug("退出线程UploadParkingLeave。");
        }

        /// <summary>
        /// 上传场库出场记录
        /// </summary>
        /// <param name="isHisSource">是否从历史记录表中获取</param>
        /// <returns></returns>
        private bool UploadParkingLeave(HstParkLeaveService dataService, bool isHisSource)
        {
            bool hasMore = false;
            // Stays null if the query throws, which ends the method the same way as an empty list.
            List<HstParkLeaveModel> hstDatas = null;
            try
            {
                if (isHisSource)
                {
                    hstDatas = dataService.GetUnuploadHisList();
                }
                else
                {
                    hstDatas = dataService.GetUnuploadList(1);
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的场库出场记录列表时出现错误。", ex);
                LogListView.Error(LogType.高清相机, "获取未上传的场库出场记录列表时出现错误。");
            }

            if (hstDatas == null || hstDatas.Count == 0)
            {
                return false;
            }

            Logger.GetRoot().Info(string.Format("正在上传场库出场记录({0})......", hstDatas.Count));
            LogListView.Info(LogType.高清相机, string.Format("正在上传场库出场记录({0})......", hstDatas.Count));

            // Feeds the batch log; records retired after repeated failures count as failed there.
            int success = 0;
            foreach (HstParkLeaveModel hstData in hstDatas)
            {
                success += UploadParkingLeave(dataService, hstData);
            }

            Logger.GetRoot().Info(string.Format("上传场库出场记录完成(成功={0}，失败={1})。",
                success, hstDatas.Count - success));
            LogListView.Info(LogType.高清相机, string.Format("上传场库出场记录完成(成功={0}，失败={1})。",
                success, hstDatas.Count - success));

            return hasMore;
        }

        /// <summary>
        /// 上传场库出场记录。
        /// </summary>
        /// <param name="dataService"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        private int UploadParkingLeave(HstParkLeaveService dataService, HstParkLeaveModel model)
        {
            TelnotecResult upResult = null;
            int iCount = 0;
            // Exit records need both HZuId and ActTime; missing either one skips sending and goes
            // straight to the success update.
            if (string.IsNullOrEmpty(model.HZuId) || string.IsNullOrEmpty(model.ActTime))
            {
                //数据不全
                try
                {
                    dataService.UpdateHstParkLeaveSuccess(model);
                    Logger.GetRoot().Warn(string.Format("数据不全，场库出场记录[{0}]移到历史表。", model.Version));
                    LogListView.Warn(LogType.高清相机, string.Format("数据不全，场库出场记录[{0}]移到历史表。", model.Version));
                    // Unlike the entry path, an incomplete exit record counts as a success only if
                    // the update did not throw.
                    iCount++;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("数据不全，场库出场记录[{0}]移到历史表时出现错误：{1}",
                        model.Version, ex.Message), ex);
                    LogListView.Error(LogType.高清相机, string.Format("数据不全，场库出场记录[{0}]移到历史表时出现错误：{1}",
                        model.Version, ex.Message));
                }
            }
            else
            {
                try
                {
                    model.UpdateTime = DateTime.Now;
                    TelnotecRequest telnotecReq = new TelnotecRequest();
                    telnotecReq.From(model);
                    TelnotecService client = ObjectFactory.GetService<TelnotecService>();

                    Logger.GetRoot().Info(string.Format("上传场库出场记录[{0}]。",
                    Newtonsoft.Json.JsonConvert.SerializeObject(telnotecReq)));
                    upResult = client.PostData(_uploadUrl, telnotecReq);

                    if (upResult != null
                        && string.Equals(upResult.ResCode, "0"))
                    {
                        Logger.GetRoot().Info(string.Format("上传场库出场记录[{0}]成功。", model.Version));
                        LogListView.Info(LogType.高清相机, string.Format("上传场库出场记录[{0}]成功。", model.Version));
                    }
                    else if (upResult == null)
                    {
                        Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败。", model.Version));
                        LogListView.Error(LogType.高清相机, string.Format("上传场库出场记录[{0}]失败。", model.Version));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败：{1}-{2}",
                            model.Version, upResult.ResCode, upResult.ResMsg));
                        LogListView.Error(LogType.高清相机, string.Format("上传场库出场记录[{0}]失败：{1}-{2}",
                            model.Version, upResult.ResCode, upResult.ResMsg));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]异常：{1}",
                        model.Version, ex.Message));
                    LogListView.Error(LogType.高清相机, string.Format("上传场库出场记录[{0}异常：{1}",
                        model.Version, ex.Message), ex);
                }

                // Checked outside the sending try block, so an exception while sending leaves
                // upResult null and lands in the failure branch.
                if (upResult != null
                    && string.Equals(upResult.ResCode, "0"))
                {
                    //更新状态
                    try
                    {
                        dataService.UpdateHstParkLeaveSuccess(model);
                        iCount++;
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：{1}",
                            model.Version, ex.Message));
                        LogListView.Error(LogType.高清相机, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}",
                            model.Version, ex.Message));

                    }
                }
                else
                {
                    //更新状态
                    try
                    {
                        int failedCount = 0;
                        // Same counter rule as for entry records but in its own dictionary, so an
                        // entry and an exit record with the same AutoId are counted apart.
                        _leaveDic.AddOrUpdate(model.AutoId, 1, (key, oldValue) => oldValue + 1);

                        if (_leaveDic.TryGetValue(model.AutoId, out failedCount))
                        {
                            // For example, failures 1, 2 and 3 keep the record pending; failure 4
                            // passes it to the success update and removes its counter.
                            if (failedCount > 3)
                            {
                                dataService.UpdateHstParkLeaveSuccess(model);
                                _leaveDic.TryRemove(model.AutoId, out failedCount);
                            }
                        }
                        else
                        {
                            dataService.UpdateUploadStatus(model.AutoId, 2);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：{1}",
                            model.Version, ex.Message));
                        LogListView.Error(LogType.高清相机, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}",
                            model.Version, ex.Message));
                    }
                }
            }
            // 1 only when the success update ran without throwing, whether after an accepted
            // upload or for an incomplete record.
            return iCount;
        }

        /// <summary>
        /// 重传上传失败的进出场库记录。
        /// </summary>
        protected virtual void UploadFailedRecord()
        {
            // Same wait pattern as the other two loops; the first resend pass also runs right
            // after start.
            bool isFisrtUpload = true;//是否第一个上传停车记录
            int sleepInterval = _intervalCount * 1000;
            int alreadySleep = 0;

            HstParkLeaveService hstLeaveService = ObjectFactory.GetService<HstParkLeaveService>();
            HstParkEnterService hstEnterService = ObjectFactory.GetService<HstParkEnterService>();

            while (!(Status == CommunicatorStatus.STOPPED))
            {
                while (!isFisrtUpload && Status != CommunicatorStatus.STOPPED && (alreadySleep < sleepInterval))
                {
                    Thread.Sleep(200);
                    alreadySleep += 200;
                }

                if (Status == CommunicatorStatus.STOPPED)
                {
                    break;
                }
                alreadySleep = 0;
                isFisrtUpload = false;

                List<HstUploadFailedModel> failedList = null;
                try
                {
                    // One list from the exit service holds failed entry and exit records together;
                    // InOutFlag tells them apart.
                    failedList = hstLeaveService.GetUploadFailedList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取上传失败的进出记录列表时出现错误。", ex);
                    LogListView.Error(LogType.高清相机, "获取上传失败的进出记录列表时出现错误。");
                    continue;
                }

                // Nothing to resend, so the loop goes straight back to waiting.
                if (failedList == null || failedList.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在重传上传失败的进出记录({0})......", failedList.Count));
                LogListView.Info(LogType.高清相机, string.Format("正在重传上传失败的进出记录({0})......", failedList.Count));

                int success = 0;
                foreach (HstUploadFailedModel hstData in failedList)
                {
                    // InOutFlag 1 selects the entry upload; any other value goes to the exit
                    // upload.
                    if (hstData.InOutFlag == 1)
                    {
                        success += UploadParkingEnter(hstEnterService, (object)hstData as HstParkEnterModel);
                    }
                    else
                    {
                        success += UploadParkingLeave(hstLeaveService, (object)hstData as HstParkLeaveModel);
                    }
                }

                // The failed count is the list size minus successes, using the same per-record
                // return values as the main loops.
                Logger.GetRoot().Info(string.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。",
                    success, failedList.Count - success));
                LogListView.Info(LogType.高清相机, string.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。",
                    success, failedList.Count - success));
            }
            // Reached only after Status becomes STOPPED.
            Logger.GetRoot().Debug("退出线程UploadFailedRecord。");
        }

    }
}
