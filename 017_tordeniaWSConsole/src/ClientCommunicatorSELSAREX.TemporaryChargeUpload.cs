/*
 * Reports parking charge records and vehicle-lot data to a remote service through
 * SELSAREXService.Report, always with the "report.charge.extra" method and "REPORT" type. A
 * background loop polls four kinds of pending records: in-lot central payments, exit central
 * payments, exit settlements and cancelled payments. Each non-empty batch goes to its own upload
 * method, which builds the payload with GetTemporaryChargeList, sends the whole batch, drops any
 * IDs the reply lists as failed, and records every remaining one as uploaded through DealService
 * or CarService. ProcessUploadTemporaryChargeTask does the same for a queued task, selecting
 * records by mode and handing them to the task variants of the uploaders until a pass finds
 * nothing. Both loops read the shared Status field and end once it equals CommunicatorStatus.Stop.
 */
using log4net.Plugin;
using Newtonsoft.Json;
using RestSharp;
using Newtonsoft.Json.Linq;
using tordenia.os.Acss;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Pub;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Linq;
using System.Threading;
using tordenia.os.Park.Car;
using tordenia.os.Park.Deal;
using System.Windows.Forms;
using tordenia.os.Pub.Operator;
using tordenia.os.Pub.User;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Park;
using tordenia.os.Park.Card;


using tordenia.os.Custom.PELDEDEX;
namespace tordenia.WSConsole
{
    partial class ClientCommunicatorSELSAREX : ClientCommunicatorDefault
    {
        #region 数据推送和上传
        /// <summary>
        /// 生成一条车辆记录
        /// </summary>
        /// <param name="records"></param>
        /// <returns></returns>
        private List<DataTenantVehicleLot> GetTenantVehicleLotList(List<CarModel> records)
        {
            // One lot is added per car, in input order; an empty list gives an empty result, and a
            // null list throws as soon as foreach starts.
            List<DataTenantVehicleLot> lots = new List<DataTenantVehicleLot>();
            // Declared outside the loop, but both operator branches below reassign it on every
            // pass, so no car sees the previous car's operator.
            OperatorModel oper = null;
            // Both services are fetched once and reused for every car; the operator service, by
            // contrast, is fetched again on each pass.
            CardService cardService = ObjectFactory.GetService<CardService>();
            UserService userService = ObjectFactory.GetService<UserService>();
            foreach (CarModel car in records)
            {
                // Only the first card with a matching card number is used; if there is none, cardm
                // is null and the lot gets the fallback dates and state below.
                var cardm = cardService.GetCardList(new CardConditionModel { CardNo = car.CardNo }).FirstOrDefault();

                var lot = new DataTenantVehicleLot();
                // A blank or whitespace CarDot falls back to the licence plate, so a car with
                // CarDot "" is reported under its plate.
                lot.lotNumber = string.IsNullOrWhiteSpace(car.CarDot) ? car.LicensePlate : car.CarDot;
                // lotType and remark are always sent as empty strings.
                lot.lotType = "";
                lot.recordId = car.CarId.ToString();
                lot.remark = "";
                if (cardm != null)
                {
                    // Card validity dates are passed through SELSAREXConfig.GetDateTimeFormat, the
                    // same formatter used for every time field in this method.
                    lot.endTime = SELSAREXConfig.GetDateTimeFormat(cardm.ExpiryDate);
                    lot.startTime = SELSAREXConfig.GetDateTimeFormat(cardm.StartDate);
                    // State can be 1 only when CarDot is set and the card's Status is 3; a blank
                    // CarDot forces 0 whatever the card status.
                    if (string.IsNullOrWhiteSpace(car.CarDot))
                    {
                        lot.state = 0;
                    }
                    else
                    {
                        lot.state = cardm.Status == 3 ? 1 : 0; //状态  1 匹配有效 0 匹配无效
                    }
                    var user = userService.GetUser(cardm.UserNo);
                    // The user is looked up by the card's UserNo; when no user comes back, the ID
                    // falls back to "0".
                    lot.userRecordId = user != null ? user.AutoID.ToString() : "0"; //默认值0

                }
                else
                {
                    // With no card, DateTime.Now is read once and the same formatted string is
                    // used for both start and end.
                    lot.endTime = SELSAREXConfig.GetDateTimeFormat(DateTime.Now);
                    lot.startTime = lot.endTime;
                    lot.state = 0;
                    lot.userRecordId = "0"; //默认值0
                }

                // The update operator and UpdateDate are used when UpdateOperID is above 0;
                // otherwise the create operator and CreateDate are used. For example, UpdateOperID
                // 0 takes the create branch.
                if (car.UpdateOperID > 0)
                {
                    oper = ObjectFactory.GetService<OperatorService>().GetOperatorByID(car.UpdateOperID);
                    // When the operator is not found or has an empty OperNo, the fixed label is
                    // sent, but operatorId still carries the raw ID.
                    lot.operatorAccount = (oper != null && !string.IsNullOrEmpty(oper.OperNo)) ? oper.OperNo : "平台操作员";
                    lot.operatorId = car.UpdateOperID.ToString();
                    lot.operatorTime = SELSAREXConfig.GetDateTimeFormat(car.UpdateDate);
                }
                else
                {
                    // CreateOperID is looked up without a range check, so a 0 or unknown ID simply
                    // yields the fixed label.
                    oper = ObjectFactory.GetService<OperatorService>().GetOperatorByID(car.CreateOperID);
                    lot.operatorAccount = (oper != null && !string.IsNullOrEmpty(oper.OperNo)) ? oper.OperNo : "平台操作员"; ;
                    lot.operatorId = car.CreateOperID.ToString();
                    lot.operatorTime = SELSAREXConfig.GetDateTimeFormat(car.CreateDate);
                }

                lots.Add(lot);

            }

            return lots;
        }
        #endregion 数据推送和上传

