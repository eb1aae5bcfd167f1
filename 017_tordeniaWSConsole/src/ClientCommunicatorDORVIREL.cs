/*
 * Uploads a parking site's records to a remote platform. A login thread retries until the platform
 * accepts the configured credentials, keeps the returned token, and then starts one worker thread
 * per record kind, each added to threadList. The started workers loop while Status is not
 * ESTABLISHED: they read local rows through the park services, map them into parameter objects
 * whose itemIds come from GetGUID, call the matching DORVIRELService method, and on success hand
 * the uploaded keys to a local update call. Close sets Status to ESTABLISHED, which ends every
 * wait that tests it, aborts and joins the live threads, and then logs out with the token. Entry
 * uploads, exit uploads and the charges' parkInId all share the id that GetGUID builds from parkId
 * and the in/out record number, so records on the platform point at one another.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.DORVIREL;
using tordenia.os.Custom.Landedor;
using tordenia.os.Pub;
using tordenia.os.Pub.Operator;
using tordenia.os.Pub.User;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.Pub.SysType;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Card;
using tordenia.os.Park.Car;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Data;
using tordenia.os.Park.Deal;
using System.Runtime.Serialization.Json;
using JFLogger = tordenia.os.Util.Logger;

namespace tordenia.WSConsole
{
    /// <summary>
    /// Builds on ClientCommunicatorDefault by overriding StartProcess, which adds the login thread,
    /// and Close, which stops every thread started here. The inherited Status is the stop signal
    /// for this class: each worker loop and each polling wait keeps running only while Status is
    /// not ESTABLISHED, so setting it to ESTABLISHED is what winds everything down.
    /// </summary>
    public class ClientCommunicatorDORVIREL : ClientCommunicatorDefault
    {
        /// <summary>
        /// Base id for the card-type records in Card_type_proc. GetGUID keeps its leading
        /// characters and replaces the tail with the park prefix and the numeric type id, so each
        /// card type always gets the same 32-character itemId.
        /// </summary>
        const string cardTypeGUID = "6986b5bb5a8144c6a4cec59226405162";
        /// <summary>
        /// Holds every thread this class starts: the login thread from StartProcess and each upload
        /// thread from StartUploadProc, which is appended to from the login thread. Close walks the
        /// list to abort and join each live entry.
        /// </summary>
        List<Thread> threadList = new List<Thread>();
        /// <summary>
        /// Session token returned by a successful Login. In this class only LogoutProc reads it. It
        /// sends the token, skips the call when the token is blank, and resets it to an empty
        /// string after a successful logout.
        /// </summary>
        private string token { get; set; }

        /// <summary>
        /// Passes the address and port straight to the base class. No thread starts here; the work
        /// begins in StartProcess.
        /// </summary>
        public ClientCommunicatorDORVIREL(string ip, int port) : base(ip, port)
        {
        }


        public override void Close()
        {
            // Setting ESTABLISHED first makes every polling wait in the workers fall out within
            // one sleep step. The aborts below then catch any thread that is blocked in a service
            // call, or in a loop such as the 01:00 waits of the summary threads that never read
            // Status.
            Status = CommunicatorStatus.ESTABLISHED;
            if (threadList == null)
            {
                // When the list is null the method returns here, so LogoutProc is not reached and
                // the token is not released.
                return;
            }
            foreach (var item in threadList)
            {
                if (item != null && item.IsAlive)
                {
                    // Abort raises a ThreadAbortException inside the worker, and Join waits until
                    // that thread has unwound. Threads are stopped one after another, so by the
                    // time the loop ends no worker can still be calling the platform.
                    item.Abort();
                    item.Join();
                }
            }
            // Logout runs only after every listed thread has been joined, so no upload can use the
            // session after it has been released.
            LogoutProc();
        }

        protected override void StartProcess()
        {
            Thread t = null;
            // Login runs on its own thread, so StartProcess returns at once. The upload threads
            // are started later, from this thread, and only after a login succeeds.
            t = new Thread(LoginProc);
            t.Start();
            threadList.Add(t);

            // The base start runs after the login thread has been started and recorded, so Close
            // can find that thread even if it is called straight after StartProcess.
            base.StartProcess();
        }

        /// <summary>
        /// 登录，获取Token
        /// </summary>
        private void LoginProc()
        {
            // Tries to log in until it succeeds or Close sets ESTABLISHED. The company number,
            // user and password come from DORVIRELConfig. A non-zero resultCode or an exception is
            // logged and the attempt is repeated after about 5 s. On success the method starts the
            // upload threads and ends.
            string actionName = "登录";
            var service = ObjectFactory.GetService<DORVIRELService>();
            WriteInfo(actionName);
            var sleepTime = 0;
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var parm = new DORVIRELLoginParm();
                    parm.cno = DORVIRELConfig.cno;
                    parm.usr = DORVIRELConfig.usr;
                    parm.psw = DORVIRELConfig.psw;
                    var result = service.Login(parm);
                    // resultCode 0 means success for every platform call in this class. Any other
                    // value comes with a message, which is logged.
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功");
                        // The token is stored before the workers start. StartUploadProc runs on
                        // this login thread, and the return right after it ends the thread. No
                        // other code in this class calls Login again.
                        token = result.token;

                        StartUploadProc();
                        return;
                    }
                    else
                    {
                        WriteError(actionName + "失败," + result.message);
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                }
                #region 等5秒
                // Waits up to 5000 ms in 300 ms steps and checks Status at each step, so Close can
                // cut the wait short. Traced, the counter reaches 5100 after 17 steps, which is
                // about 5.1 s between attempts.
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 5000)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                #endregion
            }
        }
        /// <summary>
        /// 退出，释放Token
        /// </summary>
        private void LogoutProc()
        {
            // Releases the session by sending the company number and the token. It returns early
            // when there is no token, and any failure or exception is only logged. Close calls it
            // after the workers have stopped.
            string actionName = "注销";
            var service = ObjectFactory.GetService<DORVIRELService>();
            WriteInfo(actionName);

            try
            {
                var parm = new DORVIRELLoginoutParm();
                parm.cno = DORVIRELConfig.cno;
                parm.tn = token;
                // The check comes after the parameter is built but before any call. A blank token
                // means no login has succeeded yet, or a logout already cleared it, so nothing is
                // sent to the platform.
                if (string.IsNullOrWhiteSpace(token))
                {
                    return;
                }
                var result = service.Logout(parm);
                if (result.resultCode == 0)
                {
                    // Clearing the token makes a second LogoutProc call stop at the blank check
                    // instead of sending a stale token.
                    token = "";
                    WriteInfo(actionName + "成功");
                }
                else
                {
                    WriteError(actionName + "失败" + result.message);
                }
            }
            catch (Exception ex)
            {
                WriteError(actionName + "发生异常", ex);
            }
        }
        #region 开启上传线程
        /// <summary>
        /// 开启上传线程
        /// </summary>
        private void StartUploadProc()
        {
            // Starts one thread per upload kind and adds each to threadList so Close can stop it.
            // The threads run on their own schedules and coordinate only through Status. Several
            // of them sleep briefly before their first call, which spreads the first requests out.
            Thread t = null;

            t = new Thread(Park_info_proc);
            t.Start();
            threadList.Add(t);

            t = new Thread(Equip_info_proc);
            t.Start();
            threadList.Add(t);

            t = new Thread(Park_yardcar_proc);//场内车辆信息
            t.Start();
            threadList.Add(t);

            t = new Thread(Park_space_proc);//场内车辆数
            t.Start();
            threadList.Add(t);

            t = new Thread(Park_carIn_proc);//入场记录
            t.Start();
            threadList.Add(t);

            t = new Thread(Park_carOut_proc);//出场记录
            t.Start();
            threadList.Add(t);

            t = new Thread(Park_charge_proc);//收费记录
            t.Start();
            threadList.Add(t);

            t = new Thread(Alnoro_seatStatProc);//车位使用统计信息
            t.Start();
            threadList.Add(t);

            t = new Thread(Base_person_proc);//人员上传
            t.Start();
            threadList.Add(t);

            t = new Thread(Card_type_proc);//卡类型上传
            t.Start();
            threadList.Add(t);

            t = new Thread(Park_card_proc);//凭证
            t.Start();
            threadList.Add(t);

            t = new Thread(Park_card_operator_proc);//凭证操作记录
            t.Start();
            threadList.Add(t);

            t = new Thread(Park_fixedcar_proc);//固定车
            t.Start();
            threadList.Add(t);

            t = new Thread(Base_area_proc);//区域上传
            t.Start();
            threadList.Add(t);

            t = new Thread(Base_time_proc);//获取服务器时间
            t.Start();
            threadList.Add(t);

            t = new Thread(Alnoro_carInfo_proc);//上传车位信息
            t.Start();
            threadList.Add(t);

            t = new Thread(Park_service_proc);//缴费服务记录
            t.Start();
            threadList.Add(t);

            t = new Thread(Park_service_operator_proc);//缴费服务操作记录
            t.Start();
            threadList.Add(t);

            t = new Thread(Equip_status_proc);//设备状态信息
            t.Start();
            threadList.Add(t);

            t = new Thread(Park_black_proc);//车场黑名单
            t.Start();
            threadList.Add(t);

            t = new Thread(Alnoro_deviceAlarm_proc);//停车场设备告警信息上报
            t.Start();
            threadList.Add(t);

            t = new Thread(Alnoro_sfgz_proc);//收费规则审核申请 
            t.Start();
            threadList.Add(t);

            t = new Thread(Alnoro_yzkt);//固定车/月租车开通审核申请 
            t.Start();
            threadList.Add(t);

            t = new Thread(Alnoro_carPositionRelaion_proc);//车位车辆关联信息 
            t.Start();
            threadList.Add(t);

            t = new Thread(Base_person_area_proc);//人员区域关系
            t.Start();
            threadList.Add(t);

            t = new Thread(Alnoro_comShiftRecord_proc);//交接班记录
            t.Start();
            threadList.Add(t);

            t = new Thread(Park_CardService_proc);//凭证服务关系上传
            t.Start();
            threadList.Add(t);

            // The three summary threads started last each block until the local clock reads 01:00
            // before their first upload, so after a login they send nothing until that time.
            t = new Thread(TempSummaryProc);//临停数据汇总上报  每天01：00 : 00 执行 一次
            t.Start();
            threadList.Add(t);

            t = new Thread(McardSummaryProc);//月卡数据汇总上报  每天01：00 : 00 执行 一次
            t.Start();
            threadList.Add(t);

            t = new Thread(BasicSummaryProc);//基础数据汇总上报  每天01：00 : 00 执行 一次
            t.Start();
            threadList.Add(t);
        }
        #endregion

        #region 停车场信息上传
        /// <summary>
        /// 停车场信息上传
        /// </summary>
        private void Park_info_proc()
        {
            // Sends the park's identity from DORVIRELConfig together with the total space count,
            // about once a day. A failed call or an exception retries after 2 s instead of waiting
            // the full day.
            string actionName = "上传车场信息";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var areaService = ObjectFactory.GetService<AreaService>();
            var sleepTime = 0;
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var spaces = areaService.GetRealtimeStallInfo();
                    var parm = new DORVIRELParkInfoParm();
                    var item = new DORVIRELParkInfoItem();
                    parm.dataItems.Add(item);
                    item.itemId = DORVIRELConfig.parkId;
                    item.parkNo = DORVIRELConfig.parkNo;
                    item.parkName = DORVIRELConfig.parkName;
                    // Only the total number of spaces is sent here. Park_space_proc reports
                    // occupancy separately from the same realtime stall information.
                    item.parkPlaceCount = spaces.Total;
                    item.timestamp = DateUtil.CreateTimestamp();

                    var result = service.Park_info(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功");
                    }
                    else
                    {
                        WriteError(actionName + "失败," + result.message);
                        Thread.Sleep(2000);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                #region 等一天
                sleepTime = 0;
                // 60 * 1000 * 60 * 24 = 86,400,000 ms, which is one day, counted in 300 ms steps.
                // The value fits in an int. Because Status is tested at every step, Close ends the
                // wait within about 300 ms.
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 60 * 1000 * 60 * 24)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                #endregion
            }
        }
        #endregion

        #region 设备信息上传
        /// <summary>
        /// 设备信息上传
        /// </summary>
        private void Equip_info_proc()
        {
            // Uploads one record per controller, about once a day. If any device is rejected, or
            // the call fails, the whole list is sent again after 5 s. An exception, by contrast,
            // is followed by the full one-day wait.
            string actionName = "上传车场设备信息";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var controllerService = ObjectFactory.GetService<ControllerService>();
            var sleepTime = 0;
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var controllerList = controllerService.GetControllerList(new ControllerConditionModel());

                    var parm = new DORVIRELEquipInfoParm();
                    var deviceNoOri = new Dictionary<string, string>();
                    foreach (var controller in controllerList)
                    {
                        var item = new DORVIRELEquipInfoItem();
                        parm.dataItems.Add(item);
                        // The itemId is GetGUID(parkId, DeviceID). Equip_status_proc and the
                        // in/out and charge uploads build their equipmentId with the same call, so
                        // their records all point at this device record.
                        item.itemId = GetGUID(DORVIRELConfig.parkId, controller.DeviceID.ToString());
                        // The device code is the trimmed DeviceID padded with zeros to 20
                        // characters. GetDeviceNo20 throws when the id is blank or longer than 20,
                        // and that exception ends the whole pass.
                        item.code = GetDeviceNo20(controller.DeviceID.ToString());
                        item.name = controller.FullName;
                        // Every controller is sent with the same fixed type class.
                        item.typeClass = "0201";
                        item.parentId = null;
                        item.ipAddress = null;
                        item.port = null;
                        // Only controller Status 4 is reported as deleted. Equip_status_proc
                        // reports any status other than 1 as the second state.
                        item.isDeleted = controller.Status == 4;
                        item.parkId = DORVIRELConfig.parkId;
                        item.timestamp = DateUtil.CreateTimestamp();
                        // Only InOutFlag 1 is sent as 1; every other value, including unset ones,
                        // is sent as 0.
                        item.inOutSign = controller.InOutFlag == 1 ? 1 : 0;
                        item.isAdGate = 0;
                        // This is the same id that Base_area_proc gives its first area row, the
                        // counter value 1 under the same base. Devices, people and parking spaces
                        // therefore all point at that first area.
                        item.areaId = GetGUID("8a57e3d1a8984f81ba7f1f8ad8ce2675", "1");//上报上去的ID列表，定长32位。

                        // Maps itemId to device code so that per-item errors can name the device.
                        // Add throws if two controllers produce the same itemId, and the catch
                        // then logs the exception and waits the full day.
                        deviceNoOri.Add(item.itemId, item.code);
                    }
                    // With no controllers nothing is sent, and the thread goes straight to the
                    // one-day wait.
                    if (deviceNoOri.Count > 0)
                    {
                        var result = service.Equip_info(parm);
                        if (result.resultCode == 0)
                        {
                            // A success code with no per-item list counts as full success. With a
                            // list, every item whose code is not 0 is logged, and one or more such
                            // items send the whole list again after 5 s.
                            if (result.dataItems != null && result.dataItems.Count > 0)
                            {
                                // Starts at the number of per-item results and counts down for
                                // each failure. For example, 3 results with 1 failure give success
                                // = 2, which differs from 3, so the list is resent.
                                var success = result.dataItems.Count;
                                foreach (var item in result.dataItems)
                                {
                                    if (item.code != 0)
                                    {
                                        success--;
                                        WriteError(actionName + "失败,DeviceId:" + deviceNoOri[item.itemId] + "-" + item.errorMessage);
                                    }

                                }
                                if (success != result.dataItems.Count)
                                {
                                    Thread.Sleep(5000);
                                    continue;
                                }
                                else
                                {
                                    WriteInfo(actionName + "成功");
                                }
                            }
                        }
                        else
                        {
                            WriteError(actionName + "失败" + result.message);
                            Thread.Sleep(5000);
                            continue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception here has no quick retry. Control falls through to the one-day
                    // wait below.
                    WriteError(actionName + "发生异常", ex);
                }
                #region 等一天
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 60 * 1000 * 60 * 24)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                #endregion
            }
        }
        #endregion

        #region 车场内车辆信息
        private void Park_yardcar_proc()
        {
            // Keeps the platform's list of cars inside the park up to date, about every 5 s. It
            // runs two phases, each at most 10 rows: first, entries whose SendFlag is "1" are
            // added; then in/out rows whose SendFlag is "2" are sent again flagged as deleted. An
            // exception in one phase does not stop the other.
            string actionName = "上传场内车辆信息";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                DateTime endTime = DateTime.Now.Date.AddDays(1 - DateTime.Now.Day);
                DateTime startTime = endTime.AddMonths(-4);

                #region 进场数据
                try
                {
                    // Takes up to 10 entry rows with SendFlag "1" and an entry time within the
                    // last five years. A row accepted by the platform is set to "2" through
                    // UpdateParkInData, keyed by CardInID.
                    var list = carService.GetParkInDataByField(10, "SendFlag", "1", DateTime.Now.AddYears(-5), DateTime.Now);
                    var parm = new DORVIRELParkYardCarParm();
                    var successUpdate = new Dictionary<string, string>();
                    var uploadProcedDate = new Dictionary<string, string>();
                    var operDict = new Dictionary<string, string>();
                    foreach (var car in list)
                    {
                        var item = new DORVIRELParkYardCarItem();
                        parm.dataItems.Add(item);
                        // In this phase the itemId is built from CardInID. The departure phase
                        // below builds it from CardInOutID instead.
                        item.itemId = GetGUID(DORVIRELConfig.parkId, car.CardInID);
                        item.parkId = DORVIRELConfig.parkId;
                        item.carNo = car.LicensePlate;
                        item.inTime = car.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                        item.eventType = "BRUSHCARD";
                        item.operatorId = "";
                        item.equipmentId = GetGUID(DORVIRELConfig.parkId, car.DeviceID);
                        item.userTypeId = "";
                        item.isManualcount = false;
                        item.isDeleted = false;
                        item.timestamp = DateUtil.CreateTimestamp();

                        // When the car has no card-type id, a fixed 32-character user type id is
                        // sent. Park_carIn_proc and Park_carOut_proc use the same fallback.
                        item.userTypeId = string.IsNullOrWhiteSpace(car.CardTypeItemId) ? "6986b5bb5a8144c6a4cec52e8f843a27" : car.CardTypeItemId;
                        item.equipmentId = GetGUID(DORVIRELConfig.parkId, Convert.ToString(car.DeviceID));
                        item.cardId = car.CardItemId;


                        // All three dictionaries are keyed by itemId. They hold the plate and
                        // entry time for the error text and the CardInID used to mark the row.
                        // Results from the platform are matched back through these keys.
                        DORVIREL_CV.AddGG(successUpdate, item.itemId, item.carNo);
                        DORVIREL_CV.AddGG(uploadProcedDate, item.itemId, item.inTime);
                        DORVIREL_CV.AddGG(operDict, item.itemId, car.CardInID);
                    }
                    if (successUpdate.Count > 0)
                    {
                        var result = service.Park_yardcar(parm);
                        if (result.resultCode == 0)
                        {
                            // When the platform answers with success but no per-item list, every
                            // row sent is marked. Otherwise only items with code 0 are marked, and
                            // rejected rows keep their flag. An itemId in the answer that was not
                            // sent makes the dictionary lookup throw, and the catch then logs it.
                            if (result.dataItems == null || result.dataItems.Count == 0)
                            {
                                foreach (var item in successUpdate)
                                {
                                    carService.UpdateParkInData("SendFlag", "2", operDict[item.Key]);

                                }
                                WriteInfo(actionName + "上传:" + successUpdate.Count + "，成功:" + successUpdate.Count);
                            }
                            else
                            {
                                var success = 0;
                                foreach (var item in result.dataItems)
                                {
                                    if (item.code == 0)
                                    {
                                        carService.UpdateParkInData("SendFlag", "2", operDict[item.itemId]);
                                        success++;
                                    }
                                    else
                                    {
                                        WriteError(actionName + "失败," + successUpdate[item.itemId] +
                                            " :" + uploadProcedDate[item.itemId] + item.errorMessage);
                                    }
                                }
                                WriteInfo(actionName + "上传:" + successUpdate.Count + "，成功:" + success);
                            }
                        }
                        else
                        {
                            WriteError(actionName + "失败," + result.message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                }
                #endregion
                #region 出场数据
                try
                {
                    // Takes up to 10 in/out rows whose SendFlag is "2". They are sent with
                    // isDeleted true, and an accepted row is set to "3" through UploadSendFlag.
                    var list = carService.GetParkInOutDataByField(10, "SendFlag", "2");
                    var parm = new DORVIRELParkYardCarParm();
                    var successUpdate = new Dictionary<string, string>();
                    var uploadProcedDate = new Dictionary<string, string>();
                    var operDict = new Dictionary<string, string>();
                    foreach (var car in list)
                    {
                        var item = new DORVIRELParkYardCarItem();
                        parm.dataItems.Add(item);
                        item.itemId = GetGUID(DORVIRELConfig.parkId, car.CardInOutID.ToString());
                        item.parkId = DORVIRELConfig.parkId;
                        item.carNo = car.LicensePlate;
                        item.inTime = car.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                        item.eventType = "BRUSHCARD";
                        item.operatorId = "";
                        item.equipmentId = GetGUID(DORVIRELConfig.parkId, car.DeviceID);
                        item.isManualcount = false;
                        // Sending isDeleted true is what removes the car from the platform's list
                        // of cars inside the park.
                        item.isDeleted = true;
                        item.timestamp = DateUtil.CreateTimestamp();

                        item.userTypeId = string.IsNullOrWhiteSpace(car.CardTypeItemId) ? "6986b5bb5a8144c6a4cec52e8f843a27" : car.CardTypeItemId;
                        item.equipmentId = GetGUID(DORVIRELConfig.parkId, Convert.ToString(car.DeviceID));
                        item.cardId = car.CardItemId;

                        DORVIREL_CV.AddGG(successUpdate, item.itemId, item.carNo);
                        DORVIREL_CV.AddGG(uploadProcedDate, item.itemId, item.inTime);
                        DORVIREL_CV.AddGG(operDict, item.itemId, car.CardInOutID.ToString());
                    }
                    if (successUpdate.Count > 0)
                    {
                        var result = service.Park_yardcar(parm);
                        if (result.resultCode == 0)
                        {
                            if (result.dataItems == null || result.dataItems.Count == 0)
                            {
                                foreach (var item in successUpdate)
                                {
                                    // The dictionary holds CardInOutID as text, so Convert.ToInt64
                                    // turns it back into the numeric id that UploadSendFlag takes.
                                    // A value that is not numeric throws, and the catch ends this
                                    // phase.
                                    carService.UploadSendFlag(Convert.ToInt64(operDict[item.Key]), "3");
                                }
                                WriteInfo(actionName + "上传:" + successUpdate.Count + "，成功:" + successUpdate.Count);
                            }
                            else
                            {
                                var success = 0;
                                foreach (var item in result.dataItems)
                                {
                                    if (item.code == 0)
                                    {
                                        carService.UploadSendFlag(Convert.ToInt64(operDict[item.itemId]), "3");
                                        success++;
                                    }
                                    else
                                    {
                                        WriteError(actionName + "失败," + successUpdate[item.itemId] +
                                            " :" + uploadProcedDate[item.itemId] + item.errorMessage);
                                    }
                                }
                                WriteInfo(actionName + "上传:" + successUpdate.Count + "，成功:" + success);
                            }
                        }
                        else
                        {
                            WriteError(actionName + "失败," + result.message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                }
                #endregion
                #region 等5秒
                // Waits about 5 s (17 steps of 300 ms, 5100 ms) before the next pair of phases,
                // and stops early when Close sets ESTABLISHED.
                var sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 5000)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                #endregion
            }
        }
        #endregion

        #region 场内车辆数上传
        private void Park_space_proc()
        {
            // Reports occupied and booked space counts every 10 s, but only when they differ from
            // the last counts that were accepted. lastItem is local to this thread and holds those
            // last accepted counts.
            string actionName = "上传场内车辆数";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var areaService = ObjectFactory.GetService<AreaService>();
            DORVIRELParkSpaceItem lastItem = null;
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var realtimeInfo = areaService.GetRealtimeStallInfo();
                    var parm = new DORVIRELParkSpaceParm();
                    var item = new DORVIRELParkSpaceItem();
                    parm.dataItems.Add(item);
                    item.parkId = DORVIRELConfig.parkId;
                    // inSpace is the occupied count: with Total 200 and Available 150, the
                    // platform receives 50.
                    item.inSpace = realtimeInfo.Total - realtimeInfo.Available;
                    item.bookingSpace = realtimeInfo.BookingNotInPark;
                    item.timestamp = DateUtil.CreateTimestamp();
                    //有变化才上传
                    if (lastItem == null || lastItem.inSpace != item.inSpace || lastItem.bookingSpace != item.bookingSpace)
                    {
                        var result = service.Park_space(parm);
                        if (result.resultCode == 0)
                        {
                            // lastItem changes only on success. A failed upload is therefore tried
                            // again on the next pass even if the counts stay the same, and the
                            // first pass always sends because lastItem starts out null.
                            lastItem = item;
                            WriteInfo(actionName + "成功");
                        }
                        else
                        {
                            WriteError(actionName + "失败," + result.message);

                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                }
                #region 等10秒
                var sleepTime = 0;
                // 10 * 1000 ms counted in 300 ms steps comes to 34 steps, about 10.2 s.
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 10 * 1000)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                #endregion
            }
        }
        #endregion

        #region 车辆BRUSHCARD入场信息
        /// <summary>
        /// 上传车辆入场记录
        /// </summary>
        private void Park_carIn_proc()
        {

            // Uploads entry records in two phases per pass, each up to DORVIRELConfig.Count rows.
            // The first takes entry rows that have no SendFlag yet. The second takes entries built
            // from the exit-side query GetCarOutByDataCountExt. Both limit rows to entry times
            // from the first day of the month four months back up to now.
            string actionName = "上传车辆入场信息";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            // The interval from DORVIRELConfig is compared against the counter in the wait at the
            // end of each pass.
            int SleepTime = DORVIRELConfig.Interval;
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                // AddDays(1 - Day) moves to the first day of the current month. On the 17th, for
                // instance, it adds -16 days. startTime then goes four whole months further back.
                DateTime endTime = DateTime.Now.Date.AddDays(1 - DateTime.Now.Day);
                DateTime startTime = endTime.AddMonths(-4);

                #region 上传入场的数据,场内
                try
                {

                    // Takes entry rows whose SendFlag is still empty and whose entry time falls
                    // between startTime and now, at most DORVIRELConfig.Count of them.
                    var carIns = carService.GetParkInDataByNullField(DORVIRELConfig.Count, "SendFlag", startTime, DateTime.Now);
                    var parm = new DORVIRELParkCarInParm();
                    var carNo = new Dictionary<string, string>();
                    var idDict = new Dictionary<string, string>();
                    var cardInIdDict = new Dictionary<string, string>();
                    foreach (var car in carIns)
                    {
                        var item = new DORVIRELParkCarInItem();
                        parm.dataItems.Add(item);
                        // The itemId comes from CardInOutID. Park_carOut_proc uses the same value
                        // for both its itemId and its parkInId, which links each exit on the
                        // platform to this entry.
                        item.itemId = GetGUID(DORVIRELConfig.parkId, Convert.ToString(car.CardInOutID));
                        item.carNo = car.LicensePlate;
                        // GetPlateColor maps the stored colour text to one of the platform's
                        // colour words, or to UNKNOW.
                        item.plateColor = GetPlateColor(car.PlateColor);
                        item.inTime = car.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                        item.parkId = DORVIRELConfig.parkId;
                        item.isCarPlaceShare = 0;

                        item.timestamp = DateUtil.CreateTimestamp();
                        item.equipmentId = GetGUID(DORVIRELConfig.parkId, car.DeviceID);//设备id
                        item.userTypeId = string.IsNullOrWhiteSpace(car.CardTypeItemId) ? "6986b5bb5a8144c6a4cec52e8f843a27" : car.CardTypeItemId;
                        // equipmentId is set again from the same DeviceID. For a string DeviceID,
                        // Convert.ToString gives back the same value, so the result matches the
                        // line above.
                        item.equipmentId = GetGUID(DORVIRELConfig.parkId, Convert.ToString(car.DeviceID));
                        item.cardId = car.CardItemId;
                        item.operatorName = car.OperName;
                        item.eventType = "BRUSHCARD";
                        item.parkType = 1;
                        item.parkValue = "正常放行";
                        // A record with an InTypeID above 0 is sent with its own event type and
                        // name and parkType 2, in place of the default normal entry.
                        if (car.InTypeID > 0)
                        {
                            item.eventType = car.InTypeEvent;
                            item.parkType = 2;
                            item.parkValue = car.InTypeName;
                        }
                        DORVIREL_CV.AddGG(carNo, item.itemId, item.carNo);
                        DORVIREL_CV.AddGG(idDict, item.itemId, item.inTime);
                        DORVIREL_CV.AddGG(cardInIdDict, item.itemId, car.CardInID);
                    }
                    if (carNo.Count > 0)
                    {
                        var result = service.Park_carIn(parm);
                        if (result.resultCode == 0)
                        {
                            var successCount = 0;
                            if (result.dataItems == null || result.dataItems.Count == 0)
                            {
                                foreach (var item in carNo)
                                {
                                    // A row accepted by the platform is marked through
                                    // UpdateParkInDataUploadField using the plate and the
                                    // entry-time text held in carNo and idDict, not a record id.
                                    var isSucc = carService.UpdateParkInDataUploadField("SendFlag", item.Value, idDict[item.Key]);
                                }
                                WriteInfo(actionName + "上传:" + carNo.Count + "，成功:" + carNo.Count);
                            }
                            else
                            {
                                foreach (var item in result.dataItems)
                                {
                                    if (item.code == 0)
                                    {
                                        var isSucc = carService.UpdateParkInDataUploadField("SendFlag", carNo[item.itemId], idDict[item.itemId]);
                                        successCount++;
                                    }
                                    else
                                    {
                                        WriteError(actionName + "失败," + carNo[item.itemId] + " :" + idDict[item.itemId] + item.errorMessage);
                                    }
                                }
                                WriteInfo(actionName + "上传:" + carNo.Count + "，成功:" + successCount);
                            }
                        }
                        else
                        {
                            WriteError(actionName + "失败," + result.message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                }
                #endregion

                #region 上传入场的数据，场外入场
                try
                {

                    // The second phase reads records from the exit-side query. The entry device
                    // and entry operator are taken from InDeviceID and InOperName on that record,
                    // within the same window and the same row limit.
                    var carIns = carService.GetCarOutByDataCountExt(DORVIRELConfig.Count, startTime, DateTime.Now);
                    var parm = new DORVIRELParkCarInParm();
                    var carNo = new Dictionary<string, string>();
                    var operDict = new Dictionary<string, long>();
                    var idDict = new Dictionary<string, string>();
                    foreach (var car in carIns)
                    {
                        var item = new DORVIRELParkCarInItem();
                        parm.dataItems.Add(item);
                        item.itemId = GetGUID(DORVIRELConfig.parkId, Convert.ToString(car.CardInOutID));
                        item.carNo = car.LicensePlate;
                        item.plateColor = GetPlateColor(car.PlateColor);
                        item.inTime = car.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                        item.parkId = DORVIRELConfig.parkId;
                        item.isCarPlaceShare = 0;

                        item.timestamp = DateUtil.CreateTimestamp();
                        // Unlike the first phase, the device comes from InDeviceID, and
                        // equipmentId is not set a second time.
                        item.equipmentId = GetGUID(DORVIRELConfig.parkId, car.InDeviceID);//设备id
                        item.userTypeId = string.IsNullOrWhiteSpace(car.CardTypeItemId) ? "6986b5bb5a8144c6a4cec52e8f843a27" : car.CardTypeItemId;
                        item.cardId = car.CardItemId;
                        item.operatorName = car.InOperName;
                        item.eventType = "BRUSHCARD";
                        item.parkType = 1;
                        item.parkValue = "正常放行";
                        if (car.InTypeID > 0)
                        {
                            item.eventType = car.InTypeEvent;
                            item.parkType = 2;
                            item.parkValue = car.InTypeName;
                        }
                        DORVIREL_CV.AddGG(carNo, item.itemId, item.carNo);
                        DORVIREL_CV.AddGG(operDict, item.itemId, (long)car.CardInOutID);
                        DORVIREL_CV.AddGG(idDict, item.itemId, Convert.ToString(car.CardInOutID));
                    }
                    if (carNo.Count > 0)
                    {
                        var result = service.Park_carIn(parm);
                        if (result.resultCode == 0)
                        {
                            var successCount = 0;

                            if (result.dataItems == null || result.dataItems.Count == 0)
                            {
                                foreach (var item in operDict)
                                {
                                    // An accepted row is set to SendFlag "4" by its CardInOutID,
                                    // which is the value held in operDict.
                                    var isSucc = carService.UploadSendFlag(item.Value, "4");
                                }
                                WriteInfo(actionName + "(场外入场)上传:" + operDict.Count + "，成功:" + operDict.Count);
                            }
                            else
                            {
                                foreach (var item in result.dataItems)
                                {
                                    if (item.code == 0)
                                    {
                                        var isSucc = carService.UploadSendFlag(operDict[item.itemId], "4");
                                        successCount++;
                                    }
                                    else
                                    {
                                        // The error text for this phase carries only the plate and
                                        // the platform message, not the entry time.
                                        WriteError(actionName + "(场外入场)失败," + carNo[item.itemId] + item.errorMessage);
                                    }
                                }
                                WriteInfo(actionName + "(场外入场)上传:" + carNo.Count + "，成功:" + successCount);
                            }
                        }
                        else
                        {
                            WriteError(actionName + "(场外入场)失败," + result.message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "(场外入场)发生异常,", ex);
                }
                #endregion
                #region 循环等待
                var sleepTime = 0;
                // The counter grows by 300 while each step sleeps 1000 ms, so the real wait is
                // about 3.3 times the configured value. For example, an Interval of 3000 runs 10
                // steps, which is about 10 s.
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < SleepTime)
                {
                    sleepTime += 300;
                    Thread.Sleep(1000);
                }
                #endregion
            }
        }
        #endregion

        #region 车辆BRUSHCARD出场信息
        /// <summary>
        /// 上传车辆出场记录
        /// </summary>
        private void Park_carOut_proc()
        {

            // Uploads exit records, at most DORVIRELConfig.Count per pass, within the same
            // four-month window as the entries. For each exit it picks a detail row for the
            // amounts, works out the release mode, and derives its ids so that each exit points at
            // its uploaded entry.
            string actionName = "上传车辆出场信息";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            int sleepTime = DORVIRELConfig.Interval;
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                DateTime endTime = DateTime.Now.Date.AddDays(1 - DateTime.Now.Day);
                DateTime startTime = endTime.AddMonths(-4);

                #region 上传出场的数据
                try
                {
                    var carOuts = carService.GetUploadCarOutByDataCount(DORVIRELConfig.Count, startTime, DateTime.Now);
                    var parm = new DORVIRELParkCarOutParm();
                    var carNo = new Dictionary<string, string>();
                    var idDict = new Dictionary<string, string>();
                    foreach (var car in carOuts)
                    {
                        #region 取有收费的出场明细
                        // Chooses which detail row supplies the amounts. A single detail is used
                        // as is. With several, the first one with Charge > 0 is used, or else the
                        // first. For example, details with charges 0, 5 and 8 give the one with 5.
                        // With no details, the record's own Amount and Charge are used.
                        CarOutDetailModel outDetailModel = null;
                        if (car.Details != null && car.Details.Count > 0)
                        {
                            if (car.Details.Count == 1)
                            {
                                outDetailModel = car.Details[0];
                            }
                            else
                            {
                                var chargedDetails = car.Details.Where(p => p.Charge > 0).Select(p => p).ToList();
                                if (chargedDetails != null && chargedDetails.Count > 0)
                                {
                                    outDetailModel = chargedDetails[0];
                                }
                                else
                                {
                                    outDetailModel = car.Details[0];
                                }
                            }
                        }
                        #endregion

                        var item = new DORVIRELParkCarOutItem();
                        parm.dataItems.Add(item);
                        // An exit with no DeviceID is sent as a special manual-put event with
                        // parkType 2. Its equipmentId then becomes null, because GetGUID returns
                        // null for a blank id.
                        if (string.IsNullOrEmpty(car.DeviceID))
                        {
                            //有车出场记录，但是device为空。
                            item.parkType = 2;
                            item.eventType = "DUMPCART";
                            item.outMode = "MANPUT";
                            item.parkValue = "垃圾车";
                        }
                        else
                        {
                            item.eventType = "BRUSHCARD";
                            item.parkType = 1;
                            item.outMode = "NORMAL";
                            item.parkValue = "正常收费放行";
                        }
                        item.itemId = GetGUID(DORVIRELConfig.parkId, Convert.ToString(car.CardInOutID));
                        item.carNo = car.LicensePlate;
                        item.plateColor = GetPlateColor(car.PlateColor);
                        item.outTime = car.OutDate.ToString("yyyy-MM-dd HH:mm:ss");
                        item.parkId = DORVIRELConfig.parkId;
                        // ssMoney takes Amount and ysMoney takes Charge, both from the chosen
                        // detail when there is one and otherwise from the exit record. Both are
                        // rounded to 2 places further down.
                        item.ssMoney = Convert.ToDouble(outDetailModel == null ? car.Amount : outDetailModel.Amount);
                        item.ysMoney = Convert.ToDouble(outDetailModel == null ? car.Charge : outDetailModel.Charge);
                        // parkInId is the same GetGUID result as itemId. It equals the itemId that
                        // Park_carIn_proc gave the matching entry.
                        item.parkInId = GetGUID(DORVIRELConfig.parkId, Convert.ToString(car.CardInOutID));
                        item.isCarPlaceShare = 0;
                        item.timestamp = DateUtil.CreateTimestamp();
                        item.equipmentId = GetGUID(DORVIRELConfig.parkId, car.DeviceID);
                        item.userTypeId = string.IsNullOrWhiteSpace(car.CardTypeItemId) ? "6986b5bb5a8144c6a4cec52e8f843a27" : car.CardTypeItemId;
                        item.cardId = car.CardItemId;

                        // Built with the same base and id source as the operator itemIds in
                        // Base_person_proc, so an exit points at the uploaded operator. A null
                        // OutOperID sends null.
                        item.operatorId = car.OutOperID == null ? null : GetGUID("dcc76fa6e3944a7dadbd40df1065fa16", car.OutOperID);

                        #region 免费放行
                        // When a detail exists, it can override the release mode. IsFree gives
                        // FREE. Otherwise a paid amount below 0.01 gives FREETIME. Both cases set
                        // parkType 3.
                        if (outDetailModel != null)
                        {
                            if (outDetailModel.IsFree)
                            {
                                item.outMode = "FREE";
                                item.parkType = 3;
                                item.parkValue = "免费放行";
                            }
                            else if (item.ssMoney < 0.01)
                            {
                                item.outMode = "FREETIME";
                                item.parkType = 3;
                                item.parkValue = "免费时段放行";
                            }
                        }
                        #endregion

                        // A special exit type overrides everything above. It forces NORMAL mode
                        // and parkType 2 and copies ysMoney into ssMoney. For example, with Charge
                        // 10 and Amount 0 the release would be FREETIME, but with an OutTypeID
                        // above 0 it is sent as NORMAL with ssMoney 10.
                        if (car.OutTypeID > 0)
                        {
                            item.eventType = car.OutTypeEvent;
                            item.outMode = "NORMAL";
                            item.parkType = 2;
                            item.parkValue = car.OutTypeName;
                            item.ssMoney = item.ysMoney;
                        }
                        // Both amounts are rounded to 2 decimals after all the overrides. Before
                        // that they are kept as doubles converted from the stored values.
                        item.ssMoney = Math.Round(item.ssMoney, 2);
                        item.ysMoney = Math.Round(item.ysMoney, 2);

                        // carNo and idDict are keyed by itemId. They hold the plate and exit time
                        // that identify the row when it is marked.
                        DORVIREL_CV.AddGG(carNo, item.itemId, item.carNo);
                        DORVIREL_CV.AddGG(idDict, item.itemId, item.outTime);

                    }
                    if (carNo.Count > 0)
                    {
                        var result = service.Park_carOut(parm);
                        if (result.resultCode == 0)
                        {
                            if (result.dataItems == null || result.dataItems.Count == 0)
                            {
                                foreach (var item in carNo)
                                {
                                    // An accepted exit is marked through
                                    // UpdateUploadPrevCarOutData using the plate and the exit-time
                                    // text.
                                    var isSucc = carService.UpdateUploadPrevCarOutData(item.Value, idDict[item.Key]);
                                }
                                WriteInfo(actionName + "上传:" + carNo.Count + "，成功:" + carNo.Count);
                            }
                            else
                            {
                                var success = 0;
                                foreach (var item in result.dataItems)
                                {
                                    if (item.code == 0)
                                    {
                                        var isSucc = carService.UpdateUploadPrevCarOutData(carNo[item.itemId], idDict[item.itemId]);
                                        success++;
                                    }
                                    else
                                    {
                                        WriteError(actionName + "失败," + carNo[item.itemId] + " :" + idDict[item.itemId] + item.errorMessage);
                                    }
                                }
                                WriteInfo(actionName + "上传:" + carNo.Count + "，成功:" + success);
                            }
                        }
                        else
                        {
                            WriteError(actionName + "失败," + result.message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                }

                #endregion
                #region 循环等待
                var sep = 0;
                // The wait is counted the same way as in Park_carIn_proc: 300 per 1000 ms step, so
                // about 3.3 times the configured Interval.
                while (Status != CommunicatorStatus.ESTABLISHED && sep < sleepTime)
                {
                    sep += 300;
                    Thread.Sleep(1000);
                }
                #endregion
            }
        }
        #endregion

        #region 收费记录上传
        /// <summary>
        /// 收费记录上传
        /// </summary>
        private void Park_charge_proc()
        {
            // Uploads payment records in two phases per pass, at most DORVIRELConfig.Count each,
            // with payment times from the first day of the month five months back up to now. The
            // first phase sends central payments; the second sends payments taken at the exit.
            // Both map amounts, payment type and operator the same way, but derive their itemIds
            // from different keys.
            string actionName = "上传车辆收费记录";
            tordenia.os.Custom.DORVIREL.DORVIRELService service = ObjectFactory.GetService<tordenia.os.Custom.DORVIREL.DORVIRELService>();
            ControllerService controllerService = ObjectFactory.GetService<tordenia.os.Park.Controller.ControllerService>();
            DealService dealService = ObjectFactory.GetService<tordenia.os.Park.Deal.DealService>();
            CarService carService = ObjectFactory.GetService<CarService>();
            CardService cardService = ObjectFactory.GetService<CardService>();
            SysInfoSetService sysSvr = ObjectFactory.GetService<SysInfoSetService>();

            // unitPrice stays 1 throughout this method, so every amount is sent as stored and only
            // rounded to 2 decimals.
            int unitPrice = 1;
            int SleepTime = DORVIRELConfig.Interval;
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                DateTime startTime;
                DateTime endTime;

                try
                {
                    // The window starts five whole months before the first day of the current
                    // month, one month further back than the in/out uploads use.
                    startTime = DateTime.Now.Date.AddDays(1 - DateTime.Now.Day).AddMonths(-5);
                    endTime = DateTime.Now;

                    #region 上传场外中央缴费数据
                    // Reads central payments that are still to be uploaded within the window, at
                    // most DORVIRELConfig.Count of them.
                    var chargeList = dealService.GetUploadInOutChargeCenterDataListByTime(DORVIRELConfig.Count, startTime, endTime);
                    var parm = new DORVIRELParkChargeParm();
                    var cardInIdDict = new Dictionary<string, string>();
                    var chargeTimeDict = new Dictionary<string, DateTime>();
                    foreach (var charge in chargeList)
                    {
                        // A payment without a CardInId cannot be linked to an entry, so it is not
                        // sent.
                        if (!charge.CardInId.HasValue)
                        {
                            continue;
                        }
                        // Convert.ToInt32 throws for a CardInId outside the int range. The catch
                        // then ends the whole pass, including the exit-payment phase.
                        var carOut = carService.GetCarOutByOutSeqNo(Convert.ToInt32(charge.CardInId));
                        var carOutDetail = carService.GetCarOutDetailByCardInOutID(charge.CardInId.Value);
                        ControllerModel chargeController = null;
                        // The device comes from the exit detail's OutControllerNo. When there is
                        // no detail or no controller number, equipmentId is sent as null.
                        if (carOutDetail == null || string.IsNullOrWhiteSpace(carOutDetail.OutControllerNo))
                        {
                            chargeController = null;
                        }
                        else
                        {
                            chargeController = controllerService.GetControllerByNo(carOutDetail.OutControllerNo);
                        }

                        var item = new DORVIRELParkChargeItem();
                        parm.dataItems.Add(item);
                        // The key is the CardInId followed by 14 digits of payment time. For
                        // example, CardInId 1234 gives 18 characters, plus the 8-character park
                        // prefix is 26, so GetGUID keeps 6 characters of the base. Two payments on
                        // the same entry in the same second get the same itemId.
                        var chargeItemId = charge.CardInId.ToString() + charge.ChargeDateTime.ToString("yyyyMMddHHmmss");
                        item.itemId = GetGUID("88a373b46b85447ab77090bc846dc957", chargeItemId);
                        item.parkId = DORVIRELConfig.parkId;
                        item.cardId = null;
                        if (carOut != null)
                        {
                            item.carNo = carOut.LicensePlate;
                        }
                        item.userTypeId = null;
                        if (chargeController != null && !string.IsNullOrWhiteSpace(chargeController.DeviceID.ToString()))
                        {
                            item.equipmentId = GetGUID(DORVIRELConfig.parkId, chargeController.DeviceID.ToString());
                        }
                        else
                        {
                            item.equipmentId = null;
                        }
                        item.feesTime = charge.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                        item.operatorId = "";
                        item.parkInId = GetGUID(DORVIRELConfig.parkId, Convert.ToString(charge.CardInId));
                        // Null amounts count as 0. Aeceivable goes to ysMoney, Amount to ssMoney
                        // and Discount to yhMoney.
                        item.ysMoney = charge.Aeceivable.GetValueOrDefault(0) * unitPrice;
                        item.ssMoney = charge.Amount.GetValueOrDefault(0) * unitPrice;
                        item.yhMoney = charge.Discount.GetValueOrDefault(0) * unitPrice;
                        item.ysMoney = Decimal.Round(item.ysMoney, 2);
                        item.ssMoney = Decimal.Round(item.ssMoney, 2);
                        item.yhMoney = Decimal.Round(item.yhMoney, 2);
                        item.hgMoney = 0;
                        // GetPayType maps the numeric type to one of the platform's codes. A null
                        // type becomes 0 and maps to OTHER.
                        item.payType = GetPayType(charge.PayType.GetValueOrDefault());
                        item.payFrom = "";
                        item.replaceDeduct = 0;
                        item.appUserId = null;
                        item.subItems = null;
                        item.timestamp = DateUtil.CreateTimestamp();
                        // This replaces the empty operatorId set above with the operator id under
                        // the same base Base_person_proc uses. A null Charger becomes "0".
                        item.operatorId = GetGUID("dcc76fa6e3944a7dadbd40df1065fa16", charge.Charger.GetValueOrDefault().ToString());

                        // Both dictionaries are keyed by itemId. They hold the CardInId and
                        // payment time that UpdateUploadInOutChargeCenter needs to mark the
                        // payment.
                        DORVIREL_CV.AddGG(cardInIdDict, item.itemId, charge.CardInId.ToString());
                        DORVIREL_CV.AddGG(chargeTimeDict, item.itemId, charge.ChargeDateTime);
                    }
                    if (cardInIdDict.Count > 0)
                    {
                        var result = service.Park_charge(parm);
                        if (result.resultCode == 0)
                        {
                            if (result.dataItems == null || result.dataItems.Count == 0)
                            {
                                foreach (var item in cardInIdDict)
                                {
                                    // An accepted payment is marked by its CardInId text and
                                    // payment time.
                                    dealService.UpdateUploadInOutChargeCenter(item.Value, chargeTimeDict[item.Key]);
                                }
                                WriteInfo(actionName + "场外中央缴费上传:" + cardInIdDict.Count + "，成功:" + cardInIdDict.Count);
                            }
                            else
                            {
                                var success = 0;
                                foreach (var item in result.dataItems)
                                {
                                    if (item.code == 0)
                                    {
                                        dealService.UpdateUploadInOutChargeCenter(cardInIdDict[item.itemId], chargeTimeDict[item.itemId]);
                                        success++;
                                    }
                                    else
                                    {
                                        WriteError(actionName + "失败," + cardInIdDict[item.itemId] + " " + item.errorMessage);
                                    }
                                }
                                WriteInfo(actionName + "场外中央缴费上传:" + cardInIdDict.Count + "，成功:" + success);
                            }
                        }
                        else
                        {
                            WriteError(actionName + "失败," + result.message);
                        }
                    }
                    #endregion

                    #region 上传出口缴费数据
                    // Reads exit payment rows within the same window. The itemId comes from the
                    // row's AutoID under a base of its own, so it never comes out equal to a
                    // central payment's id.
                    var carOuts = carService.GetParkInOutDetailList(DORVIRELConfig.Count, startTime, endTime);
                    parm = new DORVIRELParkChargeParm();
                    var carNo = new Dictionary<string, long>();
                    foreach (var car in carOuts)
                    {
                        #region 决定使用结费设备编号还是进场设备编号
                        ControllerModel controllerModel = null;
                        var strConNo = car.OutControllerNo;
                        List<CarOutDetailModel> outExList = null;
                        // The device lookup needs the detail list when the row has no controller
                        // number, or when its OutRemark carries the "快速通行重复入场" marker. The list is
                        // also used further down to decide whether such a row is sent.
                        if (string.IsNullOrWhiteSpace(strConNo) || (!string.IsNullOrWhiteSpace(car.OutRemark) && car.OutRemark.Contains("快速通行重复入场")))
                        {
                            outExList = carService.GetCarOutDetailListByCardInOutID(car.CardInOutID);
                            if (string.IsNullOrWhiteSpace(strConNo) && outExList != null)
                            {
                                // When the row has no controller number, the first detail that has
                                // one is used. If none has one, equipmentId stays null.
                                var outErList = outExList.Where(u => !string.IsNullOrWhiteSpace(u.OutControllerNo)).ToList();
                                if (outErList != null && outErList.Count > 0)
                                {
                                    CarOutDetailModel realCarOutDetailModel = outErList[0];
                                    strConNo = realCarOutDetailModel.OutControllerNo;
                                }
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(strConNo))
                        {
                            controllerModel = controllerService.GetControllerByNo(strConNo);
                        }
                        #endregion


                        var item = new DORVIRELParkChargeItem();
                        item.itemId = GetGUID("ca2fd2161806426891f27a48850d9f81", Convert.ToString(car.AutoID));
                        item.parkId = DORVIRELConfig.parkId;
                        item.cardId = null;
                        // The exit plate is preferred; the entry plate is used when the exit plate
                        // is blank.
                        item.carNo = string.IsNullOrWhiteSpace(car.OutLicensePlate) ? car.InLicensePlate : car.OutLicensePlate;
                        item.userTypeId = null;
                        if (controllerModel != null && !string.IsNullOrWhiteSpace(controllerModel.DeviceID.ToString()))
                        {
                            item.equipmentId = GetGUID(DORVIRELConfig.parkId, controllerModel.DeviceID.ToString());
                        }
                        else
                        {
                            item.equipmentId = null;
                        }
                        item.feesTime = car.ChargeDate.ToString("yyyy-MM-dd HH:mm:ss");
                        item.operatorId = car.Charger.ToString();
                        item.parkInId = GetGUID(DORVIRELConfig.parkId, Convert.ToString(car.CardInOutID));
                        item.ysMoney = Convert.ToDecimal(car.Aeceivable.GetValueOrDefault(0) * unitPrice);
                        item.ssMoney = Convert.ToDecimal(car.Amount.GetValueOrDefault(0) * unitPrice);
                        item.ysMoney = Decimal.Round(item.ysMoney, 2);
                        item.ssMoney = Decimal.Round(item.ssMoney, 2);
                        item.hgMoney = 0;
                        decimal disc = car.Discount.GetValueOrDefault(0) * unitPrice;
                        // A negative discount is sent as 0. For example, Discount -2 gives yhMoney
                        // 0, while 3.456 becomes 3.46 after rounding.
                        item.yhMoney = (disc > 0) ? disc : 0;
                        item.yhMoney = Decimal.Round(item.yhMoney, 2);
                        item.payType = GetPayType(car.PayType.GetValueOrDefault());
                        item.payFrom = "";
                        item.replaceDeduct = 0;
                        item.appUserId = "";
                        item.subItems = null;
                        item.timestamp = DateUtil.CreateTimestamp();

                        // This replaces the Charger text assigned above. The operator sent is the
                        // exit watcher, under the same operator base as Base_person_proc.
                        item.operatorId = GetGUID("dcc76fa6e3944a7dadbd40df1065fa16", car.OutWatcher.ToString());

                        // The row is recorded for marking before the marker check. A skipped row
                        // is therefore still in carNo and is marked whenever the platform answers
                        // with no per-item list.
                        DORVIREL_CV.AddGG(carNo, item.itemId, car.CardInOutID);

                        // A marked row with exactly one detail is not sent. A marked row with any
                        // other detail count is logged for manual handling but is still sent.
                        if (!string.IsNullOrWhiteSpace(car.OutRemark) && car.OutRemark.Contains("快速通行重复入场"))
                        {
                            if (outExList != null && outExList.Count == 1)
                            {
                                continue;
                            }
                            else
                            {
                                WriteError("检测到异常的快速通行重复入场数据，请手工处理：" + car.CardInOutID.ToString());
                            }
                        }

                        parm.dataItems.Add(item);
                    }
                    // carNo can hold rows while parm holds none, when every row was skipped, and
                    // the call is still made in that case.
                    if (carNo.Count > 0)
                    {
                        var result = service.Park_charge(parm);
                        if (result.resultCode == 0)
                        {
                            if (result.dataItems == null || result.dataItems.Count == 0)
                            {
                                foreach (var item in carNo)
                                {
                                    // An accepted row is marked by its CardInOutID, which is
                                    // shared by every payment row of that visit.
                                    carService.UpdateInOutDataDetailHasSend(item.Value);
                                }
                                WriteInfo(actionName + "出口缴费上传:" + carNo.Count + "，成功:" + carNo.Count);
                            }
                            else
                            {
                                var success = 0;
                                foreach (var item in result.dataItems)
                                {
                                    if (item.code == 0)
                                    {
                                        carService.UpdateInOutDataDetailHasSend(carNo[item.itemId]);
                                        success++;
                                    }
                                    else
                                    {
                                        WriteError(actionName + "失败," + carNo[item.itemId] + " " + item.errorMessage);
                                    }
                                }
                                WriteInfo(actionName + "出口缴费上传:" + carNo.Count + "，成功:" + success);
                            }
                        }
                        else
                        {
                            WriteError(actionName + "失败," + result.message);
                        }
                    }
                    #endregion

                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                }
                #region 循环等待
                var sleepTime = 0;
                // Waits the configured Interval in 300 ms steps, so unlike the in/out uploads the
                // real wait matches the setting.
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < SleepTime)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                #endregion
            }
        }
        #endregion

        #region 车位使用统计信息
        /// <summary>
        /// 车位使用统计信息
        /// </summary>
        private void Alnoro_seatStatProc()
        {
            // Reports total and used spaces every SeatStatInterval seconds. Each upload is sent
            // under the same itemId, and a failure or an exception simply waits for the next
            // period.
            string actionName = "上传车位使用统计信息";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var areaService = ObjectFactory.GetService<AreaService>();
            // The setting is in seconds. For example, 60 gives 60,000 ms between reports.
            int checkPerioid = DORVIRELConfig.SeatStatInterval * 1000;
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var stallInfo = areaService.GetRealtimeSpaces();
                    var parm = new DORVIRELSeatStatParm();
                    var item = new DORVIRELSeatStatItem();
                    parm.dataItems.Add(item);
                    // The id is fixed, so every report carries the same itemId and only the
                    // statTime and counts change.
                    item.itemId = GetGUID("fa867781cdc448dd87e0c939efe4a494", "1");
                    item.parkCode = DORVIRELConfig.parkNo;
                    item.parkName = DORVIRELConfig.parkName;
                    item.statTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    item.totalSeat = stallInfo.Total;
                    item.useSeat = stallInfo.Used;
                    item.timestamp = DateUtil.CreateTimestamp();
                    var result = service.Alnoro_seatStat(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功");
                    }
                    else
                    {
                        WriteError(actionName + "失败," + result.message);
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                }

                #region 循环等待
                var sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < checkPerioid)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                #endregion
            }
        }
        #endregion

        #region 车场日统计数据
        /// <summary>
        /// 车场日统计数据
        /// </summary>
        private void Alnoro_daystatProc()
        {
            // Reports the previous day's totals. It sends once right after starting, then again
            // each day after 02:00, and retries about every second after a failure once it is past
            // 02:00.
            string actionName = "上传车场日统计数据";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var totalService = ObjectFactory.GetService<tordenia.os.Park.Total.TotalService>();
            var sysSvr = ObjectFactory.GetService<tordenia.os.Pub.SysInfoSet.SysInfoSetService>();
            int unitPrice = 1;
            try
            {
                // A failure to read the unit price is logged and ends the thread, so no daily
                // report is sent.
                unitPrice = sysSvr.GetUnitPrice();
            }
            catch (Exception ex)
            {
                WriteError(actionName + "启动失败", ex);
                return;
            }
            // 1 means today's report has been accepted. The wait loop at the bottom resets it
            // during hour 0.
            int sendFlagToday = 0;//进入上传时间段的标志，一天上传一次  
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {

                try
                {
                    // Midnight today. The query range runs from midnight yesterday to 23:59:59
                    // yesterday.
                    DateTime curTime = DateTime.Now.Date;  //从00:00:00算起.
                    var value = totalService.DayBriefQuery(curTime.AddDays(-1), curTime.AddSeconds(-1));//昨日的总收费.
                    var descrip = totalService.DayBriefExt(curTime.AddDays(-1), curTime.AddSeconds(-1));//昨日的总收费
                    // When the brief query returns null, the extended result is used for both
                    // value and descrip.
                    value = value ?? descrip;

                    var parm = new DORVIRELDayStatParm();
                    var item = new DORVIRELDayStatItem();
                    parm.dataItems.Add(item);
                    // The id comes from today's date, so all reports sent on one day share an
                    // itemId, although the figures are yesterday's.
                    item.itemId = GetGUID(DORVIRELConfig.parkId, DateTime.Now.ToString("yyyyMMdd"));
                    item.statDate = DateTime.Now.ToString("yyyy-MM-dd");
                    item.totalPay = 1;
                    item.totalTraffic = value.InCount + value.OutCount;

                    // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves
                    // going to the even number. For example, 12.5 gives 12 and 13.5 gives 14.
                    item.chargeAmount = Convert.ToInt32((value.Total * unitPrice));
                    item.cashAmount = Convert.ToInt32((value.cash * unitPrice));
                    item.wetchatAmount = Convert.ToInt32((value.MobileWXAmount * unitPrice));
                    item.appAmount = 0;
                    item.ticketAmount = Convert.ToInt32((value.Discount * unitPrice));
                    item.ticketTime = descrip.DiscountParktime;
                    item.tempAmount = Convert.ToInt32((descrip.TempAmount * unitPrice));
                    item.manualOpen = descrip.ManualOpen;
                    item.freeOpen = descrip.FreeOpen;
                    item.monthCarOver = "0%";
                    item.fixCarOver = "0%";

                    // A zero total falls back to 1 so that the division cannot fail. For example,
                    // Total 0 and FreeAmount 0 give 0 / 1 = 0.
                    decimal revDenominator = (value.Total + value.FreeAmount) == 0 ? 1 : (value.Total + value.FreeAmount);
                    int openDenominator = (descrip.ManualOpen + descrip.OutCount) == 0 ? 1 : (descrip.ManualOpen + descrip.OutCount);
                    // This sends a fraction with a percent sign appended. For example, Total 300
                    // and FreeAmount 100 give 300 / 400 = 0.75, which is sent as "0.75%".
                    item.syOver = Math.Round((decimal)(value.Total / revDenominator), 2).ToString() + "%";
                    item.eqOver = Math.Round((decimal)(descrip.ManualOpen / openDenominator), 2).ToString() + "%";

                    item.remark = "";
                    item.timestamp = DateUtil.CreateTimestamp();
                    var result = service.Alnoro_daystat(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功");
                        sendFlagToday = 1;
                    }
                    else
                    {
                        WriteError(actionName + "失败," + result.message);
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                }

                // Decides when the next report is due. After a success the flag stays 1 until hour
                // 0 clears it, and the loop then exits once the hour is 2 or later. After a
                // failure at 02:00 or later it exits after 1 s; a failure in hours 0 to 1 waits
                // until 02:00.
                while (Status != CommunicatorStatus.ESTABLISHED)
                {
                    if (DateTime.Now.Hour == 0 && sendFlagToday == 1)
                    {
                        sendFlagToday = 0; //清理标志		
                    }

                    if (DateTime.Now.Hour > 1 && sendFlagToday == 0)
                    {
                        Thread.Sleep(1000);
                        break;
                    }
                    Thread.Sleep(300);
                }
            }
        }
        #endregion
        #region Tools以及逻辑转换

        /// <summary>
        /// Returns the platform colour word for the first key found anywhere in the colour text.
        /// Blank text, or text with no known key, gives UNKNOW.
        /// </summary>
        private string GetPlateColor(string color)
        {
            if (string.IsNullOrWhiteSpace(color))
                return "UNKNOW";

            //颜色 BLUE/YELLOW/WHITE/GREEN/BLACK/UNKNOW.
            var dictColor = new Dictionary<string, string>
            {
                { "白", "WHITE" },
                { "黑", "BLACK" },
                { "蓝", "BLUE" },
                { "黄", "YELLOW" },
                { "绿", "GREEN" },
            };
            foreach (var item in dictColor)
            {
                if (color.Contains(item.Key))
                    return item.Value;
            }
            return "UNKNOW";
        }
        #endregion

        /// <summary>
        /// Writes to both the root logger and the on-screen log list. Null text becomes empty.
        /// Blank text with no exception writes nothing.
        /// </summary>
        private void WriteError(string str, Exception ex = null)
        {
            str = str ?? "";
            if (string.IsNullOrWhiteSpace(str) && ex == null)
                return;
            if (ex == null)
            {
                // Frame 1 is the method that called WriteError, so each message is prefixed with
                // that method's name and line. The line is 0 when no symbol file is available.
                StackTrace stackTrace = new StackTrace(true);
                var sf = stackTrace.GetFrame(1);
                var pos = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());

                Logger.GetRoot().Error(pos + str);

                LogListView.Error(LogType.E_SYS_ERROR, str);
            }
            else
            {
                // When there is an exception, the inner exception is logged if it exists,
                // otherwise the exception itself. No method and line prefix is added in this case.
                Logger.GetRoot().Error(str + " : ", ex.InnerException ?? ex);
                LogListView.Error(LogType.E_SYS_ERROR, str + " : ", ex.InnerException ?? ex);
            }
        }

        /// <summary>
        /// Writes informational text, prefixed with the calling method's name and line, to the root
        /// logger and the log list. Blank text writes nothing.
        /// </summary>
        private void WriteInfo(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
                return;

            StackTrace stackTrace = new StackTrace(true);
            var sf = stackTrace.GetFrame(1);
            var pos = string.Format("({0}:{1})", sf.GetMethod().Name, sf.GetFileLineNumber());
            Logger.GetRoot().Info(pos + str);
            LogListView.Info(LogType.E_INFO, str);
        }
        #region 人员信息上传
        /// <summary>
        /// 人员信息上传
        /// </summary>
        private void Base_person_proc()
        {
            // Uploads all operators, then drains the card-holder batches, once every
            // BasePersonInterval minutes. A failed operator upload restarts the cycle after 1 s.
            // An exception anywhere restarts it after 5 s.
            string actionName = "上传人员信息";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var userService = ObjectFactory.GetService<UserService>();
            int sleepTime = 0;
            Thread.Sleep(200);
            // 12 * 3600 * 1000 = 43,200,000 ms, which is 12 hours. This default is kept only when
            // reading the configured interval throws.
            int spanSend = 12 * 3600 * 1000;
            try
            {
                spanSend = DORVIRELConfig.BasePersonInterval * 60 * 1000;
            }
            catch (Exception ex)
            {
                WriteError(actionName + " interval " + DORVIRELConfig.BasePersonInterval, ex);
            }
            // Holders use this base and operators use a different one. An operator and a holder
            // with the same numeric id therefore still get different itemIds.
            string operatorBase = "c2bd3a727ef14e76b69738b4d58b8f26";
            var operService = ObjectFactory.GetService<OperatorService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    #region 上传操作员
                    // Called with (null, 0) at the start of every cycle, before any operator or
                    // holder is read.
                    userService.UpdateUserUploadStatus(null, 0);
                    var list = operService.GetOperatorList(null);
                    var parm1 = new DORVIRELUserInfoParm();
                    foreach (var item in list)
                    {
                        var userInfoItem = new DORVIRELUserInfoItem();
                        parm1.dataItems.Add(userInfoItem);

                        // Exit and payment records build their operatorId with the same base and
                        // id, so they point at these operator records.
                        userInfoItem.itemId = GetGUID("dcc76fa6e3944a7dadbd40df1065fa16", item.OperID.ToString());
                        // Trim throws when an operator has no OperNo, and that exception restarts
                        // the cycle after 5 s.
                        userInfoItem.code = item.OperNo.Trim();
                        userInfoItem.name = item.OperName;
                        userInfoItem.type = "OTHER";
                        userInfoItem.isDeleted = false;
                        userInfoItem.isOperator = true;
                        userInfoItem.timestamp = DateUtil.CreateTimestamp();
                        userInfoItem.areaId = GetGUID("8a57e3d1a8984f81ba7f1f8ad8ce2675", "1");
                    }
                    // The full operator list is sent in one call every cycle. A failure skips the
                    // holders and tries again after 1 s.
                    var result = service.Base_person(parm1);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功上传 " + list.Count + " 条");
                        Thread.Sleep(300);
                    }
                    else
                    {
                        WriteError(actionName + "失败," + result.message);
                        Thread.Sleep(1000);
                        continue;
                    }
                    #endregion
                    #region 上传持证人

                    // Drains the holders in batches until GetUserListForDORVIREL returns none. Only
                    // a success records the item ids locally, and on a failure the same batch is
                    // fetched again.
                    while (!(Status == CommunicatorStatus.ESTABLISHED))
                    {
                        var userList = userService.GetUserListForDORVIREL();
                        sleepTime = 0;
                        if (userList == null || userList.Count < 1)
                        {
                            break;
                        }
                        var parm = new DORVIRELUserInfoParm();
                        var itemIds = new Dictionary<string, string>();
                        foreach (var item in userList)
                        {
                            var userInfoItem = new DORVIRELUserInfoItem();
                            parm.dataItems.Add(userInfoItem);

                            userInfoItem.itemId = GetGUID(operatorBase, item.AutoID.ToString());
                            userInfoItem.code = item.UserNo;
                            userInfoItem.name = item.FstName;
                            userInfoItem.type = "OTHER";
                            userInfoItem.isDeleted = false;
                            userInfoItem.isOperator = false;
                            // Only Gender 1 is sent as MALE; every other value, including unset,
                            // is sent as FEMALE.
                            userInfoItem.sex = item.Gender == 1 ? "MALE" : "FEMALE";
                            userInfoItem.age = 0;
                            userInfoItem.nativePlace = item.BirthPlace;
                            userInfoItem.telephone = item.Mobile;
                            userInfoItem.officeTel = item.OfficePhone;
                            userInfoItem.address = item.HomeAddr;
                            userInfoItem.email = item.Email;
                            // Only IdentityTypeID 1 is sent as IDENTITY; everything else is sent
                            // as OTHER.
                            userInfoItem.idCardType = item.IdentityTypeID == 1 ? "IDENTITY" : "OTHER";
                            userInfoItem.idCardNo = item.IdentityNo;
                            userInfoItem.timestamp = DateUtil.CreateTimestamp();

                            userInfoItem.areaId = GetGUID("8a57e3d1a8984f81ba7f1f8ad8ce2675", "1");

                            // Maps each itemId to the holder's number for UpdateItemId. Add throws
                            // if two holders produce the same itemId, and the catch then restarts
                            // the cycle after 5 s.
                            itemIds.Add(userInfoItem.itemId, userInfoItem.code);
                        }
                        var userResult = service.Base_person(parm);
                        if (userResult.resultCode == 0)
                        {
                            WriteInfo(actionName + "成功上传 " + userList.Count + " 条");
                            userService.UpdateItemId(itemIds);
                            Thread.Sleep(300);
                        }
                        else
                        {
                            WriteError(actionName + "失败," + userResult.message);
                            Thread.Sleep(1000);
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                    Thread.Sleep(5000);
                    continue;
                }

                #region 循环等待
                // Waits BasePersonInterval minutes, counted in 300 ms steps, before the next full
                // cycle.
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                #endregion
                Thread.Sleep(300);
            }
        }
        #endregion

        #region 卡类型信息上传
        private void Card_type_proc()
        {
            // Uploads the card types as charging packages, about once a day. Failures retry after
            // 3 s and exceptions after 1 s. An empty type list waits a day before reading again.
            string actionName = "上传停车场的收费套餐";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var sysSvr = ObjectFactory.GetService<SysTypeService>();
            Thread.Sleep(2000);

            int sleepTime = 0;
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var conditionModel = new SysTypeConditionModel();
                    var dict = new Dictionary<string, string>();
                    // Reads the FuncCardType entries in language 1.
                    conditionModel.SysType = "FuncCardType";
                    conditionModel.LangID= 1;
                    var list = sysSvr.GetSysTypeList(conditionModel);
                    sleepTime = 0;
                    // With no types nothing is sent; the thread waits a full day and then reads
                    // again.
                    if (list == null || list.Count < 1)
                    {
                        while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 60 * 1000 * 60 * 24)
                        {
                            sleepTime += 300;
                            Thread.Sleep(300);
                        }
                        continue;
                    }
                    var parm = new DORVIRELCardTypeParm();
                    foreach (var item in list)
                    {
                        var cardTypeItem = new DORVIRELCardTypeItem();
                        parm.dataItems.Add(cardTypeItem);
                        cardTypeItem.itemId = GetGUID(cardTypeGUID, item.ItemID.ToString());
                        // The service code comes from the type's numeric ItemID and the card kind
                        // from its name, through GetServiceCode and GetUpLoadCardType.
                        cardTypeItem.code = GetServiceCode(item.ItemID);
                        cardTypeItem.name = item.ItemName;
                        cardTypeItem.serviceType = "PARK";
                        cardTypeItem.type = GetUpLoadCardType(item.ItemName);
                        cardTypeItem.isDeleted = false;
                        cardTypeItem.timestamp = DateUtil.CreateTimestamp();
                        // Maps itemId to ItemID for UpdateOtherItemId after a success. A repeated
                        // ItemID makes Add throw, and the catch retries after 1 s.
                        dict.Add(cardTypeItem.itemId, item.ItemID.ToString());
                    }
                    var result = service.Card_type(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功上传 " + list.Count + " 条");
                        sysSvr.UpdateOtherItemId(dict);
                    }
                    else
                    {
                        WriteError(actionName + "失败," + result.message);
                        Thread.Sleep(3000);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                    Thread.Sleep(1000);
                    continue;
                }
                #region 等一天
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 60 * 1000 * 60 * 24)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                #endregion
                Thread.Sleep(300);
            }
        }
        #endregion

        #region 上传凭证信息
        private void Park_card_proc()
        {
            int sleepTime = 0;
            // The setting is in minutes. For example, 30 gives 1,800,000 ms between drain cycles.
            int spanSend = DORVIRELConfig.ParkCardInterval * 60 * 1000;
            string actionName = "上传凭证信息 ";
            Thread.Sleep(3000);
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    while (!(Status == CommunicatorStatus.ESTABLISHED))
                    {
                        // Each inner pass reads a batch and sends it. The inner loop ends when a
                        // read returns no rows or when a successful batch had no row with a person
                        // attached.
                        var table = carService.GetMonthCarList();
                        sleepTime = 0;
                        if (table == null || table.Rows.Count < 1) { break; }
                        // ModelConvertHelper copies the table's columns into
                        // DORVIRELParkCardItemProc objects.
                        var cardInfos = ModelConvertHelper<DORVIRELParkCardItemProc>.ConvertToModel(table);
                        var list = cardInfos.ToList();
                        var ItemId = new Dictionary<string, string>();

                        var parm = new DORVIRELParkCardParm();
                        foreach (var item in list)
                        {
                            var cardItem = new DORVIRELParkCardItem();
                            parm.dataItems.Add(cardItem);

                            cardItem.itemId = GetGUID("deeaca097eeb4adfa5eb8726edbdcfab", item.AutoID.ToString());
                            cardItem.code = item.code;
                            cardItem.physcalCode = item.physcalCode;
                            cardItem.personId = item.personId;
                            // Only rows with a personId get the full set of fields and are
                            // recorded for UpdateItemIdForCar. Rows without one are sent with just
                            // their id, code, physical code and person.
                            if (!string.IsNullOrWhiteSpace(item.personId))
                            {
                                cardItem.mediumType = item.mediumType;
                                cardItem.state = item.state;
                                cardItem.openDate = item.openDate;
                                cardItem.depositMoney = item.depositMoney != null ? item.depositMoney.Trim() : null;
                                // Trim throws for a null operatorId, which ends the pass and
                                // retries after 4 s.
                                cardItem.operatorId = item.operatorId.Trim();
                                cardItem.operatorName = item.operatorName;
                                cardItem.remark = "";
                                cardItem.timestamp = DateUtil.CreateTimestamp();
                                ItemId.Add(cardItem.itemId, cardItem.code);
                            }
                        }

                        var result = service.Park_card(parm);
                        if (result.resultCode == 0)
                        {
                            WriteInfo(actionName + "成功上传 " + list.Count + " 条");
                            carService.UpdateItemIdForCar(ItemId);
                            Thread.Sleep(300);
                            // When no row was recorded, the batch gave UpdateItemIdForCar nothing
                            // to mark, so the loop stops instead of reading the same rows again at
                            // once.
                            if (ItemId.Count == 0) { break; }
                        }
                        else
                        {
                            WriteError(actionName + "失败，" + result.message);
                            Thread.Sleep(4000);
                            continue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(4000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                Thread.Sleep(300);
            }
        }
        #endregion

        #region 凭证操作记录信息上传
        /// <summary>
        /// Drains card operation records in batches, then waits about 10 s before the next drain. A
        /// failed batch is read and sent again after 2 s.
        /// </summary>
        private void Park_card_operator_proc()
        {
            int sleepTime = 0;
            string actionName = "上传凭证操作记录信息 ";
            Thread.Sleep(1000);
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    while (!(Status == CommunicatorStatus.ESTABLISHED))
                    {
                        var table = carService.GetParkCardOperator();
                        sleepTime = 0;
                        if (table == null || table.Rows.Count < 1)
                        {
                            break;
                        }
                        var resultList = ModelConvertHelper<DORVIRELParkCardOperatorItemSrc>.ConvertToModel(table);
                        var datalist = resultList.ToList();
                        var parm = new DORVIRELParkCardOperatorParm();
                        var autoIds = new List<int>();
                        foreach (var item in datalist)
                        {
                            var cardItem = new DORVIRELParkCardOperatorItem();
                            parm.dataItems.Add(cardItem);

                            // Each operation's itemId comes from its autoID. The same autoIDs are
                            // collected below for UpdateCardOperateStatus.
                            cardItem.itemId = GetGUID("0b9687601e3546918fbeb904d35dabd2", item.autoID.ToString());
                            cardItem.cardId = item.cardId;
                            cardItem.operateType = item.operateType;
                            cardItem.operateMoney = item.operateMoney;
                            cardItem.oldState = "";
                            cardItem.newState = "";
                            cardItem.operateTime = item.operateTime;
                            cardItem.operatorName = item.operatorName;
                            cardItem.timestamp = DateUtil.CreateTimestamp();
                            autoIds.Add(item.autoID);
                        }

                        var result = service.Park_card_operator(parm);
                        if (result.resultCode == 0)
                        {
                            WriteInfo(actionName + "成功上传 " + datalist.Count + " 条");
                            // Only the autoIDs of a batch the platform accepted are passed on. A
                            // failed batch keeps its rows for the retry.
                            carService.UpdateCardOperateStatus(autoIds);
                        }
                        else
                        {
                            WriteError(actionName + "失败，" + result.message);
                            Thread.Sleep(2000);
                            continue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 10 * 1000)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                Thread.Sleep(300);
            }
        }
        #endregion

        #region 车场固定车辆信息
        private void Park_fixedcar_proc()
        {
            int sleepTime = 0;
            // The setting is in minutes and is read again inside the try below. If that second
            // read throws, only the log entry is added and the value from this line is kept.
            int spanSend = DORVIRELConfig.FixedcarInterval * 60 * 1000;
            Thread.Sleep(600);
            try
            {
                spanSend = DORVIRELConfig.FixedcarInterval * 60 * 1000;
            }
            catch (Exception ex)
            {
                WriteError("车场固定车辆信息 interval " + DORVIRELConfig.FixedcarInterval, ex);
            }

            string actionName = "上传车场固定车辆信息 ";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    // Called at the start of every cycle, before the first fixed-car batch is
                    // read.
                    var intend = carService.UpdateFixedUploadStatus();
                    while (!(Status == CommunicatorStatus.ESTABLISHED))
                    {
                        var table = carService.GetParkFixedCar();
                        sleepTime = 0;
                        if (table == null || table.Rows.Count < 1) { break; }
                        var resultList = ModelConvertHelper<DORVIRELParkFixedCarItemProc>.ConvertToModel(table);
                        var dataList = resultList.ToList();

                        var parm = new DORVIRELParkFixedCarParm();
                        var datas = new List<string>();
                        foreach (var item in dataList)
                        {
                            var cardItem = new DORVIRELParkFixedCarItem();
                            parm.dataItems.Add(cardItem);

                            cardItem.itemId = GetGUID("f0bd4f1e98d747e8ad30ad8627de139c", item.CarID.ToString());
                            cardItem.carNo = item.carNo;
                            cardItem.color = item.color;
                            cardItem.isDeleted = item.isDeleted;
                            cardItem.remark = item.remark;
                            cardItem.cardId = item.cardId;
                            cardItem.placeId = item.placeId;
                            cardItem.personId = item.personId;
                            // Only rows with a personId get dates, park details and owner data,
                            // and only they add their card number for UpdateMonthCarStatus.
                            if (!string.IsNullOrWhiteSpace(item.personId))
                            {
                                cardItem.timestamp = DateUtil.CreateTimestamp();
                                cardItem.parkCode = DORVIRELConfig.parkNo;
                                cardItem.parkName = DORVIRELConfig.parkName;
                                cardItem.parkingStartDate = item.parkingStartDate;
                                cardItem.parkingEndDate = item.parkingEndDate;
                                // When a row has no expiry date, a fixed fallback date is sent.
                                cardItem.willExpireDate = string.IsNullOrWhiteSpace(item.willExpireDate) ? "2030-01-01" : item.willExpireDate;
                                cardItem.personName = item.personName;
                                cardItem.personPhone = item.personPhone;
                                // Card numbers are collected once each, so several cars on one
                                // card add a single entry.
                                if (!datas.Contains(item.cardNo))
                                {
                                    datas.Add(item.cardNo);
                                }
                            }
                        }
                        var result = service.Park_fixedcar(parm);
                        if (result.resultCode == 0)
                        {
                            WriteInfo(actionName + "成功上传 " + dataList.Count + " 条");
                            carService.UpdateMonthCarStatus(datas);
                            Thread.Sleep(300);
                            // When the batch carried no card numbers, nothing could be marked, so
                            // the drain stops here.
                            if (datas.Count == 0) { break; }
                        }
                        else
                        {
                            // A failed batch does not leave the inner loop. The same read is tried
                            // again after 2 s.
                            WriteError(actionName + "失败，" + result.message);
                            Thread.Sleep(2000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                Thread.Sleep(300);
            }
        }
        #endregion

        #region 车场区域信息
        /// <summary>
        /// Uploads the area list about once a day. An empty list logs that fact and waits a day. A
        /// failed upload or an exception retries after 2 s.
        /// </summary>
        private void Base_area_proc()
        {

            int sleepTime = 0;
            string actionName = "上传车场区域信息 ";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var table = carService.GetBaseAreaInfo();
                    sleepTime = 0;
                    if (table == null || table.Rows.Count < 1)
                    {
                        WriteInfo(actionName + " 无记录！");
                        while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 60 * 1000 * 60 * 24)
                        {
                            sleepTime += 300;
                            Thread.Sleep(300);
                        }
                        continue;
                    }
                    var ItemId = new Dictionary<string, string>();

                    var resultList = ModelConvertHelper<DORVIRELBaseAreaItemProc>.ConvertToModel(table);
                    var dataList = resultList.ToList();
                    var parm = new DORVIRELBaseAreaParm();
                    // Ids come from each row's position in the table, not from the area itself.
                    // With a different row order, the same area gets a different itemId.
                    int areaAutoId = 1;
                    foreach (var item in dataList)
                    {
                        var cardItem = new DORVIRELBaseAreaItem();
                        parm.dataItems.Add(cardItem);
                        // The first row gets GetGUID(area base, "1"). That is the areaId that
                        // devices, people and parking spaces send elsewhere in this class.
                        cardItem.itemId = GetGUID("8a57e3d1a8984f81ba7f1f8ad8ce2675", areaAutoId.ToString());
                        cardItem.code = item.code;
                        cardItem.name = item.name;
                        cardItem.parentId = "";
                        cardItem.type = "PARK";
                        cardItem.isDeleted = false;
                        cardItem.timestamp = DateUtil.CreateTimestamp();
                        // Maps itemId to area code for UpdateAreaItemId. Because the counter makes
                        // every itemId distinct, Add does not meet a duplicate here.
                        ItemId.Add(cardItem.itemId, item.code);

                        areaAutoId++;
                    }

                    var result = service.Base_area(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功上传 " + dataList.Count + " 条");
                        carService.UpdateAreaItemId(ItemId);
                        Thread.Sleep(300);
                    }
                    else
                    {
                        WriteError(actionName + "失败，" + result.message);
                        Thread.Sleep(2000);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 60 * 1000 * 60 * 24)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                Thread.Sleep(300);
            }
        }

        #endregion

        /// <summary>
        /// Asks the platform for its time every 6 hours. Only the outcome is logged; a failure or
        /// an exception waits 2.2 s and then goes on to the 6-hour wait.
        /// </summary>
        private void Base_time_proc()
        {
            string actionName = "获取平台时间";
            var service = ObjectFactory.GetService<DORVIRELService>();
            WriteInfo(actionName);
            var sleepTime = 0;
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var parm = new DORVIRELBaseTimeParm();

                    var item = new DORVIRELBaseTimeItem();
                    item.from = DORVIRELConfig.cno;
                    item.timestamp = DateUtil.CreateTimestamp();
                    parm.dataItems.Add(item);
                    var result = service.Base_time(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功");
                    }
                    else
                    {
                        WriteError(actionName + "失败，" + result.message);
                        Thread.Sleep(2200);
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常,", ex);
                    Thread.Sleep(2200);
                }
                sleepTime = 0;
                // 1000 * 60 * 60 * 6 = 21,600,000 ms, six hours, counted in 300 ms steps.
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 1000 * 60 * 60 * 6)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                Thread.Sleep(300);
            }
        }

        #region 车位信息

        /// <summary>
        /// Sends last month's income summary. The month bounds are fixed when the method starts:
        /// yesMonthBeg is the first day of the previous month and lastMonthEnd is its last day.
        /// </summary>
        private void Alnoro_monthCharge_proc()
        {
            int sleepTime = 0;
            string actionName = "上传车场月收入 ";
            var dateThis = DateTime.Now;
            var nowMoth = dateThis.Month;
            int spanSend = 60 * 1000;
            var monthBegin = new DateTime(dateThis.Year, dateThis.Month, 1);
            var yesMonthBeg = monthBegin.AddMonths(-1);
            var lastMonthEnd = monthBegin.AddDays(-1);
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            // The loop runs only while the formatted clock equals the first day of the start month
            // at 01:00. The 12-hour hh format also matches 13:00. At any other time the method
            // returns without sending.
            while (Status != CommunicatorStatus.ESTABLISHED && DateTime.Now.ToString("yyyy-MM-dd hh:mm:00") == monthBegin.ToString("yyyy-MM-dd 01:00:00"))
            {
                try
                {
                    var list = carService.GetJianFaMonthCharge(yesMonthBeg, lastMonthEnd);
                    var retList = new List<DORVIRELMonthChargeItem>();
                    sleepTime = 0;
                    if (list == null || list.Rows.Count < 1)
                    {
                        WriteInfo(actionName + " 无记录！");
                        while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                        {
                            sleepTime += 300;
                            Thread.Sleep(300);
                        }
                        continue;
                    }
                    retList = ModelConvertHelper<DORVIRELMonthChargeItem>.ConvertToModel(list).ToList();
                    var parm = new DORVIRELMonthChargeParm();
                    foreach (var item in retList)
                    {
                        var cardItem = new DORVIRELMonthChargeItem();
                        parm.dataItems.Add(cardItem);

                        // The id comes from the current year and month, so every item in the
                        // batch, and every retry within the month, carries the same itemId.
                        cardItem.itemId = GetGUID(DORVIRELConfig.parkId, DateTime.Now.ToString("yyyyMM"));
                        cardItem.parkCode = DORVIRELConfig.parkNo;
                        cardItem.parkName = DORVIRELConfig.parkName;
                        cardItem.chargeMonth = item.chargeMonth;
                        cardItem.totalMoney = item.totalMoney;
                        cardItem.tempMoney = item.tempMoney;
                        cardItem.fixCarMoney = item.fixCarMoney;
                        cardItem.seatServiceMoney = 0;
                        cardItem.seatLeaseMoney = 0;
                        cardItem.otherMoney = 0;
                        cardItem.timestamp = DateUtil.CreateTimestamp();
                    }

                    var result = service.Alnoro_monthCharge(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功");
                    }
                    else
                    {
                        WriteError(actionName + "失败，" + result.message);
                        Thread.Sleep(2000);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;

                // The counter grows by 1000 per 300 ms sleep, so the 60,000 limit is reached after
                // 60 steps, about 18 s.
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 1000;
                    Thread.Sleep(300);
                }
                Thread.Sleep(300);
            }
        }
        /// <summary>
        /// Uploads parking-space records in batches every CarInfoInterval minutes, after calling
        /// UpdateCarPositionInfo. The inner loop ends only when a read returns no rows; failed
        /// batches retry after 2 s.
        /// </summary>
        private void Alnoro_carInfo_proc()
        {

            int sleepTime = 0;
            string actionName = "上传车位信息 ";
            Thread.Sleep(500);
            // The 12-hour default is kept only when reading CarInfoInterval throws. The value is a
            // long and is compared with the int counter below.
            long spanSend = 12 * 3600 * 1000;
            try
            {
                spanSend = DORVIRELConfig.CarInfoInterval * 60 * 1000;
            }
            catch (Exception ex)
            {
                WriteError(actionName + " CarInfoInterval= " + Config.Get("DORVIREL.CarInfoInterval"), ex);
            }
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    carService.UpdateCarPositionInfo();
                    while (!(Status == CommunicatorStatus.ESTABLISHED))
                    {
                        var table = carService.GetJianFaCarInfo();
                        var retList = new List<DORVIRELCarInfoItem>();
                        sleepTime = 0;
                        if (table == null || table.Rows.Count < 1)
                        {
                            break;
                        }
                        retList = ModelConvertHelper<DORVIRELCarInfoItem>.ConvertToModel(table).ToList();
                        var parm = new DORVIRELCarInfoParm();
                        var datas = new List<string>();
                        foreach (var item in retList)
                        {
                            var cardItem = new DORVIRELCarInfoItem();
                            parm.dataItems.Add(cardItem);
                            // The itemId and the marking list both use the space number before
                            // padding. Only the number sent to the platform is padded.
                            cardItem.itemId = GetGUID("d76eb7cc9e9746adb2b11419bcff83b1", item.parkCarNo.ToString());
                            cardItem.parkCode = DORVIRELConfig.parkNo;
                            cardItem.parkName = DORVIRELConfig.parkName;
                            datas.Add(item.parkCarNo);
                            // Numbers shorter than 5 characters get leading zeros. For example,
                            // "7" becomes "00007" and "123" becomes "00123"; "123456" is left as
                            // it is.
                            if (item.parkCarNo.Length < 5)  //车位编号补足5位
                            {
                                var loop = item.parkCarNo.Length;
                                for (var i = 0; i < 5 - loop; i++)
                                {
                                    item.parkCarNo = "0" + item.parkCarNo;
                                }
                            }
                            cardItem.parkCarNo = item.parkCarNo;
                            cardItem.propertyRightArea = item.propertyRightArea;
                            cardItem.areaOfUse = item.areaOfUse;
                            cardItem.publicArea = item.publicArea;
                            cardItem.usedStatus = item.usedStatus;
                            cardItem.usedProperty = item.usedProperty;
                            cardItem.isChargingPile = 0;
                            cardItem.isDeleted = item.isDeleted;
                            cardItem.timestamp = DateUtil.CreateTimestamp();
                        }

                        var result = service.Alnoro_carInfo(parm);
                        if (result.resultCode == 0)
                        {
                            WriteInfo(actionName + "成功上传 " + retList.Count + " 条");
                            // Marks the batch using the unpadded numbers collected in datas.
                            carService.UpdateCarPositionStatusInfo(datas);
                            Thread.Sleep(300);
                        }
                        else
                        {
                            WriteError(actionName + "失败，" + result.message);
                            Thread.Sleep(2000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                // Waits CarInfoInterval minutes in 500 ms steps before the next drain.
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 500;
                    Thread.Sleep(500);
                }
            }
        }
        /// <summary>
        /// Sends yesterday's fixed-car income. yestDay is fixed when the method starts.
        /// </summary>
        private void Alnoro_fixedIncome_proc()
        {
            int sleepTime = 0;
            string actionName = "上传固定车收入信息 ";
            var yestDay = DateTime.Now.AddDays(-1);
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            int sendFlagToday = 1;
            // The outer test is true only before 01:00 on the current day. The inner wait below
            // holds until 02:00 or later, after which this test fails. Traced through, a start
            // before 01:00 leads to at most one upload, made after 02:00.
            while (Status != CommunicatorStatus.ESTABLISHED && Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")) < Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd 01:00:00")))
            {
                while (!(Status == CommunicatorStatus.ESTABLISHED))
                {
                    // sendFlagToday starts at 1. Hour 0 clears it, and the first check at hour 2
                    // or later sets it again and leaves the wait.
                    if (DateTime.Now.Hour == 0 && sendFlagToday == 1)
                    {
                        sendFlagToday = 0; //清理标志		
                    }
                    if (DateTime.Now.Hour > 1 && sendFlagToday == 0)
                    {
                        sendFlagToday = 1;
                        Thread.Sleep(1000);
                        break;
                    }
                    Thread.Sleep(500);
                }

                try
                {
                    var list = carService.GetJianFaFixedIncome(yestDay);
                    var retList = new List<DORVIRELFixedIncomeItem>();
                    sleepTime = 0;
                    if (list == null || list.Rows.Count < 1)
                    {
                        WriteInfo(actionName + " 无记录！");
                        while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 60 * 1000)
                        {
                            sleepTime += 300;
                            Thread.Sleep(300);
                        }
                        continue;
                    }
                    retList = ModelConvertHelper<DORVIRELFixedIncomeItem>.ConvertToModel(list).ToList();
                    var parm = new DORVIRELFixedIncomeParm();
                    foreach (var item in retList)
                    {
                        var cardItem = new DORVIRELFixedIncomeItem();
                        parm.dataItems.Add(cardItem);

                        // The id comes from today's date, so every item in the batch carries the
                        // same itemId.
                        cardItem.itemId = GetGUID(DORVIRELConfig.parkId, DateTime.Now.ToString("yyyyMMdd"));
                        cardItem.parkCode = DORVIRELConfig.parkNo;
                        cardItem.parkName = DORVIRELConfig.parkName;
                        cardItem.licensePlate = item.licensePlate;
                        cardItem.parkingDay = item.parkingDay;
                        cardItem.chargeAmount = item.chargeAmount;
                        cardItem.parkingEndDate = item.parkingEndDate;
                        cardItem.userName = item.userName;
                        cardItem.userMobile = item.userMobile;
                        cardItem.chargeDate = item.chargeDate;
                        cardItem.chargeWay = item.chargeWay;
                        cardItem.timestamp = DateUtil.CreateTimestamp();
                    }

                    var result = service.Alnoro_fixedIncome(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功");
                    }
                    else
                    {
                        WriteError(actionName + "失败，" + result.message);
                        Thread.Sleep(2000);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                }
            }
        }


        #region 服务信息
        /// <summary>
        /// Drains service records in batches every ParkServiceInterval minutes. A failed batch
        /// retries after 3 s. The inner loop ends when a read returns no rows or when a successful
        /// batch had no row with a person.
        /// </summary>
        private void Park_service_proc()
        {
            int sleepTime = 0;
            int spanSend = DORVIRELConfig.ParkServiceInterval * 60 * 1000;
            string actionName = "服务信息 ";
            Thread.Sleep(300);
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    while (!(Status == CommunicatorStatus.ESTABLISHED))
                    {
                        var table = carService.GetParkServiceDORVIREL();
                        sleepTime = 0;
                        if (table == null || table.Rows.Count < 1) { break; }

                        var resultList = ModelConvertHelper<DORVIRELParkServiceItemSrc>.ConvertToModel(table);
                        var dataList = resultList.ToList();
                        var parm = new DORVIRELParkServiceParm();
                        var serviceId = new Dictionary<string, string>();
                        foreach (var item in dataList)
                        {
                            var cardItem = new DORVIRELParkServiceItem();
                            parm.dataItems.Add(cardItem);

                            cardItem.itemId = GetGUID("aba385384c084c32aa278dcb4177e67f", item.AutoID.ToString());
                            // AutoIDs 670 to 680 use a second base and a suffix on the id. For
                            // example, AutoID 675 is built from "675asf".
                            if (item.AutoID >= 670 && item.AutoID <= 680)
                            {
                                cardItem.itemId = GetGUID("aba385384c084c32aa278dcbaserebff", item.AutoID.ToString() + "asf");
                            }
                            cardItem.serviceType = item.serviceType;
                            cardItem.userType = item.userType;
                            cardItem.personId = item.personId;
                            // Only rows with a personId get balance, state, dates and timestamp,
                            // and only they are recorded against their card number for
                            // UpdateServiceID.
                            if (!string.IsNullOrWhiteSpace(item.personId))
                            {
                                cardItem.balance = item.balance;
                                cardItem.state = item.state;
                                cardItem.startTime = item.startTime;
                                cardItem.endTime = item.endTime;
                                cardItem.timestamp = DateUtil.CreateTimestamp();
                                serviceId.Add(cardItem.itemId, item.CardNo);
                            }
                        }
                        var result = service.Park_service(parm);
                        if (result.resultCode == 0)
                        {
                            WriteInfo(actionName + "成功上传 " + dataList.Count + " 条");
                            carService.UpdateServiceID(serviceId);
                            // If nothing was recorded, the batch gave UpdateServiceID nothing to
                            // mark, so the drain stops.
                            if (serviceId.Count == 0) { break; }

                            Thread.Sleep(300);
                        }
                        else
                        {
                            WriteError(actionName + "失败，" + result.message);
                            Thread.Sleep(3000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(3000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
            }
        }

        /// <summary>
        /// Drains service operation records in three categories, 1 to 3. Each category is read and
        /// sent until a read returns no rows, and then the next category starts. The cycle repeats
        /// about once a minute.
        /// </summary>
        private void Park_service_operator_proc()
        {
            int sleepTime = 0;
            string actionName = "服务操作记录信息 ";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            // One base per category, indexed by category minus 1, so records of different
            // categories with the same AutoID get different itemIds.
            string[] baseResOperator = {"de58d49e62d44772b5952f1a1f355fd1","04a8954685394b7d9cde6b252dfaa6b7","fdb374f0610b4bf3a5b569b968b51ef4"};

            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    for (int i = 1; i < 4; i++)
                    {

                        while (!(Status == CommunicatorStatus.ESTABLISHED))
                        {
                            // The category number selects which operation records the query
                            // returns.
                            var table = carService.GetParkServiceOperatorDORVIREL(i);
                            sleepTime = 0;
                            if (table == null || table.Rows.Count < 1) { break; }

                            var itemIdTimeFee = new Dictionary<string, string>();
                            var autoIds = new List<int>();
                            var resultList = ModelConvertHelper<DORVIRELParkServiceOperatorItemSrc>.ConvertToModel(table);
                            var dataList = resultList.ToList();
                            var parm = new DORVIRELParkServiceOperatorParm();
                            foreach (var item in dataList)
                            {
                                var cardItem = new DORVIRELParkServiceOperatorItem();
                                parm.dataItems.Add(cardItem);

                                cardItem.itemId = GetGUID(baseResOperator[i - 1], item.AutoID.ToString());
                                cardItem.serviceId = item.serviceId;
                                cardItem.operateMoney = item.operateMoney;
                                cardItem.operateType = item.operateType;
                                cardItem.beginDate = item.beginDate;
                                cardItem.endDate = item.endDate;
                                cardItem.oldState = item.oldState;
                                cardItem.newState = item.newState;
                                cardItem.operateTime = item.operateTime;
                                cardItem.operatorName = item.operatorName;
                                cardItem.payType = item.payType;
                                cardItem.timestamp = DateUtil.CreateTimestamp();
                                // Category 1 is marked by operation time mapped to card number,
                                // and a repeated time keeps its first entry. Categories 2 and 3 are marked
                                // by AutoID.
                                if (i == 1 && !itemIdTimeFee.ContainsKey(item.operateTime))
                                    itemIdTimeFee.Add(item.operateTime, item.CardNo);
                                if (i == 2 || i == 3)
                                    autoIds.Add(item.AutoID);

                            }

                            var result = service.Park_service_operator(parm);
                            if (result.resultCode == 0)
                            {
                                WriteInfo(actionName + "成功上传 " + dataList.Count + " 条");
                                // The category tells UpdateParkSerOperStatus which of the two
                                // collections below identifies the uploaded rows.
                                carService.UpdateParkSerOperStatus(i, itemIdTimeFee, autoIds);
                                Thread.Sleep(300);
                            }
                            else
                            {
                                WriteError(actionName + "失败，" + result.message);
                                // A failed batch is read again after 300 ms within the same
                                // category.
                                Thread.Sleep(300);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                #region 等一分钟
                sleepTime = 0;
                // 60 * 1000 ms in 300 ms steps comes to about 60.3 s.
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 60 * 1000)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
                #endregion
            }
        }

        /// <summary>
        /// Every 10 s it reports the state of every controller. Each cycle sends the full list
        /// twice, reading the controllers again for each send, and each equipmentId matches the
        /// itemId from Equip_info_proc.
        /// </summary>
        private void Equip_status_proc()  //推送最新设备状态.
        {
            int sleepTime = 0;
            string actionName = "设备状态信息 ";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var controllerService = ObjectFactory.GetService<tordenia.os.Park.Controller.ControllerService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    for (int i = 1; i < 3; i++)
                    {
                        var controllerList = controllerService.GetControllerList(new ControllerConditionModel());
                        var parm = new DORVIRELEquipStatusParm();
                        foreach (var controller in controllerList)
                        {
                            var item = new DORVIRELEquipStatusItem();
                            parm.dataItems.Add(item);
                            item.equipmentId = GetGUID(DORVIRELConfig.parkId, controller.DeviceID.ToString());
                            // Only Status 1 is sent as "01". Every other status, including the 4
                            // that Equip_info_proc reports as deleted, is sent as "02".
                            item.state = controller.Status == 1 ? "01" : "02";  //“01”运营“02”故障
                            item.timestamp = DateUtil.CreateTimestamp();
                        }

                        var result = service.Equip_status(parm);
                        if (result.resultCode != 0)
                        {
                            // A failed send is logged and followed by a 2 s pause; the second pass
                            // of the cycle still runs.
                            WriteError(actionName + "失败，" + result.message);
                            Thread.Sleep(2000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 10 * 1000)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
            }
        }

        #endregion

        #region 车场黑名单记录
        private void Park_black_proc()
        {
            int sleepTime = 0;
            string actionName = "车场黑名单记录 ";
            Thread.Sleep(2000);
            // 12 * 60 * 60 * 1000 = 43,200,000 ms. It is replaced by ParkBlackInterval minutes
            // unless reading that setting throws.
            int spanSend = 12 * 60 * 60 * 1000;
            try
            {
                spanSend = DORVIRELConfig.ParkBlackInterval * 60 * 1000;
            }
            catch (Exception ex)
            {
                WriteError(actionName + " interval " + DORVIRELConfig.ParkBlackInterval, ex);
            }
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var table = carService.GetParkBlackDORVIREL();
                    sleepTime = 0;
                    // An empty list waits the full interval in 1 s steps and then reads again.
                    if (table == null || table.Rows.Count < 1)
                    {
                        while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                        {
                            sleepTime += 1000;
                            Thread.Sleep(1000);
                        }
                        continue;
                    }
                    var resultList = ModelConvertHelper<DORVIRELParkBlackItemProc>.ConvertToModel(table);
                    var dataList = resultList.ToList();
                    var parm = new DORVIRELParkBlackParm();
                    foreach (var item in dataList)
                    {
                        var cardItem = new DORVIRELParkBlackItem();
                        parm.dataItems.Add(cardItem);

                        cardItem.itemId = GetGUID("a9c4de74d1bf46b9b3cf7b3663d7ba37", item.AutoID.ToString());
                        cardItem.carNo = item.carNo;
                        cardItem.type = item.type;
                        // Dates, operator, deletion flag and contact fields are sent empty. Only
                        // the plate, the type and a reason taken from the row's remark come from
                        // the data.
                        cardItem.beginDate = "";
                        cardItem.endDate = "";
                        cardItem.operatorId = "";
                        cardItem.operateTime = "";
                        cardItem.isDeleted = "";
                        cardItem.remark = "";
                        cardItem.timestamp = DateUtil.CreateTimestamp();

                        cardItem.parkCode = DORVIRELConfig.parkNo;
                        cardItem.parkName = DORVIRELConfig.parkName;
                        cardItem.willExpireDate = "";
                        cardItem.personName = "";
                        cardItem.personPhone = "";
                        cardItem.reason = item.remark;

                    }

                    // No local record is updated after a success, so each cycle sends whatever
                    // GetParkBlackDORVIREL returns at that time.
                    var result = service.Park_black(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功上传 " + dataList.Count + " 条");
                    }
                    else
                    {
                        WriteError(actionName + "失败，" + result.message);
                        Thread.Sleep(2000);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(3000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 300;
                    Thread.Sleep(300);
                }
            }
        }

        #endregion
        /// <summary>
        /// Sends the figure from the first cell of today's query as the exception amount, about
        /// once a minute, rounded to 2 places.
        /// </summary>
        private void Alnoro_exceptCharge_proc()
        {
            int sleepTime = 0;
            string actionName = "异常金额上报 ";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var table = carService.GetExceptChargeDORVIREL(DateTime.Today);
                    // A result with no rows makes Rows[0] throw, and the catch retries after 2 s.
                    var total = Convert.ToDouble(table.Rows[0][0]);
                    var parm = new DORVIRELExceptChargeParm();
                    var item = new DORVIRELExceptChargeItem();
                    parm.dataItems.Add(item);

                    string exceptChargeBase = "72bd5f18fff2469382c0525e22299f8b";
                    // The id comes from today's date while the date field carries yesterday, so
                    // every send on one day has the same itemId.
                    item.itemId = GetGUID(exceptChargeBase, DateTime.Today.ToString("yyyyMMdd"));
                    item.parkCode = DORVIRELConfig.parkNo;
                    item.parkName = DORVIRELConfig.parkName;
                    item.date = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
                    item.exceptMoney = Math.Round(total, 2);
                    item.timestamp = DateUtil.CreateTimestamp();

                    var result = service.Alnoro_exceptCharge(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功");
                    }
                    else
                    {
                        WriteError(actionName + "失败，" + result.message);
                        Thread.Sleep(2000);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 60 * 1000)
                {
                    sleepTime += 1000;
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Uploads device alarms, at most 100 per batch, every 10 s. A failed batch or an exception
        /// retries after 2 s. An empty result waits about 10 s.
        /// </summary>
        private void Alnoro_deviceAlarm_proc()
        {
            Thread.Sleep(300);
            int sleepTime = 0;
            string actionName = "设备告警信息上报 ";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var table = carService.GetJianfaDeviceAlarm();
                    sleepTime = 0;
                    if (table == null || table.Rows.Count < 1)
                    {
                        while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 10 * 1000)
                        {
                            sleepTime += 300;
                            Thread.Sleep(300);
                        }
                        continue;
                    }
                    var resultList = ModelConvertHelper<DORVIRELDeviceAlarmItemSrc>.ConvertToModel(table);
                    var dataList = resultList.ToList();
                    var parm = new DORVIRELDeviceAlarmParm();
                    int count = 0;
                    // Maps each sent alarm's autoId to its itemId for UpdateDeviceAlarmStatus. A
                    // repeated autoId makes Add throw and fails the whole batch.
                    var success = new Dictionary<int, string>();
                    foreach (var item in dataList)
                    {
                        var cardItem = new DORVIRELDeviceAlarmItem();
                        parm.dataItems.Add(cardItem);

                        cardItem.itemId = GetGUID("1f9481ac8ad74516b221e4f222c280b5", item.autoId.ToString());
                        cardItem.parkCode = DORVIRELConfig.parkNo;
                        cardItem.parkName = DORVIRELConfig.parkName;
                        // GetDeviceNo20 pads the device id to 20 characters. A blank or too-long
                        // id throws, and the catch then ends the batch.
                        cardItem.deviceNo = GetDeviceNo20(item.deviceID);
                        cardItem.deviceName = item.deviceName;
                        cardItem.devicePlace = item.devicePlace;
                        cardItem.alarmTime = item.alarmTime;
                        cardItem.alarmReason = item.alarmReason;
                        cardItem.resolveFlag = item.resolveFlag;
                        cardItem.resolveTime = item.resolveTime;
                        cardItem.operatorName = item.operatorName;
                        cardItem.timestamp = DateUtil.CreateTimestamp();
                        success.Add(item.autoId, cardItem.itemId);
                        count++;
                        // The batch stops at 100 alarms. Rows beyond the first 100 are not sent or
                        // marked in this pass.
                        if (count >= 100)
                        {
                            break;
                        }
                    }

                    var result = service.Alnoro_deviceAlarm(parm);
                    if (result.resultCode == 0)
                    {
                        // The count logged is every row read, which can be more than the 100
                        // actually sent.
                        WriteInfo(actionName + "成功上传 " + dataList.Count + " 条");
                        carService.UpdateDeviceAlarmStatus(success);
                    }
                    else
                    {
                        WriteError(actionName + "失败，" + result.message);
                        Thread.Sleep(2000);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                // 10 * 1000 ms in 1 s steps comes to exactly 10 s.
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 10 * 1000)
                {
                    sleepTime += 1000;
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Sends the charge-rule records every SfgzInterval minutes. There is no empty check, so
        /// the call is made even when the query returns no rows.
        /// </summary>
        private void Alnoro_sfgz_proc()
        {
            int sleepTime = 0;
            int spanSend = DORVIRELConfig.SfgzInterval * 60 * 1000;
            string actionName = "收费规则审核申请 ";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    // The interval comes straight from the setting in minutes, with no default,
                    // unlike the other interval readers here.
                    var resultList = ModelConvertHelper<JFTCCSFGZItemSrc>.ConvertToModel(carService.GetSFGZJFTCC());
                    var dataList = resultList.ToList();
                    var parm = new JFTCCSFGZParm();
                    foreach (var item in dataList)
                    {
                        var cardItem = new JFTCCSFGZItem();
                        parm.dataItems.Add(cardItem);

                        cardItem.itemId = GetGUID("34bc72a15f0845beba4d74c4eabcbffc", item.AutoID.ToString());
                        cardItem.name = item.name;
                        cardItem.ltContent = item.ltContent;
                        cardItem.gdContent = item.gdContent;
                        cardItem.yzContent = item.yzContent;
                        cardItem.remark = item.remark;
                        cardItem.operatorName = item.operatorName;
                        cardItem.operatorTime = item.operatorTime;
                        cardItem.timestamp = DateUtil.CreateTimestamp();
                    }
                    var result = service.Alnoro_sfgz(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功上传 " + dataList.Count + " 条");
                    }
                    else
                    {
                        WriteError(actionName + "失败，" + result.message);
                        Thread.Sleep(2000);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 1000;
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Uploads fixed or monthly car applications in batches every YzktInterval minutes, after
        /// calling SetYXKTJFTCCStatus. Only rows with a person are counted and recorded.
        /// </summary>
        private void Alnoro_yzkt()
        {
            int sleepTime = 0;
            string actionName = "固定车/月租车开通审核申请 ";
            Thread.Sleep(1000);
            int spanSend = 12 * 60 * 60 * 1000;
            try
            {
                spanSend = DORVIRELConfig.YzktInterval * 60 * 1000;
            }
            catch (Exception ex)
            {
                WriteError(actionName + " interval " + DORVIRELConfig.YzktInterval, ex);
            }
            Thread.Sleep(600);
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            // Replaced for every batch, so UpdateYXKTJFTCCStatus only receives the cars of the
            // batch just accepted.
            var success = new Dictionary<int, string>();

            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    carService.SetYXKTJFTCCStatus();
                    while (!(Status == CommunicatorStatus.ESTABLISHED))
                    {
                        var table = carService.GetYXKTJFTCC();
                        sleepTime = 0;
                        // When a read returns no rows, the loop waits a full interval and then
                        // breaks to the outer wait, which waits another interval. Between cycles
                        // the gap is then two intervals.
                        if (table == null || table.Rows.Count < 1)
                        {
                            while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                            {
                                sleepTime += 300;
                                Thread.Sleep(300);
                            }
                            break;
                        }
                        success = new Dictionary<int, string>();
                        var resultList = ModelConvertHelper<JFTCCYZKTItemSrc>.ConvertToModel(table);
                        var dataList = resultList.ToList();
                        var parm = new JFTCCYZKTParm();
                        int count = 0;
                        foreach (var item in dataList)
                        {
                            var cardItem = new JFTCCYZKTItem();
                            parm.dataItems.Add(cardItem);

                            cardItem.itemId = GetGUID(DORVIRELConfig.parkId, item.carID.ToString());
                            cardItem.carNo = item.carNo;
                            cardItem.brand = item.brand;
                            cardItem.model = item.model;
                            cardItem.type = item.type;
                            cardItem.personId = item.personId;
                            if (!string.IsNullOrWhiteSpace(item.personId))
                            {
                                cardItem.personName = item.personName;
                                cardItem.personTel = item.personTel;
                                cardItem.beginDate = item.beginDate;
                                cardItem.endDate = item.endDate;
                                cardItem.lotCode = item.lotCode;
                                cardItem.zjMoney = item.zjMoney;
                                cardItem.buildNo = item.buildNo;
                                cardItem.roomNo = item.roomNo;
                                cardItem.driveExpiry = item.driveExpiry;
                                // Every application is sent with owner 2.
                                cardItem.owner = 2;
                                cardItem.buyLot = item.buyLot;
                                cardItem.fixture = item.fixture;
                                cardItem.cin = item.cin;
                                cardItem.bookDate = item.bookDate;

                                cardItem.remark = item.remark;
                                cardItem.content = item.content;
                                cardItem.operatorName = item.operatorName;
                                cardItem.operatorTime = item.operatorTime;
                                cardItem.timestamp = DateUtil.CreateTimestamp();
                                // The cap counts only rows with a person. Rows without one are
                                // still sent but are neither counted nor recorded, so a batch can
                                // contain more than 100 items.
                                count++;
                                // The check avoids a duplicate-key exception when two rows share a
                                // carID; the first itemId is kept.
                                if (!success.Keys.Contains(item.carID))
                                    success.Add(item.carID, cardItem.itemId);
                                if (count >= 100)
                                {
                                    break;
                                }
                            }
                        }
                        var result = service.Alnoro_yzkt(parm);
                        if (result.resultCode == 0)
                        {
                            WriteInfo(actionName + "成功上传 " + dataList.Count + " 条");
                            carService.UpdateYXKTJFTCCStatus(success);
                            Thread.Sleep(300);
                            // If no row was recorded, nothing could be marked, so the drain stops.
                            if (success.Count == 0) { break; }
                        }
                        else
                        {
                            WriteError(actionName + "失败，" + result.message);
                            Thread.Sleep(1000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(1000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 500;
                    Thread.Sleep(500);
                }
            }
        }
        /// <summary>
        /// Uploads links between parking spaces and cars in batches every CarRelaionInterval
        /// minutes, after calling UpdateCarPosition. A failed batch is read again after 500 ms.
        /// </summary>
        private void Alnoro_carPositionRelaion_proc()
        {
            int sleepTime = 0;
            string actionName = "车位车辆关联信息 ";
            Thread.Sleep(3000);
            int spanSend = 12 * 60 * 60 * 1000;
            try
            {
                spanSend = DORVIRELConfig.CarRelaionInterval * 60 * 1000;
            }
            catch (Exception ex)
            {
                WriteError(actionName + " interval " + DORVIRELConfig.CarRelaionInterval, ex);
            }
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    carService.UpdateCarPosition();
                    while (!(Status == CommunicatorStatus.ESTABLISHED))
                    {
                        var table = carService.GetCarPositionRelaion();
                        sleepTime = 0;
                        if (table == null || table.Rows.Count < 1)
                        {
                            break;
                        }
                        var resultList = ModelConvertHelper<DORVIRELCarPositionRelaionItem>.ConvertToModel(table);
                        var dataList = resultList.ToList();
                        var parm = new DORVIRELCarPositionRelaionParm();
                        var datas = new List<string>();
                        foreach (var item in dataList)
                        {
                            var cardItem = new DORVIRELCarPositionRelaionItem();
                            parm.dataItems.Add(cardItem);

                            // Uses the unpadded space number with its own base, as
                            // Alnoro_carInfo_proc does.
                            cardItem.itemId = GetGUID("bd63a994002647e7afe36e82434fb1a2", item.parkCarNo.ToString());
                            cardItem.parkCode = DORVIRELConfig.parkNo;
                            cardItem.parkName = DORVIRELConfig.parkName;
                            // The marking list holds the space numbers before padding, as in
                            // Alnoro_carInfo_proc.
                            datas.Add(item.parkCarNo);

                            if (item.parkCarNo.Length < 5)  //车位编号补足5位
                            {
                                var loop = item.parkCarNo.Length;
                                for (var i = 0; i < 5 - loop; i++)
                                {
                                    item.parkCarNo = "0" + item.parkCarNo;
                                }
                            }
                            cardItem.parkCarNo = item.parkCarNo;
                            cardItem.carNumber = item.carNumber;
                            cardItem.startTime = item.startTime;
                            cardItem.endTime = item.endTime;
                            cardItem.isDeleted = item.isDeleted;
                            cardItem.plateColor = "";
                            // Every link points at the first area's id from Base_area_proc. The
                            // plate colour is always sent empty.
                            cardItem.areaId = GetGUID("8a57e3d1a8984f81ba7f1f8ad8ce2675", "1");
                            cardItem.timestamp = DateUtil.CreateTimestamp();
                        }

                        var result = service.Alnoro_carPositionRelaion(parm);
                        if (result.resultCode == 0)
                        {
                            WriteInfo(actionName + "成功上传 " + dataList.Count + " 条");
                            // Marks the accepted batch by its unpadded space numbers.
                            carService.UpdateCarPositionStatus(datas);
                            Thread.Sleep(300);
                        }
                        else
                        {
                            WriteError(actionName + "失败，" + result.message);
                            Thread.Sleep(500);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(500);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 1000;
                    Thread.Sleep(1000);
                }
            }
        }
        /// <summary>
        /// Sends person-area links every PersonAreaInterval minutes. No local record is updated, so
        /// each cycle sends whatever the query returns.
        /// </summary>
        private void Base_person_area_proc()
        {
            int sleepTime = 0;
            string actionName = "人员区域关系 ";
            Thread.Sleep(1500);
            int spanSend = 12 * 60 * 60 * 1000;
            try
            {
                spanSend = DORVIRELConfig.PersonAreaInterval * 60 * 1000;
            }
            catch (Exception ex)
            {
                WriteError(actionName + " interval " + DORVIRELConfig.PersonAreaInterval, ex);
            }
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var table = carService.GetBasePersonAreaDORVIREL();
                    sleepTime = 0;
                    if (table == null || table.Rows.Count < 1)
                    {
                        while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                        {
                            sleepTime += 300;
                            Thread.Sleep(300);
                        }
                        continue;
                    }
                    var resultList = ModelConvertHelper<DORVIRELPersonAreaItemProc>.ConvertToModel(table);
                    var dataList = resultList.ToList();
                    var parm = new DORVIRELPersonAreaParm();
                    foreach (var item in dataList)
                    {
                        var cardItem = new DORVIRELPersonAreaItem();
                        parm.dataItems.Add(cardItem);

                        cardItem.itemId = GetGUID("db5ac2490b3c4abeb7fa233ee9399447", item.AutoID.ToString());
                        cardItem.personId = item.personId;
                        // Only rows with a personId get the areaId, deletion flag and timestamp.
                        // Other rows are sent with just their id and empty person.
                        if (!string.IsNullOrWhiteSpace(item.personId))
                        {
                            cardItem.areaId = GetGUID("8a57e3d1a8984f81ba7f1f8ad8ce2675", "1");
                            cardItem.isDeleted = item.isDeleted;
                            cardItem.timestamp = DateUtil.CreateTimestamp();
                        }
                    }

                    var result = service.Base_person_area(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功上传 " + dataList.Count + " 条");
                    }
                    else
                    {
                        WriteError(actionName + "失败，" + result.message);
                        Thread.Sleep(2000);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 1000;
                    Thread.Sleep(1000);
                }
            }
        }

        /// <summary>
        /// Sends yesterday's summary of temporary parking once per day at 01:00. Only the first row
        /// of the query is sent.
        /// </summary>
        private void TempSummaryProc()
        {
            int sleepTime = 0;

            // This value is used as milliseconds, with no minutes conversion, in the wait after
            // each upload.
            int spanSend = DORVIRELConfig.TempSummaryInterval;
            string actionName = "临停数据汇总上报 ";
            DateTime lastRunDate = DateTime.MinValue;

            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {

                // Blocks until the local clock reads 01:00, once per day, checking every 1.1 s. This
                // loop does not look at Status, so Close can stop it only by aborting the thread.
                while (true)
                {
                    if (DateTime.Now.ToString("HH:mm") == "01:00" && DateTime.Now.Date != lastRunDate)
                    {
                        lastRunDate = DateTime.Now.Date;
                        break;
                    }
                    else
                    {
                        Thread.Sleep(1100);
                    }
                }
                DateTime startTime, endTime;
                // ToString("D") drops the time and Convert.ToDateTime parses the result back,
                // which gives midnight at the start of yesterday. The round trip depends on the
                // current culture being able to parse its own long date format.
                startTime = Convert.ToDateTime(DateTime.Now.AddDays(-1).ToString("D")); //昨天00：00：00
                // Midnight today minus one second is 23:59:59 yesterday.
                endTime = Convert.ToDateTime(DateTime.Now.ToString("D")).AddSeconds(-1); //昨天23：59：59
                try
                {
                    var parm = new DORVIRELTempSummaryParm();
                    var list = carService.GetTempSummary(startTime, endTime);
                    if (list != null && list.Count > 0)
                    {
                        // The itemId comes from the row's OutCount, so two days with the same
                        // count produce the same itemId.
                        list[0].ItemId = GetGUID("ace8e78fdf47458c9efdded3168ccc73", Convert.ToString(list[0].OutCount));
                        list[0].StartTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                        list[0].EndTime = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        parm.DataItems.Add(list[0]);

                        var result = service.Alnoro_tempSummary(parm);
                        if (result.resultCode == 0)
                        {
                            // The full parameter is logged as JSON after a success.
                            JFLogger.GetRoot().Info(string.Format("{0},成功上传;数据【{1}】", actionName, JsonConvert.SerializeObject(parm)));
                            WriteInfo(actionName + "成功上传 ");
                        }
                        else
                        {
                            JFLogger.GetRoot().Error(actionName + "失败，" + result.message);
                            WriteError(actionName + "失败，" + result.message);
                            Thread.Sleep(2000);
                            // After a failure, lastRunDate already holds today, so the wait at the
                            // top of the loop holds until 01:00 on the next day. A failed upload
                            // is not retried the same day.
                            continue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                // The wait after an upload counts 1100 per 1100 ms step, so it lasts about
                // TempSummaryInterval ms.
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 1100;
                    Thread.Sleep(1100);
                }
            }
        }

        /// <summary>
        /// Sends yesterday's monthly-card summary once per day at 01:00, in the same way as
        /// TempSummaryProc. Only the first row is sent, and its itemId comes from McarPayCount.
        /// </summary>
        private void McardSummaryProc()
        {
            int sleepTime = 0;

            int spanSend = DORVIRELConfig.McardSummaryInterval;
            string actionName = "月卡数据汇总上报 ";
            DateTime lastRunDate = DateTime.MinValue;
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                // Blocks until the clock reads 01:00 on a date that has not yet run, checking
                // every 1.1 s. Close can stop this loop only by aborting the thread.
                while (true)
                {
                    if (DateTime.Now.ToString("HH:mm") == "01:00" && DateTime.Now.Date != lastRunDate)
                    {
                        lastRunDate = DateTime.Now.Date;
                        break;
                    }
                    else
                    {
                        Thread.Sleep(1100);
                    }
                }
                DateTime startTime, endTime;
                startTime = Convert.ToDateTime(DateTime.Now.AddDays(-1).ToString("D")); //昨天00：00：00
                endTime = Convert.ToDateTime(DateTime.Now.ToString("D")).AddSeconds(-1); //昨天23：59：59
                try
                {
                    var parm = new DORVIRELMcardSummaryParm();
                    var list = carService.GetMcardSummary(startTime, endTime);
                    if (list != null && list.Count > 0)
                    {
                        // Two days with the same McarPayCount produce the same itemId.
                        list[0].ItemId = GetGUID("bce8e78fdf47458c9efdded3168ccc73", Convert.ToString(list[0].McarPayCount));
                        list[0].StartTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                        list[0].EndTime = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                        parm.DataItems.Add(list[0]);

                        var result = service.Alnoro_mcardSummary(parm);
                        if (result.resultCode == 0)
                        {
                            JFLogger.GetRoot().Info(string.Format("{0},成功上传;数据【{1}】", actionName, JsonConvert.SerializeObject(parm)));
                            WriteInfo(actionName + "成功上传 ");
                        }
                        else
                        {
                            JFLogger.GetRoot().Error(actionName + "失败，" + result.message);
                            WriteError(actionName + "失败，" + result.message);
                            Thread.Sleep(2000);
                            // As with the temporary summary, a failure leaves lastRunDate at
                            // today, so the next try comes at 01:00 on the next day.
                            continue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 1100;
                    Thread.Sleep(1100);
                }
            }
        }

        /// <summary>
        /// Sends the basic-data summary once per day at 01:00, using the first row of
        /// GetBasicSummary. There is no date range, so the row describes the data as it is at
        /// sending time.
        /// </summary>
        private void BasicSummaryProc()
        {
            int sleepTime = 0;

            int spanSend = DORVIRELConfig.BasicSummaryInterval;
            string actionName = "基础数据汇总上报 ";
            DateTime lastRunDate = DateTime.MinValue;

            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                // The same 01:00 wait as the other summaries; it does not test Status, so it ends
                // only by reaching 01:00 or by an abort.
                while (true)
                {
                    if (DateTime.Now.ToString("HH:mm") == "01:00" && DateTime.Now.Date != lastRunDate)
                    {
                        lastRunDate = DateTime.Now.Date;
                        break;
                    }
                    else
                    {
                        Thread.Sleep(1100);
                    }
                }

                DORVIRELBasicSummaryParm parm;
                List<DORVIRELBasicSummaryItem> list;
                DORVIRELResult result;
                try
                {
                    parm = new DORVIRELBasicSummaryParm();
                    list = carService.GetBasicSummary();
                    if (list != null && list.Count > 0)
                    {
                        // The itemId comes from PTemporaryCount, so equal counts on different days
                        // produce the same itemId.
                        list[0].ItemId = GetGUID("cce8e78fdf47458c9efdded3168ccc73", Convert.ToString(list[0].PTemporaryCount));
                        parm.DataItems.Add(list[0]);

                        result = service.Alnoro_basicSummary(parm);
                        if (result.resultCode == 0)
                        {
                            JFLogger.GetRoot().Info(string.Format("{0},成功上传;数据【{1}】", actionName, JsonConvert.SerializeObject(parm)));
                            WriteInfo(actionName + "成功上传 ");
                        }
                        else
                        {
                            JFLogger.GetRoot().Error(actionName + "失败，" + result.message);
                            WriteError(actionName + "失败，" + result.message);
                            Thread.Sleep(2000);
                            continue;
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 1100;
                    Thread.Sleep(1100);
                }
            }
        }

        /// <summary>
        /// Uploads shift handover records. An empty read or a successful upload waits about 70 s; a
        /// failure or an exception retries after 2 s.
        /// </summary>
        private void Alnoro_comShiftRecord_proc()
        {
            Thread.Sleep(300);
            int sleepTime = 0;
            string actionName = "交换班上报 ";
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var table = carService.GetJianfaShiftRecord();
                    sleepTime = 0;
                    if (table == null || table.Rows.Count < 1)
                    {
                        while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 70 * 1000)
                        {
                            sleepTime += 300;
                            Thread.Sleep(300);
                        }
                        continue;
                    }
                    var retList = ModelConvertHelper<DORVIRELComShiftRecordItemSrc>.ConvertToModel(table);
                    var dataList = retList.ToList();
                    var parm = new DORVIRELComShiftRecordParm();


                    var success = new List<int>();
                    foreach (var item in dataList)
                    {
                        var cardItem = new DORVIRELComShiftRecordItem();
                        parm.dataItems.Add(cardItem);

                        // The itemId comes from the handover's ExchangeWorkID, and the same ids
                        // are collected for UpdateShiftRecordStatus.
                        cardItem.itemId = GetGUID("154813ea550c4adfb3b3100a7f2d3701", item.ExchangeWorkID.ToString());
                        cardItem.timestamp = DateUtil.CreateTimestamp();
                        cardItem.oldOperateNo = item.oldOperateNo;
                        cardItem.oldOperateName = item.oldOperateName;
                        cardItem.onDutyTime = item.onDutyTime;
                        cardItem.offDutyTime = item.offDutyTime;
                        cardItem.receiveLockCash = item.receiveLockCash;
                        cardItem.shiftLockCash = item.shiftLockCash;
                        cardItem.accountReceivableCash = item.accountReceivableCash;
                        cardItem.changeCash = item.changeCash;
                        cardItem.benefitCash = item.benefitCash;
                        cardItem.factReceivableCash = item.factReceivableCash;
                        cardItem.freeMoney = item.freeMoney;
                        // Shift type, card counts and the next operator are sent as fixed zero or
                        // empty values.
                        cardItem.shiftType = 0;
                        cardItem.visitorCardCount = 0;
                        cardItem.cardRemindCount = 0;
                        cardItem.carryOnOperateNo = 0;
                        cardItem.carryOnOperateName = "";
                        cardItem.reMark = "";
                        cardItem.timestamp = DateUtil.CreateTimestamp();
                        success.Add(item.ExchangeWorkID);

                    }
                    var result = service.Alnoro_comShiftRecord(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功上传 " + dataList.Count + " 条");
                        // Only the handovers of an accepted batch are passed on for marking.
                        carService.UpdateShiftRecordStatus(success);
                    }
                    else
                    {
                        WriteError(actionName + "失败，" + result.message);
                        Thread.Sleep(2000);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                // 70 * 1000 ms in 1 s steps comes to exactly 70 s.
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < 70 * 1000)
                {
                    sleepTime += 1000;
                    Thread.Sleep(1000);
                }
            }
        }
        #endregion
        /// <summary>
        /// Sends card-service links every CardServiceInterval minutes. No local record is updated
        /// after a success, so each cycle sends the full result of GetCardServiceRelation.
        /// </summary>
        private void Park_CardService_proc()
        {
            int sleepTime = 0;
            int spanSend = DORVIRELConfig.CardServiceInterval * 60 * 1000;
            string actionName = "凭证服务关系上传 ";
            Thread.Sleep(2500);
            try
            {
                // The interval is computed again inside the try. If this read throws, only the log
                // entry is added and the value from above is kept.
                spanSend = DORVIRELConfig.CardServiceInterval * 60 * 1000;
            }
            catch (Exception ex)
            {
                WriteError(actionName + " interval " + DORVIRELConfig.CardServiceInterval, ex);
            }
            var service = ObjectFactory.GetService<DORVIRELService>();
            var carService = ObjectFactory.GetService<CarService>();
            while (!(Status == CommunicatorStatus.ESTABLISHED))
            {
                try
                {
                    var table = carService.GetCardServiceRelation();
                    sleepTime = 0;
                    if (table == null || table.Rows.Count < 1)
                    {
                        while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                        {
                            sleepTime += 300;
                            Thread.Sleep(300);
                        }
                        continue;
                    }
                    var resultList = ModelConvertHelper<DORVIRELParkCardServiceItemProc>.ConvertToModel(table);
                    var dataList = resultList.ToList();
                    var parm = new DORVIRELParkCardServiceParm();
                    foreach (var item in dataList)
                    {
                        var cardItem = new DORVIRELParkCardServiceItem();
                        parm.dataItems.Add(cardItem);

                        cardItem.itemId = GetGUID("8f93eaef1a594c26b211bcd738bf85f1", item.AutoID.ToString());
                        cardItem.cardId = item.cardId;
                        cardItem.serviceId = item.serviceId;
                        cardItem.isDeleted = item.isDeleted;
                        cardItem.timestamp = DateUtil.CreateTimestamp();

                    }
                    var result = service.Park_cardService(parm);
                    if (result.resultCode == 0)
                    {
                        WriteInfo(actionName + "成功上传 " + dataList.Count + " 条");
                    }
                    else
                    {
                        WriteError(actionName + "失败，" + result.message);
                        Thread.Sleep(2000);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    WriteError(actionName + "发生异常", ex);
                    Thread.Sleep(2000);
                    continue;
                }
                sleepTime = 0;
                while (Status != CommunicatorStatus.ESTABLISHED && sleepTime < spanSend)
                {
                    sleepTime += 1000;
                    Thread.Sleep(1000);
                }
            }
        }
        #region Tools以及逻辑转换
        /// <summary>
        /// Turns a device id into the platform's 20-character code: the id is trimmed, rejected
        /// with an exception when blank or longer than 20, and padded with zeros on the right. For
        /// example, "12" gives "12000000000000000000".
        /// </summary>
        private string GetDeviceNo20(string deviceId)
        {
            if (string.IsNullOrWhiteSpace(deviceId))
            {
                throw new Exception("devive id 不能为空。");
            }
            var newDevID = deviceId.Trim();
            if (newDevID.Length > 20)
            {
                throw new Exception("devive id 太长，超出20位上传限制。");
            }
            newDevID += "00000000000000000000";
            return newDevID.Substring(0, 20);
        }

        /// <summary>
        /// Builds a 32-character itemId from a 32-character base, the first 8 characters of the
        /// system.parkID setting, and the id. The id goes at the end and the base fills the front.
        /// A blank id gives null, and any exception is logged and also gives null.
        /// </summary>
        private string GetGUID(string baseGUID, string id)
        {
            string guid = null;
            try
            {
                if (string.IsNullOrWhiteSpace(id))
                {
                    return null;
                }
                // Substring throws when the parkID setting is shorter than 8 characters, so every
                // id then comes back null after logging.
                var desID = Config.Get("system.parkID").Substring(0, 8) + id;
                // With a 32-character base, the part kept is 32 minus the length of desID. For
                // example, id "123" gives desID of 11 characters, so 21 base characters followed
                // by desID. A desID of exactly 32 characters returns the base itself, and a longer
                // one throws and yields null.
                if (desID.Length < 32)
                    guid = baseGUID.Substring(0, baseGUID.Length - desID.Length) + desID;
                else
                    guid = baseGUID.Substring(desID.Length - 32, 32);
            }
            catch (Exception ex)
            {
                var err = string.Format("转换ItemID发生异常:baseGUID={0},id={1},parkID={2}", baseGUID, id, Config.Get("system.parkID"));
                Logger.GetRoot().Error(err, ex);
            }
            return guid;
        }

        /// <summary>
        /// Maps a card type's ItemID to a service code. ItemID 26 gives "50"; 4, 6 and 27 give
        /// "54"; 29 gives "59"; 3, 20, 28 and every other value give "55".
        /// </summary>
        private string GetServiceCode(int itemID)
        {
            string strServiceCode = string.Empty;
            switch (itemID)
            {
                case 26:
                    strServiceCode = "50";
                    break;
                case 4:
                case 6:
                case 27:
                    strServiceCode = "54";
                    break;
                case 3:
                case 20:
                case 28:
                    strServiceCode = "55";
                    break;
                case 29:
                    strServiceCode = "59";
                    break;
                default:
                    strServiceCode = "55";
                    break;
            }
            return strServiceCode;
        }

        /// <summary>
        /// Maps a card type's name to a platform card kind by exact match on the name. Any name not
        /// listed gives SPECIAL_CARD.
        /// </summary>
        private string GetUpLoadCardType(string cardTypeName)
        {
            string cardType = "";
            switch (cardTypeName)
            {
                case "车牌卡":
                case "访客卡":
                    cardType = "SPECIAL_CARD";
                    break;
                case "VIP卡":
                    cardType = "FIXED_CARD";
                    break;
                case "操作员卡":
                case "时租卡":
                case "时限卡":
                    cardType = "TEMP_CARD";
                    break;
                case "储值卡":
                    cardType = "STORE_CARD";
                    break;
                case "月卡":
                    cardType = "MONTH_CARD";
                    break;
                default:
                    cardType = "SPECIAL_CARD";
                    break;
            }
            return cardType;
        }
        #endregion
        #region ModelConvertHelper
        /// <summary>
        /// Copies each row into a new item by reflection. Each writable property whose name matches
        /// a column receives that column's value, and DBNull leaves the property at its default.
        /// SetValue throws when a column's type does not match the property's type.
        /// </summary>
        public static IList<DORVIRELParkCardItem> ConvertToModel(DataTable dt)
        {
            // 定义集合      
            IList<DORVIRELParkCardItem> ts = new List<DORVIRELParkCardItem>();
            Type type = typeof(DORVIRELParkCardItem);
            string temp = "";
            foreach (DataRow dr in dt.Rows)
            {
                var t = new DORVIRELParkCardItem();
                var propertys = t.GetType().GetProperties();
                foreach (var pi in propertys)
                {
                    temp = pi.Name;
                    if (dt.Columns.Contains(temp)) // 判断此属性名是否存在   
                    {
                        if (!pi.CanWrite)
                            continue;
                        var value = dr[temp];
                        if (value != DBNull.Value)
                            pi.SetValue(t, value, null);
                    }
                }
                ts.Add(t);
            }
            return ts;
        }

        /// <summary>
        /// Same reflection copy as ConvertToModel, producing card operation items.
        /// </summary>
        public static IList<DORVIRELParkCardOperatorItem> ConvertToModelOperator(DataTable dt)
        {
            // 定义集合      
            IList<DORVIRELParkCardOperatorItem> ts = new List<DORVIRELParkCardOperatorItem>();
            Type type = typeof(DORVIRELParkCardOperatorItem);
            string temp = "";
            foreach (DataRow dr in dt.Rows)
            {
                var t = new DORVIRELParkCardOperatorItem();
                var propertys = t.GetType().GetProperties();
                foreach (var pi in propertys)
                {
                    temp = pi.Name;
                    if (dt.Columns.Contains(temp)) // 判断此属性名是否存在   
                    {
                        if (!pi.CanWrite)
                            continue;
                        var value = dr[temp];
                        if (value != DBNull.Value)
                            pi.SetValue(t, value, null);
                    }
                }
                ts.Add(t);
            }
            return ts;
        }

        /// <summary>
        /// Same reflection copy as ConvertToModel, producing area items.
        /// </summary>
        public static IList<DORVIRELBaseAreaItem> ConvertToModelBaseArea(DataTable dt)
        {
            // 定义集合      
            IList<DORVIRELBaseAreaItem> ts = new List<DORVIRELBaseAreaItem>();
            Type type = typeof(DORVIRELBaseAreaItem);
            string temp = "";
            foreach (DataRow dr in dt.Rows)
            {
                var t = new DORVIRELBaseAreaItem();
                var propertys = t.GetType().GetProperties();
                foreach (var pi in propertys)
                {
                    temp = pi.Name;
                    if (dt.Columns.Contains(temp)) // 判断此属性名是否存在   
                    {
                        if (!pi.CanWrite)
                            continue;
                        var value = dr[temp];
                        if (value != DBNull.Value)
                            pi.SetValue(t, value, null);
                    }
                }
                ts.Add(t);
            }
            return ts;
        }
        #endregion
        /// <summary>
        /// Maps the local payment type to the platform's code. Only 2, 4, 5 and 7 have codes of
        /// their own; every other value, including 0 for an unset type, gives OTHER.
        /// </summary>
        private string GetPayType(int payType)
        {
            if (payType == 2)
                return "XJ";
            else if (payType == 4)
                return "YLK";
            else if (payType == 5)
                return "ZFB";
            else if (payType == 7)
                return "WX";

            return "OTHER";
        }
    }
}
