/*
 * Re-sends vehicle entry, exit and central-payment image addresses to the SELSAREX service. The
 * work is driven either by queued MQ command tasks or by a background polling thread. Each task
 * method deserializes the command body once, then loops: it fetches record batches per source type
 * from CarService according to the command mode, marks the task as in progress, and hands
 * non-empty batches to an upload method. The upload methods build address items through
 * GetCarInOutImageAddressList, send them in one Report call, and delete temp data for records not
 * reported as failed. Every loop stops when Status becomes Canceled.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using tordenia.os.Util;
using tordenia.os.Communicator.Communicate;

using tordenia.os.Park.Car;
using tordenia.os.Custom.PELDEDEX;
using tordenia.os.Pub.SyncTask;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 客户端通信器(SELSAREX)
    /// </summary>
    public partial class ClientCommunicatorSELSAREX : ClientCommunicatorDefault
    {
        /// <summary>
        /// Runs one entry-image task to completion on the calling thread, blocking until no pass
        /// finds records or the communicator is canceled.
        /// </summary>
        protected void ProcessReuploadInImageTask(MQCommandGetTaskModel task)
        {
            // The command body is read once, before the loop. Only DATETIME (time window) and
            // RECORD (id list) use it; ALL ignores it.
            var businessParams = Newtonsoft.Json.JsonConvert.DeserializeObject<DataMQCommandGet>(task.BusinessContent);
            var commandMode = (CommandGetMode)task.BusinessMode;
            while (Status != CommunicatorStatus.Canceled)
            {
                //终止
                if (Status == CommunicatorStatus.Canceled)
                {
                    break;
                }

                // taskCompleted starts true only if the task was already in progress before this
                // pass. A task that starts at status 0 therefore needs at least two passes. For
                // example, on pass one with status 0 and no records, the flag is false, status
                // becomes 1, and the loop sleeps 1 s. On pass two the flag is true, nothing is
                // found, and the task is deleted.
                var taskCompleted = task.Status == 1; //正在处理,进入任务处理
                string sMsg = "";
                List<CarInModel> mainCarIns = new List<CarInModel>();
                List<CarInModel> spaceCarIns = new List<CarInModel>();
                List<CarInModel> moveCarIns = new List<CarInModel>();
                // The service is resolved again on every pass rather than cached across the loop.
                var carService = ObjectFactory.GetService<CarService>();

                #region 获取相关记录

                // Source types 0, 1 and 2 are queried separately, and each number is passed on to
                // UploadCarInImageAddress so the same type selects the detail lookup and base
                // table name. A mode not listed here leaves all three lists empty.
                switch (commandMode)
                {
                    case CommandGetMode.ALL:
                        mainCarIns = carService.GetCarInListByTask(task, 0, 100, null, null);
                        spaceCarIns = carService.GetCarInListByTask(task, 1, 100, null, null);
                        moveCarIns = carService.GetCarInListByTask(task, 2, 100, null, null);
                        break;
                    case CommandGetMode.DATETIME:
                        // DATETIME mode passes the time window from the command body; ALL passes
                        // null for both bounds.
                        mainCarIns = carService.GetCarInListByTask(task, 0, 100, businessParams.startTime, businessParams.endTime);
                        spaceCarIns = carService.GetCarInListByTask(task, 1, 100, businessParams.startTime, businessParams.endTime);
                        moveCarIns = carService.GetCarInListByTask(task, 2, 100, businessParams.startTime, businessParams.endTime);
                        break;
                    case CommandGetMode.RECORD:
                        // RECORD mode takes the explicit id list and passes neither the 100
                        // argument nor a time window.
                        mainCarIns = carService.GetCarInListByIds(task, 0, businessParams.recordIds);
                        spaceCarIns = carService.GetCarInListByIds(task, 1, businessParams.recordIds);
                        moveCarIns = carService.GetCarInListByIds(task, 2, businessParams.recordIds);
                        break;
                }

                #endregion

                // The in-progress status is written to storage and mirrored on the in-memory task
                // after the first fetch. That mirrored value is what the next pass reads into
                // taskCompleted.
                if (task.Status == 0) //未进入任务处理,更新状态
                {
                    ObjectFactory.GetService<SyncTaskService>().UpdateTask(task.AutoID, 1);
                    task.Status = 1;
                }

                // Any non-empty list forces another pass, so the loop ends only after a pass in
                // which all three lists come back null or empty. Each list is uploaded separately,
                // and an exception in one upload is caught inside it, so the others still run.
                if (mainCarIns != null && mainCarIns.Count > 0)
                {
                    taskCompleted = false;
                    UploadCarInImageAddress(task, DataSyncType.InImage, 0, mainCarIns);
                }
                if (spaceCarIns != null && spaceCarIns.Count > 0)
                {
                    taskCompleted = false;
                    UploadCarInImageAddress(task, DataSyncType.InImage, 1, spaceCarIns);
                }
                if (moveCarIns != null && moveCarIns.Count > 0)
                {
                    taskCompleted = false;
                    UploadCarInImageAddress(task, DataSyncType.InImage, 2, moveCarIns);
                }

                // Deleting the task and breaking happens only on a pass that both began in
                // progress and found nothing to send.
                if (taskCompleted)
                {
                    ObjectFactory.GetService<SyncTaskService>().DeleteTask(task.AutoID);

                    sMsg = string.Format("MQ获取数据，进场图片完成，requestId:{0}", task.BusinessKey);
                    Logger.GetRoot().Info(sMsg);
                    LogListView.Info(LogType.Car, sMsg);
                    break;
                }
                else
                {
                    //本次处理完成
                    System.Threading.Thread.Sleep(1000);
                }
            }
            // Reached either through the completion break or because Status became Canceled. A
            // canceled task is left in storage with status 1.
            Logger.GetRoot().Debug("退出ProcessReuploadInImageTask");
        }

        /// <summary>
        /// Exit-image counterpart of ProcessReuploadInImageTask, with the same pass, status and
        /// completion rules. It queries only source types 1 and 2 and uploads through
        /// UploadCarOutImageAddress.
        /// </summary>
        protected void ProcessReuploadOutImageTask(MQCommandGetTaskModel task)
        {
            var businessParams = Newtonsoft.Json.JsonConvert.DeserializeObject<DataMQCommandGet>(task.BusinessContent);
            var commandMode = (CommandGetMode)task.BusinessMode;
            while (Status != CommunicatorStatus.Canceled)
            {
                //终止
                if (Status == CommunicatorStatus.Canceled)
                {
                    break;
                }

                // As in the entry task, a task found at status 0 is never deleted on the pass that
                // promotes it to status 1.
                var taskCompleted = task.Status == 1; //正在处理,进入任务处理
                string sMsg = "";
                List<CarOutModel> mainCarOuts = new List<CarOutModel>();
                List<CarOutModel> spaceCarOuts = new List<CarOutModel>();

                var carService = ObjectFactory.GetService<CarService>();

                #region 获取相关记录

                // The source type numbers here (1 and 2) go to both the fetch and the upload, so
                // the fetch and GetInOutBaseTableName see the same value for a batch.
                switch (commandMode)
                {
                    case CommandGetMode.ALL:
                        mainCarOuts = carService.GetCarOutListByTask(task, 1, 100, null, null);
                        spaceCarOuts = carService.GetCarOutListByTask(task, 2, 100, null, null);
                        break;
                    case CommandGetMode.DATETIME:
                        mainCarOuts = carService.GetCarOutListByTask(task, 1, 100, businessParams.startTime, businessParams.endTime);
                        spaceCarOuts = carService.GetCarOutListByTask(task, 2, 100, businessParams.startTime, businessParams.endTime);
                        break;
                    case CommandGetMode.RECORD:
                        mainCarOuts = carService.GetCarOutListByIds(task, 1, businessParams.recordIds);
                        spaceCarOuts = carService.GetCarOutListByIds(task, 2, businessParams.recordIds);
                        break;
                }

                #endregion

                if (task.Status == 0) //未进入任务处理,更新状态
                {
                    ObjectFactory.GetService<SyncTaskService>().UpdateTask(task.AutoID, 1);
                    task.Status = 1;
                }

                // The loop continues until a pass returns nothing for both source types; a batch
                // that keeps coming back is sent again after each 1 s sleep.
                if (mainCarOuts != null && mainCarOuts.Count > 0)
                {
                    taskCompleted = false;
                    UploadCarOutImageAddress(task, DataSyncType.OutImage, 1, mainCarOuts);
                }
                if (spaceCarOuts != null && spaceCarOuts.Count > 0)
                {
                    taskCompleted = false;
                    UploadCarOutImageAddress(task, DataSyncType.OutImage, 2, spaceCarOuts);
                }

                if (taskCompleted)
                {
                    ObjectFactory.GetService<SyncTaskService>().DeleteTask(task.AutoID);

                    sMsg = string.Format("MQ获取数据，出场图片完成，requestId:{0}", task.BusinessKey);
                    Logger.GetRoot().Info(sMsg);
                    LogListView.Info(LogType.Car, sMsg);
                    break;
                }
                else
                {
                    //本次处理完成
                    System.Threading.Thread.Sleep(1000);
                }
            }
            Logger.GetRoot().Debug("退出ProcessReuploadOutImageTask");
        }


        /// <summary>
        /// Turns a batch of entry or exit records into report items, branching on the runtime type
        /// of each element. Elements that are neither CarInModel nor CarOutModel are skipped, so
        /// the result can be shorter than the input. Every handled record yields one item whatever
        /// UploadImageToOSS returns; the URLs are whatever it wrote to its out parameters.
        /// </summary>
        private List<DataImageAddress> GetCarInOutImageAddressList<T>(int sourceType, List<T> sourceRecords)
        {
            List<DataImageAddress> list = new List<DataImageAddress>();
            var carService = ObjectFactory.GetService<CarService>();

            foreach (var mainRecord in sourceRecords)
            {
                if (mainRecord is CarInModel)
                {
                    var detailCarIn = mainRecord as CarInModel;
                    // The id is converted to a long for the detail lookup and the upload. A value
                    // Convert.ToInt64 cannot parse throws, and the caller's catch then abandons
                    // the whole batch before Report.
                    var carInId = Convert.ToInt64(detailCarIn.CardInID);
                    // When no detail row is found, empty strings are passed as both photo paths
                    // instead of skipping the record.
                    var carInDetail = carService.GetCarInDetail(carInId, sourceType);

                    string imageUrl = "", subimageUrl = "";
                    var baseTableName = GetInOutBaseTableName(sourceType);
                    var recordId = Convert.ToInt64(detailCarIn.CardInID);
                    var ret = UploadImageToOSS(
                        baseTableName,
                        recordId,
                        DataSyncType.InImage,
                        carInDetail == null ? "" : carInDetail.InPhoto,
                        carInDetail == null ? "" : carInDetail.InPlatePhoto,
                        detailCarIn.InDate,
                        "in",
                        out imageUrl,
                        out subimageUrl);
                    DataImageAddress item = new DataImageAddress();
                    item.imageType = "in";
                    item.imageUrl = imageUrl;
                    // The reported id joins the base table name and numeric id with an underscore.
                    // For example, table name X with id 42 gives X_42.
                    item.recordId = string.Format("{0}_{1}", baseTableName, recordId);
                    item.subimageUrl = subimageUrl;
                    list.Add(item);
                }
                else if (mainRecord is CarOutModel)
                {
                    var detailCarOut = mainRecord as CarOutModel;
                    var carInOutID = Convert.ToInt64(detailCarOut.CardInOutID);
                    // The lookup uses Convert.ToInt64 on the nullable id, while the upload and
                    // recordId use CardInOutID.Value. A record with a null CardInOutID therefore
                    // throws at .Value, and the exception reaches the caller's catch.
                    var carOutDetail = carService.GetCarOutDetail(carInOutID, sourceType);

                    string imageUrl = "", subimageUrl = "";
                    var baseTableName = GetInOutBaseTableName(sourceType);
                    var ret = UploadImageToOSS(
                        baseTableName,
                        detailCarOut.CardInOutID.Value,
                        DataSyncType.OutImage,
                        carOutDetail == null ? "" : carOutDetail.OutPhoto,
                        carOutDetail == null ? "" : carOutDetail.OutPlatePhoto,
                        detailCarOut.OutDate,
                        "out",
                        out imageUrl,
                        out subimageUrl);
                    DataImageAddress item = new DataImageAddress();
                    item.imageType = "out";
                    item.imageUrl = imageUrl;
                    item.recordId = string.Format("{0}_{1}", baseTableName, detailCarOut.CardInOutID.Value);
                    item.subimageUrl = subimageUrl;
                    list.Add(item);
                }
            }

            return list;
        }
        /// <summary>
        /// Sends one batch of entry image addresses in a single Report call. It then clears temp
        /// data only for records the response does not list as failed. A response with Status other
        /// than 1 deletes nothing, so those records stay behind as they were.
        /// </summary>
        private void UploadCarInImageAddress(MQCommandGetTaskModel task, DataSyncType dataSyncType, int sourceType, List<CarInModel> records)
        {
            string sMsg = "";
            try
            {
                var selsarexService = ObjectFactory.GetService<SELSAREXService>();
                sMsg = string.Format("MQ获取数据，进场图片...总计{0}条数据.requestId:{1}", records.Count, task.BusinessKey);
                int iSuccessCount = 0;
                Logger.GetRoot().Info(sMsg);
                LogListView.Info(LogType.Car, sMsg);
                // The whole item list is built before anything is reported. An exception in any
                // single record's upload jumps to the catch, so no Report call and no deletions
                // happen for the batch.
                var sendObj = this.GetCarInOutImageAddressList(sourceType, records);
                var baseTableName = GetInOutBaseTableName(sourceType);
                var response = selsarexService.Report(sendObj, "report.vehicle.in.image", "NOTIFY_GET", task.BusinessKey);
                if (response.Status == 1)
                {
                    // The response is matched against a copy, so removing failed ids leaves the
                    // caller's list and records.Count unchanged.
                    var successRecords = new List<CarInModel>(records);
                    if (response.failRecordIds != null)
                        foreach (var recordId in response.failRecordIds)
                        {
                            // Ids are matched against CardInID as strings; an id with no match
                            // leaves carInModel null and is skipped.
                            var carInModel = successRecords.FirstOrDefault(arg => arg.CardInID == recordId);
                            if (carInModel == null)
                                continue;
                            // Remove drops only the first matching record. If the response repeats
                            // an id, each repeat removes another record with that CardInID, or
                            // nothing once none remain.
                            successRecords.Remove(carInModel);
                            sMsg = string.Format("MQ获取数据，进场图片失败.车牌号={0},进场时间={1},requestId:{2}", carInModel.LicensePlate, carInModel.InDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                            Logger.GetRoot().Info(sMsg);
                        }
                    // Every record left after removing failures counts as a success and has its
                    // temp row deleted by task id, base table name and CardInID.
                    foreach (var record in successRecords)
                    {
                        ++iSuccessCount;
                        //任务成功
                        ObjectFactory.GetService<SyncTaskService>().DeleteTempData(task.AutoID, baseTableName, record.CardInID);
                        sMsg = string.Format("MQ获取数据，进场图片成功.车牌号={0},进场时间={1},requestId:{2}", record.LicensePlate, record.InDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                        Logger.GetRoot().Info(sMsg);
                    }
                    sMsg = string.Format("MQ获取数据，进场图片成功....总计{0}条数据.requestId:{1}", iSuccessCount, task.BusinessKey);
                    Logger.GetRoot().Info(sMsg);
                    LogListView.Info(LogType.Car, sMsg);
                }
                else
                {
                    // iSuccessCount is still 0 on this branch, so the logged failure count equals
                    // the whole batch size. For example, a rejected batch of 100 logs 100.
                    sMsg = string.Format("MQ获取数据，进场图片失败....总计{0}条数据.requestId:{1}", records.Count - iSuccessCount, task.BusinessKey);
                    Logger.GetRoot().Info(sMsg);
                    LogListView.Info(LogType.Car, sMsg);
                }
            }
            catch (Exception ex)
            {
                sMsg = "MQ获取数据，进场图片出错....错误信息";
                // The exception is logged and swallowed, so the calling task loop goes on to its
                // sleep and next pass. The inner exception is preferred when one exists.
                Logger.GetRoot().Info(sMsg, ex.InnerException ?? ex);
                LogListView.Error(LogType.Error, sMsg, ex.InnerException ?? ex);
            }
        }
        /// <summary>
        /// Exit-image counterpart of UploadCarInImageAddress. It reports under the vehicle-out
        /// method and matches failures and temp rows by CardInOutID rendered as a string.
        /// </summary>
        private void UploadCarOutImageAddress(MQCommandGetTaskModel task, DataSyncType dataSyncType, int sourceType, List<CarOutModel> records)
        {
            string sMsg = "";
            try
            {
                var selsarexService = ObjectFactory.GetService<SELSAREXService>();
                sMsg = string.Format("MQ获取数据，出场图片...总计{0}条数据.requestId:{1}", records.Count, task.BusinessKey);
                int iSuccessCount = 0;
                Logger.GetRoot().Info(sMsg);
                LogListView.Info(LogType.Car, sMsg);
                var sendObj = this.GetCarInOutImageAddressList(sourceType, records);
                var baseTableName = GetInOutBaseTableName(sourceType);
                var response = selsarexService.Report(sendObj, "report.vehicle.out.image", "NOTIFY_GET", task.BusinessKey);
                if (response.Status == 1)
                {
                    var successRecords = new List<CarOutModel>(records);
                    if (response.failRecordIds != null)
                        foreach (var recordId in response.failRecordIds)
                        {
                            // Failed ids are strings, so the nullable CardInOutID is compared
                            // through ToString(). A null id renders as an empty string here.
                            var carOutModel = successRecords.FirstOrDefault(arg => arg.CardInOutID.ToString() == recordId);
                            if (carOutModel == null)
                                continue;
                            successRecords.Remove(carOutModel);
                            sMsg = string.Format("MQ获取数据，出场图片失败.车牌号={0},出场时间={1},requestId:{2}", carOutModel.LicensePlate, carOutModel.OutDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                            Logger.GetRoot().Info(sMsg);
                        }
                    foreach (var record in successRecords)
                    {
                        ++iSuccessCount;
                        //任务成功
                        ObjectFactory.GetService<SyncTaskService>().DeleteTempData(task.AutoID, baseTableName, record.CardInOutID.ToString());
                        sMsg = string.Format("MQ获取数据，出场图片成功.车牌号={0},出场时间={1},requestId:{2}", record.LicensePlate, record.OutDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                        Logger.GetRoot().Info(sMsg);
                    }
                    sMsg = string.Format("MQ获取数据，出场图片成功....总计{0}条数据.requestId:{1}", iSuccessCount, task.BusinessKey);
                    Logger.GetRoot().Info(sMsg);
                    LogListView.Info(LogType.Car, sMsg);
                }
                else
                {
                    // As in the entry upload, the success count is still 0 here, so the whole
                    // batch is logged as failed.
                    sMsg = string.Format("MQ获取数据，出场图片失败....总计{0}条数据.requestId:{1}", records.Count - iSuccessCount, task.BusinessKey);
                    Logger.GetRoot().Info(sMsg);
                    LogListView.Info(LogType.Car, sMsg);
                }
            }
            catch (Exception ex)
            {
                sMsg = "MQ获取数据，出场图片出错....错误信息";
                Logger.GetRoot().Info(sMsg, ex.InnerException ?? ex);
                LogListView.Error(LogType.Error, sMsg, ex.InnerException ?? ex);
            }
        }

        #region 补传缴费图片线程
        /// <summary>
        /// 补传缴费图片线程
        /// </summary>
        protected void ReuploadTemporaryChargeImageProcess()
        {
            //启动时等待线个线程启动，可插拔
            System.Threading.Thread.Sleep(3 * 1000);
            // faster starts true so the first cycle skips the wait and runs right after the 3 s
            // startup sleep. It is cleared on each cycle, so later cycles wait the full interval.
            bool faster = true;
            // UploadHighInterval is treated as seconds and turned into milliseconds. For example,
            // 30 gives 30000 ms, which is 150 sleeps of 200 ms.
            var interval = SELSAREXConfig.UploadHighInterval * 1000;
            int time = 0;
            //当前对像处理中，可插拔式
            while (Status != CommunicatorStatus.Canceled)
            {
                //每次等待200ms，主要是提高退出响应时间
                while (!faster && Status != CommunicatorStatus.Canceled && time < interval)
                {
                    // The wait advances in 200 ms steps and checks Status between them, so
                    // cancellation is noticed within about 200 ms. An interval that is not a
                    // multiple of 200 rounds up; for example, 1100 waits 1200 ms.
                    System.Threading.Thread.Sleep(200); time += 200;
                }
                //终止
                if (Status == CommunicatorStatus.Canceled)
                {
                    break;
                }
                // Resetting the counter makes each cycle wait a full interval from zero.
                time = 0;
                faster = false;
                string msg = "";
                int successCount = 0;

                try
                {
                    // Three abnormal-sync categories are fetched with the same first argument and
                    // a cutoff five days before now. All three queries run before any uploads, so
                    // an exception in any query skips the whole cycle.
                    var unUploadInSucessCount = ObjectFactory.GetService<CarService>().GetDataSyncAbnormal(3, "InChargeCenterModel", DateTime.Now.AddDays(-5));
                    var unUploadInOutSucessCount = ObjectFactory.GetService<CarService>().GetDataSyncAbnormal(3, "InOutChargeCenterModel", DateTime.Now.AddDays(-5));
                    var unUploadOutSucessCount = ObjectFactory.GetService<CarService>().GetDataSyncAbnormal(3, "CarOutDetailModel", DateTime.Now.AddDays(-5));
                    if (unUploadInSucessCount != null && unUploadInSucessCount.Count > 0)
                    {
                        msg = string.Format("正在补传场内中央缴费图片地址记录({0})......", unUploadInSucessCount.Count);
                        Logger.GetRoot().Debug(msg);
                        LogListView.Info(LogType.Car, msg);

                        successCount = 0;
                        foreach (var item in unUploadInSucessCount)
                        {
                            var model = item;
                            try
                            {
                                // A return code of 0 is the only outcome counted as success.
                                // Non-zero codes and caught exceptions both end up in the failure
                                // figure, which is the list size minus successes.
                                var retCode = ReuploadAbnormalImageAddress(model);
                                if (retCode == 0)
                                    ++successCount;
                            }
                            catch (Exception ex)
                            {
                                msg = string.Format("补传场内中央缴费图片地址失败。{0}", ex.Message);
                                Logger.GetRoot().Error(msg);
                                LogListView.Error(LogType.Car, msg);
                            }
                        }

                        msg = string.Format("补传场内中央缴费图片地址完成(成功={0}，失败={1})。", successCount, unUploadInSucessCount.Count - successCount);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.Car, msg);
                    }
                    // Each category is handled independently, so an empty or null list for one
                    // does not affect the others.
                    if (unUploadInOutSucessCount != null && unUploadInOutSucessCount.Count > 0)
                    {
                        msg = string.Format("正在补传出口中央缴费图片地址记录({0})......", unUploadInOutSucessCount.Count);
                        Logger.GetRoot().Debug(msg);
                        LogListView.Info(LogType.Car, msg);

                        successCount = 0;
                        foreach (var item in unUploadInOutSucessCount)
                        {
                            var model = item;
                            try
                            {
                                var retCode = ReuploadAbnormalImageAddress(model);
                                if (retCode == 0)
                                    ++successCount;
                            }
                            catch (Exception ex)
                            {
                                msg = string.Format("补传出口中央缴费图片地址失败。{0}", ex.Message);
                                Logger.GetRoot().Error(msg);
                                LogListView.Error(LogType.Car, msg);
                            }
                        }

                        msg = string.Format("补传出口中央缴费图片地址完成(成功={0}，失败={1})。", successCount, unUploadInOutSucessCount.Count - successCount);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.Car, msg);
                    }
                    if (unUploadOutSucessCount != null && unUploadOutSucessCount.Count > 0)
                    {
                        msg = string.Format("正在补传出口缴费图片地址记录({0})......", unUploadOutSucessCount.Count);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.Car, msg);

                        successCount = 0;
                        foreach (var item in unUploadOutSucessCount)
                        {
                            var model = item;
                            try
                            {
                                var retCode = ReuploadAbnormalImageAddress(model);
                                if (retCode == 0)
                                    ++successCount;
                            }
                            catch (Exception ex)
                            {
                                msg = string.Format("补传出口缴费图片地址失败。{0}", ex.Message);
                                Logger.GetRoot().Error(msg);
                                LogListView.Error(LogType.Car, msg);
                            }
                        }

                        msg = string.Format("补传出口缴费图片地址完成(成功={0}，失败={1})。", successCount, unUploadOutSucessCount.Count - successCount);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.Car, msg);
                    }
                }
                catch (Exception ex)
                {
                    msg = string.Format("补传缴费图片地址时出现错误。{0}", ex.Message);
                    Logger.GetRoot().Error(msg, ex);
                    LogListView.Warn(LogType.Car, msg);
                }
            }
            // Logged only once Status is Canceled, either on leaving the wait or at the loop test.
            Logger.GetRoot().Debug("退出线程ReuploadTemporaryChargeImageProcess");
        }
        #endregion
        //中央缴费图片地址
        protected void ProcessReuploadTemporaryChargeImageTask(MQCommandGetTaskModel task)
        {
            // Central-payment counterpart of the task loops above, with a single list of detail
            // records. It follows the same status rule: a task found at status 0 is promoted on
            // pass one and can be deleted no earlier than pass two.
            var businessParams = Newtonsoft.Json.JsonConvert.DeserializeObject<DataMQCommandGet>(task.BusinessContent);
            var commandMode = (CommandGetMode)task.BusinessMode;
            while (Status != CommunicatorStatus.Canceled)
            {
                //终止
                if (Status == CommunicatorStatus.Canceled)
                {
                    break;
                }

                var taskCompleted = task.Status == 1; //正在处理,进入任务处理
                string sMsg = "";
                List<CarOutDetailModel> mainList = new List<CarOutDetailModel>();

                var carService = ObjectFactory.GetService<CarService>();

                #region 获取相关记录

                switch (commandMode)
                {
                    case CommandGetMode.ALL:
                        // The true argument is passed in every mode. ALL and DATETIME also pass
                        // 100 and differ only in the time window; RECORD passes the id list
                        // instead.
                        mainList = carService.GetParkInOutDetailListByTask(task, true, 100, null, null);
                        break;
                    case CommandGetMode.DATETIME:
                        mainList = carService.GetParkInOutDetailListByTask(task, true, 100, businessParams.startTime, businessParams.endTime);
                        break;
                    case CommandGetMode.RECORD:
                        mainList = carService.GetParkInOutDetailListByIds(task, true, businessParams.recordIds);
                        break;
                }

                #endregion

                if (task.Status == 0) //未进入任务处理,更新状态
                {
                    ObjectFactory.GetService<SyncTaskService>().UpdateTask(task.AutoID, 1);
                    task.Status = 1;
                }

                if (mainList != null && mainList.Count > 0)
                {
                    taskCompleted = false;
                    // Any non-empty list triggers another pass after the 1 s sleep, so the task
                    // ends only when a fetch returns nothing.
                    ReuploadTemporaryChargeImageTask(task, mainList);
                }

                if (taskCompleted)
                {
                    // Deletion and the completion log happen only on a pass that began in progress
                    // and found no records. Cancellation leaves the task in storage.
                    ObjectFactory.GetService<SyncTaskService>().DeleteTask(task.AutoID);

                    sMsg = string.Format("MQ获取数据，临时停车缴费图片完成，requestId:{0}", task.BusinessKey);
                    Logger.GetRoot().Info(sMsg);
                    LogListView.Info(LogType.Car, sMsg);
                    break;
                }
                else
                {
                    //本次处理完成
                    System.Threading.Thread.Sleep(1000);
                }
            }
            Logger.GetRoot().Debug("退出任务处理ProcessReuploadTemporaryChargeImageTask");
        }
    }
}
