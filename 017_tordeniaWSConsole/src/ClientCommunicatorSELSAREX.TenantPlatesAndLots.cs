/*
 * Sends monthly-card vehicle plates, and the links between those vehicles and their parking lots,
 * from local car records to the SELSAREX service, one car per Report call. Two task handlers are
 * driven by an MQ get-task. Each pulls a batch of cars by the task's mode, passes it to an upload
 * helper, and repeats once a second until a later pass finds nothing; it then deletes the task. A
 * separate polling thread uploads lot links whose upload status is 0 and marks each success as 1.
 * The two payload builders turn a CarModel into the wire object. Every loop stops once this.Status
 * becomes Stopped.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Park.Car;
using tordenia.os.Util;
using tordenia.os.Pub.Operator;
using tordenia.os.Park.Order;
using tordenia.os.Park.Card;
using tordenia.os.Pub.User;
using tordenia.os.Custom.PELDEDEX;
using tordenia.os.Pub.SyncTask;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Diagnostics;

namespace tordenia.WSConsole
{
    public partial class ClientCommunicatorSELSAREX : ClientCommunicatorDefault
    {
        /// <summary>
        /// 更新第三方车牌列表
        /// </summary>
        private void ProcessUploadTenantVehiclePlateTask(MQCommandGetTaskModel task)
        {
            // The command body is used only by the DATETIME and RECORD branches, for its time
            // range or record ids.
            DataMQCommandGet cmd = JsonConvert.DeserializeObject<DataMQCommandGet>(task.BusinessContent);
            // BusinessMode is cast straight to the enum. A value outside the four handled cases
            // matches no branch, leaves carList empty, and so behaves like an empty query.
            CommandGetMode mode = (CommandGetMode)task.BusinessMode;

            while (!(this.Status == CommunicatorStatus.Stopped))
            {
                if (this.Status == CommunicatorStatus.Stopped) break;

                // breakLoop starts true only once the task has been marked started (Status 1). On
                // the first pass of a new task it is false, so an empty first result does not end
                // the task: the loop sleeps and queries again, and only a second empty pass
                // deletes it.
                bool breakLoop = task.Status == 1;
                string msg = "";

                List<CarModel> carList = new List<CarModel>();

                // 查询需要上传的车牌记录
                switch (mode)
                {
                    case CommandGetMode.ALL:
                        // Fetches at most 100 cars for this task per pass. The loop repeats until
                        // a pass returns nothing, so the query has to stop returning cars once
                        // they are handled; otherwise the task ends only when the communicator
                        // stops.
                        carList = Util.ObjectFactory.GetService<CarService>().GetCarListByTask(
                            task, 100, null, null, null);  //更新为每次100条
                        break;
                    case CommandGetMode.DATETIME:
                        // Same 100-row batching as ALL, restricted to the command's start and end
                        // times.
                        carList = Util.ObjectFactory.GetService<CarService>().GetCarListByTask(
                            task, 100,  //更新为每次100条
                            cmd.startTime, cmd.endTime, null);
                        break;
                    case CommandGetMode.RECORD:
                        // Fetches the ids listed in the command. The loop still needs a later pass
                        // to return no cars before it deletes the task.
                        carList = Util.ObjectFactory.GetService<CarService>().GetCarListByIds(
                            task, cmd.recordIds);
                        break;
                    case CommandGetMode.STATS:
                        msg = string.Format("MQ获取数据，月卡车车牌信息，常规统计数据，requestId:{0}", task.BusinessKey);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.CommandLog, msg);
                        // STATS fetches no cars, so with breakLoop forced true the task is deleted
                        // on this first pass, even when it was new.
                        breakLoop = true;     //常规统计数据不用重复发，统计数据重传时会发送
                        break;
                }

                // 检查处理空数据
                if (task.Status == 0)
                {
                    // Persists Status 1 before any upload and mirrors it on the in-memory task, so
                    // the next pass computes breakLoop as true.
                    Util.ObjectFactory.GetService<SyncTaskService>().UpdateTask(task.AutoID, 1);
                    task.Status = 1;
                }

                // 上传月卡车车牌信息列表
                if (carList != null && carList.Count > 0)
                {
                    // Any non-empty batch keeps the task alive for another pass, whatever the mode
                    // set earlier.
                    breakLoop = false;
                    UploadTenantVehiclePlateTask(task, carList);
                }

                if (breakLoop)
                {
                    // 数据上传完成，退出循环
                    Util.ObjectFactory.GetService<SyncTaskService>().DeleteTask(task.AutoID);
                    // Reached only after a pass with no cars (other than a new task's first pass)
                    // or in STATS mode.
                    msg = string.Format("MQ获取数据，月卡车车牌信息完成，requestId:{0}", task.BusinessKey);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.CommandLog, msg);

                    break;
                }
                else
                {
                    // 数据还未上传完成，计划休眠一个处理周期后再处理
                    Thread.Sleep(1 * 1000);
                }

            }

            // Also reached when the communicator stops; in that case the task is not deleted here.
            Logger.GetRoot().Debug("退出任务处理ProcessUploadTenantVehiclePlateTask");
        }
        /// <summary>
        /// 批量上传月卡车辆车牌
        /// </summary>
        private void UploadTenantVehiclePlateTask(MQCommandGetTaskModel task, List<CarModel> carList)
        {
            string msg = "";

            try
            {
                SELSAREXService service = Util.ObjectFactory.GetService<SELSAREXService>();
                SyncTaskService taskService = Util.ObjectFactory.GetService<SyncTaskService>();

                msg = string.Format("MQ获取数据，正在上传月卡车车牌信息...总计{0}条数据.requestId:{1}", carList.Count, task.BusinessKey);
                Logger.GetRoot().Info(msg);
                LogListView.Info(LogType.CommandLog, msg);

                // existList starts as a copy of the batch and loses one entry for each car
                // reported failed. At the end its Count is the success count and carList.Count
                // minus it is the failure count; for example, 100 cars with 3 failures log 97 and
                // 3.
                List<CarModel> existList = new List<CarModel>(carList);

                // 逐条上传
                foreach (CarModel car in carList)
                {
                    try
                    {
                        // 通过停车场格式化对象
                        List<DataTenantVehiclePlate> tenantVehiclePlateList = GetTenantVehiclePlateList(new List<CarModel>() { car });
                        // 发送请求
                        ResponseUploadResult result = service.Report<DataTenantVehiclePlate>(
                            tenantVehiclePlateList, "report.vehicle.tenant.plate", "NOTIFY_GET", task.BusinessKey);
                        // Status Succeed can still carry failRecordIds. Those ids are dropped from
                        // the success count, and the temp row for this car is then kept.
                        if (result.Status == 1)
                        {
                            //上传成功

                            if (result.failRecordIds != null)
                            {
                                foreach (string recordId in result.failRecordIds)
                                {
                                    // Response ids are parsed with Convert.ToInt32, so a
                                    // non-numeric id throws FormatException, which the per-car
                                    // catch logs. Ids not found in existList, because they were
                                    // already removed or are outside this batch, are skipped, so
                                    // no car is subtracted twice.
                                    CarModel failCar = existList.FirstOrDefault(o => o.CarId == Convert.ToInt32(recordId));
                                    if (failCar == null)
                                        continue;

                                    existList.Remove(failCar);

                                    msg = string.Format("MQ获取数据，上传月卡车车牌信息失败.{0}.车牌号={1},创建时间={2},requestId:{3}",
                                        result.Message, failCar.LicensePlate, failCar.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                                    Logger.GetRoot().Info(msg);
                                }
                            }

                            if (result.failRecordIds == null || !result.failRecordIds.Any(id => Convert.ToInt32(id) == car.CarId))
                                taskService.DeleteTempData(task.AutoID, "Park_CarInfo", car.CarId.ToString());

                            // This success line is logged even when this car appeared in
                            // failRecordIds, after its failure line above.
                            msg = string.Format("MQ获取数据，上传月卡车车牌信息成功.车牌号={0},创建时间={1},requestId:{2}", car.LicensePlate, car.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                            Logger.GetRoot().Info(msg);
                        }
                        else
                        {
                            //上传失败
                            CarModel failCar = existList.FirstOrDefault(o => o.CarId == car.CarId);
                            existList.Remove(failCar);

                            msg = string.Format("MQ获取数据，上传月卡车车牌信息失败.{0}.车牌号={1},创建时间={2},requestId:{3}",
                                result.Message, failCar.LicensePlate, failCar.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                            Logger.GetRoot().Info(msg);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception for one car is logged and the loop moves on to the next car
                        // instead of abandoning the batch.
                        Logger.GetRoot().Info("MQ获取数据，上传月卡车车牌信息异常", ex);
                    }
                }

                msg = string.Format("MQ获取数据，上传月卡车车牌信息成功....总计{0}条数据, 失败{1}条.requestId:{2}", existList.Count, carList.Count-existList.Count, task.BusinessKey);
                Logger.GetRoot().Info(msg);
                LogListView.Info(LogType.CommandLog, msg);
            }
            catch (Exception ex)
            {
                msg = "MQ获取数据，上传月卡车车牌信息线程出错....错误信息";
                // Logs the inner exception when there is one, so a wrapped error shows its cause.
                // An error here ends this batch only; the calling task loop carries on with its
                // next pass.
                Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                LogListView.Error(LogType.ErrorLog, msg, ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// 获取车牌格式化对象集（批量）
        /// </summary>
        private List<DataTenantVehiclePlate> GetTenantVehiclePlateList(List<CarModel> records)
        {
            // Builds one payload per record, in input order. Both upload paths call it with a
            // single record at a time.
            List<DataTenantVehiclePlate> tenantVehiclePlateList = new List<DataTenantVehiclePlate>();

            foreach (CarModel record in records)
            {
                // 获取操作员对象
                OperatorModel oper = Util.ObjectFactory.GetService<OperatorService>().GetOperatorByID(record.CreateOperID);

                // 查询对应的月卡
                CardService cardService = Util.ObjectFactory.GetService<CardService>();
                CardConditionModel cardCondition = new CardConditionModel() { CardNo = record.CardNo };
                // The card is looked up by the car's CardNo and the first match is used. With no
                // match, the no-card branch fills in defaults.
                CardModel card = cardService.GetCardList(cardCondition).FirstOrDefault();

                DataTenantVehiclePlate tenantVehiclePlate = new DataTenantVehiclePlate();
                if (card != null)
                {
                    tenantVehiclePlate.endTime = SELSAREXConfig.GetDateTimeFormat(card.ExpiryDate);
                    tenantVehiclePlate.startTime = SELSAREXConfig.GetDateTimeFormat(card.StartDate);
                    // state is 1 only when the card's Status is 3; any other card status sends 0.
                    tenantVehiclePlate.state = card.Status == 3 ? 1 : 0;
                    tenantVehiclePlate.plateType = 1; //车牌类型 0未知车，1 绑定月卡车，2禁止车，3借车
                                                      // 10-18为会员类型的车牌  1.月卡 2.储值 3.免费 5.计时 8.时段 11.月卡转储值 12.储值转月卡 13.时段转临客
                    // 暂时通过月卡车/临客车区分平台会员/第三方会员
                    UserModel user = Util.ObjectFactory.GetService<UserService>().GetUser(card.UserNo);
                    // userRecordId is the owning user's AutoID as text, or an empty string when no
                    // user exists for card.UserNo. The no-card branch sends "0" instead.
                    tenantVehiclePlate.userRecordId = (user != null ? user.AutoID.ToString() : "");
                }
                else
                {
                    // Without a card, start and end are both the current time, so the plate is
                    // reported with a zero-length validity.
                    tenantVehiclePlate.endTime = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                    tenantVehiclePlate.startTime = tenantVehiclePlate.endTime;
                    tenantVehiclePlate.state = 0;
                    tenantVehiclePlate.plateType = 0; //车牌类型 0未知车，1 绑定月卡车，2禁止车，3借车
                                                      // 10-18为会员类型的车牌  1.月卡 2.储值 3.免费 5.计时 8.时段 11.月卡转储值 12.储值转月卡 13.时段转临客
                    tenantVehiclePlate.userRecordId = "0";
                }

                // The operator fields describe the latest change: the update operator and
                // UpdateDate when UpdateOperID is positive, otherwise the creating operator and
                // CreateDate.
                if (record.UpdateOperID > 0)
                {
                    // 操作员
                    oper = Util.ObjectFactory.GetService<OperatorService>().GetOperatorByID(record.UpdateOperID);
                    // operatorAccount falls back to a fixed platform label when the operator is
                    // not found or has an empty OperNo. operatorId still carries the raw id.
                    tenantVehiclePlate.operatorAccount = (oper != null && !string.IsNullOrEmpty(oper.OperNo) ? oper.OperNo : "平台缴费员");
                    tenantVehiclePlate.operatorId = record.UpdateOperID.ToString();
                    tenantVehiclePlate.operatorTime = SELSAREXConfig.GetDateTimeFormat(record.UpdateDate);
                }
                else
                {
                    // 操作员
                    oper = Util.ObjectFactory.GetService<OperatorService>().GetOperatorByID(record.CreateOperID);
                    tenantVehiclePlate.operatorAccount = (oper != null && !string.IsNullOrEmpty(oper.OperNo) ? oper.OperNo : "平台缴费员");
                    tenantVehiclePlate.operatorId = record.CreateOperID.ToString();
                    tenantVehiclePlate.operatorTime = SELSAREXConfig.GetDateTimeFormat(record.CreateDate);
                }

                // Plate colour is sent as 1 for every record, whatever the car.
                tenantVehiclePlate.plateColor = 1; //车牌颜色 1蓝色,2黄色
                tenantVehiclePlate.plateNumber = record.LicensePlate;
                // recordId is the CarId as text. The upload loops match failRecordIds back to cars
                // by parsing these ids as integers.
                tenantVehiclePlate.recordId = record.CarId.ToString();
                tenantVehiclePlate.remark = record.Description;

                tenantVehiclePlateList.Add(tenantVehiclePlate);
            }

            return tenantVehiclePlateList;
        }

        /// <summary>
        /// 接收第三方月卡车位信息列表
        /// 线程
        /// </summary>
        private void UploadTenantVehicleLot()
        {
            // 等待一定时间，如果马上操作数据库，可能会出错
            Thread.Sleep(3000);
            // breakLoop starts true so the first pass skips the wait. After that it is reset to
            // false, so every later pass waits first.
            bool breakLoop = true;
            // The configured interval is in seconds and is converted to milliseconds. For example,
            // 30 gives 30000 ms, waited out in 150 slices of 200 ms.
            int waittime = SELSAREXConfig.UploadLowInterval * 1000;
            int counter = 0;
            while (!(this.Status == CommunicatorStatus.Stopped))
            {
                // Sleeps in 200 ms slices so a stop is noticed within about 200 ms instead of
                // after the full interval.
                while (!breakLoop && this.Status != CommunicatorStatus.Stopped && counter < waittime)
                {
                    Thread.Sleep(200);
                    counter = counter + 200;
                }
                if (this.Status == CommunicatorStatus.Stopped) break;
                // Resetting counter makes the next pass wait the full interval again.
                counter = 0;
                breakLoop = false;
                string msg = "";

                try
                {
                    SELSAREXService service = Util.ObjectFactory.GetService<SELSAREXService>();

                    // 查询需要上传的车牌车位关系记录
                    List<CarModel> carList = Util.ObjectFactory.GetService<CarService>().GetCarList(
                        new CarConditionModel() { HasCardNo = true, HasCarDot = true, DotUploadStatus = 0, TopCount = 10 });

                    // continue goes back to the wait at the top, so an empty pass just waits one
                    // interval.
                    if (carList == null || carList.Count == 0) continue;

                    msg = string.Format("正在上传月卡车车位信息...总计{0}条数据.", carList.Count);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.CommandLog, msg);

                    List<CarModel> existList = new List<CarModel>(carList);

                    // 逐条记录发送
                    foreach (CarModel carLot in carList)
                    {
                        try
                        {
                            // 通过停车场格式化对象
                            List<DataTenantVehicleLot> tenantVehicleLotList = GetTenantVehicleLotList(new List<CarModel>() { carLot });
                            // 发送请求
                            ResponseUploadResult result = service.Report<DataTenantVehicleLot>(
                                tenantVehicleLotList, "report.vehicle.tenant.lot", "REPORT", null);
                            if (result.Status == 1)
                            {
                                //上传成功

                                if (result.failRecordIds != null)
                                {
                                    foreach (string recordId in result.failRecordIds)
                                    {
                                        CarModel failCar = existList.FirstOrDefault(o => o.CarId == Convert.ToInt32(recordId));
                                        if (failCar == null)
                                            continue;

                                        existList.Remove(failCar);

                                        msg = string.Format("上传月卡车车位信息失败.车牌号={0},车位名称={1},创建时间={2}",
                                            failCar.LicensePlate, failCar.CarDot, failCar.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        Logger.GetRoot().Info(msg);
                                    }
                                }

                                msg = string.Format("上传月卡车车位信息成功.车牌号={0},车位名称={1},创建时间={2}",
                                        carLot.LicensePlate, carLot.CarDot, carLot.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"));

                                // 更新成功状态
                                if (result.failRecordIds == null || !result.failRecordIds.Any(id => Convert.ToInt32(id) == carLot.CarId))
                                    Util.ObjectFactory.GetService<CarService>().UpdatCarDotUploadStatus(carLot.CarId, 1);

                                Logger.GetRoot().Info(msg);
                            }
                            else
                            {
                                //上传失败
                                CarModel failCar = existList.FirstOrDefault(o => o.CarId == carLot.CarId);

                                // A failed car is only counted out here; its upload status stays
                                // 0, so the next pass retries it.
                                existList.Remove(failCar);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A per-car exception is logged and the next car is tried. Because the
                            // status is not updated, the car is selected again on a later pass.
                            Logger.GetRoot().Info("上传月卡车车位信息异常", ex);
                        }
                    }

                    msg = string.Format("上传月卡车车位信息成功....总计{0}条数据,失败{1}条.", existList.Count, carList.Count - existList.Count);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.CommandLog, msg);
                }
                catch (Exception ex)
                {
                    msg = "上传月卡车车位信息线程出错....错误信息";
                    Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                    // An error outside the per-car loop is logged, and the thread goes back to
                    // waiting rather than exiting.
                    LogListView.Error(LogType.ErrorLog, msg, ex.InnerException ?? ex);
                }
            }

            // Reached only after this.Status becomes Stopped.
            Logger.GetRoot().Debug("退出线程UploadTenantVehicleLot");
        }

        /// <summary>
        /// 更新第三方车位列表
        /// </summary>
        private void ProcessUploadTenantVehicleLotTask(MQCommandGetTaskModel task)
        {
            DataMQCommandGet cmd = JsonConvert.DeserializeObject<DataMQCommandGet>(task.BusinessContent);
            CommandGetMode mode = (CommandGetMode)task.BusinessMode;

            while (!(this.Status == CommunicatorStatus.Stopped))
            {
                if (this.Status == CommunicatorStatus.Stopped) break;

                // As in the plate handler, a new task needs two passes before an empty result ends
                // it.
                bool breakLoop = task.Status == 1;
                string msg = "";

                List<CarModel> carList = new List<CarModel>();

                // 查询需要上传的车位记录
                switch (mode)
                {
                    case CommandGetMode.ALL:
                        // Same 100-row batching as the plate handler, except that true is passed
                        // as the last query argument where the plate handler passes null.
                        carList = Util.ObjectFactory.GetService<CarService>().GetCarListByTask(
                            task, 100, null, null, true);  //更新为每次100条
                        break;
                    case CommandGetMode.DATETIME:
                        carList = Util.ObjectFactory.GetService<CarService>().GetCarListByTask(
                            task, 100,  //更新为每次100条
                            cmd.startTime, cmd.endTime, true);
                        break;
                    case CommandGetMode.RECORD:
                        carList = Util.ObjectFactory.GetService<CarService>().GetCarListByIds(
                            task, cmd.recordIds);
                        break;
                    case CommandGetMode.STATS:
                        msg = string.Format("MQ获取数据，月卡车车位信息，常规统计数据，requestId:{0}", task.BusinessKey);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.CommandLog, msg);
                        // STATS fetches no lots, so the task is deleted on this first pass.
                        breakLoop = true;     //常规统计数据不用重复发，统计数据重传时会发送
                        break;
                }

                // 检查处理空数据
                if (task.Status == 0)
                {
                    // Marks the task started in storage and in memory, so the next empty pass ends
                    // it.
                    Util.ObjectFactory.GetService<SyncTaskService>().UpdateTask(task.AutoID, 1);
                    task.Status = 1;
                }

                // 上传月卡车车位信息列表
                if (carList != null && carList.Count > 0)
                {
                    // A non-empty batch keeps the task alive for another query.
                    breakLoop = false;
                    UploadTenantVehicleLotTask(task, carList);
                }

                if (breakLoop)
                {
                    // 数据上传完成，退出循环
                    Util.ObjectFactory.GetService<SyncTaskService>().DeleteTask(task.AutoID);
                    msg = string.Format("MQ获取数据，月卡车车位信息完成，requestId:{0}", task.BusinessKey);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.CommandLog, msg);

                    break;
                }
                else
                {
                    // 数据还未上传完成，计划休眠一个处理周期后再处理
                    Thread.Sleep(1 * 1000);
                }

            }

            // Also reached when the communicator stops; the task is then left undeleted.
            Logger.GetRoot().Debug("退出任务处理ProcessUploadTenantVehicleLotTask");
        }

        /// <summary>
        /// 批量上传月卡车辆车位
        /// </summary>
        private void UploadTenantVehicleLotTask(MQCommandGetTaskModel task, List<CarModel> carList)
        {
            string msg = "";

            try
            {
                SELSAREXService service = Util.ObjectFactory.GetService<SELSAREXService>();
                SyncTaskService taskService = Util.ObjectFactory.GetService<SyncTaskService>();

                msg = string.Format("MQ获取数据，正在上传月卡车车位信息...总计{0}条数据.requestId:{1}", carList.Count, task.BusinessKey);
                Logger.GetRoot().Info(msg);
                LogListView.Info(LogType.CommandLog, msg);

                // existList shrinks by one for each failed car, so the summary reports its Count
                // as successes and the difference from carList.Count as failures.
                List<CarModel> existList = new List<CarModel>(carList);

                // 逐条记录发送
                foreach (CarModel carLot in carList)
                {
                    try
                    {
                        // 通过停车场格式化对象
                        List<DataTenantVehicleLot> tenantVehicleLotList = GetTenantVehicleLotList(new List<CarModel>() { carLot });
                        // 发送请求
                        ResponseUploadResult result = service.Report<DataTenantVehicleLot>(
                            tenantVehicleLotList, "report.vehicle.tenant.lot", "NOTIFY_GET", task.BusinessKey);
                        if (result.Status == 1)
                        {
                            //上传成功

                            if (result.failRecordIds != null)
                            {
                                foreach (string recordId in result.failRecordIds)
                                {
                                    // A non-numeric response id throws FormatException and is
                                    // handled by the per-car catch. Ids no longer in existList are
                                    // skipped.
                                    CarModel failCar = existList.FirstOrDefault(o => o.CarId == Convert.ToInt32(recordId));
                                    if (failCar == null)
                                        continue;

                                    existList.Remove(failCar);

                                    msg = string.Format("MQ获取数据，上传月卡车车位信息失败.车牌号={0},车位号={1},创建时间={2},requestId:{3}",
                                         failCar.LicensePlate, failCar.CarDot, failCar.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                                    Logger.GetRoot().Info(msg);
                                }
                            }

                            // The car's temp row is deleted whenever the response Status is 1.
                            taskService.DeleteTempData(task.AutoID, "Park_CarInfo", carLot.CarId.ToString());
                                        
                            msg = string.Format("MQ获取数据，上传月卡车车位信息成功.车牌号={0},车位号={1},创建时间={2},requestId:{3}",
                                     carLot.LicensePlate, carLot.CarDot, carLot.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                            Logger.GetRoot().Info(msg);
                        }
                        else
                        {
                            //上传失败
                            CarModel failCar = existList.FirstOrDefault(o => o.CarId == carLot.CarId);

                            // A failed car is counted out, and its temp row is kept.
                            existList.Remove(failCar);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception for one car is logged, and the loop continues with the
                        // remaining cars.
                        Logger.GetRoot().Info("MQ获取数据，上传月卡车车位信息异常", ex);
                    }
                }

                msg = string.Format("MQ获取数据，上传月卡车车位信息成功....总计{0}条数据,失败{1}.requestId:{2}", existList.Count, carList.Count - existList.Count, task.BusinessKey);
                Logger.GetRoot().Info(msg);
                LogListView.Info(LogType.CommandLog, msg);
            }
            catch (Exception ex)
            {
                msg = "MQ获取数据，上传月卡车车位信息线程出错....错误信息";
                // An error outside the per-car loop ends this batch only; the calling task loop
                // continues with its next pass.
                Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                LogListView.Error(LogType.ErrorLog, msg, ex.InnerException ?? ex);
            }
        }
    }
}
