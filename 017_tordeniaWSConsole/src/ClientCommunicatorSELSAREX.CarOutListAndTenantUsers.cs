/*
 * Builds records of vehicles leaving the park and uploads tenant users and tenant plates through
 * SELSAREXService.Report. GetParkOutList turns exit records into DataVehicleOut items: for each
 * record it looks up the exit detail, car, card, controller and operator, and uploads the exit
 * images along the way. UploadTenantVehicleUser and UploadTenantVehiclePlate are polling loops
 * that run until Status becomes Closed. Each pass takes a small batch of rows with upload status 0
 * and sets accepted rows to 1. ProcessUploadTenantVehicleUserTask drives one MQ task instead: it
 * fetches users by the task's mode and hands them to UploadTenantVehicleUserTask, which deletes
 * the task's temp data for accepted users. GetTenantVehicleUserList supplies the report shape for
 * both user paths.
 */
using tordenia.os.Common;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.PELDEDEX;
using tordenia.os.Pub.Operator;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using tordenia.os.Park.Card;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Car;
using tordenia.os.Park;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Pub;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 自定义SMWL客户端
    /// </summary>
    public partial class ClientCommunicatorSELSAREX : ClientCommunicatorDefault
    {
        /// <summary>
        /// Returns an empty list, not null, when records is null or empty. sourceType is passed to
        /// the detail lookup and to GetInOutBaseTableName, so it selects the data source for the
        /// detail and the images.
        /// </summary>
        private List<DataVehicleOut> GetParkOutList(int sourceType, IList<os.Park.Car.CarOutModel> records)
        {
            List<DataVehicleOut> parkOutList = new List<DataVehicleOut>();
            if (records == null || records.Count == 0)
                return parkOutList;

            // This first instance is never filled; each kept record gets a fresh instance before
            // any field is set, so the list entries never share state.
            DataVehicleOut item = new DataVehicleOut();
            foreach (os.Park.Car.CarOutModel record in records)
            {
                // The same CardInOutID is later read through .Value for the image upload and the
                // abnormal-record delete; on a nullable with no value that throws
                // InvalidOperationException.
                long cardInOutId = Convert.ToInt64(record.CardInOutID);
                os.Park.Car.CarOutDetailModel detail = ObjectFactory.GetService<os.Park.Car.CarService>().GetCarOutDetail(cardInOutId, sourceType);
                os.Park.Car.CarModel car = ObjectFactory.GetService<os.Park.Car.CarService>().GetCarByLicensePlate(record.LicensePlate);
                // Only whether a card exists for this card number is used below: a found card
                // gives the monthly type, no card gives the temporary type.
                os.Park.Card.CardModel card = ObjectFactory.GetService<os.Park.Card.CardService>().GetCardList(new CardConditionModel { CardNo = record.CardNo }).FirstOrDefault();
                os.Park.Controller.ControllerModel controller = ObjectFactory.GetService<os.Park.Controller.ControllerService>().GetControllerByNo(detail.OutControllerNo);
                OperatorModel inOper = ObjectFactory.GetService<OperatorService>().GetOperatorByID(detail.OutWatcher);

                // A record whose exit controller is not found is dropped from the result, so the
                // returned list can be shorter than records.
                if (controller == null)
                    continue;

                item = new DataVehicleOut();
                item.inRecordId = record.CardInOutID.ToString();
                item.outArriveAreaId = detail.AreaID.ToString();
                item.outArriveAreaName = "";
                item.outChannelId = detail.OutControllerNo;
                // Uses the controller's FullName when it is set, otherwise the controller number
                // itself as the channel name.
                item.outChannelName = controller != null ? (string.IsNullOrEmpty(controller.FullName) ? detail.OutControllerNo : controller.FullName) : detail.OutControllerNo;
                item.outLeaveAreaId = "";
                item.outLeaveAreaName = "";
                item.outOpenType = detail.IsHandOut ? 2 : 1;      // 出场开闸方式，1-正常，2-手动
                // These later checks override the normal or manual value. For example, a manual
                // exit (IsHandOut true, so 2) with an empty OutLicensePlate ends up as 0.
                if (string.IsNullOrEmpty(detail.OutLicensePlate) || string.IsNullOrEmpty(record.LicensePlate))
                    item.outOpenType = 0;

                // This is an exact string match against the remark, so any other wording of the
                // system-open remark leaves the open type at 1 or 2.
                if (detail.OutRemark == "出场未找到入场记录,系统开闸")
                    item.outOpenType = 0;

                // Falls back to the fixed platform label when the operator is missing or has no
                // OperNo.
                item.outOperatorAccount = (inOper != null && !string.IsNullOrEmpty(inOper.OperNo)) ? inOper.OperNo : "平台缴费员";
                item.outOperatorId = detail.OutWatcher.ToString();
                // An empty plate is replaced by a placeholder text here and in outVPlateNumber, so
                // both fields always carry the same value.
                item.outPlateNumber = string.IsNullOrEmpty(record.LicensePlate) ? "无牌车" : record.LicensePlate;
                item.outReliability = "";
                item.outRemark = detail.OutRemark;
                item.outTime = SELSAREXConfig.GetDateTimeFormat(detail.OutDate);
                item.outVPlateNumber = string.IsNullOrEmpty(record.LicensePlate) ? "无牌车" : record.LicensePlate;

                // With no car record, plate colour, brand and vehicle colour keep DataVehicleOut's
                // defaults.
                if (car != null)
                {
                    // An empty PlateColor maps to 0; anything else goes through GetPlateColorCode.
                    item.outPlateColor = string.IsNullOrEmpty(car.PlateColor) ? 0 : GetPlateColorCode(car.PlateColor);
                    item.outVehicleBrand = car.BrandName;
                    item.outVehicleColor = car.ColorName;
                }
                item.outVehicleType = card == null ? "临时车" : "月租车";
                item.recordId = record.CardInOutID.ToString();

                //上传远程图片
                string imageUrl = "";
                string plateImageUrl = "";
                string inOutBaseTableName = GetInOutBaseTableName(sourceType);
                // UploadImageToOSS uploads the exit photo and plate photo under the table chosen
                // by sourceType and returns the URLs through out parameters. A return of 0 is the
                // only case that goes on to confirm the addresses.
                int imageStatus = UploadImageToOSS(inOutBaseTableName, record.CardInOutID.Value, DataSyncType.OutImage, detail.OutPhoto, detail.OutPlatePhoto, detail.OutDate, "out", out imageUrl, out plateImageUrl);
                if (imageStatus == 0)
                {
                    //远程上传成功
                    ResponseUploadResult resurltResult = ReuploadImageAddress("out", record.CardInOutID.Value.ToString(), imageUrl, plateImageUrl);
                    // Only a Status of 1 from ReuploadImageAddress removes the OutImage
                    // sync-abnormal record; on any other result that record stays in place.
                    if (resurltResult.Status == 1)
                    {
                        //确认上传成功
                        ObjectFactory.GetService<os.Park.Car.CarService>().DeleteDataSyncAbnormalRecord(DataSyncType.OutImage, Convert.ToInt64(record.CardInOutID.Value));
                    }
                }
                // Whatever the out parameters hold is copied, even when the upload status was not
                // 0.
                item.outImageUrl = imageUrl;
                item.outPlateImageUrl = plateImageUrl;

                parkOutList.Add(item);
            }
            return parkOutList;
        }
        /// <summary>
        /// 上传车辆租户车辆用户信息
        /// </summary>
        private void UploadTenantVehicleUser()
        {
            // Waits 3 s before the first pass. Because exQuickFlag starts true, that first pass
            // skips the interval wait.
            Thread.Sleep(3000);
            bool exQuickFlag = true;
            // Interval in milliseconds. For example, an UploadLowInterval of 30 gives 30000 ms,
            // which is up to 150 sleeps of 200 ms. Status is checked between sleeps, so a close is
            // noticed within about 200 ms instead of after the full interval.
            int upInterval = SELSAREXConfig.UploadLowInterval * 1000;
            int timeTick = 0;
            while (!(this.Status == CommunicatorStatus.Closed))
            {
                while (!exQuickFlag && this.Status != CommunicatorStatus.Closed && timeTick < upInterval)
                {
                    Thread.Sleep(200);
                    timeTick += 200;
                }
                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }
                timeTick = 0;
                // From here on every pass waits the full interval, including after an empty batch:
                // the continue below returns to the wait loop with exQuickFlag false.
                exQuickFlag = false;
                string msg = "";
                try
                {
                    var selsarexService = ObjectFactory.GetService<os.Custom.PELDEDEX.SELSAREXService>();
                    // Takes at most 5 users with UploadStatus 0. Users set to 1 below drop out of
                    // later batches, while rejected users stay at 0 and are picked up again on a
                    // later pass.
                    List<UserModel> itemList = ObjectFactory.GetService<UserService>().GetUserListByCount(5, new UserConditionModel { UploadStatus = 0 });
                    if (itemList == null || itemList.Count == 0)
                        continue;
                    msg = string.Format("正在上传月卡车基础信息...总计{0}条数据.", itemList.Count);
                    int successCount = 0;
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.System, msg);
                    List<DataTenantVehicleUser> tenantVehicleUserList = GetTenantVehicleUserList(itemList);
                    ResponseUploadResult testRsult = selsarexService.Report<DataTenantVehicleUser>(tenantVehicleUserList, "report.vehicle.tenant.user", "REPORT", null);

                    if (testRsult.Status == 1)
                    {
                        // Starts from a copy of the whole batch and removes the users the server
                        // rejected. IDs are matched as AutoID strings, and IDs that are not in
                        // this batch are ignored.
                        List<UserModel> successList = new List<UserModel>(itemList);
                        if (testRsult.failRecordIds != null)
                        {
                            foreach (string recordId in testRsult.failRecordIds)
                            {
                                UserModel delItem = successList.Where(c => c.AutoID.ToString() == recordId).FirstOrDefault();
                                if (delItem == null)
                                    continue;
                                successList.Remove(delItem);
                                msg = string.Format("上传月卡车基础信息失败.用户编号={0},出场时间={1}", delItem.UserNo, delItem.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                Logger.GetRoot().Info(msg);
                            }
                        }
                        foreach (UserModel item in successList)
                        {
                            successCount++;
                            msg = string.Format("上传月卡车基础信息成功.用户编号={0},截止时间={1}", item.UserNo, item.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            // Each accepted user is marked uploaded one at a time. If a call
                            // throws partway through, the outer catch logs it and the remaining
                            // users keep status 0.
                            ObjectFactory.GetService<UserService>().UpdateUserInfoUploadStatus(item.AutoID, 1);
                            Logger.GetRoot().Info(msg);
                        }
                        msg = string.Format("上传月卡车基础信息成功....总计{0}条数据.", successCount);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.System, msg);
                    }
                    else
                    {
                        // successCount is still zero on this branch, so the logged count is the
                        // whole batch.
                        msg = string.Format("上传月卡车基础信息失败....总计{0}条数据.", itemList.Count - successCount);
                        Logger.GetRoot().Info(msg);
                        LogListView.Warn(LogType.System, msg);
                    }
                }
                catch (System.Exception ex)
                {
                    msg = "上传月卡车基础信息线程出错....错误信息";
                    // Logs the inner exception when there is one, so the wrapped cause is recorded
                    // rather than the wrapper.
                    Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                    LogListView.Error(LogType.Exception, msg, ex.InnerException ?? ex);
                }
            }
            Logger.GetRoot().Debug("退出线程UploadTenantVehicleUser");
        }
        /// <summary>
        /// 处理上传车辆租户车辆用户任务信息
        /// </summary>
        /// <param name="task"></param>
        private void ProcessUploadTenantVehicleUserTask(MQCommandGetTaskModel task)
        {
            // The JSON content supplies the start and end times for DATETIME mode and the record
            // IDs for RECORD mode. task.BusinessMode selects which of the two is used.
            DataMQCommandGet getModel = JsonConvert.DeserializeObject<DataMQCommandGet>(task.BusinessContent);
            CommandGetMode getMode = (CommandGetMode)task.BusinessMode;

            // Repeats once a second until a pass sets exQuickFlag and the task is deleted, or
            // until the communicator closes.
            while (!(this.Status == CommunicatorStatus.Closed))
            {
                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }
                // A task that is already running (Status 1) starts each pass ready to finish. On
                // the very first pass of a new task the flag is false, so at least one more pass
                // follows. Trace for ALL mode: pass 1 marks the task running and uploads up to 100
                // users; a later pass that fetches nothing deletes the task.
                bool exQuickFlag = task.Status == 1;
                string msg = "";
                List<UserModel> items = new List<UserModel>();

                switch (getMode)
                {
                    case CommandGetMode.ALL://补传所有
                        {
                            items = ObjectFactory.GetService<UserService>().GetUserListByTask(task, 100, null, null);
                            break;
                        }
                    case CommandGetMode.DATETIME://时间范围
                        {
                            items = ObjectFactory.GetService<UserService>().GetUserListByTask(task, 100, getModel.startTime, getModel.endTime);
                            break;
                        }
                    case CommandGetMode.RECORD://记录ID
                        {
                            items = ObjectFactory.GetService<UserService>().GetUserListByIds(task, getModel.recordIds);
                            break;
                        }
                    // STATS mode fetches no users and only logs. The flag is forced true, so the
                    // task is deleted on this same pass.
                    case CommandGetMode.STATS://上传通知
                        {
                            msg = string.Format("MQ获取数据，月卡车基础信息，常规统计数据，requestId:{0}", task.BusinessKey);
                            Logger.GetRoot().Info(msg);
                            LogListView.Info(LogType.System, msg);
                            exQuickFlag = true;
                            break;
                        }
                }

                // The task is marked running in storage once, and the local copy is updated too so
                // the next pass reads Status 1.
                if (task.Status == 0)
                {
                    ObjectFactory.GetService<SyncTaskService>().UpdateTask(task.AutoID, 1);
                    task.Status = 1;
                }

                // Any fetched users keep the task alive for at least one more pass, whatever the
                // mode.
                if (items != null && items.Count > 0)
                {
                    exQuickFlag = false;
                    UploadTenantVehicleUserTask(task, items);
                }
                if (exQuickFlag)
                {
                    // Deleting the task and breaking is the only normal way out of the loop
                    // besides the communicator closing.
                    ObjectFactory.GetService<SyncTaskService>().DeleteTask(task.AutoID);
                    msg = string.Format("MQ获取数据，月卡车基础信息完成，requestId:{0}", task.BusinessKey);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.System, msg);
                    break;
                }
                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出任务处理ProcessUploadTenantVehicleUserTask");
        }
        /// <summary>
        /// 补传车辆租户车辆用户任务
        /// </summary>
        /// <param name="task"></param>
        /// <param name="userList"></param>
        private void UploadTenantVehicleUserTask(MQCommandGetTaskModel task, List<UserModel> userList)
        {
            string msg = "";
            try
            {
                var selsarexService = ObjectFactory.GetService<os.Custom.PELDEDEX.SELSAREXService>();
                if (userList == null || userList.Count == 0)
                    return;
                msg = string.Format("MQ获取数据，正在上传月卡车基础信息...总计{0}条数据.requestId:{1}", userList.Count, task.BusinessKey);
                int successCount = 0;
                Logger.GetRoot().Info(msg);
                LogListView.Info(LogType.System, msg);
                var tenantVehicleUserList = GetTenantVehicleUserList(userList);
                ResponseUploadResult testRsult = selsarexService.Report<DataTenantVehicleUser>(tenantVehicleUserList, "report.vehicle.tenant.user", "NOTIFY_GET", task.BusinessKey);

                if (testRsult.Status == 1)
                {
                    var successList = new List<UserModel>(userList);
                    if (testRsult.failRecordIds != null)
                    {
                        foreach (string recordId in testRsult.failRecordIds)
                        {
                            // Rejected IDs are matched against AutoID strings, as in the polling
                            // upload; unmatched IDs are skipped.
                            var delItem = successList.Where(c => c.AutoID.ToString() == recordId).FirstOrDefault();
                            if (delItem == null)
                                continue;
                            successList.Remove(delItem);
                            msg = string.Format("MQ获取数据，上传月卡车基础信息失败.用户编号={0},出场时间={1}.requestId:{2}", delItem.UserNo, delItem.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                            Logger.GetRoot().Info(msg);
                        }
                    }

                    foreach (var item in successList)
                    {
                        successCount++;
                        // The temp data row is keyed by task AutoID, table name and user AutoID
                        // string.
                        ObjectFactory.GetService<SyncTaskService>().DeleteTempData(task.AutoID, "Pub_HR_User", item.AutoID.ToString());
                        msg = string.Format("MQ获取数据，上传月卡车基础信息成功.用户编号={0},截止时间={1}.requestId:{2}", item.UserNo, item.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"), task.BusinessKey);
                        Logger.GetRoot().Info(msg);
                    }
                    msg = string.Format("MQ获取数据，上传月卡车基础信息成功....总计{0}条数据.requestId:{1}", successCount, task.BusinessKey);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.System, msg);
                }
                else
                {
                    // successCount is still zero on this branch, so the count is the whole list.
                    msg = string.Format("MQ获取数据，上传月卡车基础信息失败....总计{0}条数据.requestId:{1}", userList.Count - successCount, task.BusinessKey);
                    Logger.GetRoot().Info(msg);
                    LogListView.Warn(LogType.System, msg);
                }
            }
            catch (System.Exception ex)
            {
                msg = string.Format("MQ获取数据，上传月卡车基础信息线程出错....错误信息.requestId:{0}", task.BusinessKey);
                Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                LogListView.Error(LogType.Exception, msg, ex.InnerException ?? ex);
            }
        }
        /// <summary>
        /// 获取租户车辆用户列表
        /// </summary>
        /// <param name="records"></param>
        /// <returns></returns>
        private List<DataTenantVehicleUser> GetTenantVehicleUserList(List<UserModel> records)
        {
            var models = new List<DataTenantVehicleUser>();

            UserModel userModel;
            OperatorModel inOper;
            List<os.Park.Card.CardModel> cardList;
            DataTenantVehicleUser item;
            foreach (var userItem in records)
            {
                userModel = ObjectFactory.GetService<os.Pub.User.UserService>().GetUser(userItem.UserNo);
                inOper = null;
                cardList = ObjectFactory.GetService<os.Park.Card.CardService>().GetCardList(new CardConditionModel { UserNo = userItem.UserNo });
                item = new DataTenantVehicleUser();
                item.address = userItem.HomeAddr;
                item.lotCount = 0;
                // An UpdateOperID of 0 is treated as never updated, so the creator and CreateDate
                // are reported. Otherwise the updater and UpdateDate are reported.
                if (userItem.UpdateOperID == 0)
                {
                    inOper = ObjectFactory.GetService<OperatorService>().GetOperatorByID(userItem.CreateOperID);
                    item.operatorAccount = (inOper == null) ? "平台缴费员" : (string.IsNullOrEmpty(inOper.OperNo) ? "平台缴费员" : inOper.OperNo);
                    item.operatorId = userItem.CreateOperID.ToString();
                    item.operatorTime = SELSAREXConfig.GetDateTimeFormat(userItem.CreateDate);
                }
                else
                {
                    inOper = ObjectFactory.GetService<OperatorService>().GetOperatorByID(userItem.UpdateOperID);
                    item.operatorAccount = (inOper == null) ? "平台缴费员" : (string.IsNullOrEmpty(inOper.OperNo) ? "平台缴费员" : inOper.OperNo);
                    item.operatorId = userItem.UpdateOperID.ToString();
                    item.operatorTime = SELSAREXConfig.GetDateTimeFormat(userItem.UpdateDate);
                }
                item.phone = userModel.Mobile;
                // The plate count is the number of cards found for this user, not a count of cars.
                item.plateCount = cardList.Count;
                // recordId is the user's AutoID, which is the value the upload methods match
                // failRecordIds against; userRecordId carries the same value.
                item.recordId = userItem.AutoID.ToString();
                item.remark = userItem.Remark;
                // Status 2 or 3 maps to state 0 and every other status to 1; for example, a Status
                // of 1 or 4 gives 1.
                item.state = (userItem.Status == 3 || userItem.Status == 2) ? 0 : 1;
                item.subjectType = "PLATE";
                item.userName = userItem.FstName;
                item.userRecordId = userItem.AutoID.ToString();

                models.Add(item);
            }
            return models;
        }

        /// <summary>
        /// 上传车辆租户车牌信息
        /// </summary>
        private void UploadTenantVehiclePlate()
        {
            Thread.Sleep(3000);
            bool exQuickFlag = true;
            int upInterval = SELSAREXConfig.UploadLowInterval * 1000;
            int timeTick = 0;
            while (!(this.Status == CommunicatorStatus.Closed))
            {
                while (!exQuickFlag && this.Status != CommunicatorStatus.Closed && timeTick < upInterval)
                {
                    Thread.Sleep(200);
                    timeTick += 200;
                }
                if (this.Status == CommunicatorStatus.Closed)
                {
                    break;
                }
                timeTick = 0;
                exQuickFlag = false;
                string msg = "";
                try
                {
                    var selsarexService = ObjectFactory.GetService<os.Custom.PELDEDEX.SELSAREXService>();
                    // Takes at most 10 cars with UploadStatus 0 that have a card number.
                    List<CarModel> itemList = ObjectFactory.GetService<CarService>().GetCarList(new CarConditionModel { UploadStatus = 0, HasCardNo = true, TopCount = 10 });
                    if (itemList == null || itemList.Count == 0)
                        continue;

                    msg = string.Format("正在上传月卡车车牌信息...总计{0}条数据.", itemList.Count);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.System, msg);

                    // successList starts with every car in the batch. Cars are removed when the
                    // server lists them as failed or when their request returns a status other
                    // than 1.
                    List<CarModel> successList = new List<CarModel>(itemList);
                    foreach (CarModel car in itemList)
                    {

                        try
                        {
                            #region 上传数据
                            // A one-item list per car keeps each request, and its failRecordIds,
                            // limited to that car.
                            List<DataTenantVehiclePlate> tenantVehiclePlateList = GetTenantVehiclePlateList(new List<CarModel> { car });
                            ResponseUploadResult ret = selsarexService.Report<DataTenantVehiclePlate>(tenantVehiclePlateList, "report.vehicle.tenant.plate", "REPORT", null);
                            if (ret.Status == 1)
                            {
                                if (ret.failRecordIds != null)
                                {
                                    foreach (var recordId in ret.failRecordIds)
                                    {
                                        // Failed IDs are matched against CarId strings.
                                        CarModel failItem = successList.Where(c => c.CarId.ToString() == recordId).FirstOrDefault();
                                        if (failItem == null)
                                            continue;
                                        successList.Remove(failItem);
                                        msg = string.Format("上传月卡车车牌信息失败.车牌号={0},创建时间={1}", failItem.LicensePlate, failItem.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                        Logger.GetRoot().Info(msg);
                                    }
                                }

                                msg = string.Format("上传月卡车车牌信息成功.车牌号={0},创建时间={1}", car.LicensePlate, car.CreateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                                // The car is marked uploaded whenever the request status is 1,
                                // whether or not failRecordIds named it.
                                ObjectFactory.GetService<CarService>().UpdatCarUploadStatus(car.CarId, 1);

                                Logger.GetRoot().Info(msg);
                            }
                            else
                            {
                                // The car is matched by licence plate here. Its UploadStatus stays
                                // 0, so a later batch picks it up again.
                                successList.Remove(successList.Where(c => c.LicensePlate == car.LicensePlate).FirstOrDefault());
                                continue;
                            }
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // A car whose request throws is only logged here; its upload status is
                            // left as it was, and the loop moves on to the next car.
                            Logger.GetRoot().Info("上传月卡车车牌信息异常", ex);
                        }
                    }

                    // Reports successList's size, and the failure count as the batch size minus
                    // that size.
                    msg = string.Format("上传月卡车车牌信息成功....总计{0}条数据,失败{1}条.", successList.Count, itemList.Count - successList.Count);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.System, msg);

                }
                catch (System.Exception ex)
                {
                    msg = "上传月卡车车牌信息线程出错....错误信息";
                    Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                    LogListView.Error(LogType.Exception, msg, ex.InnerException ?? ex);
                }
            }
            Logger.GetRoot().Debug("退出线程UploadTenantVehiclePlate");
        }

    }
}
