/*
 * Re-uploads temporary-charge exit images, sends periodic heartbeats, checks the MQ subscription
 * state, and dispatches queued MQ "get" tasks by action name. It also provides small plate-colour
 * and table-name mapping helpers. The three background loops share one pattern: an initial sleep,
 * then a wait of the configured interval in 200 ms slices, each checking this.Status so the loop
 * ends promptly on Stop. The dispatch loop takes one stored task per pass from SyncTaskService and
 * routes it on ActionName. The image re-upload builds "CarOutDetailModel_{AutoID}" record ids,
 * reports them, and deletes the temp data of every record the platform did not list as failed.
 */
using tordenia.os.Pub.SyncTask;
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.Custom.PELDEDEX;
using tordenia.os.Park.Car;
using tordenia.os.Park.Deal;
using tordenia.os.Pub.Operator;
using tordenia.os.Pub.Role;
using Newtonsoft.Json;
using System.Threading;
using tordenia.os.Pub.User;
using tordenia.os.Communicator.Communicate;

namespace tordenia.WSConsole
{
    public partial class ClientCommunicatorSELSAREX : ClientCommunicatorDefault
    {
        #region 补传临时停车图片
        /// <summary>
        /// 补传临时停车缴费图片
        /// </summary>
        /// <param name="task"></param>
        /// <param name="records"></param>
        private void ReuploadTemporaryChargeImageTask(MQCommandGetTaskModel task, List<CarOutDetailModel> records)
        {
            // Declared outside the try so the catch block can reuse the same variable for its own
            // message.
            string info = "";
            try
            {
                var selsarexService = ObjectFactory.GetService<SELSAREXService>();
                int successCount = 0;
                info = string.Format("MQ获取数据，正在补传临时停车缴费图片...总计{0}条数据.requestId:{1}", records.Count, task.BusinessKey);
                Logger.GetRoot().Info(info);
                this.LogListView.Info(LogType.SELSAREX, info);
                // Images are uploaded record by record here, before the report call, so the report
                // carries the resulting URLs rather than raw photos.
                List<DataImageAddress> imageAddressList = this.GetTemporaryChargeImageAddressList(records);
                var baseTableName = "CarOutDetailModel";
                // The task's BusinessKey is sent as the request id, which ties this report back to
                // the MQ command that requested it.
                var uploadResult = selsarexService.Report<DataImageAddress>(imageAddressList, "report.charge.extra.image", "NOTIFY_GET", task.BusinessKey);
                // Only Status 1 counts as accepted. Any other status treats the whole batch as
                // failed, and no temp data is deleted.
                if (uploadResult.Status == 1)
                {
                    // Works on a copy so the caller's list is left unchanged. Every record starts
                    // as a success, and the reported failures are then subtracted.
                    var successRecords = new List<CarOutDetailModel>(records);
                    // A null fail list means the platform rejected nothing, so every record is
                    // handled as a success.
                    if (uploadResult.failRecordIds != null)
                    {
                        foreach (var recordId in uploadResult.failRecordIds)
                        {
                            // Matches a platform-reported failure id against the same
                            // "CarOutDetailModel_{AutoID}" key that
                            // GetTemporaryChargeImageAddressList builds. An id that matches no
                            // record is skipped.
                            var fitem = successRecords.FirstOrDefault(d => string.Format("{0}_{1}", baseTableName, d.AutoID) == recordId);
                            if (fitem == null)
                                continue;
                            successRecords.Remove(fitem);

                            info = string.Format("MQ获取数据，补传临时停车缴费图片失败.车牌号={0},出场场时间={1},requestId:{2}",
                                fitem.LicensePlate,
                                fitem.OutDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                task.BusinessKey);
                            Logger.GetRoot().Info(info);
                        }
                    }

                    foreach (var record in successRecords)
                    {
                        successCount++;
                        // Temp data is removed only for records the platform accepted. It is keyed
                        // by the task's AutoID, the table name and the record's AutoID as a
                        // string.
                        ObjectFactory.GetService<SyncTaskService>().DeleteTempData(task.AutoID, baseTableName, record.AutoID.ToString());

                        info = string.Format("MQ获取数据，补传临时停车缴费图片成功.车牌号={0},出场场时间={1},requestId:{2}",
                            record.LicensePlate,
                            record.OutDate.ToString("yyyy-MM-dd HH:mm:ss"),
                            task.BusinessKey);
                        Logger.GetRoot().Info(info);
                    }
                    info = string.Format("MQ获取数据，补传临时停车缴费图片成功....总计{0}条数据.requestId:{1}", successCount, task.BusinessKey);
                    Logger.GetRoot().Info(info);
                    this.LogListView.Info(LogType.SELSAREX, info);
                }
                else
                {
                    // successCount is still 0 on this branch, so the count logged always equals
                    // records.Count.
                    info = string.Format("MQ获取数据，补传临时停车缴费图片失败....总计{0}条数据.requestId:{1}", records.Count - successCount, task.BusinessKey);
                    Logger.GetRoot().Info(info);
                    this.LogListView.Info(LogType.SELSAREX, info);
                }
            }
            catch (Exception err)
            {
                info = "MQ获取数据，补传临时停车缴费图片出错....错误信息";
                // Logs the inner exception when there is one, otherwise the exception itself. The
                // exception is not rethrown, so the calling loop keeps running.
                Logger.GetRoot().Info(info, err.InnerException ?? err);
                this.LogListView.Error(LogType.Exception, info, (err.InnerException ?? err));
            }
        }

