/*
 * Pushes this site's parking data to the Lormetec platform through LormetecService, using one
 * login thread and six upload threads that share the inherited Status and the token. StartProcess
 * starts the login loop. The first successful login starts the upload threads, and later logins
 * only renew token and Timeout. Each upload thread loops until Status is Closed: it reads data
 * from the area, controller, car or deal services, sends it, and marks entry, exit and charge
 * records after a successful send. Close must set Closed before it aborts the upload threads, and
 * it logs out with the current token last.
 */
using tordenia.os.Custom.Lormetec;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using tordenia.os.Park.Deal;
using tordenia.os.Park.Car;
using tordenia.os.Park.Area;
using tordenia.os.Park.Controller;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using System.Diagnostics;
using tordenia.os.Common;
using tordenia.os.Gate;
using tordenia.os.Communicator;
using Communicate = tordenia.os.Communicator.Communicate;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Lormetec client: one thread logs in and renews the token, and after the first login six upload
    /// threads start, each polling until Status becomes Closed.
    /// </summary>
    public class ClientCommunicatorLormetec : ClientCommunicatorDefault
    {
        /// <summary>
        /// Set by LoginProc on success and cleared by a failed login or a successful logout;
        /// LogoutProc makes no call while it is blank.
        /// </summary>
        private string token { get; set; }
        private string MqttId { get; set; }
        private string MqttName { get; set; }
        private string MqttPwd { get; set; }
        /// <summary>
        /// Holds the six upload threads so Close can abort and join them; the login thread is not
        /// added and ends on its own once it sees Status Closed after its sleep.
        /// </summary>
        private List<Thread> threadList = new List<Thread>(); //管理所有线程
        /// <summary>
        /// Cleared after the first successful login so the upload threads are started only once;
        /// later logins only renew the token and Timeout.
        /// </summary>
        private bool fisrtStartUp = true;
        public ClientCommunicatorLormetec(string ip, int port) : base(ip, port)
        {
        }

        protected override void StartProcess()
        {
            base.StartProcess();
            // The login thread is a background thread; the upload threads are created without
            // IsBackground and so are foreground threads.
            var loginThread = new Thread(LoginProc) { IsBackground = true };
            loginThread.Start();
        }

        /// <summary>
        /// Called only from LoginProc on the first successful login; each thread is started and
        /// then added to threadList for Close.
        /// </summary>
        private void StartUploadProc()
        {
            //停车场信息上传
            var parkinfoThread = new Thread(ParkInfo);
            parkinfoThread.Start();
            threadList.Add(parkinfoThread);

            //设备信息上传
            var equipinfoThread = new Thread(EquipInfo);
            equipinfoThread.Start();
            threadList.Add(equipinfoThread);

            //车位信息上传
            var parkspaceThread = new Thread(ParkSpace);
            parkspaceThread.Start();
            threadList.Add(parkspaceThread);

            //车辆入场信息上传
            var carInThread = new Thread(UploadCarIn);
            carInThread.Start();
            threadList.Add(carInThread);

            //车辆出场信息上传
            var carOutThread = new Thread(UploadCarOut);
            carOutThread.Start();
            threadList.Add(carOutThread);

            //车辆缴费记录上报
            var carChargeThread = new Thread(UploadCarCharge);
            carChargeThread.Start();
            threadList.Add(carChargeThread);
        }

        /// <summary>
        /// Status is set to Closed first so every polling loop stops at its next check. Threads
        /// still alive are then aborted and joined, so Close blocks until each has ended, and the
        /// logout runs only after all uploads have stopped.
        /// </summary>
        public override void Close()
        {
            base.Status = Communicate.CommunicatorStatus.Closed;

            if (threadList == null)
            {
                return;
            }
            foreach (var thread in threadList)
            {
                if (thread != null && thread.IsAlive)
                {
                    thread.Abort();
                    thread.Join();
                }
            }
            LogoutProc();
        }

        /// <summary>
        /// Logs in, sleeps Timeout seconds, then logs in again to renew the token; for example,
        /// timeOut 1800 gives a new login every 30 minutes. A Timeout of zero or less ends the loop
        /// after one login. A result_code other than 0 clears token and Timeout and ends the loop
        /// with no retry. An exception is logged and the loop tries again.
        /// </summary>
        private void LoginProc()
        {
            string FunctionTag = "登录";
            var lormetecSerice = ObjectFactory.GetService<LormetecService>();
            WriteInfo(FunctionTag);
            while (Status != Communicate.CommunicatorStatus.Closed)
            {
                try
                {
                    var input = new LormetecLogin();
                    input.cno = LormetecConfig.cno;
                    input.usr = LormetecConfig.usr;
                    input.psw = LormetecConfig.psw;
                    var res = lormetecSerice.Login(input);
                    if (res.result_code == 0)
                    {
                        WriteInfo(FunctionTag + "成功");
                        token = res.token;
                        Timeout = res.timeOut;
                        if (fisrtStartUp)
                        {
                            StartUploadProc();
                            fisrtStartUp = false;
                        }
                        if (Timeout != -1 && Timeout > 0)
                        Thread.Sleep(1000 * Timeout);
                        else
                            return;
                    }
                    else
                    {
                        WriteError(FunctionTag + "失败," + res.message);
                        token = string.Empty;
                        Timeout = 0;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(FunctionTag + "发生异常,", ex);
                }
            }
        }

        /// <summary>
        /// Called from Close, it sends one logout with the current token. A blank token, left by no
        /// login or a failed one, skips the call, and errors are only logged.
        /// </summary>
        private void LogoutProc()
        {
            string FunctionTag = "注销";
            var lormetecSerice = ObjectFactory.GetService<LormetecService>();
            WriteInfo(FunctionTag);
            var RetryCount = 0;
            try
            {
                var input = new LormetecLogOut();
                input.cno = LormetecConfig.cno;
                input.tn = token;
                if (string.IsNullOrWhiteSpace(token))
                {
                    return;
                }
                var res = lormetecSerice.Logout(input);
                if (res.result_code == 0)
                {
                    token = "";
                    WriteInfo(FunctionTag + "成功");
                }
                else
                {
                    WriteError(FunctionTag + "失败" + res.message);
                }
            }
            catch (Exception ex)
            {
                WriteError(FunctionTag + "发生异常", ex);
            }
        }

        //停车场信息上传
        private void ParkInfo()
        {
            string FunctionTag = "上传车场信息";
            var lormetecSerice = ObjectFactory.GetService<LormetecService>();
            var areaService = ObjectFactory.GetService<AreaService>();
            
            bool isFirst = true; //是否是第一次
            // The config value is in seconds, so "30" gives 30000 ms; int.Parse is outside the
            // try, so a missing or non-numeric value ends this thread with an exception.
            var timeInterval = int.Parse(Config.Get("Lormetec.parkinfo.Interval")) * 1000;
            int sleep = 0;

            while (Status != Communicate.CommunicatorStatus.Closed)
            {
                // The first pass skips this wait. Later passes wait the interval in 200 ms steps,
                // so a Closed status is seen within about 200 ms.
                while (!isFirst && Status != Communicate.CommunicatorStatus.Closed && sleep < timeInterval)
                {
                    Thread.Sleep(200);
                    sleep += 200;
                }
                if (Status == Communicate.CommunicatorStatus.Closed)
                {
                    return;
                }
                sleep = 0;
                isFirst = false;
                try
                {
                    var realtimeStallInfo = areaService.GetRealtimeStallInfo(); //实时车位信息

                    var lormetecParkInfo = new LormetecParkInfoModel();
                    lormetecParkInfo.From(realtimeStallInfo);
                    var res = lormetecSerice.ThirdAPI_parkinfo(lormetecParkInfo);
                    if (res.result_code == 0)
                    {
                        WriteInfo(FunctionTag + "成功");
                        // Because every reply is followed by a 60 s sleep, uploads are spaced by
                        // the interval plus 60 s; a 30 s setting gives about 90 s.
                        Thread.Sleep(60000);//1分钟出发一次
                    }
                    else
                    {
                        WriteError(FunctionTag + "失败," + res.message);
                        Thread.Sleep(60000);//1分钟出发一次
                    }
                }
                catch (Exception ex)
                {
                    WriteError(FunctionTag + "发生异常,", ex);
                    Thread.Sleep(20 * 1000);//出错20秒后再启动
                }
            }
        }

        //设备信息上传
        private void EquipInfo()
        {
            string FunctionTag = "设备信息上传";
            var lormetecSerice = ObjectFactory.GetService<LormetecService>();
            var controllerService = ObjectFactory.GetService<ControllerService>();
            
            bool isFirst = true; //是否是第一次
            // Read in seconds like the park info interval, and likewise parsed outside the try.
            int timeInterval = int.Parse(Config.Get("Lormetec.equipinfo.Interval")) * 1000;
            int sleep = 0;

            while (Status != Communicate.CommunicatorStatus.Closed)
            {
                while (!isFirst && Status != Communicate.CommunicatorStatus.Closed && sleep < timeInterval)
                {
                    Thread.Sleep(200);
                    sleep += 200;
                }
                if (Status == Communicate.CommunicatorStatus.Closed)
                {
                    break;
                }
                sleep = 0;
                isFirst = false;
                try
                {
                    var controllers = controllerService.GetControllerList(new ControllerConditionModel());

                    var lormetecEquipInfo = new LormetecEquipInfoModel();

                    // Each controller is fed into the same request model, and one key per
                    // controller is added; Add throws on a repeated key, which the catch logs
                    // before a 20 s pause.
                    Dictionary<string, string> dicGuid = new Dictionary<string, string>(); //记录guid和设备ID的对应关系
                    foreach (var item in controllers)
                    {
                        lormetecEquipInfo.From(item);
                        var guid = LormetecConfig.GetGUID("E163F107018CAF0387C1A0BCA1705491", item.DeviceID.ToString());
                        dicGuid.Add(guid, item.DeviceID.ToString());
                    }
                    // The count is zero only when no controllers came back; then nothing is sent
                    // and the loop goes straight to the next interval wait.
                    if (dicGuid.Count > 0)
                    {
                        var res = lormetecSerice.ThirdAPI_equipinfo(lormetecEquipInfo);
                        if (res.result_code == 0)
                        {
                            WriteInfo($"{FunctionTag}成功,上传{lormetecEquipInfo.data_items.Count()}条记录");
                            Thread.Sleep(60000);//1分钟出发一次
                        }
                        else
                        {
                            WriteError(FunctionTag + "失败" + res.message);
                            Thread.Sleep(20 * 1000);//出错20秒后再启动
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(FunctionTag + "发生异常", ex);
                    Thread.Sleep(20 * 1000);//出错20秒后再启动
                }
            }
        }

        //车位信息上传
        private void ParkSpace()
        {
            bool isFirst = true; //是否是第一次
            // Fixed at one minute rather than read from Config.
            var timeInterval = 1 * 60 * 1000;
            var sleep = 0;
            var lormetecSerice = ObjectFactory.GetService<LormetecService>();
            AreaService areaService = ObjectFactory.GetService<AreaService>();
            while (Status != Communicate.CommunicatorStatus.Closed)
            {
                while (!isFirst && Status != Communicate.CommunicatorStatus.Closed && sleep < timeInterval)
                {
                    Thread.Sleep(200);
                    sleep += 200;
                }
                if (Status == Communicate.CommunicatorStatus.Closed)
                {
                    return;
                }
                sleep = 0;
                isFirst = false;
                try
                {
                    AreaRealtimeStallInfo areaRealtimeStallInfo = areaService.GetRealtimeStallInfo();
                    if (areaRealtimeStallInfo == null)
                    {
                        // continue returns to the interval wait, so a null snapshot delays the
                        // next try by a full minute.
                        continue;
                    }
                    LormetecParkspaceModel lormetecParkspaceModel = new LormetecParkspaceModel();
                    lormetecParkspaceModel.From(areaRealtimeStallInfo);
                    LormetecResult lormetecResult = lormetecSerice.ThirdAPI_parkspace(lormetecParkspaceModel);
                    if (lormetecResult.result_code == 0)
                    {
                        WriteInfo($"场内车辆数上传成功");
                    }
                    else
                    {
                        WriteError($"场内车辆数上传失败," + lormetecResult.message);
                    }
                }
                catch (Exception ex)
                {
                    // Only the stack trace is written here, not the exception message.
                    Logger.GetRoot().Error($"{"场内车辆数上传"}:{ex.StackTrace}]");
                    // The error is logged and the upload is tried again after the next interval.
                }
            }
        }

        //车辆入场信息上传
        private void UploadCarIn()
        {
            bool isFirst = true; //是否是第一次
            // Entry records are polled every 10 s, in the same 200 ms steps as the other loops.
            var timeInterval = 10 * 1000;
            var sleep = 0;
            var lormetecSerice = ObjectFactory.GetService<LormetecService>();
            CarService carService = ObjectFactory.GetService<CarService>();
            try
            {
                while (Status != Communicate.CommunicatorStatus.Closed)
                {
                    while (!isFirst && Status != Communicate.CommunicatorStatus.Closed && sleep < timeInterval)
                    {
                        Thread.Sleep(200);
                        sleep += 200;
                    }
                    if (Status == Communicate.CommunicatorStatus.Closed)
                    {
                        break;
                    }
                    sleep = 0;
                    isFirst = false;
                    try
                    {

                    var updateCarIn = carService.GetUploadCarInDetailListBySendFlag(10);
                    // An empty or null batch skips the send and returns to the 10 s wait.
                    if (updateCarIn == null || updateCarIn.Count == 0)
                    {
                        continue;
                    }

                    var lormetecCarIn = new LormetecCarInModel();

                    // Every fetched record goes into one request, so the batch is either marked as
                    // a whole or not at all.
                    foreach (var item in updateCarIn)
                    {
                        lormetecCarIn.FromCarIn(item);
                    }
                    var res = lormetecSerice.ThirdAPI_carIn(lormetecCarIn);

                    if (res.result_code == 0)
                    {
                        // The InSeqNo values are marked only after result_code 0; on failure they
                        // stay unmarked for the next pass.
                        carService.UpdateCarInDetailUploadStatus((from p in updateCarIn select p.InSeqNo).ToList());
                        WriteInfo($"{"车辆入场信息上传"}成功,上传{lormetecCarIn.data_items.Count()}条记录");
                    }
                    else
                    {
                        WriteError($"车辆入场信息上传失败," + res.message);
                        // Per-item errors are logged only where error_code is 1.
                        foreach (var item in res.data_items)
                        {
                            if(item.error_code==1)
                            WriteError($"{"车辆入场信息上传"}失败,item_id={item.item_id},失败信息：{item.error_message}");
                        }

                    }

                    }
                    catch (Exception ex) when (!(ex is ThreadAbortException))
                    {
                        // The filter lets a ThreadAbortException from Close skip this catch and
                        // reach the outer one, which logs it and rethrows.
                        Logger.GetRoot().Error($"{"车辆入场信息上传"}:{ex.StackTrace}]");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"{"车辆入场信息上传"}:{ex.StackTrace}]");
                // An error in one pass is logged inside the loop and the next pass goes on; only
                // what escapes the loop ends entry uploads.
                throw;
            }
        }

        //车辆出场信息上传
        private void UploadCarOut()
        {
            // Same flow as UploadCarIn, but for exit records, which are marked by CardInOutID
            // after a successful send.
            bool isFirst = true; //是否是第一次
            var timeInterval = 10 * 1000;
            var sleep = 0;
            var lormetecSerice = ObjectFactory.GetService<LormetecService>();
            CarService carService = ObjectFactory.GetService<CarService>();
            try
            {
                while (Status != Communicate.CommunicatorStatus.Closed)
                {
                    while (!isFirst && Status != Communicate.CommunicatorStatus.Closed && sleep < timeInterval)
                    {
                        Thread.Sleep(200);
                        sleep += 200;
                    }
                    if (Status == Communicate.CommunicatorStatus.Closed)
                    {
                        break;
                    }
                    sleep = 0;
                    isFirst = false;
                    try
                    {

                    var updateCarOut = carService.GetParkOutDetailList(10);
                    if (updateCarOut == null || updateCarOut.Count == 0)
                    {
                        continue;
                    }

                    var lormetecCarOut = new LormetecCarOutModel();

                    foreach (var item in updateCarOut)
                    {
                        lormetecCarOut.FromCarOut(item);
                    }
                    var res = lormetecSerice.ThirdAPI_carOut(lormetecCarOut);

                    if (res.result_code == 0)
                    {
                        // On failure no CardInOutID is marked, so the same exits stay pending for
                        // the next pass.
                        carService.UpdateParkOutDetailStatus((from p in updateCarOut select p.CardInOutID).ToList());
                        WriteInfo($"{"车辆出场信息上传"}成功,上传{lormetecCarOut.data_items.Count()}条记录");
                    }
                    else
                    {
                        WriteError($"车辆出场信息上传失败," + res.message);
                        foreach (var item in res.data_items)
                        {
                            if(item.error_code==1)
                            WriteError($"{"车辆出场信息上传"}失败,item_id={item.item_id},失败信息：{item.error_message}");
                        }

                    }

                    }
                    catch (Exception ex) when (!(ex is ThreadAbortException))
                    {
                        // Abort from Close bypasses this catch through the filter and is logged
                        // and rethrown by the outer catch.
                        Logger.GetRoot().Error($"{"车辆出场信息上传"}:{ex.StackTrace}]");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"{"车辆出场信息上传"}:{ex.StackTrace}]");
                throw;
            }
        }

        //车辆缴费记录上报
        private void UploadCarCharge()
        {
            string FunctionTag = "车辆缴费记录上报";
            var lormetecSerice = ObjectFactory.GetService<LormetecService>();
            CarService carService = ObjectFactory.GetService<CarService>();
            DealService dealService = ObjectFactory.GetService<DealService>();
            try
            {
                while (Status != Communicate.CommunicatorStatus.Closed)
                {
                    // This loop pauses only 1 s between passes and has no try inside it, so any
                    // exception leaves the loop, is logged with the current phase's FunctionTag
                    // and rethrown, ending charge uploads.
                    Thread.Sleep(1000);
                    //先取出场后的中央缴费记录
                    FunctionTag = "出场后中央缴费记录";
                    // Phase one sends center payments made after exit, each matched to its exit
                    // record.
                    var upReqModel = new LormetecCarChargeModel();
                    var inOutInfoList = dealService.GetUploadInOutChargeCenterDataList(10);
                    List<CarOutModel> carOutList;
                    //写入车辆,出口信息
                    if (inOutInfoList != null && inOutInfoList.Count > 0)
                    {
                        // Exits are looked up by converting each CardInId to int, so a value
                        // Convert.ToInt32 cannot convert throws and ends the thread.
                        carOutList = carService.GetCarOutByOutSeqNo(inOutInfoList.Select(p => Convert.ToInt32(p.CardInId)).ToList());
                        // If no exits come back, nothing is sent and nothing is marked in this
                        // phase.
                        if (carOutList != null && carOutList.Count > 0)
                        {
                            foreach (var item in inOutInfoList)
                            {
                                // Center payments with no matching exit are left out of the
                                // request and stay unmarked, so a later batch tries them again.
                                var carOutModel = carOutList.Find(p => p.OutSeqNo == item.CardInId);
                                if (carOutModel == null)
                                {
                                    continue;
                                }
                                upReqModel.FromInOutChargeCenterModel(item);
                            }
                            var res = lormetecSerice.ThirdAPI_carcharge(upReqModel);
                            if (res.result_code == 0)
                            {
                                // Only AutoIds whose CardInId matched an exit are marked,
                                // mirroring the filter above; for example, 10 fetched with 8
                                // matched marks 8 and leaves 2.
                                dealService.UpdateUploadInOutChargeCenterStatus((from p in inOutInfoList where carOutList.Exists(c => c.OutSeqNo == p.CardInId) select p.AutoId).ToList());
                                WriteInfo($"{FunctionTag}成功,上传{upReqModel.data_items.Count()}条记录");
                            }
                            else
                            {
                                WriteError(FunctionTag + "失败," + res.message);
                                foreach (var item in res.data_items)
                                {
                                    if(item.error_code==1)
                                    WriteError($"{FunctionTag}失败,item_id={item.item_id},失败信息：{item.error_message}");
                                }
                            }
                        }
                    }

                    //再取出口后缴费记录
                    FunctionTag = "出口缴费记录";
                    upReqModel = new LormetecCarChargeModel();
                    // Phase two sends charges recorded with exit details, in a fresh request
                    // model.
                    var carOutDetailList = carService.GetParkInOutDetailList(10);
                    if (carOutDetailList != null && carOutDetailList.Count > 0)
                    {
                        foreach (var item in carOutDetailList)
                        {
                            // Rows with no exit controller number are left out of the request.
                            if (string.IsNullOrEmpty(item.OutControllerNo))
                            {
                                continue;
                            }
                            upReqModel.FromCarOutDetailModel(item);
                        }
                        // The request is sent even when every row was skipped.
                        var res = lormetecSerice.ThirdAPI_carcharge(upReqModel);
                        if (res.result_code == 0)
                        {
                            // Every fetched AutoID is passed here, skipped rows included.
                            carService.GetParkInOutDetailStatus((from p in carOutDetailList select p.AutoID).ToList());
                            WriteInfo($"{FunctionTag}成功,上传{upReqModel.data_items.Count()}条记录");
                        }
                        else
                        {
                            WriteError(FunctionTag + "失败," + res.message);
                            foreach (var item in res.data_items)
                            {
                                if(item.error_code==1)
                                WriteError($"{FunctionTag}失败,item_id={item.item_id},失败信息：{item.error_message}");
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error($"{FunctionTag}:{ex.StackTrace}]");
                throw;
            }
        }
        /// <summary>
        /// A null message is treated as empty, and an empty message with no exception writes
        /// nothing.
        /// </summary>
        private void WriteError(string str, Exception ex = null)
        {
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null)
            {
                return;
            }
            if (ex == null)
            {
                //拿到调用堆栈
                StackFrame stackFrame = new StackTrace(true).GetFrame(1);
                // GetFrame(1) is the caller of WriteError, so the file log line is prefixed like
                // "(LoginProc:n)"; the line number is 0 when no symbol file is available.
                string info = string.Format("({0}:{1})", stackFrame.GetMethod().Name, stackFrame.GetFileLineNumber());
                Logger.GetRoot().Error(info + str);
                LogListView.Error(LogType.Log, str);
            }
            else
            {
                // With an exception, the inner exception is logged when present, otherwise the
                // exception itself, and no caller prefix is added.
                Logger.GetRoot().Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.Log, str + " : ", ex.InnerException ?? ex);
            }
        }

        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return;
            }
            // The caller's name and line go only to the file log; the list view gets the bare
            // message.
            StackFrame stackFrame = new StackTrace(true).GetFrame(1);
            string info = string.Format("({0}:{1})", stackFrame.GetMethod().Name, stackFrame.GetFileLineNumber());
            Logger.GetRoot().Info(info + str);
            LogListView.Info(LogType.Normal, str);
        }

    }
}
