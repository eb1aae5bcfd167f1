/*
 * Uploads staged temporary-parking charge records of four kinds (in-lot central payment, exit
 * central payment, payment cancellations and exit payments) received through an MQ task. Each
 * method turns its list into report items with GetTemporaryChargeList, sends the whole batch in
 * one service.Report call under the task's BusinessKey, and then reads the result. When Status is
 * 1, records named in failRecordIds stay staged and every other record is deleted from the
 * sync-task temp store by table name and AutoId. Any other status deletes nothing. Exceptions are
 * caught and logged, so a failed batch stays staged and can be sent again.
 */
using tordenia.os.Custom.PELDEDEX;
using tordenia.os.Park.Car;
using tordenia.os.Park.Deal;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 数码
    /// </summary>
    public partial class ClientCommunicatorSELSAREX : ClientCommunicatorDefault
    {
        /// <summary>
        /// MQ获取数据，上传临时停车缴费记录(场内中央缴费)
        /// </summary>
        private void UploadParkInCenterTemporaryChargeTask(MQCommandGetTaskModel task, IList<InChargeCenterModel> inChargeCenterDataList)
        {
            // log is declared outside the try so the catch block can reuse it. Most messages carry
            // task.BusinessKey, the same key passed to Report, so the log lines of one batch can
            // be matched to that call.
            string log = "";
            try
            {
                var service = ObjectFactory.GetService<SELSAREXService>();

                log = string.Format("MQ获取数据，正在上传临时停车缴费记录(场内中央收费)...总计{0}条数据.requestId:{1}", inChargeCenterDataList.Count, task.BusinessKey);

                // count only counts records whose staged copy has been deleted, so it stays 0
                // until the success loop runs.
                int count = 0;
                Logger.GetRoot().Info(log);
                this.LogListView.Info(LogType.停车数据状态, log);
                var datas = this.GetTemporaryChargeList(inChargeCenterDataList);
                // The whole batch goes in a single Report call. The code takes Status 1 as the
                // branch in which rejected records come back one by one in failRecordIds.
                var result = service.Report(datas, "report.charge.extra", "NOTIFY_GET", task.BusinessKey);
                if (result.Status == 1)
                {
                    // Working on a copy leaves the caller's list unchanged. After the failure
                    // loop, uploadDatas holds exactly the records that will be deleted.
                    List<InChargeCenterModel> uploadDatas = new List<InChargeCenterModel>(inChargeCenterDataList);
                    if (result.failRecordIds != null)
                    {
                        foreach (var fail in result.failRecordIds)
                        {
                            // Example: a failure id "X-17" splits into ["X","17"], so "17" is
                            // compared with AutoId.ToString(). An id with no '-' throws here, and
                            // the catch block ends the batch before anything is deleted.
                            var id = fail.Split('-')[1];
                            // An id that matches no staged AutoId is skipped.
                            var data = uploadDatas.FirstOrDefault(p => p.AutoId.ToString() == id);
                            if (data == null)
                                continue;
                            // Taking the record out of uploadDatas keeps its staged row, so a
                            // later run can send it again.
                            uploadDatas.Remove(data);
                            log = string.Format("MQ获取数据，上传临时停车缴费记录失败(场内中央收费).车牌号={0},缴费时间={1},requestId:{2}", data.LicensePlate, data.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                            Logger.GetRoot().Info(log);
                        }
                    }

                    foreach (var item in uploadDatas)
                    {
                        count++;
                        // The staged row is deleted by task.AutoID, table "Park_InChargeCenter"
                        // and the record's AutoId, and only after Report has answered. If one
                        // deletion throws, the rows already deleted stay deleted and the rest stay
                        // staged.
                        ObjectFactory.GetService<SyncTaskService>().DeleteTempData(task.AutoID, "Park_InChargeCenter", item.AutoId.ToString());
                        log = string.Format("MQ获取数据，上传临时停车缴费记录成功(场内中央收费).车牌号={0},缴费时间={1}.requestId:{2}", item.LicensePlate, item.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                        Logger.GetRoot().Info(log);
                    }
                    // Example: 5 records and 2 matching failure ids give 3 deletions, so this line
                    // logs 3.
                    log = string.Format("MQ获取数据，上传临时停车缴费记录成功(场内中央收费)....总计{0}条数据.requestId:{1}", count, task.BusinessKey);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Info(LogType.停车数据状态, log);
                }
                else
                {
                    // count is still 0 here, so this logs the full list size, for example 5.
                    // Nothing is deleted on this branch, so the whole batch stays staged.
                    log = string.Format("MQ获取数据，上传临时停车缴费记录失败(场内中央收费)....总计{0}条数据.{1}.requestId:{2}", inChargeCenterDataList.Count - count, result.Message, task.BusinessKey);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Warn(LogType.停车数据状态, log);
                }

            }
            catch (System.Exception ex)
            {

                log = string.Format("MQ获取数据，上传临时停车缴费记录线程出错(场内中央收费)....错误信息.requestId:{0}", task.BusinessKey);
                // The inner exception is logged when there is one, otherwise the exception itself.
                Logger.GetRoot().Info(log, ex.InnerException ?? ex);
                this.LogListView.Error(LogType.ErrorLog, log, ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// MQ获取数据，上传临时停车缴费记录(出口中央缴费)
        /// </summary>
        private void UploadParkOutCenterTemporaryChargeTask(MQCommandGetTaskModel task, IList<InOutChargeCenterModel> inOutChargeCenterList)
        {
            string log = "";
            try
            {
                var service = ObjectFactory.GetService<SELSAREXService>();

                log = string.Format("MQ获取数据，正在上传临时停车中央缴费记录(出口中央收费)...总计{0}条数据.requestId:{1}", inOutChargeCenterList.Count, task.BusinessKey);

                int count = 0;
                Logger.GetRoot().Info(log);
                this.LogListView.Info(LogType.停车数据状态, log);
                var datas = this.GetTemporaryChargeList(inOutChargeCenterList);
                // Uses the same report method and mode strings as the in-lot upload. Only the
                // record type and the staging table differ.
                var result = service.Report(datas, "report.charge.extra", "NOTIFY_GET", task.BusinessKey);
                if (result.Status == 1)
                {
                    // The copy separates the records to delete from the caller's list, in the same
                    // way as the in-lot upload.
                    List<InOutChargeCenterModel> uploadDatas = new List<InOutChargeCenterModel>(inOutChargeCenterList);
                    if (result.failRecordIds != null)
                    {
                        foreach (var fail in result.failRecordIds)
                        {
                            // Same failure-id rule as the in-lot upload: the part after the first
                            // '-' is matched against a staged AutoId; an id that matches none is
                            // skipped.
                            var id = fail.Split('-')[1];
                            var data = uploadDatas.FirstOrDefault(p => p.AutoId.ToString() == id);
                            if (data == null)
                                continue;
                            uploadDatas.Remove(data);
                            log = string.Format("MQ获取数据，临时停车中央缴费记录失败(出口中央收费).车牌号={0},缴费时间={1}.requestId:{2}", data.LicensePlate, data.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                            Logger.GetRoot().Info(log);
                        }
                    }

                    foreach (var item in uploadDatas)
                    {
                        count++;
                        // Staged rows of this kind live under table "Park_InOutChargeCenter".
                        ObjectFactory.GetService<SyncTaskService>().DeleteTempData(task.AutoID, "Park_InOutChargeCenter", item.AutoId.ToString());
                        log = string.Format("MQ获取数据，上传临时停车中央缴费记录成功(出口中央收费).车牌号={0},缴费时间={1}.requestId:{2}", item.CardNo, item.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                        Logger.GetRoot().Info(log);
                    }
                    log = string.Format("MQ获取数据，上传临时停车中央缴费记录成功(出口中央收费)....总计{0}条数据.requestId:{1}", count, task.BusinessKey);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Info(LogType.停车数据状态, log);
                }
                else
                {
                    // As in the in-lot upload, count is 0 on this branch, so the message reports
                    // the whole list and every row stays staged.
                    log = string.Format("MQ获取数据，上传临时停车中央缴费记录失败(出口中央收费)....总计{0}条数据.{1}.requestId:{2}", inOutChargeCenterList.Count - count, result.Message, task.BusinessKey);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Warn(LogType.停车数据状态, log);
                }

            }
            catch (System.Exception ex)
            {

                log = string.Format("MQ获取数据，上传临时停车缴费记录线程出错(出口中央收费)....错误信息.requestId:{0}", task.BusinessKey);
                Logger.GetRoot().Info(log, ex.InnerException ?? ex);
                this.LogListView.Error(LogType.ErrorLog, log, ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// Reports payment cancellations through the same report method as charges. Staged
        /// "Park_CancelPay" rows are deleted only for cancellations the service did not reject, so
        /// rejected ones are kept for another attempt.
        /// </summary>
        private void UploadParkCancelPayTask(MQCommandGetTaskModel task, IList<ParkCancelPayModel> cancelPayList)
        {
            string log = "";
            try
            {
                var service = ObjectFactory.GetService<SELSAREXService>();

                log = string.Format("MQ获取数据，正在上传临时停车缴费的取消缴费记录...总计{0}条数据.requestId:{1}", cancelPayList.Count, task.BusinessKey);

                int count = 0;
                Logger.GetRoot().Info(log);
                this.LogListView.Info(LogType.停车数据状态, log);
                // Calls the GetTemporaryChargeList overload for cancellation records. Its items go
                // into the same Report call shape as the charge uploads.
                var datas = this.GetTemporaryChargeList(cancelPayList);
                var result = service.Report(datas, "report.charge.extra", "NOTIFY_GET", task.BusinessKey);
                if (result.Status == 1)
                {
                    List<ParkCancelPayModel> uploadDatas = new List<ParkCancelPayModel>(cancelPayList);
                    if (result.failRecordIds != null)
                    {
                        foreach (var fail in result.failRecordIds)
                        {
                            // A failure id that cannot be split ends the batch in the catch
                            // block, leaving every record staged; one that matches none is skipped.
                            var id = fail.Split('-')[1];
                            var data = uploadDatas.FirstOrDefault(p => p.AutoId.ToString() == id);
                            if (data == null)
                                continue;
                            uploadDatas.Remove(data);
                            log = string.Format("MQ获取数据，上传临时停车缴费的取消缴费记录失败.车牌号={0},缴费时间={1}.requestId:{2}", data.CardNo, data.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                            Logger.GetRoot().Info(log);
                        }
                    }

                    foreach (var item in uploadDatas)
                    {
                        count++;
                        // The deletion key is task.AutoID, table "Park_CancelPay" and the
                        // cancellation's AutoId.
                        ObjectFactory.GetService<SyncTaskService>().DeleteTempData(task.AutoID, "Park_CancelPay", item.AutoId.ToString());
                        log = string.Format("MQ获取数据，上传临时停车缴费的取消缴费记录成功.车牌号={0},缴费时间={1}.requestId:{2}", item.CardNo, item.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                        Logger.GetRoot().Info(log);
                    }
                    log = string.Format("MQ获取数据，上传临时停车缴费的取消缴费记录成功....总计{0}条数据.requestId:{1}", count, task.BusinessKey);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Info(LogType.停车数据状态, log);
                }
                else
                {
                    // Reports the full cancellation count, because no record was deleted before
                    // this branch.
                    log = string.Format("MQ获取数据，上传临时停车缴费的取消缴费记录失败....总计{0}条数据.{1}.requestId:{2}", cancelPayList.Count - count, result.Message, task.BusinessKey);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Warn(LogType.停车数据状态, log);
                }

            }
            catch (System.Exception ex)
            {

                // This catch message also includes ex.Message in its text, which the two
                // charge-upload catch blocks do not.
                log = string.Format("MQ获取数据，上传临时停车缴费的取消缴费记录出错.{0}.requestId:{1}", ex.Message, task.BusinessKey);
                Logger.GetRoot().Info(log, ex.InnerException ?? ex);
                this.LogListView.Error(LogType.ErrorLog, log, ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// MQ获取数据，上传临时停车缴费记录(出口现金缴费)
        /// </summary>
        private void UploadParkOutTemporaryChargeTask(MQCommandGetTaskModel task, IList<CarOutDetailModel> carOutDetailDataList)
        {
            string log = "";
            try
            {
                var service = ObjectFactory.GetService<SELSAREXService>();

                // The log messages in this method carry no requestId, although task.BusinessKey is
                // still passed to Report.
                log = string.Format("MQ获取数据，正在上传临时停车记录(出口缴费)...总计{0}条数据.", carOutDetailDataList.Count);

                int count = 0;
                Logger.GetRoot().Info(log);
                this.LogListView.Info(LogType.停车数据状态, log);
                // Exit-payment records come from CarOutDetailModel, whose key property is AutoID
                // and whose ChargeDateTime is nullable, read through .Value in the log lines.
                var datas = this.GetTemporaryChargeList(carOutDetailDataList);
                var result = service.Report(datas, "report.charge.extra", "NOTIFY_GET", task.BusinessKey);
                if (result.Status == 1)
                {
                    List<CarOutDetailModel> uploadDatas = new List<CarOutDetailModel>(carOutDetailDataList);
                    if (result.failRecordIds != null)
                    {
                        foreach (var fail in result.failRecordIds)
                        {
                            // The part after the first '-' is compared with the record's
                            // AutoID.ToString(). A match is taken out of uploadDatas so its staged
                            // row stays.
                            var id = fail.Split('-')[1];
                            var data = uploadDatas.FirstOrDefault(p => p.AutoID.ToString() == id);
                            uploadDatas.Remove(data);
                            log = string.Format("MQ获取数据，上传临时停车记录失败(出口缴费).车牌号={0},缴费时间={1}", data.LicensePlate, data.ChargeDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                            Logger.GetRoot().Info(log);
                        }
                    }

                    foreach (var item in uploadDatas)
                    {
                        count++;
                        // Staged rows of this kind live under table "Park_InOutDataDetail", keyed
                        // by task.AutoID and the record's AutoID.
                        ObjectFactory.GetService<SyncTaskService>().DeleteTempData(task.AutoID, "Park_InOutDataDetail", item.AutoID.ToString());
                        log = string.Format("MQ获取数据，上传临时停车缴费记录成功(出口缴费).车牌号={0},缴费时间={1}.", item.LicensePlate, item.ChargeDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                        Logger.GetRoot().Info(log);
                    }
                    // Reports how many staged rows were deleted. Records named in failRecordIds
                    // are not counted.
                    log = string.Format("MQ获取数据，上传临时停车缴费记录成功(出口缴费)....总计{0}条数据.", count);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Info(LogType.停车数据状态, log);
                }
                else
                {
                    // count is 0 here, so the message shows the full list size, and no staged row
                    // is deleted.
                    log = string.Format("MQ获取数据，上传临时停车缴费记录失败(出口缴费)....总计{0}条数据.{1}", carOutDetailDataList.Count - count, result.Message);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Warn(LogType.停车数据状态, log);
                }

            }
            catch (System.Exception ex)
            {

                // Unlike the other catch messages, this one is fixed text with no BusinessKey or
                // exception message. The exception is passed to the logger as the second argument.
                log = "MQ获取数据，上传临时停车缴费记录线程出错(出口缴费)....错误信息";
                Logger.GetRoot().Info(log, ex.InnerException ?? ex);
                this.LogListView.Error(LogType.ErrorLog, log, ex.InnerException ?? ex);
            }
        }

    }


}
