/*
 * Uploads monthly-card payment records and vehicle image addresses to the SELSAREX service for
 * this communicator. Payment records are turned into report payloads by GetTenantChargeList and
 * sent in one of two modes. A routine REPORT batch marks its accepted records as uploaded. A
 * NOTIFY_GET batch, driven by an MQ sync task, deletes its accepted records from that task's temp
 * data. Images go to object storage through UploadImageToOSS, and their storage keys are then
 * reported by ReuploadImageAddress. An image that fails, or one queued by PutImageForSending,
 * becomes an abnormal sync record holding "main;sub" paths, which two background loops keep
 * retrying for entry and exit images until the status becomes Stop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Linq;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.PELDEDEX;
using tordenia.os.Park.Deal;
using tordenia.os.Util.OSS;
using tordenia.os.Park.Card;
using tordenia.os.Park.Car;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Pub.User;
using tordenia.os.Util;
using Newtonsoft.Json;

namespace tordenia.WSConsole
{
    public partial class ClientCommunicatorSELSAREX : ClientCommunicatorDefault
    {
        /// <summary>
        /// Reports a batch of monthly payment records in REPORT mode. When the service accepts the
        /// batch (Status 1), every record not listed in failRecordIds is flagged as uploaded
        /// through DealService. Failed ids are matched by comparing SeqNo.ToString() with the
        /// returned strings. Example: SeqNo 10, 11 and 12 with failRecordIds ["11"] marks 10 and 12
        /// and logs a success total of 2. Exceptions are logged, preferring the inner exception,
        /// and are not rethrown.
        /// </summary>
        void UploadTenantCharge(IList<MonthlyPaymentModel> paymentModels)
        {
            string msg = "";
            try
            {
                SELSAREXService api = ObjectFactory.GetService<SELSAREXService>();
                msg = string.Format("正在月卡停车缴费记录...总计{0}条数据.", paymentModels.Count);
                int uploadSucCount = 0;
                Logger.GetRoot().Info(msg);
                LogListView.Info(LogType.通讯序列, msg);
                List<DataTenantCharge> uploadData = GetTenantChargeList(paymentModels);
                ResponseUploadResult ret = api.Report(uploadData, "report.charge.tenant", "REPORT", null);
                if (ret.Status == 1)
                {
                    // Working copy, so that removing failed ids never changes the caller's list.
                    List<MonthlyPaymentModel> records = new List<MonthlyPaymentModel>(paymentModels);
					if (ret.failRecordIds != null)
					{
						foreach (var recordId in ret.failRecordIds)
						{
							var mist = records.FirstOrDefault(x => x.SeqNo.ToString() == recordId);
							records.Remove(mist);
							msg = string.Format("月卡停车缴费记录失败.卡号={0},缴费时间={1}", mist.CardNo, mist.PayDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
							Logger.GetRoot().Info(msg);
						}
					}
                    foreach (MonthlyPaymentModel tempData in records)
                    {
                        uploadSucCount++;
                        // Only records left after the failed ids were removed reach this point, so
                        // each accepted record is flagged once per call.
                        ObjectFactory.GetService<DealService>().UpdateMonthlyChargeUploadStatus((int)tempData.SeqNo);
                        msg = string.Format("月卡停车缴费记录成功.卡号={0},缴费时间={1}.", tempData.CardNo, tempData.PayDateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                        Logger.GetRoot().Info(msg);
                    }
                    msg = string.Format("月卡停车缴费记录成功....总计{0}条数据.", uploadSucCount);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.通讯序列, msg);
                }
                else
                {
                    // uploadSucCount is still 0 in this branch, so the logged count is the whole
                    // batch.
                    msg = string.Format("月卡停车缴费记录失败....总计{0}条数据.{1}", paymentModels.Count - uploadSucCount, ret.Message);
                    Logger.GetRoot().Info(msg);
                    LogListView.Warn(LogType.通讯序列, msg);

                }
            }
            catch (Exception ex)
            {
                msg = "月卡停车缴费记录线程出错....错误信息";
                Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                LogListView.Error(LogType.错误, msg, ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// Runs one MQ get-data task on the calling thread. Each pass fetches records for the
        /// task's mode and uploads them through UploadTenantChargeTask. The loop ends only when a
        /// pass finds nothing on a task already in status 1, when the mode is STATS, or when the
        /// communicator stops.
        /// </summary>
        void ProcessUploadTenantChargeTask(MQCommandGetTaskModel task)
        {
            // BusinessContent holds the JSON filter (time range or record ids), and BusinessMode
            // chooses which filter is used.
            DataMQCommandGet requestInfo = JsonConvert.DeserializeObject<DataMQCommandGet>(task.BusinessContent);
            CommandGetMode commandMode = (CommandGetMode)task.BusinessMode;

            while (this.Status != CommunicatorStatus.Stop)
            {
                if (this.Status == CommunicatorStatus.Stop)
                {
                    break;
                }

                // Computed before the status update below. A task that starts at status 0
                // therefore cannot finish on its first pass unless the mode is STATS. Example: a
                // new ALL task fetches 30 records on pass 1 and uploads them. On pass 2 it fetches
                // none, sees status 1 and is deleted.
                bool bIsFinished = (task.Status == 1);
                string msg = "";
                IList<MonthlyPaymentModel> records = new List<MonthlyPaymentModel>();

                switch (commandMode)
                {
                    case CommandGetMode.ALL:
                        // ALL and DATETIME make the same query with 100; only DATETIME supplies
                        // the start and end times from the request.
                        records = ObjectFactory.GetService<DealService>().GetMonthlyPaymentListByTask(task,100, null, null);
                        break;
                    case CommandGetMode.DATETIME:
                        records = ObjectFactory.GetService<DealService>().GetMonthlyPaymentListByTask(task,100,requestInfo.startTime, requestInfo.endTime);
                        break;
                    case CommandGetMode.RECORD:
                        // RECORD fetches the explicit id list carried in the request.
                        records = ObjectFactory.GetService<DealService>().GetMonthlyPaymentListByIds(task,requestInfo.recordIds);
                        break;
                    // STATS uploads nothing and ends the task on this pass. The status update
                    // below still runs before the task is deleted.
                    case CommandGetMode.STATS:
                        msg = string.Format("MQ获取数据，月卡车停车缴费记录的常规统计数据，requestId:{0}", task.BusinessKey);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.通讯序列, msg);
                        bIsFinished = true;
                        break;
                }

                // Moves the task from 0 to 1 in storage and on the in-memory object, so that later
                // passes treat an empty fetch as completion.
                if (task.Status == 0)
                {
                    ObjectFactory.GetService<SyncTaskService>().UpdateTask(task.AutoID, 1);
                    task.Status = 1;
                }

                // Any fetched records override the finished flag, so the loop fetches again after
                // uploading them.
                if (records != null && records.Count > 0)
                {
                    bIsFinished = false;
                    UploadTenantChargeTask(task, records);
                }

                if (bIsFinished)
                {
                    // Deleting the task and breaking out ends processing for this request id.
                    ObjectFactory.GetService<SyncTaskService>().DeleteTask(task.AutoID);
                    msg = string.Format("MQ获取数据，月卡车停车缴费记录完成，requestId:{0}", task.BusinessKey);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.通讯序列, msg);
                    break;
                }

                // One-second pause between fetch passes while the task is still open.
                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出任务处理ProcessUploadTemporaryChargeTask");
        }

        /// <summary>
        /// Same flow as UploadTenantCharge, but reports with NOTIFY_GET and the task's BusinessKey
        /// as request id. When the batch is accepted, each successful record's Park_MonthlyCharge
        /// entry is deleted from this task's temp data instead of being flagged as uploaded.
        /// Records in failRecordIds are left untouched, and so is the whole batch when Status is
        /// not 1. Exceptions are swallowed, so ProcessUploadTenantChargeTask keeps looping.
        /// </summary>
        void UploadTenantChargeTask(MQCommandGetTaskModel task, IList<MonthlyPaymentModel> paymentModels)
        {
            string msg = "";
            try
            {
                SELSAREXService api = ObjectFactory.GetService<SELSAREXService>();
                msg = string.Format("正在上传月卡车缴费记录...总计{0}条数据.requestId:{1}", paymentModels.Count,task.BusinessKey);
                int uploadSucCount = 0;
                Logger.GetRoot().Info(msg);
                LogListView.Info(LogType.通讯序列, msg);
                List<DataTenantCharge> uploadData = GetTenantChargeList(paymentModels);
                ResponseUploadResult ret = api.Report(uploadData, "report.charge.tenant", "NOTIFY_GET", task.BusinessKey);
                if (ret.Status == 1)
                {
                    
                    // Copy the batch so that removing failed ids does not change the list passed
                    // by the task loop.
                    List<MonthlyPaymentModel> records = new List<MonthlyPaymentModel>(paymentModels);
					if (ret.failRecordIds != null)
					{
						foreach (var recordId in ret.failRecordIds)
						{
							var mist = records.FirstOrDefault(x => x.SeqNo.ToString() == recordId);
							records.Remove(mist);
							msg = string.Format("上传月卡车缴费记录失败.卡号={0},缴费时间={1}.requestId:{2}", mist.CardNo, mist.PayDateTime.ToString("yyyy-MM-dd HH:mm:ss"),task.BusinessKey);
							Logger.GetRoot().Info(msg);
						}
					}
                    foreach (MonthlyPaymentModel tempData in records)
                    {
                        uploadSucCount++;
                        // Removal is keyed by the task's AutoID and the record's SeqNo as a
                        // string.
                        ObjectFactory.GetService<SyncTaskService>().DeleteTempData(task.AutoID, "Park_MonthlyCharge", tempData.SeqNo.ToString());

                        msg = string.Format("上传月卡车缴费记录成功.卡号={0},缴费时间={1}.requestId:{2}", tempData.CardNo, tempData.PayDateTime.ToString("yyyy-MM-dd HH:mm:ss"),task.BusinessKey);
                        Logger.GetRoot().Info(msg);
                    }
                    msg = string.Format("上传月卡车缴费记录成功....总计{0}条数据.requestId:{1}", uploadSucCount, task.BusinessKey);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.通讯序列, msg);
                }
                else
                {
                    // As in UploadTenantCharge, uploadSucCount is 0 here, so the count is the full
                    // batch.
                    msg = string.Format("上传月卡车缴费记录失败....总计{0}条数据.{1}.requestId:{2}", paymentModels.Count - uploadSucCount, ret.Message,task.BusinessKey);
                    Logger.GetRoot().Info(msg);

                    LogListView.Warn(LogType.通讯序列, msg);

                }
            }
            catch (Exception ex)
            {
                msg = string.Format("上传月卡车缴费记录线程出错....错误信息.requestId:{0}",task.BusinessKey);
                Logger.GetRoot().Info(msg, ex.InnerException ?? ex);
                LogListView.Error(LogType.错误, msg, ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// Maps each payment to one DataTenantCharge, keeping input order; null or empty input
        /// gives an empty list. For every record it looks up the first card with the same CardNo
        /// and then that card's user. When the card or user is missing, the user fields fall back
        /// to "" and "0" and the lot number to the fixed default.
        /// </summary>
        private List<DataTenantCharge> GetTenantChargeList(IList<MonthlyPaymentModel> records)
        {
            List<DataTenantCharge> result = new List<DataTenantCharge>();
            if (records == null || records.Count == 0)
                return result;
            DataTenantCharge model = null;
            CarService carService = ObjectFactory.GetService<CarService>();
            CardService cardService = ObjectFactory.GetService<CardService>();
            UserService userService = ObjectFactory.GetService<UserService>();
            foreach (MonthlyPaymentModel item in records)
            {
                // Two service lookups per record, one for the card and one for the user, so a
                // large batch makes two calls per item.
                CardModel cardModel = cardService.GetCardList(new CardConditionModel { CardNo = item.CardNo }).FirstOrDefault();
                // No card means no user lookup at all.
                var userModel = cardModel == null ? null : userService.GetUser(cardModel.UserNo);
                model = new DataTenantCharge();
                // 缴费员账号
                if (item.OperID > 0)
                {
                    // A positive OperID keeps the operator's number, falling back to the default
                    // account name when OperNo is empty. The id is sent as its number in both
                    // branches, so 0 becomes "0".
                    model.operatorAccount = string.IsNullOrEmpty(item.OperNo) ? "平台缴费员" : item.OperNo;
                    model.operatorId = item.OperID.ToString();
                }
                else
                {
                    // Zero or negative ids always use the default account name.
                    model.operatorAccount = "平台缴费员";
                    model.operatorId = item.OperID.ToString();
                }

                // 支付方式
                switch (item.PaymentType)
                {
                    // PaymentType 2, 4, 5 and 7 map to the cash, Alipay, WeChat and bank-card
                    // channel values of SELSAREXPaymentChannel.
                    case 2:
                        model.paymentChannel = (int)SELSAREXPaymentChannel.现金方式;
                        break;
                    case 4:
                        model.paymentChannel = (int)SELSAREXPaymentChannel.支付宝方式;
                        break;
                    case 5:
                        model.paymentChannel = (int)SELSAREXPaymentChannel.微信方式;
                        break;
                    case 7:
                        model.paymentChannel = (int)SELSAREXPaymentChannel.银行卡方式;
                        break;
                    default:
                        // Any other payment type is sent as channel 0.
                        model.paymentChannel = 0;
                        break;

                }
                // 缴费时间
                model.paymentTime = SELSAREXConfig.GetDateTimeFormat(item.PayDate);

                // 实收金额
                model.receiptsAmount = item.RealAmount;

                // 应收金额
                model.receivablAmount = item.ReceivableAmount;

                // 平台唯一记录id
                model.recordId = item.SeqNo.ToString();

                // 减免金额
                model.reductionAmount = item.Discount;

                // 备注
                model.remark = item.Remark;

                // 缴费用户名
                if (userModel != null)
                {
                    // Name and id come from the card's user; the id is that user's AutoID as a
                    // string.
                    model.userName = userModel.FstName;
                    model.userRecordId = userModel.AutoID.ToString();
                }
                else
                {
                    // Fallback values when the card or its user was not found.
                    model.userName = "";
                    model.userRecordId = "0";
                }
                // 缴费前有效期截止时间
                model.beforEndTime = SELSAREXConfig.GetDateTimeFormat(item.PreExpiry);

                // 缴费后有效期截止时间
                model.effectiveEndTime = SELSAREXConfig.GetDateTimeFormat(item.CurExpiry);

                // 缴费开始时间 = 缴费前有效期截止时间
                model.effectiveStartTime = SELSAREXConfig.GetDateTimeFormat(item.PreExpiry);

                // 缴费详细
                model.details = new List<DataTenantChargeDetail>();
                // Each charge carries exactly one detail entry, built from the same record.
                DataTenantChargeDetail detail = new DataTenantChargeDetail();
                // The user's CarDot is the lot number; it falls back to the fixed default when
                // there is no user or it is empty.
                detail.lotNumber = (userModel != null && !string.IsNullOrEmpty(userModel.CarDot)) ? userModel.CarDot : "不固定";
                // A null plate becomes an empty string rather than null in the payload.
                detail.plateNumber = string.IsNullOrEmpty(item.LicensePlate) ? "" : item.LicensePlate;
                detail.remark = item.Remark;
                model.details.Add(detail);

                result.Add(model);
            }
            return result;
        }

        /// <summary>
        /// Reports the storage keys of one image, main and sub, for a record id. imageType picks
        /// the endpoint: "in", "out" or "chargeExtra". Any other type sends nothing and returns the
        /// freshly constructed result unchanged. An exception becomes Status 0 with ErrorCode 1000
        /// and the exception message, so callers need only check Status.
        /// </summary>
        protected ResponseUploadResult ReuploadImageAddress(string imageType, string recordId, string ossImageName, string ossSubImageName)
        {
            ResponseUploadResult result = new ResponseUploadResult();
            try
            {
                DataImageAddress imageAdress = new DataImageAddress();
                imageAdress.imageType = imageType;
                imageAdress.imageUrl = ossImageName;
                imageAdress.recordId = recordId;
                imageAdress.subimageUrl = ossSubImageName;
                // The report API takes a list, so the single address is wrapped in one.
                List<DataImageAddress> data = new List<DataImageAddress>() { imageAdress };

                SELSAREXService api = ObjectFactory.GetService<SELSAREXService>();

                switch (imageType)
                {
                    case "in":
                        result = api.Report(data, "report.vehicle.in.image", "REPORT", null);
                        break;
                    case "out":
                        result = api.Report(data, "report.vehicle.out.image", "REPORT", null);
                        break;
                    case "chargeExtra":
                        result = api.Report(data, "report.charge.extra.image", "REPORT", null);
                        break;
                }
            }
            catch(Exception ex)
            {
                result.Status = 0;
                result.Message = ex.Message;
                result.ErrorCode = 1000;
            }
            return result;
        }

        /// <summary>
        /// Uploads a record's main image to object storage, plus its plate sub-image when that file
        /// exists, and returns the keys used. Return codes: 0 means the main image was uploaded; 1
        /// means there is nothing to upload; 2 means the main upload returned false or threw. When
        /// the upload returns false, it writes an abnormal record with "main;sub" paths so the
        /// retry loops pick it up. The catch path returns 2 without writing one.
        /// </summary>
        protected int UploadImageToOSS(string tableName, long recordId, DataSyncType syncType,string imageUrl, string subImageUrl, DateTime tableDataTime, string imageType, out string ossImageName,out string ossSubImageName)
        {
            int uploadResult = 1;
            bool bResult = false;
            bool subImageResult = false;
            ossImageName = "";
            ossSubImageName = "";
            // Returning 1 here lets ReuploadAbnormalImageAddress drop records whose files are
            // gone.
            if (!File.Exists(imageUrl) && !File.Exists(subImageUrl))
            {
                Logger.GetRoot().Info(string.Format("上传图片不存在.文件名:{0};{1}", imageUrl, subImageUrl));
                return uploadResult;
            }
            try
            {
                if (File.Exists(imageUrl))
                {
                    // Key layout: park id, the record's date as yyyyMMdd, the value of
                    // SELSAREXConfig.GetTimestamp(), then the file name. For example, C:\img\a.jpg
                    // becomes "<park>/<yyyyMMdd>/<timestamp>_a.jpg".
                    ossImageName = string.Format("{0}/{1}/{2}_{3}", _parkId, tableDataTime.ToString("yyyyMMdd"), SELSAREXConfig.GetTimestamp().ToString(), Path.GetFileName(imageUrl));
                    bResult = _imageUploadObject.UploadImage(imageUrl, ossImageName);

                    if (File.Exists(subImageUrl))
                    {
                        // The sub-image key adds a plate_ prefix and takes the file name from the
                        // main image path, not from subImageUrl.
                        ossSubImageName = string.Format("{0}/{1}/plate_{2}_{3}", _parkId, tableDataTime.ToString("yyyyMMdd"), SELSAREXConfig.GetTimestamp().ToString(), Path.GetFileName(imageUrl));
                        subImageResult = _imageUploadObject.UploadImage(subImageUrl, ossSubImageName);
                        // A failed sub-image upload only blanks its key; the return code depends
                        // solely on the main image.
                        if(!subImageResult)
                        {
                            ossSubImageName = "";
                        }
                    } else
                    {
                        ossSubImageName = "";
                    }

                    // Only a failed main image is recorded for retry, keeping both paths in
                    // statusMessage.
                    if (!bResult)
                    {
                        uploadResult = 2;
                        ObjectFactory.GetService<CarService>().AddDataSyncAbnormalRecord(new DataSyncAbnormalModel
                        {
                            CDatetime = DateTime.Now,
                            statusMessage = string.Format("{0};{1}", imageUrl, subImageUrl),
                            syncType = (int)syncType,
                            tableName = tableName,
                            tableDataId = recordId,
                            tableDataTime = tableDataTime
                        });
                        string message = string.Format("上传图片失败,将重传。图片路径:{0}", imageUrl);
                        Logger.GetRoot().Error(message);
                        LogListView.Error(LogType.通讯序列, message);
                    }
                    else
                    {
                        uploadResult = 0;
                    }
                }
                else
                {
                    // Main image missing but sub-image present: nothing is uploaded and 1 is
                    // returned.
                    ossImageName = "";
                    uploadResult = 1;
                }
            }
            catch(Exception ex)
            {
                // Thrown errors count as failures (2), so ReuploadAbnormalImageAddress keeps the
                // record while its files still exist.
                uploadResult = 2;
                Logger.GetRoot().Error(string.Format("上传图片异常.文件名:{0};{1}。{2}", imageUrl, subImageUrl, ex.Message), ex);
            }

            return uploadResult;
        }

        /// <summary>
        /// Queues images for later upload without touching storage. It writes the same abnormal
        /// record that UploadImageToOSS writes on failure, so the retry loops upload the images on
        /// their next pass. Returns 0 when the record is written and 1 when neither file exists or
        /// the write throws; 0 here means queued, not uploaded.
        /// </summary>
        protected int PutImageForSending(string tableName, long recordId, DataSyncType syncType, string imageUrl, string subImageUrl, DateTime tableDataTime, string imageType)
        {
            int uploadResult = 1;
            if (!File.Exists(imageUrl) && !File.Exists(subImageUrl))
            {
                Logger.GetRoot().Info(string.Format("上传图片不存在.文件名:{0};{1}", imageUrl, subImageUrl));
                return uploadResult;
            }
            try
            {
                ObjectFactory.GetService<CarService>().AddDataSyncAbnormalRecord(new DataSyncAbnormalModel
                {
                    CDatetime = DateTime.Now,
                    statusMessage = string.Format("{0};{1}", imageUrl, subImageUrl),
                    syncType = (int)syncType,
                    tableName = tableName,
                    tableDataId = recordId,
                    tableDataTime = tableDataTime
                });
                // Set only after the insert returns, so an exception leaves the result at 1.
                uploadResult = 0;
                string message = string.Format("保存待上传图片信息失败,将重传。图片路径:{0}", imageUrl);
                Logger.GetRoot().Error(message);
                LogListView.Error(LogType.通讯序列, message);
            }
            catch (Exception ex)
            {
                uploadResult = 1;
                Logger.GetRoot().Error(string.Format("保存待上传图片信息失败.文件名:{0};{1}。{2}", imageUrl, subImageUrl, ex.Message), ex);
            }

            return uploadResult;
        }

        /// <summary>
        /// Retries one abnormal record. Returns 0 when the record is cleared and 1 when it stays
        /// for a later pass. syncType chooses the report type. Other types leave imageType empty,
        /// so ReuploadImageAddress reports nothing for them.
        /// </summary>
        private int ReuploadAbnormalImageAddress(DataSyncAbnormalModel model)
        {
            int result = 1;
            string ossImageName = "";
            string ossSubImageName = "";
            DataSyncType syncType = (DataSyncType)model.syncType;
            string imageType = "";
            switch (syncType)
            {
                case DataSyncType.InImage:
                    imageType = "in";
                    break;
                case DataSyncType.OutImage:
                    imageType = "out";
                    break;
                case DataSyncType.ChargeExtra:
                    imageType = "chargeExtra";
                    break;
            }

            // Splits the "main;sub" format written by UploadImageToOSS and PutImageForSending.
            // Example: "a.jpg;b.jpg" gives a.jpg and b.jpg; with no ';' only the main path is set;
            // an empty message gives two empty paths.
            string[] imageUrls = string.IsNullOrEmpty(model.statusMessage) ? new string[0] : model.statusMessage.Split(new char[] { ';' });
            string imageUrl = imageUrls.Length > 0 ? imageUrls[0] : "";
            string subImageUrl = imageUrls.Length > 1 ? imageUrls[1] : "";

            // tableDataTime is nullable. .Value throws when it is null, and the caller's
            // per-record catch logs that.
            int uploadResult = UploadImageToOSS(model.tableName, (long)model.tableDataId, syncType, imageUrl, subImageUrl, model.tableDataTime.Value, imageType, out ossImageName, out ossSubImageName);
            // Uploaded: the abnormal record is deleted only once the address report also returns
            // Status 1. Otherwise it stays, and the images are uploaded again on the next pass.
            if (uploadResult == 0)
            {
                ResponseUploadResult apiResult = ReuploadImageAddress(imageType, model.tableDataId.ToString(), ossImageName, ossSubImageName);
                if (apiResult.Status == 1)
                {
                    ObjectFactory.GetService<CarService>().DeleteDataSyncAbnormalRecord(syncType, model.tableDataId);
                    result = 0;
                }
            }
            else if (uploadResult == 1)
            {
                // Code 1 means the main image is not on disk, so the record is dropped and counted
                // as done.
                ObjectFactory.GetService<CarService>().DeleteDataSyncAbnormalRecord(syncType, model.tableDataId);
                result = 0;
            }
            else
            {
                // A failed upload keeps the record unless both files have since disappeared. When
                // the upload returned false, UploadImageToOSS has already written another abnormal
                // record for the same row on this path.
                if(!File.Exists(imageUrl) && !File.Exists(subImageUrl))
                {
                    ObjectFactory.GetService<CarService>().DeleteDataSyncAbnormalRecord(syncType, model.tableDataId);
                    result = 0;
                }
            }

            return result;
        }
        /// <summary>
        /// Background loop that retries entry-image abnormal records for park_inData. It waits 3
        /// seconds, runs its first pass at once, and then waits UploadHighInterval seconds between
        /// passes in 200 ms steps, so Stop is noticed within about 200 ms. Example:
        /// UploadHighInterval 10 gives 10000 ms, which is 50 sleeps.
        /// </summary>
        protected void ReuploadInImageProcess()
        {
            Thread.Sleep(3000);
            bool bIsFirstLoop = true;   // 第一次执行，跳出循环
            int autoLoopInterval = SELSAREXConfig.UploadHighInterval * 1000;
            int autoLoopCount = 0;
            while (Status != CommunicatorStatus.Stop)
            {
                while (!bIsFirstLoop && Status != CommunicatorStatus.Stop && autoLoopCount < autoLoopInterval)
                {
                    Thread.Sleep(200);
                    autoLoopCount = autoLoopCount + 200;
                }
                if (Status == CommunicatorStatus.Stop)
                {
                    break;
                }
                // Reset the wait counter so each pass gets a full interval.
                autoLoopCount = 0;
                bIsFirstLoop = false;

                string msg = "";
                int reuploadSucCount = 0;

                List<DataSyncAbnormalModel> lstDataSyncAbnormalModel = null;
                try
                {
                    // Query limited by a cutoff five days before now, passed with the sync type
                    // and table name.
                    lstDataSyncAbnormalModel = ObjectFactory.GetService<CarService>().GetDataSyncAbnormal((int)DataSyncType.InImage, "park_inData", DateTime.Now.AddDays(-5));
                    if (lstDataSyncAbnormalModel != null && lstDataSyncAbnormalModel.Count > 0)
                    {
                        msg = string.Format("正在补传车辆进场图片地址记录({0})......", lstDataSyncAbnormalModel.Count);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.通讯序列, msg);
                        reuploadSucCount = 0;


                        foreach (DataSyncAbnormalModel model in lstDataSyncAbnormalModel)
                        {
                            // Per-record try, so one bad record is counted as a failure without
                            // stopping the rest of the batch.
                            try
                            {
                                int result = ReuploadAbnormalImageAddress(model);
                                if (result == 0)
                                {
                                    reuploadSucCount++;
                                }
                            }
                            catch (Exception ex)
                            {
                                msg = string.Format("补传车辆进场图片失败。{0}", ex.Message);
                                Logger.GetRoot().Error(msg);
                                LogListView.Error(LogType.通讯序列, msg);
                            }
                        }
                        // Failures are total minus successes: records left in place plus those
                        // that threw.
                        msg = string.Format("补传车辆进场图片完成(成功={0}，失败={1})。", reuploadSucCount, lstDataSyncAbnormalModel.Count - reuploadSucCount);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.通讯序列, msg);
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch keeps the thread alive after a query failure; the next
                    // attempt comes after the normal interval.
                    msg = string.Format("补传车辆进场图片时出现错误。{0}", ex.Message);
                    Logger.GetRoot().Error(msg, ex);
                    LogListView.Warn(LogType.通讯序列, msg);
                }
            }
            Logger.GetRoot().Debug("退出线程ReuploadInImageProcess");
        }

        /// <summary>
        /// Same loop and timing as ReuploadInImageProcess, but for exit images, using OutImage and
        /// the park_inOutData table.
        /// </summary>
        protected void ReuploadOutImageProcess()
        {
            Thread.Sleep(3000);
            bool bIsFirstLoop = true;   // 第一次执行，跳出循环
            int autoLoopInterval = SELSAREXConfig.UploadHighInterval * 1000;
            int autoLoopCount = 0;
            while (Status != CommunicatorStatus.Stop)
            {
                while (!bIsFirstLoop && Status != CommunicatorStatus.Stop && autoLoopCount < autoLoopInterval)
                {
                    Thread.Sleep(200);
                    autoLoopCount = autoLoopCount + 200;
                }
                if (Status == CommunicatorStatus.Stop)
                {
                    break;
                }
                autoLoopCount = 0;
                bIsFirstLoop = false;

                string msg = "";
                int reuploadSucCount = 0;

                List<DataSyncAbnormalModel> lstDataSyncAbnormalModel = null;
                try
                {
                    // Same five-day cutoff as the entry loop; only the sync type and table name
                    // differ.
                    lstDataSyncAbnormalModel = ObjectFactory.GetService<CarService>().GetDataSyncAbnormal((int)DataSyncType.OutImage, "park_inOutData", DateTime.Now.AddDays(-5));
                    if (lstDataSyncAbnormalModel != null && lstDataSyncAbnormalModel.Count > 0)
                    {
                        msg = string.Format("正在补传车辆出场图片地址记录({0})......", lstDataSyncAbnormalModel.Count);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.通讯序列, msg);
                        reuploadSucCount = 0;


                        foreach (DataSyncAbnormalModel model in lstDataSyncAbnormalModel)
                        {
                            try
                            {
                                // Each record goes through the same ReuploadAbnormalImageAddress
                                // path as entry images, with imageType "out" taken from its sync
                                // type.
                                int result = ReuploadAbnormalImageAddress(model);
                                if (result == 0)
                                {
                                    reuploadSucCount++;
                                }
                            }
                            catch (Exception ex)
                            {
                                msg = string.Format("补传车辆出场图片失败。{0}", ex.Message);
                                Logger.GetRoot().Error(msg);
                                LogListView.Error(LogType.通讯序列, msg);
                            }
                        }
                        msg = string.Format("补传车辆出场图片完成(成功={0}，失败={1})。", reuploadSucCount, lstDataSyncAbnormalModel.Count - reuploadSucCount);
                        Logger.GetRoot().Info(msg);
                        LogListView.Info(LogType.通讯序列, msg);
                    }
                }
                catch (Exception ex)
                {
                    msg = string.Format("补传车辆出场图片时出现错误。{0}", ex.Message);
                    Logger.GetRoot().Error(msg, ex);
                    LogListView.Warn(LogType.通讯序列, msg);
                }
            }
            Logger.GetRoot().Debug("退出线程ReuploadOutImageProcess");
        }
    }
}