        #region 临时停车缴费记录上传消息队列
        /// <summary>
        /// 启动上传临时停车缴费记录线程
        /// </summary>
        private void UploadTemporaryChargeProcess()
        {
            ///等待系统初始化先
            Thread.Sleep(3000);

            // Starts true so the first pass, right after the 3-second start-up pause, polls at
            // once without waiting a full interval.
            Boolean isNormalInterval = true;
            // The configured interval is in seconds; for example, 10 becomes 10000 ms.
            int threadSleepTime = SELSAREXConfig.UploadHighInterval * 1000;//转换为毫秒
            int currThreadSleepTime = 0;
            // Status is shared with the rest of the communicator; setting it to Stop from
            // elsewhere is what ends this thread.
            while (Status != CommunicatorStatus.Stop)
            {
                // Waits in 200 ms steps instead of one long sleep so that a Stop is noticed within
                // about 200 ms. With a 5-second interval this is up to 25 naps; an interval of 0
                // or less skips the wait.
                while ((!isNormalInterval) && Status != CommunicatorStatus.Stop && currThreadSleepTime < threadSleepTime)
                {
                    Thread.Sleep(200);
                    currThreadSleepTime += 200;
                }
                // Checked again after the wait so that no further poll runs once Stop has been
                // seen.
                if (Status == CommunicatorStatus.Stop)
                {
                    break;
                }
                // The counter is reset and the flag cleared so that every later pass waits the
                // full interval. With the 500 ms pause at the end, the gap between polls is
                // roughly the interval plus 500 ms plus upload time.
                currThreadSleepTime = 0;

                isNormalInterval = false;

                // One try covers all four fetches, so an exception in an early fetch skips the
                // remaining kinds for this pass; the loop itself carries on.
                try
                {
                ///处理通行缴费记录
                IList<InChargeCenterModel> inChargeCenterDataList = ObjectFactory.GetService<DealService>().GetInChargeCenterDataList(true, 5);
                // A null or empty result is skipped, so the upload methods never receive an empty
                // batch.
                if (inChargeCenterDataList != null && inChargeCenterDataList.Count > 0)
                {
                    UploadParkInCenterTemporaryCharge(inChargeCenterDataList);
                }

                ///处理临时停车缴费记录
                IList<InOutChargeCenterModel> inOutChargeCenterList = ObjectFactory.GetService<DealService>().GetInOutChargeCenterDataList(true, 5);
                if (inOutChargeCenterList != null && inOutChargeCenterList.Count > 0)
                {
                    UploadParkOutCenterTemporaryCharge(inOutChargeCenterList);
                }

                ///处理临时停车出场记录
                IList<CarOutDetailModel> carOutDetailDataList = ObjectFactory.GetService<CarService>().GetParkInOutDetailListByType(true, 5);
                if (carOutDetailDataList != null && carOutDetailDataList.Count > 0)
                {
                    UploadParkOutTemporaryCharge(carOutDetailDataList);
                }

                //处理临时停车取消缴费记录
                IList<ParkCancelPayModel> parkCancelPayList = ObjectFactory.GetService<DealService>().GetParkCancelPayList(new ParkCancelPayConditionModel()
                {
                    TopCount = 5,
                    UploadStatus = 0
                });
                //待上传的记录数
                if (parkCancelPayList != null && parkCancelPayList.Count > 0)
                {
                    // The cancel-pay query above asks for at most 5 records with UploadStatus 0;
                    // UploadParkCancelPay sets accepted ones to 1.
                    this.UploadParkCancelPay(parkCancelPayList);
                }
                }
                catch (Exception ex)
                {
                    string msg = "上传临时停车缴费记录线程出错....错误信息";
                    // Logs the inner exception when there is one, otherwise the exception itself;
                    // it goes to the root logger at Info level and to the list view as an error.
                    Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                    LogListView.Error(LogType.Report, msg, ex.InnerException ?? ex);
                }
                // A short fixed pause that is added on top of the interval wait.
                Thread.Sleep(500);
            }

            // Reached only after Status becomes Stop.
            Logger.GetRoot().Debug("退出线程UploadTemporaryChargeProcess");
        }

