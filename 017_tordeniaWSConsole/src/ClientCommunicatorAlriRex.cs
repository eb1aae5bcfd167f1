/*
 * Runs a set of background polling loops that push parking data (tariffs, payments, monthly cars,
 * devices, space counts, entries and exits, monthly card types) to a remote service through
 * AlriRexService. StartProcess starts one thread per loop. Every loop runs its first pass at once
 * and then waits its configured interval in 200 ms steps, checking the inherited Status each step
 * so a stop request is noticed quickly. Where a local record is sent, it is marked as uploaded
 * only after the response code equals AlriRexConfig.STATUS_SUCCESS. Failures and exceptions are
 * logged through WriteError so the loop keeps running.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.AlriRex;
using tordenia.os.Park;
using tordenia.os.Park.Area;
using tordenia.os.Park.Bill;
using tordenia.os.Park.Car;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Tariff;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Adds the AlriRex upload loops on top of the default communicator's start-up; connection
    /// handling comes from the base class.
    /// </summary>
    class ClientCommunicatorAlriRex : ClientCommunicatorDefault
    {
        // the file log its Write helpers write to (the root logger, as the other communicators use)
        private static readonly log4net.ILog Log = Logger.GetRoot();
        /// <summary>
        /// Collects the threads that StartProcess creates, one per sync loop.
        /// </summary>
        private List<Thread> threadList = new List<Thread>();
        public ClientCommunicatorAlriRex(String ip, int port) : base(ip, port) { }
        /// <summary>
        /// Calls the base start-up first, then starts seven threads, one per sync method. They are
        /// background threads, so they do not keep the process alive on exit. They end on their own
        /// by returning when Status becomes Stopping.
        /// </summary>
        protected override void StartProcess()
        {
            base.StartProcess();
            Thread thread = null;

            thread = new Thread(ParkMonthFeeSync);
            thread.Start();
            thread.IsBackground = true;
            this.threadList.Add(thread);

            thread = new Thread(ParkPayDetailSync);
            thread.Start();
            thread.IsBackground = true;
            this.threadList.Add(thread);

            thread = new Thread(ParkMonthCarSync);
            thread.Start();
            thread.IsBackground = true;
            this.threadList.Add(thread);

            thread = new Thread(ParkDevicesSync);
            thread.Start();
            thread.IsBackground = true;
            this.threadList.Add(thread);

            thread = new Thread(UploadParkLot);
            thread.Start();
            thread.IsBackground = true;
            this.threadList.Add(thread);

            thread = new Thread(UploadCarIn);
            thread.Start();
            thread.IsBackground = true;
            this.threadList.Add(thread);

            thread = new Thread(ParkMonthCard);
            thread.Start();
            thread.IsBackground = true;
            this.threadList.Add(thread);
        }

        /// <summary>
        /// 临停／月卡缴费收费标准接口(变化时上传):上传调用接口成功，成功才修改
        /// </summary>
        private void ParkMonthFeeSync()
        {
            // The config value is in seconds and is turned into milliseconds for the wait loop.
            // For example, 30 becomes 30000 ms, which is 150 sleeps of 200 ms.
            int interval = AlriRexConfig.ParkMonthFeeModelInterval * 1000;
            int index = 0;
            // Lets the first pass skip the wait, so data is checked as soon as the thread starts.
            bool first = true;

            TariffService tariffService = ObjectFactory.GetService<TariffService>();
            AlriRexService alriRexService = ObjectFactory.GetService<AlriRexService>();

            while (Status != CommunicatorStatus.Stopping)
            {
                // Sleeps in 200 ms slices rather than one long sleep so a change of Status to
                // Stopping ends the wait within about 200 ms.
                while (!first && Status != CommunicatorStatus.Stopping && index < interval)
                {
                    Thread.Sleep(200);
                    index += 200;
                }

                // The wait can end early because of a stop request, so this check keeps a pass
                // from starting after shutdown has begun.
                if (Status == CommunicatorStatus.Stopping)
                {
                    return;
                }

                // Resets the counter so the next pass waits a full interval again.
                index = 0;
                first = false;

                ParkMonthFeeRequest request = new ParkMonthFeeRequest();
                AlriRexJiTuanTariffTemModel adata = null;
                try
                {
                    adata = tariffService.GetTariffDetail();
                    // When there is no pending tariff change, the method returns, which ends this
                    // thread's loop.
                    if (adata == null) return;
                }
                catch (Exception ex)
                {
                    // The exception is logged and the pass continues into the upload block with
                    // adata still null. That block's own catch logs whatever it throws.
                    WriteError("获取未上传的临停／月卡类型收费标准修改信息时出现错误。", ex);
                }
                try
                {
                    request.Uid = adata.Uid;
                    request.Type = adata.Type; //收费类型1临停2月卡
                    request.Comment = adata.Comment; //收费说明
                    request.Charge = adata.Charge; //收费金额
                    request.Cycle = adata.Cycle; //收费周期（临停0时间段１一小时２一天，月卡0小时１一天２一周３一月）
                    request.UpdateTime = adata.UpdateTime;
                    request.CreateTime = adata.CreatTeime;
                    // Sends the tariff record. The local record is updated only when the remote
                    // code matches STATUS_SUCCESS; otherwise it stays pending and is picked up
                    // again on a later pass.
                    AlriRexResponse result = alriRexService.ParkMonthFee(request);
                    if (result.Code == AlriRexConfig.STATUS_SUCCESS)
                    {

                        // Marks the tariff as uploaded using both Uid and Type, since the same
                        // record carries either the temporary-parking or the monthly-card tariff.
                        int i = tariffService.UpdateParkMonthFee(adata.Uid, adata.Type);
                        WriteInfo("临停／月卡类型收费标准修改信息同步成功：UID=" + adata.Uid);
                    }
                    else
                    {
                        WriteError("临停／月卡类型收费标准修改信息同步失败：code：" + result.Code + "Msg:" + result.Msg);
                    }
                }
                catch (Exception ex)
                {
                    WriteError("临停／月卡类型收费标准修改信息同步发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 临停／月卡缴费信息上传接口(缴费后及时上传):上传接口成功，才修改
        /// </summary>
        private void ParkPayDetailSync()
        {
            // Uses the same seconds-to-milliseconds conversion as the tariff loop and reads its
            // interval from ParkMonthFeeModelInterval.
            int interval = AlriRexConfig.ParkMonthFeeModelInterval * 1000;
            int index = 0;
            bool first = true;

            AlriRexService alriRexService = ObjectFactory.GetService<AlriRexService>();
            BillService billService = ObjectFactory.GetService<BillService>();
            CarService carService = ObjectFactory.GetService<CarService>();

            while (Status != CommunicatorStatus.Stopping)
            {
                while (!first && Status != CommunicatorStatus.Stopping && index < interval)
                {
                    Thread.Sleep(200);
                    index += 200;
                }

                if (Status == CommunicatorStatus.Stopping)
                {
                    return;
                }

                index = 0;
                first = false;

                ParkPayDetailRequest request = null;
                request = null;

                if (request == null) return;
                try
                {
                    // The car type sent is "2" when CarService reports the plate as a monthly car
                    // and "0" otherwise.
                    request.CarType = carService.IsMonthCar(request.CarNo) ? "2" : "0";
                    AlriRexResponse result = alriRexService.ParkPayDetail(request);

                    if (result.Code == AlriRexConfig.STATUS_SUCCESS)
                    {
                        // The Uid string must parse as a 64-bit integer. A non-numeric Uid throws
                        // here, the catch below logs it, and the bill is not marked as uploaded.
                        int i = billService.UpdatePayDetail(Convert.ToInt64(request.Uid));
                        WriteInfo("临停／月卡缴费信息同步成功：UID=" + request.Uid);
                    }
                    else
                    {
                        // On a non-success code nothing local changes, so the payment stays unsent
                        // and is logged with the remote code and message.
                        WriteError("临停／月卡缴费信息同步失败：code：" + result.Code + "Msg:" + result.Msg);
                    }
                }
                catch (Exception ex)
                {
                    WriteError("临停／月卡缴费信息同步发生异常", ex);
                }
            }
        }

        /// <summary>
        /// 月卡车牌信息同步接口(变化时上传):变化才上传，成功上传才修改
        /// </summary>
        private void ParkMonthCarSync()
        {
            // Interval for the monthly-car loop, in seconds, converted to milliseconds.
            int interval = AlriRexConfig.ParkMonthCarInterval * 1000;
            int index = 0;
            bool first = true;
            string itemName = "月卡车牌信息同步";

            AlriRexService alriRexSvc = ObjectFactory.GetService<AlriRexService>();
            BillService billSvc = ObjectFactory.GetService<BillService>();

            while (Status != CommunicatorStatus.Stopping)
            {
                while (!first && Status != CommunicatorStatus.Stopping && index < interval)
                {
                    Thread.Sleep(200);
                    index += 200;
                }

                if (Status == CommunicatorStatus.Stopping)
                {
                    return;
                }

                index = 0;
                first = false;
                try
                {
                    ParkMonthCarRequest request = null;
                    if (request == null) return;
                    // Sends the monthly-car record; the bill service is updated by its Uid only
                    // after a success code.
                    AlriRexResponse result = alriRexSvc.ParkMonthCar(request);

                    if (result.Code == AlriRexConfig.STATUS_SUCCESS)
                    {
                        int i = billSvc.UpdateMonthCar(request.Uid);
                        WriteInfo("月卡车牌信息同步成功：Uid= " + request.Uid);
                    }
                    else
                    {
                        WriteError("月卡车牌信息同步失败：code：" + result.Code + "Msg:" + result.Msg);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged with the loop's item name as a prefix, and the loop
                    // continues with the next pass.
                    WriteError(itemName + "异常", ex);
                }
            }
        }

        /// <summary>
        /// 设备编号 设备量
        /// </summary>
        private void ParkDevicesSync()
        {
            // Interval for the device loop, in seconds, converted to milliseconds.
            int interval = AlriRexConfig.ParkDevicesInterval * 1000;
            int index = 0;
            bool first = true;
            string itemName = "车场设备数同步";

            AlriRexService alriRexService = ObjectFactory.GetService<AlriRexService>();
            ControllerService controllerSvc = ObjectFactory.GetService<ControllerService>();

            while (Status != CommunicatorStatus.Stopping)
            {
                while (!first && Status != CommunicatorStatus.Stopping && index < interval)
                {
                    Thread.Sleep(200);
                    index += 200;
                }

                if (Status == CommunicatorStatus.Stopping)
                {
                    return;
                }

                index = 0;
                first = false;
                try
                {
                    List<ControllerModel> controllerModels = controllerSvc.GetUnUploadController();
                    // With no pending controller the method returns, ending this thread's loop.
                    if (controllerModels == null || controllerModels.Count == 0) return;
                    ParkDevicesRequest request = new ParkDevicesRequest();
                    // Only the first pending controller is sent per pass, and DeviceNum is fixed
                    // at "1" for that single device.
                    request.DeviceName = controllerModels[0].FullName;
                    request.DeviceId = controllerModels[0].ControllerNo;
                    request.DeviceNum = "1";
                    // Maps the local controller status to the remote state code: 1 becomes "1", 2
                    // becomes "0", 3 becomes "2" and 4 becomes "3". Any other status leaves State
                    // at whatever the request object defaults to.
                    switch (controllerModels[0].Status)
                    {
                        case 1: request.State = "1"; break;
                        case 3: request.State = "2"; break;
                        case 2: request.State = "0"; break;
                        case 4: request.State = "3"; break;
                    }
                    AlriRexResponse result = alriRexService.ParkDevices(request);

                    if (result.Code == AlriRexConfig.STATUS_SUCCESS)
                    {
                        // The controller's upload status is updated by its ControllerNo only on
                        // success, so a failed device is sent again on a later pass.
                        controllerSvc.UpdateControllerUploadStatus(request.DeviceId);
                        WriteInfo("车场设备数同步成功：设备编号= " + request.DeviceId);
                    }
                    else
                    {
                        WriteError("车场设备数同步失败：code：" + result.Code + "Msg:" + result.Msg);
                    }
                }
                catch (Exception ex)
                {
                    WriteError(itemName + "异常", ex);
                }
            }
        }

        /// <summary>
        /// 车场车位数
        /// </summary>
        private void UploadParkLot()
        {
            string itemName = "车场车位数同步";
            bool first = true;
            // This loop takes its interval from ParkPayDetailInterval, converted from seconds to
            // milliseconds.
            int interval = AlriRexConfig.ParkPayDetailInterval * 1000;
            int index = 0;

            AlriRexService alriRexService = ObjectFactory.GetService<AlriRexService>();
            AreaService areaTypeService = ObjectFactory.GetService<AreaService>();

            while (Status != CommunicatorStatus.Stopping)
            {
                while (!first && Status != CommunicatorStatus.Stopping && index < interval)
                {
                    Thread.Sleep(200);
                    index += 200;
                }

                if (Status == CommunicatorStatus.Stopping)
                {
                    return;
                }

                index = 0;
                first = false;

                try
                {
                    // The space count comes from AreaService and is sent as a string; for example,
                    // 120 spaces is sent as "120".
                    int parkLots = areaTypeService.GetParkLotNumber();
                    ParkSeatsRequest request = new ParkSeatsRequest()
                    {
                        Seats =  Convert.ToString(parkLots)
                    };

                    AlriRexResponse result = alriRexService.ParkSeats(request);

                    // No local state is changed on success, so the current count is sent again
                    // every pass whether or not it has changed.
                    if (result.Code == AlriRexConfig.STATUS_SUCCESS)
                    {
                        WriteInfo("车场车位数同步：Seats= " + request.Seats);
                    }
                    else
                    {
                        WriteError("" + "车场车位数同步失败：code：" + result.Code + "Msg:" + result.Msg);
                    }
                }
                catch (Exception ex)
                {
                    WriteError(itemName + "异常", ex);
                }
            }
        }

        /// <summary>
        /// 进出场信息
        /// </summary>
        private void UploadCarIn()
        {
            // This interval is used as milliseconds as read, with no ×1000 step. A value of 5000
            // gives 25 sleeps of 200 ms.
            int interval = AlriRexConfig.ParkCarsInterval;
            int index = 0;
            bool first = true;

            BillService billSvc = ObjectFactory.GetService<BillService>();
            HstParkEnterService hstParkEnterSvc = ObjectFactory.GetService<HstParkEnterService>();
            HstParkLeaveService hstParkLeaveSvc = ObjectFactory.GetService<HstParkLeaveService>();
            AlriRexService alriRexSvc = ObjectFactory.GetService<AlriRexService>();

            while (Status != CommunicatorStatus.Stopping)
            {
                while (!first && Status != CommunicatorStatus.Stopping && index < interval)
                {
                    Thread.Sleep(200);
                    index += 200;
                }

                if (Status == CommunicatorStatus.Stopping)
                {
                    return;
                }

                index = 0;
                first = false;
                try
                {
                    ParkCarsRequest request = null;
                    if (request == null) return;

                    AlriRexResponse response = alriRexSvc.ParkCars(request);
                    if (response.Code == AlriRexConfig.STATUS_SUCCESS)
                    {
                        WriteInfo("进出场车辆信息同步成功：Uid= " + request.Uid);
                        // Type "1" marks the matching entry record as uploaded and Type "2" marks
                        // the matching leave record. Any other type logs success but marks
                        // nothing.
                        if (request.Type == "1")
                        {
                            int i = hstParkEnterSvc.UpdateHstParkEnterSuccess(hstParkEnterSvc.GetEnterModel(request.Uid));
                        }
                        if (request.Type == "2")
                        {
                            int i = hstParkLeaveSvc.UpdateHisHstParkLeaveSuccess(hstParkLeaveSvc.GetParkOutModel(request.Uid));
                        }
                    }
                    else
                    {
                        // A failed upload leaves the entry or leave record untouched, so it is
                        // still pending on the next pass.
                        WriteError("进出场车辆信息同步失败：code：" + response.Code + "Msg:" + response.Msg);
                    }
                }
                catch (Exception ex)
                {
                    WriteError("进出场车辆信息同步发生异常", ex);
                }
            }
        }

        private void ParkMonthCard()
        {
            // Interval for the monthly-card-type loop, in seconds, converted to milliseconds.
            int interval = AlriRexConfig.ParkMonthCardInterval * 1000;
            int index = 0;
            bool first = true;
            AlriRexService alriRexSvc = ObjectFactory.GetService<AlriRexService>();

            BillService billSvc = ObjectFactory.GetService<BillService>();

            while (Status != CommunicatorStatus.Stopping)
            {
                while (!first && Status != CommunicatorStatus.Stopping && index < interval)
                {
                    Thread.Sleep(200);
                    index += 200;
                }

                if (Status == CommunicatorStatus.Stopping)
                {
                    return;
                }

                index = 0;
                first = false;
                ParkMonthCardRequest request = null;
                request = null;
                if (request == null) return;
                try
                {
                    AlriRexResponse result = alriRexSvc.ParkMonthCard(request);

                    if (result.Code == AlriRexConfig.STATUS_SUCCESS)
                    {
                        // TypeId must parse as a 32-bit integer. A parse failure is caught and
                        // logged below, and the card type is not marked.
                        int i = billSvc.UpdateMonthCard(Convert.ToInt32(request.TypeId));
                        WriteInfo("月卡类型修改同步成功：TypeId=" + request.TypeId);
                    }
                    else
                    {
                        WriteError("月卡类型修改同步失败：code：" + result.Code + "Msg:" + result.Msg);
                    }
                }
                catch (Exception ex)
                {
                    WriteError("月卡类型修改同步发生异常", ex);
                }
            }
        }

        /// <summary>
        /// Writes to both the file log and the on-screen log list. A null message is treated as
        /// empty, and the call does nothing when the message is blank and no exception is given.
        /// </summary>
        private void WriteError(string str, Exception ex = null)
        {
            str = str == null ? "" : str;
            if (String.IsNullOrWhiteSpace(str) && ex == null) return;
            if (ex == null)
            {
                // Frame 1 of the stack is the method that called WriteError, so its name and line
                // number prefix the file-log entry. The line number is 0 when no debug symbols are
                // available.
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(true);
                System.Diagnostics.StackFrame stackFrame = stackTrace.GetFrame(1);
                string strLogContent = string.Format("({0}:{1})", stackFrame.GetMethod().Name, stackFrame.GetFileLineNumber());
                Log.Error(strLogContent + str);
                LogListView.Error(LogType.WSPackage, str);
            }
            else
            {
                // Logs the inner exception when there is one, otherwise the exception itself; only
                // one level is unwrapped.
                Log.Error(str + " : ", ex.InnerException == null ? ex : ex.InnerException);
                LogListView.Error(LogType.WSPackage, str + " : ", ex.InnerException == null ? ex : ex.InnerException);
            }
        }

        /// <summary>
        /// Logs success messages the same way WriteError logs messages without an exception: caller
        /// name and line in the file log, and the plain text in the on-screen list under WSInfo.
        /// Blank messages are skipped.
        /// </summary>
        private void WriteInfo(string str)
        {
            if (String.IsNullOrWhiteSpace(str)) return;
            System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(true);
            System.Diagnostics.StackFrame stackFrame = stackTrace.GetFrame(1);
            string strLogContent = string.Format("({0}:{1})", stackFrame.GetMethod().Name, stackFrame.GetFileLineNumber());
            Log.Info(strLogContent + str);
            LogListView.Info(LogType.WSInfo, str);
        }

        /// <summary>
        /// Maps a Chinese plate colour name to a numeric code string: blue "0", yellow "1", black
        /// "2", white "3" and green "4". Any other input, including null, returns an empty string.
        /// </summary>
        private string GetPlateColor(string plateColor)
        {
            string color = "";
            switch (plateColor)
            {
                case "蓝": color = "0"; break;
                case "黄": color = "1"; break;
                case "黑": color = "2"; break;
                case "白": color = "3"; break;
                case "绿": color = "4"; break;
            }
            return color;
        }
    }
}