        /// <summary>
        /// 获取临时停车缴费图片地址列表
        /// </summary>
        /// <param name="sourceRecords"></param>
        /// <returns></returns>
        private List<DataImageAddress> GetTemporaryChargeImageAddressList(List<CarOutDetailModel> sourceRecords)
        {
            // One entry per source record, in the same order. An empty input yields an empty list
            // and makes no upload calls.
            var imageAddressList = new List<DataImageAddress>();
            foreach (var record in sourceRecords)
            {
                var imageUrl = "";
                var subimageUrl = "";
                var baseTableName = "CarOutDetailModel";
                // Passes the record's exit photo, plate close-up and exit time to
                // UploadImageToOSS. The two out parameters replace the empty initial values with
                // the full image URL and the close-up URL.
                UploadImageToOSS(
                baseTableName,
                record.AutoID,
                DataSyncType.ChargeExtra,
                record.OutPhoto, record.OutPlatePhoto, record.OutDate, "chargeExtra", out imageUrl, out subimageUrl);

                var imageAddress0 = new DataImageAddress();
                imageAddress0.imageType = "chargeExtra";
                imageAddress0.imageUrl = imageUrl;//图片完整地址
                // This key must match the one ReuploadTemporaryChargeImageTask builds when
                // matching failure ids. For example, AutoID 42 gives "CarOutDetailModel_42".
                imageAddress0.recordId = string.Format("{0}_{1}", baseTableName, record.AutoID);//业务数据标识
                imageAddress0.subimageUrl = subimageUrl;//特写图片完整地址

                imageAddressList.Add(imageAddress0);
            }
            return imageAddressList;
        }
        #endregion

