/*
 * Reports parking events, space counts, in-park plates and heartbeats to the SzZhtc platform, and
 * pulls back the plates it asks to have reported again. Every call wraps one or more payload
 * objects in an SzZhtcRequest, signs them with HMAC_SM3 under SzZhtcConfig.Key, and treats only a
 * non-null response whose Code equals STATUS_SUCCESS as accepted. Entry and exit records flow from
 * their table services through a photo upload, whose returned id goes into the record, then to the
 * platform, and back to the table as either a success or an UploadStatus of 2. Each accepted
 * record also triggers a fresh space-count upload. The polling loops share one pattern: the first
 * pass runs at once, later passes wait out a configured number of seconds in short sleeps, and
 * every loop ends once the inherited Status becomes Stop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using tordenia.os.Common;
using tordenia.os.Util;
using tordenia.os.Park.Car;
using tordenia.os.Custom.SzZhtc;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Pub.Company;
using tordenia.os.Park.Controller;
using tordenia.os.Communicator.Packages;
using tordenia.os.Custom;
using tordenia.os.WSProxy;
using tordenia.os.Pub.Sync.HstParkingSpot;
using Newtonsoft.Json.Linq;
using tordenia.os.Park.Booking;
namespace tordenia.WSConsole
{
    /// <summary>
    /// 深圳智慧停车
    /// </summary>
    public class ClientCommunicatorSzZhtc : ClientCommunicatorDefault
    {
        private int _checkRecordNum = 0;

        /// <summary>
        /// Replaces whatever app info the static SzZhtcUtil.AppList holds under the configured user
        /// id with a fresh SzZhtcAppInfo, so each new communicator starts from an empty entry for
        /// that user.
        /// </summary>
        public ClientCommunicatorSzZhtc(string ip, int port)
            : base(ip, port)
        {
            //重置应用信息
            SzZhtcUtil.AppList[SzZhtcConfig.UserId] = new SzZhtcAppInfo();
        }

        /// <summary>
        /// Runs the base start-up first, then starts the heartbeat loop. The thread is marked as a
        /// background thread, so it does not keep the process alive; the loop itself ends when
        /// Status becomes Stop.
        /// </summary>
        protected override void StartProcess()
        {
            base.StartProcess();

            Thread trdUploadParkSpaceInfo = null;

            //开线程发送心跳
            trdUploadParkSpaceInfo = new Thread(new ThreadStart(UploadHeartbeat));
            trdUploadParkSpaceInfo.IsBackground = true;
            trdUploadParkSpaceInfo.Start();
        }

        #region 进出场

        /// <summary>
        /// 上传停车库（场）进场信息（专供线程方法调用）
        /// </summary>
        protected void UploadParkingEnter()
        {
            // dataSourceFirst skips the wait on the first pass, so records pending at start-up are
            // sent at once. totalIdleTime counts milliseconds waited toward sleepTime.
            bool dataSourceFirst = true;
            int sleepTime = SzZhtcConfig.EnterRecordInterval * 1000;
            int totalIdleTime = 0;
            var service = ObjectFactory.GetService<HstParkEnterService>();
            var leaveService = ObjectFactory.GetService<HstParkLeaveService>();
            while (Status != CommunicatorStatus.Stop)
            {
                // Waits in 200 ms steps so a Stop is noticed within about 200 ms instead of after
                // the whole interval. For example, EnterRecordInterval of 5 gives sleepTime 5000,
                // which is 25 sleeps between passes.
                while (!dataSourceFirst
                    && Status != CommunicatorStatus.Stop
                    && totalIdleTime < sleepTime)
                {
                    Thread.Sleep(200);
                    totalIdleTime += 200;
                }

                // Checked again after the wait, so a stop that arrives during the wait ends the
                // thread without starting another upload.
                if (Status == CommunicatorStatus.Stop)
                    break;

                // Resetting here, before the count query, means the next wait always lasts a full
                // interval, even when this pass is abandoned.
                totalIdleTime = 0;
                dataSourceFirst = false;

                int failCount = 0;
                try
                {
                    // The count comes from the leave service, even though this loop uploads entry
                    // records.
                    failCount = leaveService.GetUploadFailedCount();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("获取重传记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.Park, string.Format("获取重传记录失败：{0}", ex.Message));
                    // continue returns to the wait with totalIdleTime already reset and
                    // dataSourceFirst false, so a failed count query postpones the upload by one
                    // full interval.
                    continue;
                }

                // false selects the current table's pending rows through GetUnuploadList(1) rather
                // than the history list.
                UploadParkingEnter(service, false);
            }
            Logger.GetRoot().Debug("退出线程UploadParkingEnter。");
        }

        /// <summary>
        /// 上传停车库（场）进场数据（上传成功的数据不会删除）
        /// </summary>
        private bool UploadParkingEnter(HstParkEnterService dataService, bool isHisSource)
        {
            bool isContinue = false;
            List<HstParkEnterModel> completedList = null;
            try
            {
                if (isHisSource)
                {
                    completedList = dataService.GetUnuploadHisList();
                }
                else
                {
                    completedList = dataService.GetUnuploadList(1); //UploadStatus = 0 or UploadStatus = 2
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的场库进场记录列表时出现错误。", ex);
                LogListView.Error(LogType.Park, "获取未上传的场库进场记录列表时出现错误。");
            }

            // With nothing pending, the pass ends quietly and no count lines are logged.
            if (completedList == null || completedList.Count == 0)
            {
                return false;
            }

            Logger.GetRoot().Info(string.Format("正在上传场库进场记录({0})......", completedList.Count));
            LogListView.Info(LogType.Park, string.Format("正在上传场库进场记录({0})......", completedList.Count));
            int successCount = 0;
            foreach (var enterRecord in completedList)
            {
                // Each record returns 1 or 0, so the sum is the number of successes and Count
                // minus it is the number of failures. For example, 10 records with 7 returning 1
                // log 成功=7，失败=3.
                successCount += UploadParkingEnter(dataService, enterRecord);
            }
            Logger.GetRoot().Info(string.Format("上传场库进场记录完成(成功={0}，失败={1})。", successCount,
                completedList.Count - successCount));
            LogListView.Info(LogType.Park,
                string.Format("上传场库进场记录完成(成功={0}，失败={1})。", successCount, completedList.Count - successCount));

            return isContinue;
        }
        /// <summary>
        /// 上传指定停车库（场）进场数据【返回值，1：成功或数据不全已移到历史表；0：失败】
        /// </summary>
        private int UploadParkingEnter(HstParkEnterService dataService, HstParkEnterModel model)
        {
            //时间参数为空
            if (string.IsNullOrEmpty(model.ActTime))
            {
                // Without ActTime the record is marked as a success without contacting the
                // platform, so it is never retried. It returns 1 even when that update throws.
                try
                {
                    dataService.UpdateHstParkEnterSuccess(model);
                    Logger.GetRoot().Warn(string.Format("数据不全，场库进场记录[{0}]移到历史表。", model.Version));
                    LogListView.Warn(LogType.Park, string.Format("数据不全，场库进场记录[{0}]移到历史表。", model.Version));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("数据不全，场库进场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message), ex);
                    LogListView.Error(LogType.Park, string.Format("数据不全，场库进场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message));
                }
                return 1;
            }

            SzZhtcResponse response = null;
            int successCount = 0;
            try
            {
                var service = ObjectFactory.GetService<SzZhtcService>();
                var bookingService = ObjectFactory.GetService<BookingOrderService>();
                // The photo must go first because the record carries its returned id. An empty id
                // throws into the catch below, which leaves response null, so the row gets status
                // 2.
                var uuid = UploadPhoto(model.HZfile, model.CarNumber, model.HZuId, model.ActTime);
                if (string.IsNullOrWhiteSpace(uuid))
                {
                    throw new Exception("车辆图片唯一ID为空");
                }

                var request = new SzZhtcRequest();
                var data = new SzZhtcEnterRecordRequest();
                // From copies the model's fields into the payload. Only the photo id and the
                // optional booking code are set here.
                data.From(model);
                data.EntryCarPhotoId = uuid;
                // A booking found for the plate adds its order number as BookCode. With no
                // booking, BookCode keeps whatever value From left.
                var bookingModel = bookingService.GetBookingOderByLicensePlate(model.CarNumber);
                if (bookingModel != null)
                    data.BookCode = bookingModel.OrderNo;
                request.Data = new List<object>();
                request.Data.Add(data);
                // The signature covers the JSON of the payload object alone, not the request
                // wrapper. Most uploads here sign the same way; the entrance/exit upload instead
                // signs the whole Data list.
                request.Sign = SzZhtcUtil.HMAC_SM3(SzZhtcConfig.Key, ObjectFactory.JsonSerialize(data));

                response = service.EnterRecord(request);
                if (response != null && response.Code == SzZhtcConfig.STATUS_SUCCESS)
                {
                    Logger.GetRoot().Info(string.Format("上传场库进场记录[{0}]成功。", model.HZuId));
                    LogListView.Info(LogType.Park, string.Format("上传场库进场记录[{0}]成功。", model.HZuId));
                }
                else if (response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败。", model.HZuId));
                    LogListView.Error(LogType.Park, string.Format("上传场库进场记录[{0}]失败。返回结果为空", model.HZuId));

                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败：{1}", model.HZuId, response.Message));
                    LogListView.Error(LogType.Park, string.Format("上传场库进场记录[{0}]失败：{1}", model.HZuId, response.Message));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]异常：{1}", model.HZuId, ex.Message), ex);
                LogListView.Error(LogType.Park, string.Format("上传场库进场记录[{0}]异常：{1}", model.HZuId, ex.Message));
            }

            // The table is updated outside the upload try, so a failure to update is logged
            // separately and never counts as a success.
            if (response != null && response.Code == SzZhtcConfig.STATUS_SUCCESS)
            {
                try
                {
                    // successCount is raised only if this update does not throw, so a record the
                    // platform accepted but the table could not mark still returns 0.
                    dataService.UpdateHstParkEnterSuccess(model);
                    successCount++;
                    //进场之后，同步空闲车位
                    UploadParkSpaceInfo();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.Park, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }
            else
            {
                //上传失败，则更新表的UploadStatus为2【最新数据为0，失败数据为2】
                try
                {
                    // Any failure sets status 2 rather than leaving the row at 0: a null response,
                    // a platform error code, or an exception before or during the send.
                    dataService.UpdateUploadStatus(model.AutoId, 2);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：", model.Version), ex);
                    LogListView.Error(LogType.Park, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }
            return successCount;
        }

        /// <summary>
        /// 上传停车库（场）出场信息（专供线程方法调用）
        /// </summary>
        protected void UploadParkingLeave()
        {
            // Same loop as the entry uploader, but it uses ExitRecordInterval and reads its failed
            // count from the same leave service it uploads through.
            bool dataSourceFirst = true;
            int sleepTime = SzZhtcConfig.ExitRecordInterval * 1000;
            int totalIdleTime = 0;
            var service = ObjectFactory.GetService<HstParkLeaveService>();
            while (Status != CommunicatorStatus.Stop)
            {
                // Waits in 200 ms steps so that Stop ends the wait within about 200 ms.
                while (!dataSourceFirst
                    && Status != CommunicatorStatus.Stop
                    && totalIdleTime < sleepTime)
                {
                    Thread.Sleep(200);
                    totalIdleTime += 200;
                }

                if (Status == CommunicatorStatus.Stop)
                    break;

                totalIdleTime = 0;
                dataSourceFirst = false;

                int failCount = 0;
                try
                {
                    failCount = service.GetUploadFailedCount();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("获取重传记录失败：{0}", ex.Message));
                    LogListView.Error(LogType.Park, string.Format("获取重传记录失败：{0}", ex.Message));
                    // A failed count query skips this pass and waits a full interval, because
                    // totalIdleTime was already reset.
                    continue;
                }

                // false selects the current pending rows, not the history list.
                UploadParkingLeave(service, false);
            }
            Logger.GetRoot().Debug("退出线程UploadParkingLeave。");
        }

        /// <summary>
        /// 上传停车库（场）出场数据（上传成功的数据不会删除）
        /// </summary>
        private bool UploadParkingLeave(HstParkLeaveService dataService, bool isHisSource)
        {
            bool isContinue = false;
            List<HstParkLeaveModel> completedList = null;
            try
            {
                if (isHisSource)
                {
                    completedList = dataService.GetUnuploadHisList();
                }
                else
                {
                    completedList = dataService.GetUnuploadList(1); //UploadStatus = 0 or UploadStatus = 2
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的场库出场记录列表时出现错误。", ex);
                LogListView.Error(LogType.Park, "获取未上传的场库出场记录列表时出现错误。");
            }

            if (completedList == null || completedList.Count == 0)
            {
                return false;
            }

            Logger.GetRoot().Info(string.Format("正在上传场库出场记录({0})......", completedList.Count));
            LogListView.Info(LogType.Park, string.Format("正在上传场库出场记录({0})......", completedList.Count));
            int successCount = 0;
            foreach (var leaveRecord in completedList)
            {
                // Adds 1 for each record that was sent and marked, or that was incomplete and
                // moved.
                successCount += UploadParkingLeave(dataService, leaveRecord);
            }

            Logger.GetRoot().Info(string.Format("上传场库出场记录完成(成功={0}，失败={1})。", successCount,
                completedList.Count - successCount));
            LogListView.Info(LogType.Park,
                string.Format("上传场库出场记录完成(成功={0}，失败={1})。", successCount, completedList.Count - successCount));

            return isContinue;
        }
        /// <summary>
        /// 上传指定停车库（场）出场数据
        /// </summary>
        private int UploadParkingLeave(HstParkLeaveService dataService, HstParkLeaveModel model)
        {
            SzZhtcResponse response = null;
            int successCount = 0;
            //记录编号和时间等参数为空
            if (string.IsNullOrEmpty(model.HZuId) || string.IsNullOrEmpty(model.ActTime))
            {
                try
                {
                    int value = dataService.UpdateHstParkLeaveSuccess(model);
                    Logger.GetRoot().Warn(string.Format("数据不全，场库出场记录[{0}]移到历史表。", model.Version));
                    LogListView.Warn(LogType.Park, string.Format("数据不全，场库出场记录[{0}]移到历史表。", model.Version));
                    successCount++;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("数据不全，场库出场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message), ex);
                    LogListView.Error(LogType.Park, string.Format("数据不全，场库出场记录[{0}]移到历史表时出现错误：{1}", model.Version, ex.Message));
                }
                return successCount;
            }

            try
            {
                var service = ObjectFactory.GetService<SzZhtcService>();
                var bookingService = ObjectFactory.GetService<BookingOrderService>();
                // Photo upload comes first; a blank id throws, leaving response null, so the row
                // is flagged with status 2.
                var uuid = UploadPhoto(model.HZfile, model.CarNumber, model.HZuId, model.ActTime);
                if (string.IsNullOrWhiteSpace(uuid))
                {
                    throw new Exception("车辆图片唯一ID为空");
                }

                var request = new SzZhtcRequest();
                var data = new SzZhtcExitRecordRequest();
                data.From(model);
                data.ExitCarPhotoId = uuid;
                // Adds BookCode only when a booking exists for this plate.
                var bookingModel = bookingService.GetBookingOderByLicensePlate(model.CarNumber);
                if(bookingModel!=null)
                    data.BookCode = bookingModel.OrderNo;
                request.Data = new List<object>();
                request.Data.Add(data);
                // Signed over the JSON of the exit payload alone.
                request.Sign = SzZhtcUtil.HMAC_SM3(SzZhtcConfig.Key, ObjectFactory.JsonSerialize(data));
                response = service.ExitRecord(request);
                if (response != null && response.Code == SzZhtcConfig.STATUS_SUCCESS)
                {
                    Logger.GetRoot().Info(string.Format("上传场库出场记录[{0}]成功。", model.HZuId));
                    LogListView.Info(LogType.Park, string.Format("上传场库出场记录[{0}]成功。", model.HZuId));
                }
                else if (response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败。", model.HZuId));
                    LogListView.Error(LogType.Park, string.Format("上传场库出场记录[{0}]失败。", model.HZuId));

                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败：{1}", model.HZuId, response.Message));
                    LogListView.Error(LogType.Park, string.Format("上传场库出场记录[{0}]失败：{1}", model.HZuId, response.Message));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]异常：{1}", model.HZuId, ex.Message));
                LogListView.Error(LogType.Park, string.Format("上传场库出场记录[{0}异常：{1}", model.HZuId, ex.Message), ex);
            }

            // Marking happens after the send's own error handling, so an exception while marking
            // is logged on its own.
            if (response != null && response.Code == SzZhtcConfig.STATUS_SUCCESS)
            {
                try
                {
                    dataService.UpdateHstParkLeaveSuccess(model);
                    successCount++;
                    //出场之后，同步空闲车位
                    UploadParkSpaceInfo();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.Park, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }
            else
            {
                //上传失败，则更新表的UploadStatus为2【最新数据为0，失败数据为2】
                try
                {
                    // Flags the row as failed (2) for a null response, an error code or any
                    // exception during the send.
                    dataService.UpdateUploadStatus(model.AutoId, 2);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                    LogListView.Error(LogType.Park, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }

            return successCount;
        }

        #endregion

        #region 深圳智慧车场新增方法

        /// <summary>
        /// 上传停车库（场）信息
        /// </summary>
        protected void UploadParkingState()
        {
            var service = ObjectFactory.GetService<SzZhtcService>();

            try
            {
                Logger.GetRoot().Info(string.Format("正在上传停车库（场）信息......"));
                LogListView.Info(LogType.Park, string.Format("正在上传停车库（场）信息......"));

                var content = new SzZhtcRequest();
                var data = new SzZhtcParkInfoRequest();

                content.Data = new List<object>();
                content.Data.Add(data);
                // Signed over the payload's JSON, not the wrapper.
                content.Sign = SzZhtcUtil.HMAC_SM3(SzZhtcConfig.Key, ObjectFactory.JsonSerialize(data));

                var response = service.ParkInfo(content);
                if (response != null && response.Code == SzZhtcConfig.STATUS_SUCCESS)
                {
                    Logger.GetRoot().Info(string.Format("上传停车库（场）信息成功。"));
                    LogListView.Info(LogType.Park, string.Format("上传停车库（场）信息成功。"));
                }
                else
                {
                    // With a null response there is no platform message, so the text of
                    // STATUS_FAIL is logged instead.
                    Logger.GetRoot().Error(string.Format("上传停车库（场）信息失败：{0}", response == null ? SzZhtcConfig.STATUS_FAIL.ToString() : response.Message));
                    LogListView.Error(LogType.Park, string.Format("上传停车库（场）信息失败：{0}", response == null ? SzZhtcConfig.STATUS_FAIL.ToString() : response.Message));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传停车库（场）信息失败。"), ex);
                LogListView.Error(LogType.Park, string.Format("上传停车库（场）信息失败：{0}", ex.Message));
            }
        }

        /// <summary>
        /// 上传停车场内入场车辆信息
        /// </summary>
        protected virtual void UploadParkCarInfo()
        {
            var service = ObjectFactory.GetService<SzZhtcService>();
            var carService = ObjectFactory.GetService<CarService>();
            bool dataSourceFirst = true;
            int sleepTime = SzZhtcConfig.ParkCarInfoInterval * 1000;
            int totalIdleTime = 0;

            while (Status != CommunicatorStatus.Stop)
            {
                while (!dataSourceFirst
                    && Status != CommunicatorStatus.Stop
                    && totalIdleTime < sleepTime)
                {
                    Thread.Sleep(300);
                    totalIdleTime += 300;
                }
                // An upload goes ahead only when the clock's minute and second both read 00, which
                // is the start of an hour. On any other iteration, continue skips the upload and
                // leaves totalIdleTime and dataSourceFirst unchanged.
                if (DateTime.Now.ToString("mm:ss") != "00:00")
                    continue;
                if (Status == CommunicatorStatus.Stop)
                    break;

                totalIdleTime = 0;
                dataSourceFirst = false;

                try
                {
                    Logger.GetRoot().Info(string.Format("正在上传停车场内车辆信息......"));
                    LogListView.Info(LogType.Park, string.Format("正在上传停车场内车辆信息......"));

                    var content = new SzZhtcRequest();
                    var data = new SzZhtcParkCarInfo();
                    // An empty list is treated as an error, so nothing is sent when the park holds
                    // no cars; the catch logs it.
                    var numberList = carService.GetLicensePlatesIn();
                    if (!numberList.Any())
                    {
                        throw new Exception("获取场内车失败！");
                    }
                    // Joins the plates with commas and no spaces. For example, A1, B2 and C3
                    // become "A1,B2,C3".
                    for (int i = 0; i < numberList.Count(); i++)
                    {
                        if (i == 0)
                            data.PlateNoList = numberList[i];
                        else
                            data.PlateNoList += string.Format(",{0}", numberList[i]);
                    }
                    content.Data = new List<object>();
                    content.Data.Add(data);
                    // Signed over the payload's JSON, with all plates in one string.
                    content.Sign = SzZhtcUtil.HMAC_SM3(SzZhtcConfig.Key, ObjectFactory.JsonSerialize(data));

                    // A rejected or null response is only logged; the next attempt waits for the
                    // next hour that passes the clock check.
                    var response = service.ParkCarInfo(content);
                    if (response != null && response.Code == SzZhtcConfig.STATUS_SUCCESS)
                    {
                        Logger.GetRoot().Info(string.Format("上传停车场内车辆信息成功。"));
                        LogListView.Info(LogType.Park, string.Format("上传停车场内车辆信息成功。"));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传停车场内车辆信息失败：{0}", response == null ? SzZhtcConfig.STATUS_FAIL.ToString() : response.Message));
                        LogListView.Error(LogType.Park, string.Format("上传停车场内车辆信息失败：{0}", response == null ? SzZhtcConfig.STATUS_FAIL.ToString() : response.Message));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传停车场内车辆信息失败。"), ex);
                    LogListView.Error(LogType.Park, string.Format("上传停车场内车辆信息失败：{0}", ex.Message));
                }
            }
            Logger.GetRoot().Debug("退出线程UploadHeartbeat。");
        }

        /// <summary>
        /// 上传照片，返回图片唯一Id
        /// </summary>
        /// <param name="hzFile"></param>
        /// <param name="carNumber"></param>
        /// <param name="hZuId"></param>
        /// <param name="actTime"></param>
        /// <returns></returns>
        protected virtual string UploadPhoto(string hzFile, string carNumber, string hZuId, string actTime)
        {
            string pictureUuid = "";
            try
            {
                // No file path means nothing to upload; the record upload then fails because the
                // id is empty.
                if (string.IsNullOrEmpty(hzFile))
                {
                    Logger.GetRoot().Error(string.Format("不存在照片[{0}]。", carNumber));
                    LogListView.Error(LogType.Park, string.Format("不存在照片[{0}]。", carNumber));
                    return "";
                }

                var service = ObjectFactory.GetService<SzZhtcService>();
                var request = new SzZhtcPictureRequest();
                request.Id = hZuId;
                // FileName is a fixed prefix, then the event date from actTime as eight digits,
                // then the current time of day as six digits. Two uploads in the same second for
                // the same event date get the same name.
                request.FileName = string.Format("{0}{1}{2}", "ExampleCorp", DateUtil.FromLongText(actTime).ToString("yyyyMMdd"), DateTime.Now.ToString("HHmmss"));
                request.ImageBizType = 4;
                // Timestamp is the moment of upload, while PickTime is the capture moment parsed
                // from actTime. Both are converted with DateTimeToLongTimeStamp.
                request.Timestamp = DateUtil.DateTimeToLongTimeStamp(DateTime.Now).ToString();
                request.PickTime = DateUtil.DateTimeToLongTimeStamp(DateUtil.FromLongText(actTime)).ToString();
                var response = service.UploadPicture(request, hzFile);
                // A non-null response with a blank Id matches neither branch, so nothing is logged
                // and the empty id is returned.
                if (response != null && !string.IsNullOrWhiteSpace(response.Id))
                {
                    Logger.GetRoot().Info(string.Format("上传照片[{0}]成功。", carNumber));
                    LogListView.Info(LogType.Park, string.Format("上传照片[{0}]成功。", carNumber));
                    pictureUuid = response.Id;
                }
                else if (response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传照片[{0}]失败。", carNumber));
                    LogListView.Error(LogType.Park, string.Format("上传照片[{0}]失败。", carNumber));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传照片[{0}]失败。", carNumber), ex);
                LogListView.Error(LogType.Park, string.Format("上传照片[{0}]失败：{1}", carNumber, ex.Message));
            }
            return pictureUuid;
        }

        /// <summary>
        /// 上传停车场内出入口信息
        /// </summary>
        void UploadEntranceExitInfo()
        {
            var service = ObjectFactory.GetService<SzZhtcService>();
            var controllerService = ObjectFactory.GetService<ControllerService>();
            try
            {
                var ctlList = controllerService.GetUnUploadController();
                if (ctlList == null || ctlList.Count == 0)
                    return;
                var content = new SzZhtcRequest();
                content.Data = new List<object>();
                foreach (var model in ctlList)
                {
                    var data = new SzZhtcEntranceExitInfoRequest();
                    // ControllerNo serves both as the code sent to the platform and as the key for
                    // marking it uploaded afterwards.
                    data.EntranceExitCode = model.ControllerNo;
                    data.Name = model.FullName;
                    data.Type = model.InOutFlag;
                    content.Data.Add(data);

                }
                // Unlike the other uploads, the signature covers the JSON of the whole Data list,
                // because the request holds several payloads.
                content.Sign = SzZhtcUtil.HMAC_SM3(SzZhtcConfig.Key, ObjectFactory.JsonSerialize(content.Data));
                var response = service.EntranceExitInfo(content);
                if (response != null && response.Code == SzZhtcConfig.STATUS_SUCCESS)
                {
                    Logger.GetRoot().Info(string.Format("上传停车库（场）出入口信息成功。"));
                    LogListView.Info(LogType.Park, string.Format("上传停车库（场）出入口信息成功。"));
                    // Controllers are marked one at a time. If one update throws, those already
                    // marked stay marked and the rest stay pending for a later call.
                    foreach (var model in ctlList)
                        controllerService.UpdateControllerUploadStatus(model.ControllerNo);
                }
                else
                {
                    // A rejection marks nothing, so the same controllers are sent again on the
                    // next call.
                    Logger.GetRoot().Error(string.Format("上传停车库（场）出入口信息失败：{0}", response == null ? SzZhtcConfig.STATUS_FAIL.ToString() : response.Message));
                    LogListView.Error(LogType.Park, string.Format("上传停车库（场）出入口信息失败：{0}", response == null ? SzZhtcConfig.STATUS_FAIL.ToString() : response.Message));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传停车库（场）出入口信息失败："), ex);
                LogListView.Error(LogType.Park, string.Format("上传停车库（场）出入口信息失败：{0}", ex.Message));
            }
        }
        /// <summary>
        /// 上传停车库（场）内车位数
        /// </summary>
        protected void UploadParkSpaceInfo()
        {
            var parkingstockService = ObjectFactory.GetService<HstParkingSpotService>();
            var bookingService = ObjectFactory.GetService<BookingOrderService>();
            string idleSpots;
            try
            {
                // A null or empty list means no free count is known, so the method returns without
                // sending anything.
                var upDataList = parkingstockService.GetList();
                if (upDataList == null || upDataList.Count == 0)
                {
                    Logger.GetRoot().Error("获取停车场空闲状态时失败。");
                    LogListView.Error(LogType.Park, "获取停车场空闲状态时失败。");
                    return;
                }
                // Only the first row's TotRemainNum is used, as a string to be parsed below.
                idleSpots = upDataList[0].TotRemainNum;
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取停车场空闲状态时出现错误。", ex);
                LogListView.Error(LogType.Park, "获取停车场空闲状态时出现错误。");
                return;
            }
            try
            {
                Logger.GetRoot().Info(string.Format("正在上传停车库（场）内车位数......"));
                LogListView.Info(LogType.Park, string.Format("正在上传停车库（场）内车位数......"));
                var content = new SzZhtcRequest();
                var parkSpaceInfoRequest = new SzZhtcParkSpaceInfoRequest();
                // Used spaces are the configured total minus the free count. For example,
                // TotalSpaces 200 with TotRemainNum "35" gives UsedStalls 165 and UnusedStalls 35.
                // A non-numeric TotRemainNum throws into the catch, and nothing is sent.
                parkSpaceInfoRequest.UsedStalls = SzZhtcConfig.TotalSpaces - Convert.ToInt32(idleSpots);
                parkSpaceInfoRequest.UnusedStalls = Convert.ToInt32(idleSpots);
                // Reserved spaces are the total bookable spaces minus those still open. For
                // example, 20 total and 8 remaining give ReservedStalls 12 and
                // UnusedReservableStalls 8.
                parkSpaceInfoRequest.ReservedStalls = bookingService.GetPackTotalCount()-bookingService.GetPackResidueCount();
                parkSpaceInfoRequest.UnusedReservableStalls = bookingService.GetPackResidueCount();
                // Charging spaces are always reported as zero.
                parkSpaceInfoRequest.UnusedCharingStalls = 0;

                content.Data = new List<object>();
                content.Data.Add(parkSpaceInfoRequest);
                // Signed over the counts payload's JSON.
                content.Sign = SzZhtcUtil.HMAC_SM3(SzZhtcConfig.Key, ObjectFactory.JsonSerialize(parkSpaceInfoRequest));
                var service = ObjectFactory.GetService<SzZhtcService>();
                var response = service.ParkSpaceInfo(content);
                if (response != null && response.Code == SzZhtcConfig.STATUS_SUCCESS)
                {
                    Logger.GetRoot().Info(string.Format("上传停车库（场）内车位数成功。"));
                    LogListView.Info(LogType.Park, string.Format("上传停车库（场）内车位数成功。"));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传停车库（场）内车位数失败：{0}", response == null ? SzZhtcConfig.STATUS_FAIL.ToString() : response.Message));
                    LogListView.Error(LogType.Park, string.Format("上传停车库（场）内车位数失败：{0}", response == null ? SzZhtcConfig.STATUS_FAIL.ToString() : response.Message));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传停车库（场）内车位数失败。"), ex);
                LogListView.Error(LogType.Park, string.Format("上传停车库（场）内车位数失败：{0}", ex.Message));
            }
        }
        /// <summary>
        /// 上传心跳（专供线程方法调用）
        /// </summary>
        private void UploadHeartbeat()
        {
            bool dataSourceFirst = true;
            int sleepTime = SzZhtcConfig.HeartBeatsInterval * 1000;
            int totalIdleTime = 0;

            while (Status != CommunicatorStatus.Stop)
            {
                while (!dataSourceFirst
                    && Status != CommunicatorStatus.Stop
                    && totalIdleTime < sleepTime)
                {
                    Thread.Sleep(300);
                    totalIdleTime += 300;
                }

                // Checked after the wait so that a stop during the wait sends no final heartbeat.
                if (Status == CommunicatorStatus.Stop)
                    break;

                totalIdleTime = 0;
                dataSourceFirst = false;
                try
                {
                    Logger.GetRoot().Info(string.Format("正在上传场库心跳......"));
                    LogListView.Info(LogType.Park, string.Format("正在上传场库心跳......"));
                    var service = ObjectFactory.GetService<SzZhtcService>();
                    var content = new SzZhtcRequest();
                    var data = new SzZhtcHeartBeatsRequest();
                    content.Data = new List<object>();
                    content.Data.Add(data);
                    // Signed over the heartbeat payload's JSON.
                    content.Sign = SzZhtcUtil.HMAC_SM3(SzZhtcConfig.Key, ObjectFactory.JsonSerialize(data));
                    var response = service.HeartBeats(content);
                    if (response != null && response.Code == SzZhtcConfig.STATUS_SUCCESS)
                    {
                        Logger.GetRoot().Info(string.Format("上传场库心跳成功。"));
                        LogListView.Info(LogType.Park, string.Format("上传场库心跳成功。"));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传场库心跳失败：{0}", response == null ? SzZhtcConfig.STATUS_FAIL.ToString() : response.Message));
                        LogListView.Error(LogType.Park, string.Format("上传场库心跳失败：{0}", response == null ? SzZhtcConfig.STATUS_FAIL.ToString() : response.Message));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传场库心跳失败："), ex);
                    LogListView.Error(LogType.Park, string.Format("上传场库心跳失败：{0}", ex.Message));
                }
            }
            Logger.GetRoot().Debug("退出线程UploadHeartbeat。");
        }


        /// <summary>
        /// 同步待补报车辆信息（专供线程方法调用）
        /// </summary>
        protected virtual void UploadReplenishCarInfo()
        {
            var service = ObjectFactory.GetService<SzZhtcService>();
            var leaveService = ObjectFactory.GetService<HstParkLeaveService>();
            var enterService = ObjectFactory.GetService<HstParkEnterService>();
            bool dataSourceFirst = true;
            int sleepTime = SzZhtcConfig.ParkCarInfoInterval * 1000;
            int totalIdleTime = 0;

            while (Status != CommunicatorStatus.Stop)
            {
                while (!dataSourceFirst
                    && Status != CommunicatorStatus.Stop
                    && totalIdleTime < sleepTime)
                {
                    Thread.Sleep(300);
                    totalIdleTime += 300;
                }
                // Goes ahead only when the clock reads 00:00:01, which is one second past
                // midnight. On any other iteration, continue skips the pull and leaves the wait
                // state unchanged.
                if (DateTime.Now.ToString("HH:mm:ss") != "00:00:01")
                    continue;

                if (Status == CommunicatorStatus.Stop)
                    break;

                totalIdleTime = 0;
                dataSourceFirst = false;

                try
                {
                    Logger.GetRoot().Info(string.Format("正在拉取补报车辆信息......"));
                    LogListView.Info(LogType.Park, string.Format("正在拉取补报车辆信息......"));

                    var content = new SzZhtcRequest();
                    var data = new SzZhtcReplenishCarInfoRequest();
                    data.CurrentPage = 1;//现在都拉第一页的，因为已经将返回的默认置为0；
                    // Only the first 50 entries are requested in each pull.
                    data.PageSize = 50;
                    content.Data = new List<object>();
                    content.Data.Add(data);
                    content.Sign = SzZhtcUtil.HMAC_SM3(SzZhtcConfig.Key, ObjectFactory.JsonSerialize(data));

                    var response = service.ReplenishCarInfo(content);
                    // A success code with null Data is handled as a failure and logged through the
                    // error branch.
                    if (response != null && response.Code == SzZhtcConfig.STATUS_SUCCESS && response.Data != null)
                    {
                        Logger.GetRoot().Info(string.Format("拉取补报车辆信息成功。"));
                        LogListView.Info(LogType.Park, string.Format("拉取补报车辆信息成功。"));
                        foreach (var item in response.Data)
                        {
                            if (item != null && item.PlateNoList.Any())
                            {
                                foreach (var num in item.PlateNoList)
                                {
                                    // Each plate is reset in both tables through a plate-keyed
                                    // UpdateUploadStatus. If either call throws, the catch ends
                                    // this pull, and the remaining plates wait for the next one.
                                    enterService.UpdateUploadStatus(num, 0);
                                    leaveService.UpdateUploadStatus(num, 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("拉取补报车辆信息失败：{0}", response == null ? SzZhtcConfig.STATUS_FAIL.ToString() : response.Message));
                        LogListView.Error(LogType.Park, string.Format("拉取补报车辆信息失败：{0}", response == null ? SzZhtcConfig.STATUS_FAIL.ToString() : response.Message));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("拉取补报车辆信息失败。"), ex);
                    LogListView.Error(LogType.Park, string.Format("拉取补报车辆信息失败：{0}", ex.Message));
                }
            }
            Logger.GetRoot().Debug("退出线程UploadReplenishCarInfo。");
        }
        #endregion
        /// <summary>
        /// 打印普通日志
        /// </summary>
        /// <param name="log"></param>
        /// <param name="view"></param>
        /// <param name="type"></param>
        /// <param name="leve"></param>
        private void PrintLog(string log, string view, LogType type, LogLevel leve)
        {
            // The file log gets log and the list view gets view. Levels other than Error, Info and
            // Warn write nothing.
            switch (leve)
            {
                case LogLevel.Error:
                    Logger.GetRoot().Error(log);
                    LogListView.Error(type, view);
                    break;
                case LogLevel.Info:
                    Logger.GetRoot().Info(log);
                    LogListView.Info(type, view);
                    break;
                case LogLevel.Warn:
                    Logger.GetRoot().Warn(log);
                    LogListView.Warn(type, view);
                    break;
            }
        }
    }
}