        /// <summary>
        /// 上传临时停车缴费记录（场内显示器中央缴费）
        /// </summary>
        /// <param name="inChargeCenterDataList"></param>
        private void UploadParkInCenterTemporaryCharge(IList<InChargeCenterModel> inChargeCenterDataList)
        {
            // Reused for every log line, so it always holds the most recent message.
            string msg = "";
            try
            {
                SELSAREXService service = ObjectFactory.GetService<SELSAREXService>();

                msg = string.Format("正在上传临时停车缴费记录(场内中央收费)...总计{0}条数据.", inChargeCenterDataList.Count);
                // Incremented only in the success loop, so in the rejected branch it is still 0
                // and the reported count equals the whole batch size.
                int successCount = 0;//记录成功的条记

                Logger.GetRoot().Info(msg);
                LogListView.Info(LogType.WaitReport, msg);

                //上传
                var lots = GetTemporaryChargeList(inChargeCenterDataList);
                // The whole batch goes out in one call. Status 1 means the batch as a whole was
                // accepted, with any rejected records listed in failRecordIds.
                var result = service.Report(lots, "report.charge.extra", "REPORT", null);
                if (result.Status == 1)
                {
                    ///检查是否有上传失败的记录
                    IList<InChargeCenterModel> successList = new List<InChargeCenterModel>(inChargeCenterDataList);
                    // A null failRecordIds means every record in the batch is treated as accepted.
                    if (result.failRecordIds != null)
                    {
                        foreach (var recordid in result.failRecordIds)
                        {
                            ///recordId格式为mode-autoid.是否合法的自验证
                            var id = recordid.Split('-')[1];
                            // Only the part after the first '-' is kept and compared with AutoId
                            // as text. For example, "x-42" removes the record whose AutoId is 42.
                            // An ID with no '-' makes the index throw, which lands in the catch
                            // below before any record is marked.
                            var record = successList.FirstOrDefault(w => w.AutoId.ToString() == id);
                            // Failed IDs that match nothing in this batch are ignored.
                            if (record == null)
                                continue;
                            successList.Remove(record);
                            msg = string.Format("正在上传临时停车缴费记录失败(场内中央收费).车牌号={0},缴费时间={1}", record.LicensePlate, record.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            Logger.GetRoot().Info(msg);
                        }
                    }

                    //以下是全部上传成功的
                    foreach (InChargeCenterModel record in successList)
                    {
                        // Counts only records that survived the failure filter, so the summary
                        // reports accepted records, not the batch size.
                        successCount++;
                        //循环上传数据，全部上传成功后，就要进行数据删除
                        ObjectFactory.GetService<DealService>().UpdateUploadInChargeCenterRecord(record.AutoId.ToString());

                        msg = string.Format("正在上传临时停车缴费记录成功(场内中央收费).车牌号={0},缴费时间={1}.", record.LicensePlate, record.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                        Logger.GetRoot().Info(msg);
                    }
                    // The trailing empty argument leaves the {1} slot blank.
                    msg = string.Format("正在上传临时停车缴费记录成功(场内中央收费)....总计{0}条数据.{1}", successCount, "");
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.WaitReport, msg);
                }
                else
                {
                    // When the batch is rejected, no record is marked, and the reply's Message is
                    // added to the log.
                    msg = string.Format("正在上传临时停车缴费记录失败(场内中央收费)....总计{0}条数据.{1}", inChargeCenterDataList.Count - successCount, result.Message);
                    Logger.GetRoot().Info(msg);
                    LogListView.Warn(LogType.WaitReport, msg);
                }
            }
            catch (Exception ex)
            {
                // An exception here is handled inside this method, so the polling loop still goes
                // on to the other record kinds.
                msg = "上传临时停车缴费记录线程出错(场内中央收费)....错误信息";
                Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                LogListView.Error(LogType.Report, msg, ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// 上传临时停车缴费记录（出口中央缴费）
        /// </summary>
        /// <param name="inOutChargeCenterList"></param>
        private void UploadParkOutCenterTemporaryCharge(IList<InOutChargeCenterModel> inOutChargeCenterList)
        {
            // Follows the same send, filter and mark sequence as the in-lot central method, but
            // for exit central payments.
            string msg = "";
            try
            {
                SELSAREXService service = ObjectFactory.GetService<SELSAREXService>();

                msg = string.Format("正在上传临时停车中央缴费记录(出口中央收费)...总计{0}条数据.", inOutChargeCenterList.Count);
                int successCount = 0;//记录成功的条记

                Logger.GetRoot().Info(msg);
                LogListView.Info(LogType.WaitReport, msg);

                //上传
                var lots = GetTemporaryChargeList(inOutChargeCenterList);
                // Sent with the same method and type strings as the other three kinds, so the
                // remote side receives all of them through one endpoint.
                var result = service.Report(lots, "report.charge.extra", "REPORT", null);
                if (result.Status == 1)
                {
                    ///检查是否有上传失败的记录
                    IList<InOutChargeCenterModel> successList = new List<InOutChargeCenterModel>(inOutChargeCenterList);
                    if (result.failRecordIds != null)
                    {
                        foreach (var recordid in result.failRecordIds)
                        {
                            ///recordId格式为mode-autoid.是否合法的自验证
                            var id = recordid.Split('-')[1];
                            // Failed IDs are matched against AutoId, as in the in-lot method.
                            var record = successList.FirstOrDefault(w => w.AutoId.ToString() == id);
                            if (record == null)
                                continue;
                            successList.Remove(record);
                            msg = string.Format("上传临时停车中央缴费记录失败(出口中央收费).车牌号={0},缴费时间={1}", record.LicensePlate, record.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            Logger.GetRoot().Info(msg);
                        }
                    }

                    //以下是全部上传成功的
                    foreach (InOutChargeCenterModel record in successList)
                    {
                        // Each accepted record is marked with its own service call, so an
                        // exception partway through leaves the earlier records marked and the
                        // later ones not.
                        successCount++;
                        //循环上传数据，全部上传成功后，就要进行数据删除
                        ObjectFactory.GetService<DealService>().UpdateUploadInOutChargeCenterRecord(record.AutoId.ToString());

                        msg = string.Format("上传临时停车中央缴费记录成功(出口中央收费).车牌号={0},缴费时间={1}.", record.CardNo, record.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                        Logger.GetRoot().Info(msg);
                    }
                    msg = string.Format("上传临时停车中央缴费记录成功(出口中央收费)....总计{0}条数据.{1}", successCount, "");
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.WaitReport, msg);
                }
                else
                {
                    // successCount is still 0 here, so the count is the full batch size.
                    msg = string.Format("上传临时停车中央缴费记录失败(出口中央收费)....总计{0}条数据.{1}", inOutChargeCenterList.Count - successCount, result.Message);
                    Logger.GetRoot().Info(msg);
                    LogListView.Warn(LogType.WaitReport, msg);
                }
            }
            catch (Exception ex)
            {
                // Logged under the report log type, unlike the progress messages, which use
                // WaitReport.
                msg = "上传临时停车缴费记录线程出错(出口中央收费)....错误信息";
                Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                LogListView.Error(LogType.Report, msg, ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// 上传临时停车取消缴费记录
        /// </summary>
        /// <param name="cancelPayList"></param>
        private void UploadParkCancelPay(IList<ParkCancelPayModel> cancelPayList)
        {
            // Uploads cancelled payments using the same pattern, and tracks upload state through
            // the UploadStatus field that the polling query filters on.
            string msg = "";
            try
            {
                SELSAREXService service = ObjectFactory.GetService<SELSAREXService>();

                msg = string.Format("正在上传临时停车缴费的取消缴费记录...总计{0}条数据.", cancelPayList.Count);
                int successCount = 0;//记录成功的条记

                Logger.GetRoot().Info(msg);
                LogListView.Info(LogType.WaitReport, msg);

                //上传
                var lots = GetTemporaryChargeList(cancelPayList);
                // Cancelled payments are sent through the same method and type strings as the
                // charges themselves.
                var result = service.Report(lots, "report.charge.extra", "REPORT", null);
                if (result.Status == 1)
                {
                    ///检查是否有上传失败的记录
                    IList<ParkCancelPayModel> successList = new List<ParkCancelPayModel>(cancelPayList);
                    if (result.failRecordIds != null)
                    {
                        foreach (var recordid in result.failRecordIds)
                        {
                            ///recordId格式为mode-autoid.是否合法的自验证
                            var id = recordid.Split('-')[1];
                            // AutoId is compared in its text form. The record is marked
                            // by setting its upload status to 1, which takes it out of the
                            // UploadStatus = 0 query.
                            var record = successList.FirstOrDefault(w => w.AutoId.ToString() == id);
                            // An ID that does not belong to this batch is skipped without logging.
                            if (record == null)
                                continue;
                            successList.Remove(record);
                            msg = string.Format("上传临时停车缴费的取消缴费记录失败.车牌号={0},缴费时间={1}", record.CardNo, record.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                            Logger.GetRoot().Info(msg);
                        }
                    }

                    //以下是全部上传成功的
                    foreach (ParkCancelPayModel record in successList)
                    {
                        // Counts only records that were not listed as failed.
                        successCount++;
                        //循环上传数据，全部上传成功后，就要进行数据删除
                        ObjectFactory.GetService<DealService>().UpdateParkCancelPayUploadStatus(record.AutoId, 1);

                        msg = string.Format("上传临时停车缴费的取消缴费记录记录成功.车牌号={0},缴费时间={1}.", record.CardNo, record.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                        Logger.GetRoot().Info(msg);
                    }
                    msg = string.Format("上传临时停车缴费的取消缴费记录成功....总计{0}条数据.{1}", successCount, "");
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.WaitReport, msg);
                }
                else
                {
                    msg = string.Format("上传临时停车缴费的取消缴费记录失败....总计{0}条数据.{1}", cancelPayList.Count - successCount, result.Message);
                    Logger.GetRoot().Info(msg);
                    LogListView.Warn(LogType.WaitReport, msg);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other uploaders, this message includes ex.Message as well as the
                // logged exception.
                msg = string.Format("M上传临时停车缴费的取消缴费记录出错.{0}.", ex.Message);
                Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                LogListView.Error(LogType.Report, msg, ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// 上传临时停车缴费记录（出口结算）
        /// </summary>
        /// <param name="carOutDetailDataList"></param>
        private void UploadParkOutTemporaryCharge(IList<CarOutDetailModel> carOutDetailDataList)
        {
            // Uploads exit-settlement records; unlike the other three kinds, they are keyed by
            // CardInOutID, and marking goes through CarService.
            string msg = "";
            try
            {
                SELSAREXService service = ObjectFactory.GetService<SELSAREXService>();

                msg = string.Format("正在上传临时停车记录(出口缴费)...总计{0}条数据.", carOutDetailDataList.Count);
                int successCount = 0;//记录成功的条记

                Logger.GetRoot().Info(msg);
                LogListView.Info(LogType.WaitReport, msg);

                //上传
                var lots = GetTemporaryChargeList(carOutDetailDataList);
                // The whole batch goes in one Report call, as in the other uploaders.
                var result = service.Report(lots, "report.charge.extra", "REPORT", null);
                if (result.Status == 1)
                {
                    ///检查是否有上传失败的记录
                    IList<CarOutDetailModel> successList = new List<CarOutDetailModel>(carOutDetailDataList);
                    if (result.failRecordIds != null)
                    {
                        foreach (var recordid in result.failRecordIds)
                        {
                            ///recordId格式为mode-autoid.是否合法的自验证
                            var id = recordid.Split('-')[1];
                            // Matched on CardInOutID instead of AutoId, so the failure IDs for
                            // this kind must carry that value after the '-'.
                            var record = successList.FirstOrDefault(w => w.CardInOutID.ToString() == id);
                            if (record == null)
                                continue;
                            successList.Remove(record);
                            // ChargeDateTime is nullable here; a record with no value makes .Value
                            // throw, and the catch below then abandons the rest of the batch.
                            msg = string.Format("上传临时停车记录失败(出口缴费).车牌号={0},缴费时间={1}", record.LicensePlate, record.ChargeDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                            Logger.GetRoot().Info(msg);
                        }
                    }

                    //以下是全部上传成功的
                    foreach (CarOutDetailModel record in successList)
                    {
                        // The mark call runs before the log line, so if .Value throws on a record,
                        // that record is already marked and later ones are not.
                        successCount++;
                        //循环上传数据，全部上传成功后，就要进行数据删除
                        ObjectFactory.GetService<CarService>().UpdateInOutDataDetailHasSend(record.CardInOutID);

                        msg = string.Format("上传临时停车缴费记录成功(出口缴费).车牌号={0},缴费时间={1}.", record.LicensePlate, record.ChargeDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                        Logger.GetRoot().Info(msg);
                    }
                    msg = string.Format("上传临时停车缴费记录成功(出口缴费)....总计{0}条数据.{1}", successCount, "");
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.WaitReport, msg);
                }
                else
                {
                    // The reply's Message is appended to the failure count.
                    msg = string.Format("上传临时停车缴费记录失败(出口缴费)....总计{0}条数据.{1}", carOutDetailDataList.Count - successCount, result.Message);
                    Logger.GetRoot().Info(msg);
                    LogListView.Warn(LogType.WaitReport, msg);
                }
            }
            catch (Exception ex)
            {
                // Caught here, so the caller's later uploads in the same pass still run.
                msg = "上传临时停车缴费记录线程出错(出口缴费)....错误信息";
                Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                LogListView.Error(LogType.Report, msg, ex.InnerException ?? ex);
            }
        }
        #endregion 临时停车缴费记录上传消息队列

        /// <summary>
        /// 处理临时缴费的上传任务
        /// 
        /// 这里不再处理离线的缴费记录，统一到信息上报的时候处理，具体目前的信息上报任务处理类是：ProcessUploadParkInoutTask和ProcessUploadInoutTask
        /// 但如果上传没有成功，也没有处理失败的任务，任务会再处理一遍
        /// </summary>
        /// <param name="task"></param>
        private void ProcessUploadTemporaryChargeTask(MQCommandGetTaskModel task)
        {
            // The task content carries the time range and record IDs used by the DATETIME and
            // RECORD modes.
            var taskData = JsonConvert.DeserializeObject<DataMQCommandGet>(task.BusinessContent);
            // The numeric BusinessMode is cast straight to CommandGetMode; a value with no
            // matching case leaves all four lists empty.
            var mode = (CommandGetMode)task.BusinessMode;

            // Runs until a pass finds nothing left, or until Status becomes Stop.
            while (Status != CommunicatorStatus.Stop)
            {
                if (Status == CommunicatorStatus.Stop)
                {
                    break;
                }

                // True only for a task that has already been started. On the first pass (status 0)
                // it is false, so a task with no data needs two passes, about 1 second apart,
                // before it is deleted.
                var isNoMore = task.Status == 1;
                string msg = "";

                IList<InChargeCenterModel> inChargeCenterDataList = new List<InChargeCenterModel>();
                IList<InOutChargeCenterModel> inOutChargeCenterList = new List<InOutChargeCenterModel>();
                IList<CarOutDetailModel> carOutDetailDataList = new List<CarOutDetailModel>();
                IList<ParkCancelPayModel> parkCancelPayList = new List<ParkCancelPayModel>();
                // Each case replaces the four empty lists; the ALL and DATETIME cases pass a limit
                // of 100 to every query.
                switch (mode)
                {
                    case CommandGetMode.ALL:
                        // Null start and end times leave the query without a time range.
                        inChargeCenterDataList = ObjectFactory.GetService<DealService>().GetInChargeCenterDataListByTask(task, true, 100, null, null);
                        inOutChargeCenterList = ObjectFactory.GetService<DealService>().GetInOutChargeCenterDataListByTask(task, true, 100, null, null);
                        carOutDetailDataList = ObjectFactory.GetService<CarService>().GetParkInOutDetailListByTask(task, true, 100, null, null);
                        parkCancelPayList = ObjectFactory.GetService<DealService>().GetParkCancelPayListByTask(task, 100, null, null);
                        break;
                    case CommandGetMode.DATETIME:
                        // The time range comes from the task's deserialized content, so this case
                        // needs a non-null taskData.
                        inChargeCenterDataList = ObjectFactory.GetService<DealService>().GetInChargeCenterDataListByTask(task, true, 100,
                            taskData.startTime, taskData.endTime);
                        inOutChargeCenterList = ObjectFactory.GetService<DealService>().GetInOutChargeCenterDataListByTask(task, true, 100,
                            taskData.startTime, taskData.endTime);
                        carOutDetailDataList = ObjectFactory.GetService<CarService>().GetParkInOutDetailListByTask(task, true, 100,
                             taskData.startTime, taskData.endTime);
                        parkCancelPayList = ObjectFactory.GetService<DealService>().GetParkCancelPayListByTask(task, 100,
                             taskData.startTime, taskData.endTime);
                        break;
                    case CommandGetMode.RECORD:
                        // Selects records by the explicit ID list from the task content, with no
                        // limit argument.
                        inChargeCenterDataList = ObjectFactory.GetService<DealService>().GetInChargeCenterDataListByIds(task, true, taskData.recordIds);
                        inOutChargeCenterList = ObjectFactory.GetService<DealService>().GetInOutChargeCenterDataListByIds(task, true, taskData.recordIds);
                        carOutDetailDataList = ObjectFactory.GetService<CarService>().GetParkInOutDetailListByIds(task, true, taskData.recordIds);
                        parkCancelPayList = ObjectFactory.GetService<DealService>().GetParkCancelPayListByIds(task, taskData.recordIds);
                        break;
                    // Only logs; no records are fetched, so with isNoMore set below the task is
                    // deleted on this same pass.
                    case CommandGetMode.STATS:
                        msg = string.Format("MQ获取数据，临时停车缴费的常规统计数据，requestId:{0}", task.BusinessKey);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.WaitReport, msg);

                        // STATS mode uploads nothing and ends the task on this pass.
                        isNoMore = true;
                        break;
                }

                ///检查是否是第一次进入，第一次进入注销数据同步 - 这个只有从MQ获取有新数据的情况下执行
                if (task.Status == 0)
                {
                    // Stored in the database and mirrored in memory so that this step runs once
                    // per task and later passes start with isNoMore true.
                    ObjectFactory.GetService<SyncTaskService>().UpdateTask(task.AutoID, 1);
                    task.Status = 1;
                }

                /////////以下是依次上传场内显示器中央缴费/出口中央缴费/出口结算/取消缴费的协议数据
                if (inChargeCenterDataList != null && inChargeCenterDataList.Count > 0)
                {
                    // Any non-empty list forces another pass. The loop ends only on a pass where
                    // all four lists come back empty, or in STATS mode.
                    isNoMore = false;
                    UploadParkInCenterTemporaryChargeTask(task, inChargeCenterDataList);
                }

                if (inOutChargeCenterList != null && inOutChargeCenterList.Count > 0)
                {
                    isNoMore = false;
                    UploadParkOutCenterTemporaryChargeTask(task, inOutChargeCenterList);
                }

                if (carOutDetailDataList != null && carOutDetailDataList.Count > 0)
                {
                    isNoMore = false;
                    UploadParkOutTemporaryChargeTask(task, carOutDetailDataList);
                }

                if (parkCancelPayList != null && parkCancelPayList.Count > 0)
                {
                    isNoMore = false;
                    UploadParkCancelPayTask(task, parkCancelPayList);
                }

                if (isNoMore)
                {
                    ///没有数据了，删除任务
                    ObjectFactory.GetService<SyncTaskService>().DeleteTask(task.AutoID);

                    msg = string.Format("MQ获取数据，临时停车缴费完成，requestId:{0}", task.BusinessKey);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.WaitReport, msg);

                    break;
                }
                else
                {
                    // The 1-second pause between passes applies whenever the task is not yet
                    // finished.
                    Thread.Sleep(1000);
                }
            }

            // Logged both after the task is deleted and after an exit caused by Stop.
            Logger.GetRoot().Debug("退出任务处理ProcessUploadTemporaryChargeTask");
        }
    }
}