        #region HeartbeatProcess
        /// <summary>
        /// 发送心跳消息
        /// </summary>
        private void HeartbeatProcess()
        {
            // A 3-second startup delay before the first heartbeat.
            Thread.Sleep(3000);
            bool first = true;
            // Converts the configured seconds to milliseconds. For example, 30 gives 30000, which
            // is 150 sleeps of 200 ms between heartbeats.
            int elapsed = SELSAREXConfig.HeartbeatInterval * 1000;
            int i = 0;
            while (this.Status != CommunicatorStatus.Stop)
            {
                // Skipped on the first pass, so a heartbeat goes out right after the startup
                // delay. Waiting in 200 ms slices means Stop is noticed within about 200 ms
                // instead of after a full interval.
                while (!first
                    && this.Status != CommunicatorStatus.Stop
                    && i < elapsed)
                {
                    Thread.Sleep(200);
                    i += 200;
                }

                // Checked again after the wait, so no heartbeat is sent once Stop has been set
                // during the wait.
                if (this.Status == CommunicatorStatus.Stop)
                {
                    break;
                }
                // Resets the elapsed counter so the next wait runs a full interval.
                i = 0;
                first = false;

                #region 发送心跳内容
                string info = "";
                try
                {
                    var selsarexService = ObjectFactory.GetService<SELSAREXService>();
                    ResponseHeartBeat response = selsarexService.Heartbeat();
                    // A failed heartbeat is only logged as a warning. It is not retried until the
                    // next interval.
                    if (response.Status == 1)
                    {
                        info = string.Format("发送心跳消息成功");
                        Logger.GetRoot().Info(info);
                        this.LogListView.Info(LogType.SELSAREX, info);
                    }
                    else
                    {
                        info = string.Format("发送心跳消息失败.{0}", response.Message);
                        Logger.GetRoot().Info(info);
                        this.LogListView.Warn(LogType.SELSAREX, info);
                    }
                }
                catch (Exception err)
                {
                    // An exception is logged and the loop continues, so one failed call does not
                    // end the heartbeat thread.
                    info = string.Format("发送心跳消息线程出错.{0}", err.Message);
                    Logger.GetRoot().Info(info, err.InnerException ?? err);
                    this.LogListView.Error(LogType.Exception, info, (err.InnerException ?? err));
                }
                #endregion
            }
            Logger.GetRoot().Debug("退出线程HeartbeatProcess");
        }
        #endregion

        #region SubscribeQueryProcess
        /// <summary>
        /// Queries the MQ subscription state every UploadLowInterval seconds, using the same
        /// startup delay and sliced wait as the heartbeat loop.
        /// </summary>
        private void SubscribeQueryProcess()
        {
            Thread.Sleep(3000);
            bool first = true;
            int elapsed = SELSAREXConfig.UploadLowInterval * 1000;
            int i = 0;
            while (this.Status != CommunicatorStatus.Stop)
            {
                while (!first
                    && this.Status != CommunicatorStatus.Stop
                    && i < elapsed)
                {
                    Thread.Sleep(200);
                    i += 200;
                }

                if (this.Status == CommunicatorStatus.Stop)
                {
                    break;
                }
                i = 0;
                first = false;

                #region 执行查询订阅内容
                string info = "";
                try
                {
                    var selsarexService = ObjectFactory.GetService<SELSAREXService>();
                    ResponseSubscribeQuery response = selsarexService.SubscribeQuery();
                    if (response.Status == 1)
                    {
                        info = string.Format("查询当前订阅的MQ状态成功.订阅MQ状态：Online={0}", response.SubDetail.Online);
                        Logger.GetRoot().Info(info);
                        // The full response is serialized to JSON in the log, which keeps the
                        // subscription details for later inspection.
                        Logger.GetRoot().Info(Newtonsoft.Json.JsonConvert.SerializeObject(response));
                        // An offline subscription is shown as an error with a restart suggestion.
                        // An online one is logged as info, under the Exception log type.
                        if (!response.SubDetail.Online)
                        {
                            this.LogListView.Error(LogType.Exception, info + " 建议重启程序.");
                        }
                        else
                        {
                            this.LogListView.Info(LogType.Exception, info);
                        }
                    }
                    else
                    {
                        info = string.Format("查询当前订阅的MQ状态失败.{0}", response.Message);
                        Logger.GetRoot().Info(info);
                        Logger.GetRoot().Info(Newtonsoft.Json.JsonConvert.SerializeObject(response));
                        this.LogListView.Warn(LogType.SELSAREX, info);
                    }
                }
                catch (Exception err)
                {
                    info = string.Format("查询当前订阅的MQ状态线程出错.{0}", err.Message);
                    Logger.GetRoot().Info(info, err.InnerException ?? err);
                    this.LogListView.Error(LogType.Exception, info, (err.InnerException ?? err));
                }
                #endregion
            }
            Logger.GetRoot().Debug("退出线程SubscribeQueryProcess");
        }
        #endregion

