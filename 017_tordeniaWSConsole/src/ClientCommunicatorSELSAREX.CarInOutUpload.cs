/*
 * Uploads vehicle entry and exit records to the SELSAREX service along two paths. Two polling
 * loops, one for entries and one for exits, wake on a configured interval, fetch pending records
 * from CarService, turn them into DataVehicleIn or DataVehicleOut payloads and send them as
 * REPORT, then pass the accepted records to CarService update calls. Two task processors instead
 * serve a queued fetch command: they read its mode, query records per source type, send them as
 * NOTIFY_GET with the task's BusinessKey, and delete each accepted record's temp data until a pass
 * finds nothing, then delete the task. Every loop polls the shared Status field and ends once it
 * reads Stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.Custom.PELDEDEX;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Communicator.Communicate;
using System.Windows.Forms;
using System.Data.Common;
using Microsoft.Win32;
using Newtonsoft.Json;
using tordenia.os.Park.Card;
using tordenia.os.Park.Controller;
using tordenia.os.Pub.Operator;
using tordenia.os.Park.Car;

namespace tordenia.WSConsole
{
    public partial class ClientCommunicatorSELSAREX : ClientCommunicatorDefault
    {
        #region 缓存进场数据
        /// <summary>
        /// 上传车场进场数据线程
        /// </summary>
        private void UploadCarParkInData()
        {
            //主线程读取完配置文件进行程序初始化，此处延迟3秒再去读取配置文件，避免程序带状态启动
            System.Threading.Thread.Sleep(3000);

            // isFirst lets the first pass run without waiting; sleepTime adds up the time waited
            // before each later pass.
            bool isFirst = true;
            // The interval is configured in seconds; for example UploadHighInterval = 10 gives
            // 10000 ms, which is 50 naps of 200 ms. A value of 0 or less skips the wait, so passes
            // run back to back.
            int interval = SELSAREXConfig.UploadHighInterval * 1000;
            int sleepTime = 0;
            while (Status != CommunicatorStatus.Stop)
            {
                // Waiting in 200 ms steps rather than one long sleep means a Stop is seen within
                // about 200 ms instead of after a full interval.
                while (!isFirst && Status != CommunicatorStatus.Stop && sleepTime < interval)
                {
                    System.Threading.Thread.Sleep(200);
                    sleepTime += 200;
                }

                // The wait loop also exits on Stop, so without this check one more upload pass
                // would start after shutdown was requested.
                if (Status == CommunicatorStatus.Stop)
                {
                    break;
                }

                // The reset happens before the fetch, so the continue on an empty result still
                // leads to a full interval wait on the next pass.
                sleepTime = 0;
                isFirst = false;
                string log = "";
                try
                {
                    SELSAREXService selsarexService = ObjectFactory.GetService<SELSAREXService>();
                    // The whole returned list is sent below in a single Report call.
                    List<tordenia.os.Park.Car.CarInModel> carInDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetPrevCarBeforDayIn(5);
                    if (carInDataList == null || carInDataList.Count == 0)
                    {
                        continue;
                    }

                    #region 进场
                    log = string.Format("正在上传进场记录...总计{0}条数据.", carInDataList.Count);
                    int count = 0;
                    Logger.GetRoot().Info(log);
                    this.LogListView.Info(LogType.Sys, log);

                    // Source type 0 is passed, so details and image uploads in GetParkInList use
                    // the table GetInOutBaseTableName gives for 0. Images are uploaded inside this
                    // call, before the report is sent.
                    List<DataVehicleIn> parkInList = GetParkInList(0, carInDataList);
                    // Sent under the vehicle-in method as REPORT with no request key. Status 1
                    // means the batch call succeeded, though single records may still be listed in
                    // failRecordIds.
                    ResponseUploadResult dataResult = selsarexService.Report<DataVehicleIn>(parkInList, "report.vehicle.in", "REPORT", null);
                    if (dataResult.Status == 1)
                    {
                        // Removing the failed records from a copy leaves exactly the accepted
                        // records in dataList.
                        List<CarInModel> dataList = new List<CarInModel>(carInDataList);
                        //处理失败列表
                        if (dataResult.failRecordIds != null)
                        {
                            foreach (var recordId in dataResult.failRecordIds)
                            {
                                // Matches on CardInID, from which the uploaded recordId is built
                                // in GetParkInList. An id that matches no record in the copy
                                // is skipped.
                                CarInModel model = dataList.FirstOrDefault(t => Convert.ToInt64(t.CardInID) == Convert.ToInt64(recordId));
                                if (model == null)
                                    continue;
                                // A removed record is left out of the update loop below, so only
                                // accepted records reach UpdateUploadPrevCarInData.
                                dataList.Remove(model);
                                log = string.Format("上传进场记录失败.车牌号={0},进场时间={1}", model.LicensePlate, model.InDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                Logger.GetRoot().Info(log);
                            }
                        }

                        //处理成功列表
                        foreach (var d in dataList)
                        {
                            count++;
                            log = string.Format("上传进场记录成功.车牌号={0},进场时间={1}", d.LicensePlate, d.InDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            // Records are identified by plate and formatted in-time string rather
                            // than by id, in the same yyyy-MM-dd HH:mm:ss format as the log line.
                            ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().UpdateUploadPrevCarInData(d.LicensePlate, d.InDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            Logger.GetRoot().Info(log);
                        }

                        // count is the number of accepted records; for example 5 sent with 2 in
                        // failRecordIds gives 3.
                        log = string.Format("上传进场记录成功....总计{0}条数据.", count);
                        Logger.GetRoot().Info(log);
                        this.LogListView.Info(LogType.Sys, log);
                        #endregion
                    }
                    else
                    {
                        // count is still 0 on this branch, so the full batch size is logged as
                        // failed and no record is updated.
                        log = string.Format("上传进场记录失败....总计{0}条数据.", carInDataList.Count - count);
                        Logger.GetRoot().Info(log);
                        this.LogListView.Info(LogType.Sys, log);
                    }
                }
                catch (Exception err)
                {
                    log = "上传进场记录线程出错....错误信息";
                    // Logs the inner exception when there is one, otherwise the exception itself.
                    // The loop is not left, so the next pass runs after the usual wait.
                    Logger.GetRoot().Info(log, err.InnerException ?? err);
                    this.LogListView.Error(LogType.Error, log, err.InnerException ?? err);
                }
            }
            Logger.GetRoot().Debug("退出线程UploadCarParkInData");
        }

        /// <summary>
        /// 上传车场进场数据线程(任务处理)
        /// </summary>
        private void ProcessUploadCarParkInDataTask(MQCommandGetTaskModel task)
        {
            // BusinessContent carries the command parameters, the time range for DATETIME and the
            // record ids for RECORD. It is read once before the loop, so every pass uses the same
            // parameters.
            DataMQCommandGet dataModel = JsonConvert.DeserializeObject<DataMQCommandGet>(task.BusinessContent);
            CommandGetMode mode = (CommandGetMode)task.BusinessMode;
            while (Status != CommunicatorStatus.Stop)
            {
                if (Status == CommunicatorStatus.Stop)
                {
                    break;
                }

                // A task already in status 1 starts each pass as complete unless a query returns
                // rows; a task in status 0 never completes on its first pass. Example, mode ALL
                // with no rows: pass one finds status 0, sets it to 1 and sleeps 1 s; pass two
                // starts complete, finds nothing and deletes the task.
                bool complete = task.Status == 1;
                string log = "";

                // One list per source type 0, 1 and 2. Each is uploaded separately because the
                // payload lookups and the temp-data table depend on the source type.
                List<CarInModel> inCarInDataList = new List<CarInModel>();
                List<CarInModel> tmpCarInDataList = new List<CarInModel>();
                List<CarInModel> outCarInDataList = new List<CarInModel>();

                switch (mode)
                {
                    case CommandGetMode.ALL:
                        // The same task and 100 argument go to every source type; ALL passes no
                        // time bounds.
                        inCarInDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarInListByTask(task, 0, 100, null, null);
                        tmpCarInDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarInListByTask(task, 1, 100, null, null);
                        outCarInDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarInListByTask(task, 2, 100, null, null);
                        break;
                    case CommandGetMode.DATETIME:
                        inCarInDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarInListByTask(task, 0, 100, dataModel.startTime, dataModel.endTime);
                        tmpCarInDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarInListByTask(task, 1, 100, dataModel.startTime, dataModel.endTime);
                        outCarInDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarInListByTask(task, 2, 100, dataModel.startTime, dataModel.endTime);
                        break;
                    case CommandGetMode.RECORD:
                        // RECORD selects by the id list from the command instead of by time.
                        inCarInDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarInListByIds(task, 0, dataModel.recordIds);
                        tmpCarInDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarInListByIds(task, 1, dataModel.recordIds);
                        outCarInDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarInListByIds(task, 2, dataModel.recordIds);
                        break;
                    case CommandGetMode.STATS:
                        log = string.Format("MQ获取数据，上传进场记录，常规统计数据，requestId:{0}", task.BusinessKey);
                        Logger.GetRoot().Info(log);
                        this.LogListView.Info(LogType.Sys, log);

                        // STATS queries nothing and forces completion, so the task is deleted on
                        // this pass whatever its status.
                        complete = true;
                        break;
                }

                // Moves the task to status 1 both in SyncTaskService and on the local object, so
                // later passes start as complete.
                if (task.Status == 0)
                {
                    ObjectFactory.GetService<SyncTaskService>().UpdateTask(task.AutoID, 1);
                    task.Status = 1;
                }

                // Any non-empty list cancels completion for this pass, so the loop repeats, one
                // second apart, as long as any of the three queries returns rows.
                if (inCarInDataList != null && inCarInDataList.Count > 0)
                {
                    complete = false;
                    // Errors are caught inside the upload method, so one failing source type does
                    // not stop the other two from being sent.
                    UploadCarParkInDataTask(task, 0, inCarInDataList);
                }

                if (tmpCarInDataList != null && tmpCarInDataList.Count > 0)
                {
                    complete = false;
                    UploadCarParkInDataTask(task, 1, tmpCarInDataList);
                }

                if (outCarInDataList != null && outCarInDataList.Count > 0)
                {
                    complete = false;
                    UploadCarParkInDataTask(task, 2, outCarInDataList);
                }

                if (complete)
                {
                    // The task is deleted only here, after a pass with no rows or a STATS command.
                    ObjectFactory.GetService<SyncTaskService>().DeleteTask(task.AutoID);
                    log = string.Format("MQ获取数据，上传进场记录完成，requestId:{0}", task.BusinessKey);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Info(LogType.Sys, log);
                    break;
                }

                // Pauses between passes so the queries are not repeated without delay.
                System.Threading.Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出任务处理ProcessUploadCarParkInDataTask");
        }

        /// <summary>
        /// 上传车场进场数据任务
        /// </summary>
        /// <param name="task"></param>
        /// <param name="sourceType"></param>
        /// <param name="carInDataList"></param>
        private void UploadCarParkInDataTask(MQCommandGetTaskModel task, int sourceType, List<CarInModel> carInDataList)
        {
            string log = "";
            try
            {
                SELSAREXService selsarexService = ObjectFactory.GetService<SELSAREXService>();

                log = string.Format("MQ获取数据，正在上传进场记录...总计{0}条数据.requestId:{1}", carInDataList.Count, task.BusinessKey);
                int count = 0;
                Logger.GetRoot().Info(log);
                this.LogListView.Info(LogType.Sys, log);

                List<DataVehicleIn> parkInList = GetParkInList(sourceType, carInDataList);
                // The same table name GetParkInList uses for this source type, needed to delete
                // the temp data of accepted records.
                string tableName = GetInOutBaseTableName(sourceType);
                // NOTIFY_GET with the task's BusinessKey ties this batch to the fetch request it
                // answers.
                ResponseUploadResult dataResult = selsarexService.Report<DataVehicleIn>(parkInList, "report.vehicle.in", "NOTIFY_GET", task.BusinessKey);
                if (dataResult.Status == 1)
                {
                    List<CarInModel> dataList = new List<CarInModel>(carInDataList);
                    //处理失败列表
                    if (dataResult.failRecordIds != null)
                    {
                        foreach (var recordId in dataResult.failRecordIds)
                        {
                            // Same lookup rule as the timer path: an unmatched failRecordId is
                            // skipped.
                            CarInModel model = dataList.FirstOrDefault(t => Convert.ToInt64(t.CardInID) == Convert.ToInt64(recordId));
                            if (model == null)
                                continue;
                            dataList.Remove(model);
                            log = string.Format("MQ获取数据，上传进场记录失败.车牌号={0},进场时间={1},requestId:{2}", model.LicensePlate, model.InDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                            Logger.GetRoot().Info(log);
                        }
                    }

                    //处理成功列表
                    foreach (var d in dataList)
                    {
                        count++;
                        // Deletion uses CardInOutID, while failed records were matched by
                        // CardInID; only accepted records have their temp data deleted.
                        ObjectFactory.GetService<SyncTaskService>().DeleteTempData(task.AutoID, tableName, d.CardInOutID.ToString());
                        log = string.Format("MQ获取数据，上传进场记录成功.车牌号={0},进场时间={1},requestId:{2}", d.LicensePlate, d.InDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                        Logger.GetRoot().Info(log);
                    }

                    log = string.Format("MQ获取数据，上传进场记录成功....总计{0}条数据.requestId:{1}", count, task.BusinessKey);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Info(LogType.Sys, log);
                }
                else
                {
                    // count is still 0 here, so the whole list size is logged as failed.
                    log = string.Format("MQ获取数据，上传进场记录失败....总计{0}条数据.requestId:{1}", carInDataList.Count - count, task.BusinessKey);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Info(LogType.Sys, log);
                }
            }
            catch (Exception err)
            {
                log = "MQ获取数据，上传进场记录线程出错....错误信息";
                // The exception ends only this upload; control returns to the task loop, which
                // tries again after its pause.
                Logger.GetRoot().Info(log, err.InnerException ?? err);
                this.LogListView.Error(LogType.Error, log, err.InnerException ?? err);
            }
        }

        /// <summary>
        /// Builds one DataVehicleIn per record, in input order, looking up the entry detail, car,
        /// card, controller and operator for each, and uploads the entry images along the way. Any
        /// exception from these steps goes up to the caller's catch, so nothing of that batch is
        /// reported.
        /// </summary>
        private List<DataVehicleIn> GetParkInList(int sourceType, IList<CarInModel> records)
        {
            List<DataVehicleIn> reslut = new List<DataVehicleIn>();
            // Null or empty input yields an empty list and no lookups.
            if (records == null || records.Count == 0) return reslut;
            DataVehicleIn d = new DataVehicleIn();
            foreach (CarInModel record in records)
            {
                // CardInID is turned into a long for the detail lookup and again for the image
                // upload key.
                long CardInID = Convert.ToInt64(record.CardInID);
                CarInDetailModel carInDetailDatas = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarInDetail(CardInID, sourceType);
                CarModel carModel = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarByLicensePlate(record.LicensePlate);
                // Only the first card with a matching CardNo is used; none found leaves null,
                // which marks the vehicle as temporary below.
                CardModel cardModel = ObjectFactory.GetService<CardService>().GetCardList(new CardConditionModel() { CardNo = record.CardNo }).FirstOrDefault();

                ControllerModel controllerModel = ObjectFactory.GetService<ControllerService>().GetControllerByNo(carInDetailDatas.InControllerNo);
                OperatorModel operatorModel = ObjectFactory.GetService<OperatorService>().GetOperatorByID(carInDetailDatas.InWatcher);


                // A fresh instance per record is needed because the list holds references; reusing
                // one would make every entry the last record.
                d = new DataVehicleIn();
                d.inArriveAreaId = carInDetailDatas.AreaID.ToString();
                d.inArriveAreaName = "";
                d.inChannelId = carInDetailDatas.InControllerNo;
                // Falls back to the controller number when no controller is found or its FullName
                // is empty.
                d.inChannelName = (controllerModel != null ? (string.IsNullOrEmpty(controllerModel.FullName) ? carInDetailDatas.InControllerNo : controllerModel.FullName) : carInDetailDatas.InControllerNo);
                d.inLeaveAreaId = "";
                d.inLeaveAreaName = "";
                // 2 for a manual entry and 1 otherwise, but 0 whenever the detail plate or the
                // record plate is empty; a manual entry with no plate therefore sends 0.
                d.inOpenType = carInDetailDatas.IsHandIn ? 2 : 1;
                if (string.IsNullOrEmpty(carInDetailDatas.InLicensePlate) || string.IsNullOrEmpty(record.LicensePlate))
                    d.inOpenType = 0;
                // Without an operator or OperNo, a fixed account text is sent instead.
                d.inOperatorAccount = operatorModel != null && !string.IsNullOrEmpty(operatorModel.OperNo) ? operatorModel.OperNo : "平台缴费员";
                d.inOperatorId = carInDetailDatas.InWatcher.ToString();
                // An empty plate is sent as the fixed no-plate text, in both plate fields.
                d.inPlateNumber = string.IsNullOrEmpty(record.LicensePlate) ? "无牌车" : record.LicensePlate;
                d.inReliability = "";
                d.inRemark = carInDetailDatas.InRemark;
                d.inTime = SELSAREXConfig.GetDateTimeFormat(carInDetailDatas.InDate);
                d.inVPlateNumber = string.IsNullOrEmpty(record.LicensePlate) ? "无牌车" : record.LicensePlate;
                // Plate colour, brand and colour stay unset when no car matches the plate; an
                // empty PlateColor maps to 0, any other goes through GetPlateColorCode.
                if (carModel != null)
                {
                    d.inPlateColor = string.IsNullOrEmpty(carModel.PlateColor) ? 0 : GetPlateColorCode(carModel.PlateColor);
                    d.inVehicleBrand = carModel.BrandName;
                    d.inVehicleColor = carModel.ColorName;
                }
                // A matching card makes the vehicle a monthly one, no card a temporary one.
                d.inVehicleType = cardModel == null ? "临时车" : "月租车";
                d.isWhole = 0;
                // recordId carries CardInID, which is what failRecordIds are matched against in
                // both upload methods.
                d.recordId = record.CardInID;
                string inImageUrl = "";
                string inPlateImageUrl = "";
                string tableName = GetInOutBaseTableName(sourceType);
                long cardInOutNo = Convert.ToInt64(record.CardInID);
                // Uploads the entry photo and plate photo and returns their URLs through the out
                // parameters; the URLs are put on the payload whatever state comes back.
                int uploadState = UploadImageToOSS(tableName, cardInOutNo, DataSyncType.InImage, carInDetailDatas.InPhoto, carInDetailDatas.InPlatePhoto, carInDetailDatas.InDate, "in", out inImageUrl, out inPlateImageUrl);
                // On state 0 the image addresses are also sent alone through ReuploadImageAddress,
                // and the InImage sync-abnormal record for this id is cleared only when that call
                // returns Status 1.
                if (uploadState == 0)
                {
                    ResponseUploadResult result = ReuploadImageAddress("in", record.CardInID, inImageUrl, inPlateImageUrl);
                    if (result.Status == 1)
                    {
                        ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().DeleteDataSyncAbnormalRecord(DataSyncType.InImage, cardInOutNo);
                    }
                }
                d.inImageUrl = inImageUrl;
                d.inPlateImageUrl = inPlateImageUrl;
                reslut.Add(d);
            }
            return reslut;
        }
        #endregion

        #region 缓存出场数据

        /// <summary>
        /// 上传车场出场数据线程
        /// </summary>
        private void UploadCarParkOutData()
        {
            //主线程读取完配置文件进行程序初始化，此处延迟3秒再去读取配置文件，避免程序带状态启动
            System.Threading.Thread.Sleep(3000);

            // Same wait scheme as the entry loop: first pass at once, then UploadHighInterval
            // seconds in 200 ms steps with Stop checked.
            bool isFirst = true;
            int interval = SELSAREXConfig.UploadHighInterval * 1000;
            int sleepTime = 0;
            while (Status != CommunicatorStatus.Stop)
            {
                while (!isFirst && Status != CommunicatorStatus.Stop && sleepTime < interval)
                {
                    System.Threading.Thread.Sleep(200);
                    sleepTime += 200;
                }

                if (Status == CommunicatorStatus.Stop)
                {
                    break;
                }

                sleepTime = 0;
                isFirst = false;
                string log = "";
                try
                {
                    SELSAREXService selsarexService = ObjectFactory.GetService<SELSAREXService>();
                    List<tordenia.os.Park.Car.CarOutModel> carOutDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetPrevCarOutByDataCount(5);
                    if (carOutDataList == null || carOutDataList.Count == 0)
                    {
                        continue;
                    }

                    #region 出场
                    List<DataVehicleOut> parkOutList = null;
                    // Source type 1 is passed here, while the entry loop passes 0 and the exit
                    // task path passes 2.
                    parkOutList = GetParkOutList(1, carOutDataList);
                    log = string.Format("正在上传出场记录...总计{0}条数据.", parkOutList.Count);
                    int count2 = 0;
                    Logger.GetRoot().Info(log);
                    this.LogListView.Info(LogType.Sys, log);
                    // The batch goes in one Report call as REPORT; failRecordIds is not read on
                    // this path.
                    ResponseUploadResult dataResult = selsarexService.Report<DataVehicleOut>(parkOutList, "report.vehicle.out", "REPORT", null);
                    if (dataResult.Status == 1)
                    {
                        // Once Status is 1, every fetched record counts as accepted and is passed
                        // to UpdateUploadPrevCarOutData.
                        List<tordenia.os.Park.Car.CarOutModel> dataList = new List<tordenia.os.Park.Car.CarOutModel>(carOutDataList);

                        //处理成功列表
                        foreach (var d in dataList)
                        {
                            count2++;
                            log = string.Format("上传出场记录成功.车牌号={0},出场时间={1}", d.LicensePlate, d.OutDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().UpdateUploadPrevCarOutData(d.LicensePlate, d.OutDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            Logger.GetRoot().Info(log);
                        }

                        // The total logged is the payload size, not count2.
                        log = string.Format("上传出场记录成功....总计{0}条数据.", parkOutList.Count);
                        Logger.GetRoot().Info(log);
                        this.LogListView.Info(LogType.Sys, log);
                    }
                    else
                    {
                        // The service message is added to the failure log; no record is updated on
                        // this branch.
                        log = string.Format("上传出场记录失败....总计{0}条数据.{1}", parkOutList.Count, dataResult.Message);
                        Logger.GetRoot().Info(log);
                        this.LogListView.Info(LogType.Sys, log);
                    }
                    #endregion
                }
                catch (Exception err)
                {
                    log = "上传出场记录线程出错....错误信息";
                    Logger.GetRoot().Info(log, err.InnerException ?? err);
                    this.LogListView.Error(LogType.Error, log, err.InnerException ?? err);
                }
            }
            Logger.GetRoot().Debug("退出线程UploadCarParkOutData");
        }

        /// <summary>
        /// 上传车场出场数据线程(任务处理)
        /// </summary>
        private void ProcessUploadCarParkOutDataTask(MQCommandGetTaskModel task)
        {
            // Parameters are read once, as in the entry task; only the exit list is queried here.
            DataMQCommandGet dataModel = JsonConvert.DeserializeObject<DataMQCommandGet>(task.BusinessContent);
            CommandGetMode mode = (CommandGetMode)task.BusinessMode;
            while (Status != CommunicatorStatus.Stop)
            {
                if (Status == CommunicatorStatus.Stop)
                {
                    break;
                }

                // Same completion rule as the entry task: status 0 never completes on the first
                // pass, status 1 completes unless rows come back.
                bool complete = task.Status == 1;
                string log = "";

                List<CarOutModel> carOutDataList = new List<CarOutModel>();

                switch (mode)
                {
                    case CommandGetMode.ALL:
                        // Exits are queried only for source type 2, in every mode.
                        carOutDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarOutListByTask(task, 2, 100, null, null);
                        break;
                    case CommandGetMode.DATETIME:
                        carOutDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarOutListByTask(task, 2, 100, dataModel.startTime, dataModel.endTime);
                        break;
                    case CommandGetMode.RECORD:
                        carOutDataList = ObjectFactory.GetService<tordenia.os.Park.Car.CarService>().GetCarOutListByIds(task, 2, dataModel.recordIds);
                        break;
                    case CommandGetMode.STATS:
                        log = string.Format("MQ获取数据，上传出场记录的常规统计数据，requestId:{0}", task.BusinessKey);
                        Logger.GetRoot().Info(log);
                        this.LogListView.Info(LogType.Sys, log);
                        // STATS forces completion without a query, so the task is deleted on this
                        // pass.
                        complete = true;
                        break;
                }

                // Marks the task as started in the store and locally, so the next pass can
                // complete.
                if (task.Status == 0)
                {
                    ObjectFactory.GetService<SyncTaskService>().UpdateTask(task.AutoID, 1);
                    task.Status = 1;
                }

                if (carOutDataList != null && carOutDataList.Count > 0)
                {
                    complete = false;
                    // Non-empty results keep the loop going; errors are caught inside the upload
                    // method.
                    UploadCarParkOutDataTask(task, 2, carOutDataList);
                }

                if (complete)
                {
                    // The only place the task is deleted, ending the loop.
                    ObjectFactory.GetService<SyncTaskService>().DeleteTask(task.AutoID);
                    log = string.Format("MQ获取数据，上传出场记录完成，requestId:{0}", task.BusinessKey);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Info(LogType.Sys, log);
                    break;
                }

                System.Threading.Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出任务处理ProcessUploadCarParkOutDataTask");
        }

        /// <summary>
        /// 上传车场出场数据任务
        /// </summary>
        /// <param name="task"></param>
        /// <param name="sourceType"></param>
        /// <param name="carOutDataList"></param>
        private void UploadCarParkOutDataTask(MQCommandGetTaskModel task, int sourceType, List<CarOutModel> carOutDataList)
        {
            string log = "";
            try
            {
                SELSAREXService selsarexService = ObjectFactory.GetService<SELSAREXService>();

                // The payload is built first, so the logged total is its size.
                List<DataVehicleOut> parkOutList = GetParkOutList(sourceType, carOutDataList);
                log = string.Format("MQ获取数据，正在上传出场记录...总计{0}条数据.requestId:{1}", parkOutList.Count, task.BusinessKey);
                int count2 = 0;
                Logger.GetRoot().Info(log);
                this.LogListView.Info(LogType.Sys, log);
                // Table for the given source type, used to delete the temp data of sent records.
                string tableName = GetInOutBaseTableName(sourceType);
                // NOTIFY_GET with BusinessKey links this batch to the request.
                ResponseUploadResult dataResult = selsarexService.Report<DataVehicleOut>(parkOutList, "report.vehicle.out", "NOTIFY_GET", task.BusinessKey);
                if (dataResult.Status == 1)
                {
                    // With Status 1 every record counts as accepted, since failRecordIds are not
                    // read here, and each one's temp data is deleted by CardInOutID.
                    List<tordenia.os.Park.Car.CarOutModel> dataList = new List<tordenia.os.Park.Car.CarOutModel>(carOutDataList);

                    //处理成功列表
                    foreach (var d in dataList)
                    {
                        count2++;
                        ObjectFactory.GetService<SyncTaskService>().DeleteTempData(task.AutoID, tableName, d.CardInOutID.ToString());
                        log = string.Format("MQ获取数据，上传出场记录成功.车牌号={0},出场时间={1},requestId:{2}", d.LicensePlate, d.OutDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                        Logger.GetRoot().Info(log);
                    }

                    log = string.Format("MQ获取数据，上传出场记录成功....总计{0}条数据.requestId:{1}", parkOutList.Count, task.BusinessKey);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Info(LogType.Sys, log);
                }
                else
                {
                    // The service message is logged; no temp data is deleted, so the rows stay for
                    // the next query.
                    log = string.Format("MQ获取数据，上传出场记录失败....总计{0}条数据.{1}.requestId:{2}", parkOutList.Count, dataResult.Message, task.BusinessKey);
                    Logger.GetRoot().Info(log);
                    this.LogListView.Info(LogType.Sys, log);
                }
            }
            catch (Exception err)
            {
                log = "MQ获取数据，上传出场记录线程出错....错误信息";
                // Caught here, so the task loop goes on to its pause and next pass.
                Logger.GetRoot().Info(log, err.InnerException ?? err);
                this.LogListView.Error(LogType.Error, log, err.InnerException ?? err);
            }
        }
        #endregion
    }
}