        #region 处理MQ下发的get获取数据指令
        /// <summary>
        /// 处理MQ下发的get获取数据指令
        /// </summary>
        private void MQGetCommandTaskProcess()
        {
            // A 20-second startup delay, longer than the 3 seconds of the other two loops.
            Thread.Sleep(20000);
            bool first = true;
            // Each pass handles at most one task. A backlog therefore drains at one task per
            // UploadHighInterval seconds.
            int elapsed = SELSAREXConfig.UploadHighInterval * 1000;
            int i = 0;
            while (this.Status != CommunicatorStatus.Stop)
            {
                while (!first
                    && this.Status != CommunicatorStatus.Stop
                    && i < elapsed)
                {
                    Thread.Sleep(200);
                    i += 200;
                }

                if (this.Status == CommunicatorStatus.Stop)
                {
                    break;
                }
                i = 0;
                first = false;

                #region 执行数据获取事件
                string info = "";
                try
                {
                    var syncTaskService = ObjectFactory.GetService<SyncTaskService>();
                    MQCommandGetTaskModel task = syncTaskService.GetFirstTask();
                    // With no task, continue returns to the outer loop. Since first is now false,
                    // that loop waits a full interval before polling again.
                    if (task == null)
                    {
                        continue;
                    }
                    string actionName = task.ActionName;
                    // An ActionName that matches no case is ignored on this pass and nothing is
                    // logged for it.
                    switch (actionName)
                    {
                        case "report.charge.extra":
                            ProcessUploadTemporaryChargeTask(task);
                            break;
                        case "report.charge.extra.image":
                            ProcessReuploadTemporaryChargeImageTask(task);
                            break;
                        case "report.charge.tenant":
                            ProcessUploadTenantChargeTask(task);
                            break;
                        case "report.parking.info":
                            ProcessUploadParkInfoTask(task);
                            break;
                        case "report.vehicle.in":
                            ProcessUploadCarParkInDataTask(task);
                            break;
                        case "report.vehicle.in.image":
                            ProcessReuploadInImageTask(task);
                            break;
                        case "report.vehicle.out":
                            ProcessUploadCarParkOutDataTask(task);
                            break;
                        case "report.vehicle.out.image":
                            ProcessReuploadOutImageTask(task);
                            break;
                        case "report.vehicle.tenant.lot":
                            ProcessUploadTenantVehicleLotTask(task);
                            break;
                        case "report.vehicle.tenant.plate":
                            ProcessUploadTenantVehiclePlateTask(task);
                            break;
                        case "report.vehicle.tenant.user":
                            ProcessUploadTenantVehicleUserTask(task);
                            break;
                    }
                }
                catch (Exception err)
                {
                    // An exception from any handler is logged here and the loop continues with the
                    // next interval.
                    info = string.Format("处理MQ的get获取数据指令任务出错.{0}", err.Message);
                    Logger.GetRoot().Info(info, err.InnerException ?? err);
                    this.LogListView.Error(LogType.Exception, info, (err.InnerException ?? err));
                }
                #endregion
            }
            Logger.GetRoot().Debug("退出线程MQGetCommandTaskProcess");
        }
        #endregion

        #region 车牌颜色

        /// <summary>
        /// 车牌颜色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static int GetPlateColorCode(string color)
        {
            // An empty or blank colour maps to 1, the same as blue. "黄绿" is tested before "黄" and
            // "绿" because either single test would match it first: for example, "黄绿色" gives 6,
            // while "黄色" gives 2. Unrecognized text maps to 0.
            int result = 0;
            if (string.IsNullOrWhiteSpace(color)) { result = 1; }
            else if (color.Contains("蓝")) { result = 1; }
            else if (color.Contains("黄绿")) { result = 6; }
            else if (color.Contains("黄")) { result = 2; }
            else if (color.Contains("绿")) { result = 3; }
            else if (color.Contains("白")) { result = 4; }
            else if (color.Contains("黑")) { result = 5; }
            else { result = 0; }
            return result;
        }
        #endregion

        private string GetInOutBaseTableName(int sourceType)
        {
            string baseTableName = "";
            // Source types 0, 1 and 2 each map to a table name. Any other value leaves the empty
            // string as the result.
            switch (sourceType)
            {
                case 0:
                    baseTableName = "Park_InData";
                    break;
                case 1:
                    baseTableName = "Park_InOutData";
                    break;
                case 2:
                    baseTableName = "Park_InOutData2";
                    break;
            }
            return baseTableName;
        }
    }
}
