/*
 * Runs a set of background polling loops that read pending local records and hand each one to an
 * event handler that a subclass supplies for sending. The records cover people, cars, rooms,
 * buildings, parking entries, exits and charges, devices, face captures, guest visits and door
 * access events. StartProcess calls InitHandler, then starts a thread for each upload kind whose
 * event has a subscriber, and finally calls the base start. Each loop waits out its interval in
 * short sleeps, fetches a batch through a service from ObjectFactory, raises the event with a
 * ClientSyncCommunicatorEventArgs, and then reads the Response the handler set. Codes 200 and 300
 * count as done, and most loops then mark the local record as uploaded; other codes or a null
 * Response leave the record unmarked. Every loop ends when Status becomes Stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using tordenia.os.Acss.Card;
using tordenia.os.Acss.Door;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Gate;
using tordenia.os.Park;
using tordenia.os.Park.Area;
using tordenia.os.Park.Car;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Deal;
using tordenia.os.Park.Ledger;
using tordenia.os.Pub.Guest;
using tordenia.os.Pub.User;
using tordenia.os.Pub.Room;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Pub.Sync.HstParkRecord;
using tordenia.os.Pub.Upload;
using tordenia.os.Pub.VideoCtrl;
using tordenia.os.Util;
using ClientSyncCommunicatorEventArgs = tordenia.os.Util.ClientSyncCommunicatorEventArgs;
using tordenia.os.Common;
using Newtonsoft.Json;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 客户端同步通讯器
    /// </summary>
    public abstract class ClientSyncCommunicator : ClientCommunicatorDefault
    {
        /// <summary>
        /// Subclasses implement this to subscribe the Upload…Handler events and to set the interval
        /// and flag properties. StartProcess calls it before any thread starts, and each thread
        /// starts only if its event is non-null after this call, so an event left unsubscribed here
        /// means that upload kind never runs. Each thread reads its interval once, when it starts,
        /// so an interval assigned after this call does not reach a thread that is already running.
        /// </summary>
        protected abstract void InitHandler();

        /// <summary>
        /// 上传小区信息
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadCommunityInfoHandler;

        /// <summary>
        /// 上传停车场信息
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadParkingLotInfoHandler;

        /// <summary>
        /// 上传人员信息
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadPersonInfoHandler;

        /// <summary>
        /// 上传车辆信息
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadCarInfoHandler;

        /// <summary>
        /// 上传车辆登记台账信息
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadLedgerLasterHandler;

        /// <summary>
        /// 上传房屋信息
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadHouseInfoHandler;

        /// <summary>
        /// 上传楼栋信息
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadBuildingInfoHandler;

        /// <summary>
        /// 上传人屋关系信息
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadPersonHouseRelationHandler;

        /// <summary>
        /// 上传设备信息
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadDeviceInfoHandler;

        /// <summary>
        /// 上传门禁读头设备信息
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadDoorDeviceInfoHandler;

        /// <summary>
        /// 上传人脸设备信息
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadFaceDeviceInfoHandler;

        /// <summary>
        /// 上传停车场控制机信息
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadParkControllerInfoHandler;

        /// <summary>
        /// 上传停车场余位状态
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadParkingStateHandler;

        /// <summary>
        /// 上传场库进场记录
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadCarInDataHandler;

        /// <summary>
        /// 上传场库出场记录
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadCarOutDataHandler;

        /// <summary>
        /// 上传收费记录
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadChargeRecordHandler;

        /// <summary>
        /// 上传图片
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadPhotoHandler;

        /// <summary>
        /// 上传人脸抓拍记录
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadFaceRecordHandler;

        /// <summary>
        /// 上传访客登记记录
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadGuestRecordHandler;

        /// <summary>
        /// 上传门禁进出记录
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadAcssIORecordHandler;

        /// <summary>
        /// 上传人脸设备状态
        /// </summary>
        protected event EventHandler<ClientSyncCommunicatorEventArgs> UploadFaceDeviceStatusHandler;

        /// <summary>
        /// 上传设备信息周期
        /// </summary>
        protected int UploadDeviceInfoInterval
        {
            // The backing field starts at 0 and nothing in this class assigns it, so a subclass
            // sets it. UploadDeviceInfo reads it once as seconds and multiplies by 1000, so a
            // value of 30 gives 30,000 ms between batches. At 0 the wait loop's intervalElapsed <
            // interval test is false from the start, so batches follow one another with no pause.
            get { return this._UploadDeviceInfoInterval; }
            set { this._UploadDeviceInfoInterval = value; }
        }

        /// <summary>
        /// 上传停车场余位状态周期
        /// </summary>
        protected int UploadParkingStateInterval
        {
            // Seconds between parking-space snapshots, read once by UploadParkingState. For
            // example, 10 gives a 10,000 ms wait, which the loop spends as 50 sleeps of 200 ms.
            get { return this._UploadParkingStateInterval; }
            set { this._UploadParkingStateInterval = value; }
        }

        /// <summary>
        /// 上传停车场进场记录周期
        /// </summary>
        protected int UploadParkingEnterInterval
        {
            // Seconds between entry-record batches, read once by UploadParkingEnter. The same wait
            // also spaces out that loop's check for failed records, which can hold a batch back.
            get { return this._UploadParkingEnterInterval; }
            set { this._UploadParkingEnterInterval = value; }
        }

        /// <summary>
        /// 上传停车场出场记录周期
        /// </summary>
        protected int UploadParkingLeaveInterval
        {
            // Seconds between exit-record batches. UploadFailedRecord reads this same value for
            // its resend interval, so changing it changes the pace of both loops.
            get { return this._UploadParkingLeaveInterval; }
            set { this._UploadParkingLeaveInterval = value; }
        }

        /// <summary>
        /// 上传收费记录周期
        /// </summary>
        protected int UploadChargeRecordInterval
        {
            // Seconds between charge batches. It is read by whichever of UploadChargeRecord or
            // UploadChargeRecordFromOriginal StartProcess picks.
            get { return this._UploadChargeRecordInterval; }
            set { this._UploadChargeRecordInterval = value; }
        }

        /// <summary>
        /// 上传人脸设备状态周期
        /// </summary>
        protected int UploadFaceDeviceStatusInterval
        {
            // Seconds between face-device status rounds, read once by UploadFaceDeviceStatus.
            get { return this._UploadFaceDeviceStatusInterval; }
            set { this._UploadFaceDeviceStatusInterval = value; }
        }

        /// <summary>
        /// 缴费记录是否使用原有方式
        /// </summary>
        protected bool FromOriginalCharge
        {
            // When true, StartProcess runs UploadChargeRecordFromOriginal, which sends
            // centre-payment and exit-payment records through the charge event. When false it runs
            // UploadChargeRecord over HstParkRecordService. The field defaults to false and
            // nothing in this class sets it, so a subclass must set it in InitHandler, before the
            // thread choice is made.
            get { return this._FromOriginalCharge; }
            set { this._FromOriginalCharge = value; }
        }

        /// <summary>
        /// 门禁记录是否使用原有方式
        /// </summary>
        protected bool FromOriginalDoorSet
        {
            // The constructor sets this to true, so door devices go through
            // UploadDoorDeviceInfoFromOriginal (the DoorService list with request type DoorSet)
            // unless InitHandler clears it. When it is cleared, UploadDoorDeviceInfo sends pending
            // Acss_DoorSet upload rows instead.
            get { return this._FromOriginalDoorSet; }
            set { this._FromOriginalDoorSet = value; }
        }

        /// <summary>
        /// 上传出口记录时，检查是否有人屋编号
        /// </summary>
        protected bool CheckHZuIdOnUploadParkingLeave
        {
            // The exit upload reads this for each record. When it is true, an exit record with an
            // empty HZuId is not sent but is marked with the success update. StartProcess sets it
            // to true just before InitHandler, so InitHandler is the place to turn it off.
            get { return this._CheckHZuIdOnUploadParkingLeave; }
            set { this._CheckHZuIdOnUploadParkingLeave = value; }
        }

        /// <summary>
        /// 上传小区信息等待间隔(1小时)
        /// </summary>
        protected int UploadCommunityInfoInterval = 60 * 60 * 1;

        /// <summary>
        /// 上传停车场信息等待间隔(1小时)
        /// </summary>
        protected int UploadParkingLotInfoInterval = 60 * 60 * 1;

        /// <summary>
        /// 上传人员信息等待间隔(5秒)
        /// </summary>
        protected int UploadPersonInfoInterval = 5;

        /// <summary>
        /// 上传车辆信息等待间隔(5秒)
        /// </summary>
        protected int UploadCarInfoInterval = 5;

        /// <summary>
        /// 上传车辆登记台账等待间隔(5秒)
        /// </summary>
        protected int UploadLedgerLasterInterval = 5;

        /// <summary>
        /// 上传房屋信息等待间隔(5秒)
        /// </summary>
        protected int UploadHouseInfoInterval = 5;

        /// <summary>
        /// 上传楼栋信息等待间隔(5秒)
        /// </summary>
        protected int UploadBuildingInfoInterval = 5;

        /// <summary>
        /// 上传人屋关系等待间隔(5秒)
        /// </summary>
        protected int UploadPersonHouseRelationInterval = 5;

        /// <summary>
        /// 上传门禁读头设备信息等待间隔(1小时)
        /// </summary>
        protected int UploadDoorDeviceInfoInterval = 60 * 60 * 1;

        /// <summary>
        /// 上传人脸设备信息等待间隔(1小时)
        /// </summary>
        protected int UploadFaceDeviceInfoInterval = 60 * 60 * 1;

        /// <summary>
        /// 上传停车场控制机信息等待间隔(1小时)
        /// </summary>
        protected int UploadParkControllerInfoInterval = 60 * 60 * 1;

        /// <summary>
        /// 上传人脸抓拍记录等待间隔(5秒)
        /// </summary>
        protected int UploadFaceRecordInterval = 5;

        /// <summary>
        /// 上传访客登记记录等待间隔(5秒)
        /// </summary>
        protected int UploadGuestRecordInterval = 5;

        /// <summary>
        /// 上传门禁进出记录等待间隔(5秒)
        /// </summary>
        protected int UploadAcssIORecordInterval = 5;

        /// <summary>
        /// 上传设备信息周期
        /// </summary>
        private int _UploadDeviceInfoInterval;

        /// <summary>
        /// 上传停车场余位状态周期
        /// </summary>
        private int _UploadParkingStateInterval;

        /// <summary>
        /// 上传停车场进场记录周期
        /// </summary>
        private int _UploadParkingEnterInterval;

        /// <summary>
        /// 上传停车场出场记录周期
        /// </summary>
        private int _UploadParkingLeaveInterval;

        /// <summary>
        /// 上传收费记录周期
        /// </summary>
        private int _UploadChargeRecordInterval;

        /// <summary>
        /// 上传人脸设备状态周期
        /// </summary>
        private int _UploadFaceDeviceStatusInterval;

        /// <summary>
        /// 缴费记录是否使用原有方式
        /// </summary>
        private bool _FromOriginalCharge;

        /// <summary>
        /// 门禁记录是否使用原有方式
        /// </summary>
        private bool _FromOriginalDoorSet;

        /// <summary>
        /// 上传出口记录时，检查是否有人屋编号
        /// </summary>
        private bool _CheckHZuIdOnUploadParkingLeave;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="port"></param>
        public ClientSyncCommunicator(string ip, int port)
            : base(ip, port)
        {
            // Only this flag gets a value here; the other intervals and flags keep their field
            // defaults until InitHandler changes them.
            this.FromOriginalDoorSet = true;
        }

        /// <summary>
        /// 开始工作
        /// </summary>
        protected override void StartProcess()
        {
            // It is set here rather than in the constructor, so every start resets it to true,
            // while InitHandler, which runs next, can still change it.
            this.CheckHZuIdOnUploadParkingLeave = true;

            // This must run first: the null checks below read the events this call subscribes, and
            // the flags it may change decide between the two charge and door thread methods.
            this.InitHandler();

            // One variable is reused for every thread and no reference is kept, so these threads
            // cannot be joined from here; each one ends only when its loop sees Status == Stopped.
            // new Thread creates foreground threads by default, so the process stays alive until
            // every loop has exited.
            Thread thread = null;
            if (UploadCommunityInfoHandler != null)
            {
                thread = new Thread(UploadCommunityInfo);
                thread.Start();
            }

            if (UploadParkingLotInfoHandler != null)
            {
                thread = new Thread(UploadParkingLotInfo);
                thread.Start();
            }

            if (UploadPersonInfoHandler != null)
            {
                thread = new Thread(UploadPersonInfo);
                thread.Start();
            }

            if (UploadCarInfoHandler != null)
            {
                thread = new Thread(UploadCarInfo);
                thread.Start();
            }

            if (UploadLedgerLasterHandler != null)
            {
                thread = new Thread(UploadLedgerLaster);
                thread.Start();
            }

            // One thread serves both rooms and buildings. Inside it each record is routed by CID,
            // and the matching event is checked again before it is raised, because only one of the
            // two may be subscribed.
            if (UploadHouseInfoHandler != null || UploadBuildingInfoHandler != null)
            {
                thread = new Thread(UploadHouseInfo);
                thread.Start();
            }

            if (UploadParkingStateHandler != null)
            {
                thread = new Thread(UploadParkingState);
                thread.Start();
            }

            // The resend thread starts only when Config.FirstUploadFailedRecord is set and the
            // entry or exit event (or both) has a subscriber. With that flag on, the entry and
            // exit loops also skip their normal batches while any failed record remains, so this
            // thread sends those first.
            if (Config.FirstUploadFailedRecord && (UploadCarInDataHandler != null || UploadCarOutDataHandler != null))
            {
                thread = new Thread(UploadFailedRecord);
                thread.Start();
            }

            if (UploadCarInDataHandler != null)
            {
                thread = new Thread(UploadParkingEnter);
                thread.Start();
            }

            if (UploadCarOutDataHandler != null)
            {
                thread = new Thread(UploadParkingLeave);
                thread.Start();
            }

            if (UploadChargeRecordHandler != null)
            {
                // Only one charge thread is started. Both variants raise
                // UploadChargeRecordHandler, so the handler receives different argument types
                // depending on this flag and must tell them apart.
                if (FromOriginalCharge)
                {
                    thread = new Thread(UploadChargeRecordFromOriginal);
                }
                else
                {
                    thread = new Thread(UploadChargeRecord);
                }
                thread.Start();
            }

            if (UploadDeviceInfoHandler != null)
            {
                thread = new Thread(UploadDeviceInfo);
                thread.Start();
            }

            if (UploadDoorDeviceInfoHandler != null)
            {
                // As with charges, only one door thread runs, and both variants raise
                // UploadDoorDeviceInfoHandler. The original variant passes a DoorModel with
                // request type DoorSet; the other passes the raw UploadModel row.
                if (FromOriginalDoorSet)
                {
                    thread = new Thread(UploadDoorDeviceInfoFromOriginal);
                }
                else
                {
                    thread = new Thread(UploadDoorDeviceInfo);
                }
                thread.Start();
            }

            if (UploadFaceDeviceInfoHandler != null)
            {
                thread = new Thread(UploadFaceDeviceInfo);
                thread.Start();
            }

            if (UploadParkControllerInfoHandler != null)
            {
                thread = new Thread(UploadParkControllerInfo);
                thread.Start();
            }

            if (UploadFaceRecordHandler != null)
            {
                thread = new Thread(UploadFaceRecord);
                thread.Start();
            }

            if (UploadGuestRecordHandler != null)
            {
                thread = new Thread(UploadGuestRecord);
                thread.Start();
            }

            if (UploadAcssIORecordHandler != null)
            {
                thread = new Thread(UploadAcssIORecord);
                thread.Start();
            }

            if (UploadFaceDeviceStatusHandler != null)
            {
                thread = new Thread(UploadFaceDeviceStatus);
                thread.Start();
            }

            // This is called after all the threads are started. Those threads loop for as long as
            // Status differs from Stopped, so stopping them depends on Status being set to
            // Stopped.
            base.StartProcess();
        }

        /// <summary>
        /// 上传小区信息(测试实现)
        /// </summary>
        protected virtual void UploadCommunityInfo()
        {
            // Every upload loop in this class has this shape: the first pass runs at once, and
            // later passes wait out the interval first. immediateStart is true only on the first
            // pass, which makes it skip the wait loop below.
            bool immediateStart = true;
            // The interval fields are in seconds; 3600 becomes 3,600,000 ms here. The value is
            // read once, so later changes to the field do not reach this thread.
            int interval = this.UploadCommunityInfoInterval * 1000;
            int intervalElapsed = 0;
            while (this.Status != CommunicatorStatus.Stopped)
            {
                // The wait is taken in 200 ms steps rather than one long sleep, so a stop is
                // noticed within about 200 ms; 3,600,000 ms is 18,000 steps. The loop compares
                // intervalElapsed with interval, so any time already counted before reaching here
                // shortens the wait.
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                // This covers a stop that arrives during the wait and one that arrives before the
                // first pass, so no upload starts after the communicator has stopped.
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                // intervalElapsed is reset so the next wait is counted from the end of this pass,
                // and immediateStart is cleared so every later pass waits.
                immediateStart = false;

                AreaModel sendObj = null;
                try
                {
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取小区信息出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取小区信息出现错误。");
                    // A failed read skips the upload for this pass; the next attempt comes after a
                    // full interval.
                    continue;
                }
                try
                {
                    Logger.GetRoot().Info(string.Format("正在上传小区信息......"));
                    this.LogListView.Info(LogType.Sync, string.Format("正在上传小区信息......"));

                    ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(sendObj);
                    this.UploadCommunityInfoHandler(this, ee);

                    // 200 counts as success. A null Response means the handler set nothing, and
                    // any other code is logged with the Msg it came back with. This loop keeps no
                    // per-record state, so a failure is only logged and the next pass sends again.
                    if (ee.Response != null && ee.Response.Code == 200)
                    {
                        Logger.GetRoot().Info(string.Format("上传小区信息成功。"));
                        this.LogListView.Info(LogType.Sync, string.Format("上传小区信息成功。"));
                    }
                    else if (ee.Response == null)
                    {
                        Logger.GetRoot().Error(string.Format("上传小区信息失败。"));
                        this.LogListView.Error(LogType.Sync, string.Format("上传小区信息失败。"));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传小区信息失败：{0}", ee.Response.Msg));
                        this.LogListView.Error(LogType.Sync, string.Format("上传小区信息失败：{0}", ee.Response.Msg));
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the handler are caught here so that a failed send does not
                    // end the thread; the outer loop goes on to the next interval.
                    Logger.GetRoot().Error(string.Format("上传小区信息失败。"), ex);
                    this.LogListView.Error(LogType.Sync, string.Format("上传小区信息失败：{0}", ex.Message));
                }
            }
            Logger.GetRoot().Debug("退出线程UploadCommunityInfo。");
        }

        /// <summary>
        /// 上传停车场信息(测试实现)
        /// </summary>
        protected virtual void UploadParkingLotInfo()
        {
            // The same timed loop as UploadCommunityInfo, raising UploadParkingLotInfoHandler. A
            // failure is only logged, and the data is sent again on the next interval.
            bool immediateStart = true;
            int interval = this.UploadParkingLotInfoInterval * 1000;
            int intervalElapsed = 0;
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                AreaModel sendObj = null;
                try
                {
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取停车场信息出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取停车场信息出现错误。");
                    continue;
                }
                try
                {
                    Logger.GetRoot().Info(string.Format("正在上传停车场信息......"));
                    this.LogListView.Info(LogType.Sync, string.Format("正在上传停车场信息......"));

                    ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(sendObj);
                    this.UploadParkingLotInfoHandler(this, ee);

                    if (ee.Response != null && ee.Response.Code == 200)
                    {
                        Logger.GetRoot().Info(string.Format("上传停车场信息成功。"));
                        this.LogListView.Info(LogType.Sync, string.Format("上传停车场信息成功。"));
                    }
                    else if (ee.Response == null)
                    {
                        Logger.GetRoot().Error(string.Format("上传停车场信息失败。"));
                        this.LogListView.Error(LogType.Sync, string.Format("上传停车场信息失败。"));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传停车场信息失败：{0}", ee.Response.Msg));
                        this.LogListView.Error(LogType.Sync, string.Format("上传停车场信息失败：{0}", ee.Response.Msg));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传停车场信息失败。"), ex);
                    this.LogListView.Error(LogType.Sync, string.Format("上传停车场信息失败：{0}", ex.Message));
                }
            }
            Logger.GetRoot().Debug("退出线程UploadParkingLotInfo。");
        }

        /// <summary>
        /// 上传人员信息
        /// </summary>
        protected void UploadPersonInfo()
        {
            // A timed loop over pending person changes. Each pass fetches the pending upload rows,
            // rebuilds a UserModel for each row, and passes the model and its row to the private
            // overload, which sends it and marks the row.
            bool immediateStart = true;
            int interval = this.UploadPersonInfoInterval * 1000;
            int intervalElapsed = 0;
            // The services are fetched once per thread and reused on every pass.
            UploadService uploadService = ObjectFactory.GetService<UploadService>();
            UserService userService = ObjectFactory.GetService<UserService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<UploadModel> uploads = null;
                try
                {
                    // No batch size is passed here, unlike the car and house loops, which pass
                    // 100.
                    uploads = uploadService.GetUnuploadUserList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的人员信息列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取未上传的人员信息列表时出现错误。");
                }

                // A failed fetch leaves uploads null, which is treated like an empty batch:
                // nothing is sent and the loop waits a full interval.
                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传人员信息({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传人员信息({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    // The stop check runs before each record, so a stop in the middle of a batch
                    // leaves the remaining rows unmarked.
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    UserModel user = null;
                    try
                    {
                        // Action codes map to SyncType: 0 (add) becomes 1, 1 (edit) becomes 2 and
                        // 2 (delete) becomes 3. For add and edit the current row is reloaded by
                        // PKV; if that row no longer exists, user stays null.
                        switch (upload.Action)
                        {
                            case 0://新增
                                user = userService.GetUser(upload.PKV);
                                if (user != null)
                                {
                                    user.SyncType = 1;
                                }
                                break;
                            case 1://修改
                                user = userService.GetUser(upload.PKV);
                                if (user != null)
                                {
                                    user.SyncType = 2;
                                }
                                break;
                            case 2://删除
                                // A deleted row can no longer be loaded, so the snapshot stored as
                                // JSON in the upload row's Data is used. An empty Data leaves user
                                // null.
                                if (!string.IsNullOrEmpty(upload.Data))
                                {
                                    user = ObjectFactory.JsonDeserialize<UserModel>(upload.Data);
                                    user.SyncType = 3;
                                }
                                break;
                            // An unknown Action leaves user null, which the overload treats as a
                            // record that no longer exists: the row is marked done and counted as
                            // a success. The car loop throws in this case instead.
                            default:
                                break;
                        }

                        // The overload returns 1 when the row ended up marked and 0 otherwise. An
                        // exception thrown before the call, such as one from deserialisation, is
                        // caught below and counts as a failure.
                        count += this.UploadPersonInfo(user, upload);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("上传人员信息【{0}】失败。", upload.PKV), ex);
                        this.LogListView.Error(LogType.Sync, string.Format("上传人员信息【{0}】失败：{1}。", upload.PKV, ex.Message));
                    }
                }
                // The failure count is derived as Count minus successes, not counted directly. If
                // a stop breaks the loop after 40 of 100 rows with 38 successes, the log shows 38
                // successes and 62 failures, so rows never reached are counted as failed.
                Logger.GetRoot().Info(string.Format("上传人员信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传人员信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadPersonInfo。");
        }

        /// <summary>
        /// 上传人员信息
        /// </summary>
        private int UploadPersonInfo(UserModel userInfo, UploadModel uploadRecord = null)
        {
            // With a null user and a row present, the row is marked done without any send, so a
            // record that has disappeared is cleared from the pending rows. With no row at all
            // nothing is marked. Both cases return 1, so the caller counts them as successes.
            if (userInfo == null || uploadRecord == null)
            {
                if (uploadRecord != null)
                {
                    UploadService uploadService = ObjectFactory.GetService<UploadService>();
                    uploadService.UpdateUploadSuccess(uploadRecord);
                    Logger.GetRoot().Warn(string.Format("人员信息【TableName={0},PK={1},PKV={2}】已不存在，忽略！", uploadRecord.TableName, uploadRecord.PK, uploadRecord.PKV));
                    this.LogListView.Warn(LogType.Sync, string.Format("人员信息【TableName={0},PK={1},PKV={2}】已不存在，忽略！", uploadRecord.TableName, uploadRecord.PK, uploadRecord.PKV));
                }
                return 1;
            }

            int uploadCount = 0;

            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(userInfo);
            try
            {
                // The handler is called directly; StartProcess starts this thread only when the
                // event has a subscriber. The handler reports its outcome by setting ee.Response.
                this.UploadPersonInfoHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传人员信息[{0}]完成：{1}", uploadRecord.PKV, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传人员信息[{0}]完成：{1}", uploadRecord.PKV, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传人员信息[{0}]成功。", uploadRecord.PKV));
                        this.LogListView.Info(LogType.Sync, string.Format("上传人员信息[{0}]成功。", uploadRecord.PKV));
                    }

                    // When a person-house relation handler is subscribed, each accepted person
                    // upload is followed by a relation upload. If that upload fails, Code is
                    // overwritten with 99, so the check below does not mark the row and it stays
                    // unmarked.
                    if (this.UploadPersonHouseRelationHandler != null)
                    {
                        if (!this.BindHouse(userInfo))
                        {
                            ee.Response.Code = 99;
                        }
                    }                    
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    // A 300 response is logged as a warning but treated like success below: the
                    // row is marked and counted.
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传人员信息[{0}]失败。", uploadRecord.PKV));
                    this.LogListView.Error(LogType.Sync, string.Format("上传人员信息[{0}]失败。", uploadRecord.PKV));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传人员信息[{0}]失败：{1}", uploadRecord.PKV, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传人员信息[{0}]失败：{1}", uploadRecord.PKV, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传人员信息[{0}]失败：", uploadRecord.PKV), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传人员信息[{0}]失败：{1}", uploadRecord.PKV, ex.Message));
            }

            // Marking happens outside the send try block, so a marking failure is logged under
            // LogType.Error, apart from send failures. The row is marked only after a 200 or 300
            // that BindHouse did not overwrite with 99.
            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    UploadService uploadService = ObjectFactory.GetService<UploadService>();

                    // Zero rows affected means the mark did not take effect, so the record is not
                    // counted as a success even though the server accepted it.
                    int rowAffected = uploadService.UpdateUploadSuccess(uploadRecord);
                    if (rowAffected == 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新人员信息[{0}]的上传状态失败。", uploadRecord.PKV));
                        this.LogListView.Error(LogType.Error, string.Format("更新人员信息[{0}]的上传状态失败。", uploadRecord.PKV));
                    }
                    else
                    {
                        uploadCount++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新人员信息[{0}]的上传状态失败：", uploadRecord.PKV), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新人员信息[{0}]的上传状态失败：{1}", uploadRecord.PKV, ex.Message));
                }
            }

            return uploadCount;
        }

        /// <summary>
        /// 设备人员房屋关系
        /// </summary>
        private bool BindHouse(UserModel userInfo)
        {
            ClientSyncCommunicatorEventArgs ee = null;

            // A null user has nothing to relate, so the method reports success.
            if (userInfo == null)
            {
                Logger.GetRoot().Warn(string.Format("不需要上传人屋关系。"));
                return true;
            }

            try
            {
                string option = "绑定";
                string fullName = null;
                RoomModel roomInfo = null;
                // A room is looked up only for a positive RoomID; otherwise roomInfo stays null.
                if (userInfo.RoomID > 0)
                {
                    RoomService service = ObjectFactory.GetService<RoomService>();
                    roomInfo = service.GetRoomInfo(userInfo.RoomID);
                }

                // Any of these conditions selects the unbind label: Status 2 or 3, a RoomID of
                // zero or less, or a RoomID whose room was not found. Example: RoomID 12 with no
                // room found gives fullName "FstName=>12". Otherwise the bind label is used with
                // the room's FullName.
                if (userInfo.Status == 3 || userInfo.Status == 2 || userInfo.RoomID <= 0 || roomInfo == null)
                {
                    option = "解绑";
                    fullName = string.Format("{0}=>{1}", userInfo.FstName, roomInfo != null ? roomInfo.FullName : userInfo.RoomID.ToString());
                }
                else
                {
                    fullName = string.Format("{0}=>{1}", userInfo.FstName, roomInfo.FullName);
                }

                // option and fullName are used only in the log text. The handler receives just the
                // user and roomInfo, which is null in the unbind cases where no room was found.
                ee = new ClientSyncCommunicatorEventArgs(userInfo, roomInfo);
                this.UploadPersonHouseRelationHandler(this, ee);
                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传人屋关系[{0},{1}]完成：{2}", option, fullName, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传人屋关系[{0},{1}]完成：{2}", option, fullName, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传人屋关系[{0},{1}]成功。", option, fullName));
                        this.LogListView.Info(LogType.Sync, string.Format("上传人屋关系[{0},{1}]成功。", option, fullName));
                    }
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传人屋关系[{0},{1}]失败。", option, fullName));
                    this.LogListView.Error(LogType.Sync, string.Format("上传人屋关系[{0},{1}]失败。", option, fullName));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传人屋关系[{0},{1}]失败：{2}", option, fullName, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传人屋关系[{0},{1}]失败：{2}", option, fullName, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                // If an exception is thrown before ee is built, ee stays null and the return below
                // yields false.
                Logger.GetRoot().Error(string.Format("上传人屋关系[{0}]失败：", userInfo.FstName), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传人屋关系[{0}]失败：{1}", userInfo.FstName, ex.Message));
            }

            // Returns true only for 200 or 300, which matches how the person upload judges
            // success.
            return ee != null && ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300);
        }

        /// <summary>
        /// 上传车辆信息
        /// </summary>
        protected void UploadCarInfo()
        {
            // The same shape as the person loop, over Park_CarInfo upload rows requested with a
            // batch size of 100.
            bool immediateStart = true;
            int interval = this.UploadCarInfoInterval * 1000;
            int intervalElapsed = 0;
            UploadService uploadService = ObjectFactory.GetService<UploadService>();
            CarService carService = ObjectFactory.GetService<CarService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<UploadModel> uploads = null;
                try
                {
                    uploads = uploadService.GetUnuploadInfos("Park_CarInfo", 100);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的车辆信息列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取未上传的车辆信息列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传车辆信息({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传车辆信息({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    CarModel car = null;
                    try
                    {
                        switch (upload.Action)
                        {
                            case 0://新增
                                // PKV is parsed as an int. A non-numeric PKV throws
                                // FormatException, which the catch below logs as a failed car
                                // upload without counting it.
                                car = carService.GetCar(int.Parse(upload.PKV));
                                if (car != null)
                                {
                                    car.SyncType = 1;
                                }
                                break;
                            case 1://修改
                                car = carService.GetCar(int.Parse(upload.PKV));
                                if (car != null)
                                {
                                    car.SyncType = 2;
                                }
                                break;
                            case 2://删除
                                if (!string.IsNullOrEmpty(upload.Data))
                                {
                                    // For a delete, the car is rebuilt from the JSON snapshot in
                                    // Data, because the row itself is gone; an empty Data leaves
                                    // car null, and the overload then marks the row done.
                                    car = ObjectFactory.JsonDeserialize<CarModel>(upload.Data);
                                    car.SyncType = 3;
                                }
                                break;
                            default:
                                // Unlike the person loop, an unknown Action is an error here: the
                                // exception is caught below and logged, and the row is not marked.
                                throw new Exception(string.Format("无法识别的Action【TableName={0},PK={1},PKV={2}】", upload.TableName, upload.PK, upload.PKV));
                        }

                        count += this.UploadCarInfo(car, upload);
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("上传车辆信息【{0}】失败。", upload.PKV), ex);
                        this.LogListView.Error(LogType.Sync, string.Format("上传车辆信息【{0}】失败：{1}。", upload.PKV, ex.Message));
                    }
                }
                Logger.GetRoot().Info(string.Format("上传车辆信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传车辆信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadCarInfo。");
        }

        /// <summary>
        /// 上传车辆信息
        /// </summary>
        private int UploadCarInfo(CarModel carInfo, UploadModel uploadRecord = null)
        {
            // This mirrors the person guard: a vanished car with its row present is marked done
            // without sending, and both null cases return 1.
            if (carInfo == null || uploadRecord == null)
            {
                if (uploadRecord != null)
                {
                    UploadService uploadService = ObjectFactory.GetService<UploadService>();
                    uploadService.UpdateUploadSuccess(uploadRecord);
                    Logger.GetRoot().Warn(string.Format("车辆信息【TableName={0},PK={1},PKV={2}】已不存在，忽略！", uploadRecord.TableName, uploadRecord.PK, uploadRecord.PKV));
                    this.LogListView.Warn(LogType.Sync, string.Format("车辆信息【TableName={0},PK={1},PKV={2}】已不存在，忽略！", uploadRecord.TableName, uploadRecord.PK, uploadRecord.PKV));
                }
                return 1;
            }

            int uploadCount = 0;

            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(carInfo);
            try
            {
                // There is no follow-up step for cars. The outcome is judged by the same 200/300
                // rules, and LicensePlate identifies the car in the log.
                this.UploadCarInfoHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传车辆信息[{0}]完成：{1}", carInfo.LicensePlate, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传车辆信息[{0}]完成：{1}", carInfo.LicensePlate, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传车辆信息[{0}]成功。", carInfo.LicensePlate));
                        this.LogListView.Info(LogType.Sync, string.Format("上传车辆信息[{0}]成功。", carInfo.LicensePlate));
                    }
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传车辆信息[{0}]失败。", carInfo.LicensePlate));
                    this.LogListView.Error(LogType.Sync, string.Format("上传车辆信息[{0}]失败。", carInfo.LicensePlate));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传车辆信息[{0}]失败：{1}", carInfo.LicensePlate, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传车辆信息[{0}]失败：{1}", carInfo.LicensePlate, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传车辆信息[{0}]失败：", carInfo.LicensePlate), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传车辆信息[{0}]失败：{1}", carInfo.LicensePlate, ex.Message));
            }

            // The row is marked only on 200 or 300, and it counts only if UpdateUploadSuccess
            // reports at least one affected row.
            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    UploadService uploadService = ObjectFactory.GetService<UploadService>();

                    int rowAffected = uploadService.UpdateUploadSuccess(uploadRecord);
                    if (rowAffected == 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新车辆信息[{0}]的上传状态失败。", carInfo.LicensePlate));
                        this.LogListView.Error(LogType.Error, string.Format("更新车辆信息[{0}]的上传状态失败。", carInfo.LicensePlate));
                    }
                    else
                    {
                        uploadCount++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新车辆信息[{0}]的上传状态失败：", carInfo.LicensePlate), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新车辆信息[{0}]的上传状态失败：{1}", carInfo.LicensePlate, ex.Message));
                }
            }

            return uploadCount;
        }

        /// <summary>
        /// 上传车辆登记台账信息
        /// </summary>
        protected void UploadLedgerLaster()
        {
            // The ledger loop fetches the list from LedgerService with no batch size and passes
            // each model straight to the overload. It uses no upload rows and no Action mapping.
            bool immediateStart = true;
            int interval = this.UploadLedgerLasterInterval * 1000;
            int intervalElapsed = 0;
            LedgerService ledgerService = ObjectFactory.GetService<LedgerService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<LedgerLasterModel> ledgerLasters = null;
                try
                {
                    ledgerLasters = ledgerService.GetLedgerLasterList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的车辆登记台账信息列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取未上传的车辆登记台账信息列表时出现错误。");
                }

                if (ledgerLasters == null || ledgerLasters.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传车辆登记台账信息({0})......", ledgerLasters.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传车辆登记台账信息({0})......", ledgerLasters.Count));

                int count = 0;
                foreach (var ledger in ledgerLasters)
                {
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    // The overload's return value is added to count, and the summary derives
                    // failures as the list size minus that count.
                    count += this.UploadLedgerLaster(ledger);
                }
                Logger.GetRoot().Info(string.Format("上传车辆登记台账信息完成(成功={0}，失败={1})。", count, ledgerLasters.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传车辆登记台账信息完成(成功={0}，失败={1})。", count, ledgerLasters.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadLedgerLaster。");
        }

        /// <summary>
        /// 上传车辆登记台账信息
        /// </summary>
        private int UploadLedgerLaster(LedgerLasterModel model)
        {
            int result = 0;

            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(model);
            try
            {
                // In this method 300 has no branch of its own, so it falls into the last else and
                // is logged as an error together with its Msg.
                this.UploadLedgerLasterHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传车辆登记台账信息[{0}]完成：{1}", model.LicensePlate, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传车辆登记台账信息[{0}]完成：{1}", model.LicensePlate, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传车辆登记台账信息[{0}]成功。", model.LicensePlate));
                        this.LogListView.Info(LogType.Sync, string.Format("上传车辆登记台账信息[{0}]成功。", model.LicensePlate));
                    }
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传车辆登记台账信息[{0}]失败。", model.LicensePlate));
                    this.LogListView.Error(LogType.Sync, string.Format("上传车辆登记台账信息[{0}]失败。", model.LicensePlate));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传车辆登记台账信息[{0}]失败：{1}", model.LicensePlate, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传车辆登记台账信息[{0}]失败：{1}", model.LicensePlate, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传车辆登记台账信息[{0}]失败：", model.LicensePlate), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传车辆登记台账信息[{0}]失败：{1}", model.LicensePlate, ex.Message));
            }

            return result;
        }

        /// <summary>
        /// 上传房屋信息
        /// </summary>
        protected void UploadHouseInfo()
        {
            // The house loop over Pub_UptownStruct upload rows, requested with a batch size of
            // 100. Each row's Data snapshot says which kind of node it is, and CID chooses room
            // (5) or building (2).
            bool immediateStart = true;
            int interval = this.UploadHouseInfoInterval * 1000;
            int intervalElapsed = 0;
            UploadService uploadService = ObjectFactory.GetService<UploadService>();
            RoomService roomService = ObjectFactory.GetService<RoomService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<UploadModel> uploads = null;
                try
                {
                    uploads = uploadService.GetUnuploadInfos("Pub_UptownStruct", 100);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的房屋信息列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取未上传的房屋信息列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传房屋信息({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传房屋信息({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    UptownStructModel room = null;
                    UptownStructModel roomBase = null;
                    try
                    {
                        //将REST使用的数据格式转换成C# Model
                        if (!string.IsNullOrEmpty(upload.Data))
                        {
                            // Data is parsed for every action, because CID and AutoID come only
                            // from the snapshot. An empty Data leaves roomBase null, and the row
                            // is then treated as not a house.
                            roomBase = ObjectFactory.JsonDeserialize<UptownStructModel>(upload.Data);
                        }

                        //实例化Model对象
                        if (roomBase != null && roomBase.CID == 5)
                        {
                            // For CID 5 the current room is loaded by AutoID. If that room is
                            // gone, a RoomModel is built from the snapshot so the change can still
                            // be sent.
                            room = roomService.GetRoomInfo(roomBase.AutoID);
                            if (room == null)
                            {
                                room = new RoomModel(roomBase);
                            }
                        }

                        if (roomBase != null && roomBase.CID == 2)
                        {
                            // CID 2 is handled the same way with BuildingModel. Both are stored in
                            // an UptownStructModel variable, so the overloads receive the base
                            // type.
                            room = roomService.GetBuildingInfo(roomBase.AutoID);
                            if (room == null)
                            {
                                room = new BuildingModel(roomBase);
                            }
                        }

                        //检查是否存在对象
                        if (room == null)
                        {
                            // A row with any other CID, or with empty Data, is marked done without
                            // sending and counted as a success.
                            uploadService.UpdateUploadSuccess(upload);
                            Logger.GetRoot().Warn(string.Format("【TableName={0},PK={1},PKV={2}】非房屋信息或已不存在，忽略！", upload.TableName, upload.PK, upload.PKV));
                            this.LogListView.Warn(LogType.Sync, string.Format("【TableName={0},PK={1},PKV={2}】非房屋信息或已不存在，忽略！", upload.TableName, upload.PK, upload.PKV));
                            count++;
                            continue;
                        }

                        // Here SyncType is set after the object is loaded or rebuilt, for deletes
                        // as well, whereas the person and car loops set it inside each case. An
                        // unknown Action throws, the catch below logs it, and the row is not
                        // marked.
                        switch (upload.Action)
                        {
                            case 0://新增
                                room.SyncType = 1;
                                break;
                            case 1://修改
                                room.SyncType = 2;
                                break;
                            case 2://删除
                                room.SyncType = 3;
                                break;
                            default:
                                throw new Exception(string.Format("无法识别的Action【TableName={0},PK={1},PKV={2}】", upload.TableName, upload.PK, upload.PKV));
                        }

                        //返回执行条数
                        if (room.CID == 5 && this.UploadHouseInfoHandler != null)
                        {
                            // Routing is by CID, and each kind is sent only when its own event has
                            // a subscriber.
                            count += this.UploadHouseInfo(room, upload);
                        }
                        else if (room.CID == 2 && this.UploadBuildingInfoHandler != null)
                        {
                            count += this.UploadBuildingInfo(room, upload);
                        }
                        else
                        {
                            // A room or building whose event has no subscriber is marked done
                            // without sending and counted as a success, so it does not hold up the
                            // rest of the batch.
                            uploadService.UpdateUploadSuccess(upload);
                            Logger.GetRoot().Warn(string.Format("房屋信息【TableName={0},PK={1},PKV={2}】不需要上传，忽略！", upload.TableName, upload.PK, upload.PKV));
                            this.LogListView.Warn(LogType.Sync, string.Format("房屋信息【TableName={0},PK={1},PKV={2}】不需要上传，忽略！", upload.TableName, upload.PK, upload.PKV));
                            count++;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("上传房屋信息【{0}】失败。", upload.PKV), ex);
                        this.LogListView.Error(LogType.Sync, string.Format("上传房屋信息【{0}】失败：{1}。", upload.PKV, ex.Message));
                    }
                }
                Logger.GetRoot().Info(string.Format("上传房屋信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传房屋信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadHouseInfo。");
        }

        /// <summary>
        /// 上传房屋信息
        /// </summary>
        private int UploadHouseInfo(UptownStructModel roomInfo, UploadModel uploadRecord = null)
        {
            // This mirrors the person guard: a null room with its row present is marked done
            // without sending, and both null cases return 1.
            if (roomInfo == null || uploadRecord == null)
            {
                if (uploadRecord != null)
                {
                    UploadService uploadService = ObjectFactory.GetService<UploadService>();
                    uploadService.UpdateUploadSuccess(uploadRecord);
                    Logger.GetRoot().Warn(string.Format("房屋信息【TableName={0},PK={1},PKV={2}】已不存在，忽略！", uploadRecord.TableName, uploadRecord.PK, uploadRecord.PKV));
                    this.LogListView.Warn(LogType.Sync, string.Format("房屋信息【TableName={0},PK={1},PKV={2}】已不存在，忽略！", uploadRecord.TableName, uploadRecord.PK, uploadRecord.PKV));
                }
                return 1;
            }

            int uploadCount = 0;

            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(roomInfo);
            try
            {
                // The room is passed as an UptownStructModel, and FullName identifies it in every
                // log line.
                this.UploadHouseInfoHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传房屋信息[{0}]完成：{1}", roomInfo.FullName, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传房屋信息[{0}]完成：{1}", roomInfo.FullName, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传房屋信息[{0}]成功。", roomInfo.FullName));
                        this.LogListView.Info(LogType.Sync, string.Format("上传房屋信息[{0}]成功。", roomInfo.FullName));
                    }
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传房屋信息[{0}]失败。", roomInfo.FullName));
                    this.LogListView.Error(LogType.Sync, string.Format("上传房屋信息[{0}]失败。", roomInfo.FullName));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传房屋信息[{0}]失败：{1}", roomInfo.FullName, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传房屋信息[{0}]失败：{1}", roomInfo.FullName, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传房屋信息[{0}]失败：", roomInfo.FullName), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传房屋信息[{0}]失败：{1}", roomInfo.FullName, ex.Message));
            }

            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    UploadService uploadService = ObjectFactory.GetService<UploadService>();

                    int rowAffected = uploadService.UpdateUploadSuccess(uploadRecord);
                    if (rowAffected == 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新房屋信息[{0}]的上传状态失败。", roomInfo.FullName));
                        this.LogListView.Error(LogType.Error, string.Format("更新房屋信息[{0}]的上传状态失败。", roomInfo.FullName));
                    }
                    else
                    {
                        uploadCount++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新房屋信息[{0}]的上传状态失败：", roomInfo.FullName), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新房屋信息[{0}]的上传状态失败：{1}", roomInfo.FullName, ex.Message));
                }
            }

            return uploadCount;
        }

        /// <summary>
        /// 上传楼栋信息
        /// </summary>
        private int UploadBuildingInfo(UptownStructModel buildingInfo, UploadModel uploadRecord = null)
        {
            // This mirrors UploadHouseInfo, differing only in the event it raises and the log
            // text.
            if (buildingInfo == null || uploadRecord == null)
            {
                if (uploadRecord != null)
                {
                    UploadService uploadService = ObjectFactory.GetService<UploadService>();
                    uploadService.UpdateUploadSuccess(uploadRecord);
                    Logger.GetRoot().Warn(string.Format("楼栋信息【TableName={0},PK={1},PKV={2}】已不存在，忽略！", uploadRecord.TableName, uploadRecord.PK, uploadRecord.PKV));
                    this.LogListView.Warn(LogType.Sync, string.Format("楼栋信息【TableName={0},PK={1},PKV={2}】已不存在，忽略！", uploadRecord.TableName, uploadRecord.PK, uploadRecord.PKV));
                }
                return 1;
            }

            int uploadCount = 0;
            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(buildingInfo);
            try
            {
                this.UploadBuildingInfoHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传楼栋信息[{0}]完成：{1}", buildingInfo.FullName, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传楼栋信息[{0}]完成：{1}", buildingInfo.FullName, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传楼栋信息[{0}]成功。", buildingInfo.FullName));
                        this.LogListView.Info(LogType.Sync, string.Format("上传楼栋信息[{0}]成功。", buildingInfo.FullName));
                    }
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传楼栋信息[{0}]失败。", buildingInfo.FullName));
                    this.LogListView.Error(LogType.Sync, string.Format("上传楼栋信息[{0}]失败。", buildingInfo.FullName));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传楼栋信息[{0}]失败：{1}", buildingInfo.FullName, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传楼栋信息[{0}]失败：{1}", buildingInfo.FullName, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传楼栋信息[{0}]失败：", buildingInfo.FullName), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传楼栋信息[{0}]失败：{1}", buildingInfo.FullName, ex.Message));
            }

            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    UploadService uploadService = ObjectFactory.GetService<UploadService>();

                    int rowAffected = uploadService.UpdateUploadSuccess(uploadRecord);
                    if (rowAffected == 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新楼栋信息[{0}]的上传状态失败。", buildingInfo.FullName));
                        this.LogListView.Error(LogType.Error, string.Format("更新楼栋信息[{0}]的上传状态失败。", buildingInfo.FullName));
                    }
                    else
                    {
                        uploadCount++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新楼栋信息[{0}]的上传状态失败：", buildingInfo.FullName), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新楼栋信息[{0}]的上传状态失败：{1}", buildingInfo.FullName, ex.Message));
                }
            }

            return uploadCount;
        }

        /// <summary>
        /// 上传停车场余位状态
        /// </summary>
        protected virtual void UploadParkingState()
        {
            // A snapshot loop: each pass reads the current space counts and sends them whole.
            // Nothing is marked, and a failed send is only logged until the next interval.
            bool immediateStart = true;
            int interval = this.UploadParkingStateInterval * 1000;
            int intervalElapsed = 0;
            AreaService carportService = ObjectFactory.GetService<AreaService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                AreaRealtimeStallInfo sendObj = null;
                try
                {
                    // A failed read skips this pass entirely, so no partial or stale snapshot is
                    // sent.
                    sendObj = carportService.GetRealtimeStallInfo();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取车场余位状态出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取车场余位状态出现错误。");
                    continue;
                }
                try
                {
                    Logger.GetRoot().Info(string.Format("正在上传车场余位状态......"));
                    this.LogListView.Info(LogType.Sync, string.Format("正在上传车场余位状态......"));

                    ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(sendObj);
                    this.UploadParkingStateHandler(this, ee);

                    if (ee.Response != null && ee.Response.Code == 200)
                    {
                        Logger.GetRoot().Info(string.Format("上传车场余位状态成功。"));
                        this.LogListView.Info(LogType.Sync, string.Format("上传车场余位状态成功。"));
                    }
                    else if (ee.Response == null)
                    {
                        Logger.GetRoot().Error(string.Format("上传车场余位状态失败。"));
                        this.LogListView.Error(LogType.Sync, string.Format("上传车场余位状态失败。"));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传车场余位状态失败：{0}", ee.Response.Msg));
                        this.LogListView.Error(LogType.Sync, string.Format("上传车场余位状态失败：{0}", ee.Response.Msg));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("上传车场余位状态失败。"), ex);
                    this.LogListView.Error(LogType.Sync, string.Format("上传车场余位状态失败：{0}", ex.Message));
                }
            }
            Logger.GetRoot().Debug("退出线程UploadParkingState。");
        }

        /// <summary>
        /// 上传场库进场记录
        /// </summary>
        protected void UploadParkingEnter()
        {
            // The entry loop. The exit service is fetched here only to read the count of failed
            // records.
            bool immediateStart = true;
            int interval = this.UploadParkingEnterInterval * 1000;
            int intervalElapsed = 0;
            HstParkEnterService dataService = ObjectFactory.GetService<HstParkEnterService>();
            HstParkLeaveService dataService2 = ObjectFactory.GetService<HstParkLeaveService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                //检查是否有先前失败的记录
                int uploadFailedCount = 0;
                int dataType = 0;//首次上传记录
                if (Config.FirstUploadFailedRecord)
                {
                    try
                    {
                        // The failed count comes from the exit service even in the entry loop, so
                        // entries and exits are held back by the same check on failed records.
                        uploadFailedCount = dataService2.GetUploadFailedCount();
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("获取重传记录失败：{0}", ex.Message));
                        this.LogListView.Error(LogType.Sync, string.Format("获取重传记录失败：{0}", ex.Message));
                        continue;
                    }
                    // While any failed record remains, this pass sends nothing and waits a full
                    // interval, leaving UploadFailedRecord to resend those records first.
                    if (uploadFailedCount > 0 || this.Status == CommunicatorStatus.Stopped)
                    {
                        continue;
                    }
                    // With the flag on and no failed records left, the batch is requested with
                    // dataType 1; with the flag off it stays 0. The value is passed straight to
                    // GetUnuploadList.
                    dataType = 1;//重传失败记录
                }

                // The bool this returns is not used; the loop only needs the side effects of the
                // batch.
                this.UploadParkingEnter(dataService, dataType);
            }
            Logger.GetRoot().Debug("退出线程UploadParkingEnter。");
        }

        /// <summary>
        /// 上传场库进场记录
        /// </summary>
        private bool UploadParkingEnter(HstParkEnterService dataService, int dataType)
        {
            List<HstParkEnterModel> uploads = null;
            bool result = false;

            try
            {
                // A failed fetch leaves uploads null, and the method returns without sending
                // anything.
                uploads = dataService.GetUnuploadList(dataType);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的场库进场记录列表时出现错误。", ex);
                this.LogListView.Error(LogType.Sync, "获取未上传的场库进场记录列表时出现错误。");
            }

            if (uploads == null || uploads.Count == 0)
            {
                return result;
            }

            Logger.GetRoot().Info(string.Format("正在上传场库进场记录({0})......", uploads.Count));
            this.LogListView.Info(LogType.Sync, string.Format("正在上传场库进场记录({0})......", uploads.Count));

            int count = 0;
            foreach (var upload in uploads)
            {
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }

                // Each record goes through the per-record overload, which UploadFailedRecord also
                // calls for resends.
                count += this.UploadParkingEnter(dataService, upload);
            }
            Logger.GetRoot().Info(string.Format("上传场库进场记录完成(成功={0}，失败={1})。", count, uploads.Count - count));
            this.LogListView.Info(LogType.Sync, string.Format("上传场库进场记录完成(成功={0}，失败={1})。", count, uploads.Count - count));

            return result;
        }

        /// <summary>
        /// 上传场库进场记录
        /// </summary>
        private int UploadParkingEnter(HstParkEnterService dataService, HstParkEnterModel model)
        {
            int count = 0;

            // An entry with an empty ActTime is not sent. It goes through the same success update
            // as an accepted record and counts as a success. If that update throws, the error is
            // logged and the record counts 0.
            if (string.IsNullOrEmpty(model.ActTime))
            {
                try
                {
                    int rowAffected = dataService.UpdateHstParkEnterSuccess(model);

                    Logger.GetRoot().Warn(string.Format("数据缺失，场库进场记录[{0}]移到历史表。", model.BizSn));
                    this.LogListView.Warn(LogType.Sync, string.Format("数据缺失，场库进场记录[{0}]移到历史表。", model.BizSn));
                    count++;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("数据缺失，场库进场记录[{0}]移到历史表失败：", model.BizSn), ex);
                    this.LogListView.Error(LogType.Sync, string.Format("数据缺失，场库进场记录[{0}]移到历史表失败：{1}", model.BizSn, ex.Message));
                }
                return count;
            }

            // UpdateTime is stamped before the send, so the handler sees the send time, and the
            // success update below receives the same model carrying it.
            model.UpdateTime = DateTime.Now;
            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(model);

            try
            {
                this.UploadCarInDataHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    Logger.GetRoot().Info(string.Format("上传场库进场记录[{0}]成功。", model.BizSn));
                    this.LogListView.Info(LogType.Sync, string.Format("上传场库进场记录[{0}]成功。", model.BizSn));
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败。", model.BizSn));
                    this.LogListView.Error(LogType.Sync, string.Format("上传场库进场记录[{0}]失败。", model.BizSn));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败：{1}", model.BizSn, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传场库进场记录[{0}]失败：{1}", model.BizSn, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传场库进场记录[{0}]失败：{1}", model.BizSn, ex.Message));
                this.LogListView.Error(LogType.Sync, string.Format("上传场库进场记录[{0}]失败：{1}", model.BizSn, ex.Message));
            }

            // Only 200 or 300 leads to the success update, and the record counts only if that
            // update reports at least one affected row.
            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    int rowAffected = dataService.UpdateHstParkEnterSuccess(model);
                    if (rowAffected == 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败。", model.BizSn));
                        this.LogListView.Error(LogType.Error, string.Format("更新场库进场记录[{0}]的上传状态失败。", model.BizSn));
                    }
                    else
                    {
                        count++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：", model.BizSn), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.BizSn, ex.Message));
                }
            }
            else
            {
                try
                {
                    // Any other outcome (a null Response, an error code or an exception in the
                    // handler) sets upload status 2 on the record by AutoId. Errors from this
                    // update are only logged.
                    dataService.UpdateUploadStatus(model.AutoId, 2);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库进场记录[{0}]的上传状态失败：", model.BizSn), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新场库进场记录[{0}]的上传状态失败：{1}", model.BizSn, ex.Message));
                }
            }

            return count;
        }

        /// <summary>
        /// 上传场库出场记录
        /// </summary>
        protected void UploadParkingLeave()
        {
            // The exit loop has the same structure as the entry loop, but it reads the failed
            // count from its own service.
            bool immediateStart = true;
            int interval = this.UploadParkingLeaveInterval * 1000;
            int intervalElapsed = 0;
            HstParkLeaveService dataService = ObjectFactory.GetService<HstParkLeaveService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                //检查是否有先前失败的记录
                int uploadFailedCount = 0;
                int dataType = 0;//首次上传记录
                if (Config.FirstUploadFailedRecord)
                {
                    try
                    {
                        uploadFailedCount = dataService.GetUploadFailedCount();
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("获取重传记录失败：{0}", ex.Message));
                        this.LogListView.Error(LogType.Sync, string.Format("获取重传记录失败：{0}", ex.Message));
                        continue;
                    }
                    if (uploadFailedCount > 0 || this.Status == CommunicatorStatus.Stopped)
                    {
                        continue;
                    }
                    dataType = 1;//重传失败记录
                }

                this.UploadParkingLeave(dataService, dataType);
            }
            Logger.GetRoot().Debug("退出线程UploadParkingLeave。");
        }

        /// <summary>
        /// 上传场库出场记录
        /// </summary>
        private bool UploadParkingLeave(HstParkLeaveService dataService, int dataType)
        {
            bool result = false;
            List<HstParkLeaveModel> uploads = null;
            try
            {
                uploads = dataService.GetUnuploadList(dataType);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的场库出场记录列表时出现错误。", ex);
                this.LogListView.Error(LogType.Sync, "获取未上传的场库出场记录列表时出现错误。");
            }

            if (uploads == null || uploads.Count == 0)
            {
                return false;
            }

            Logger.GetRoot().Info(string.Format("正在上传场库出场记录({0})......", uploads.Count));
            this.LogListView.Info(LogType.Sync, string.Format("正在上传场库出场记录({0})......", uploads.Count));

            int count = 0;
            foreach (var upload in uploads)
            {
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }

                count += this.UploadParkingLeave(dataService, upload);
            }
            Logger.GetRoot().Info(string.Format("上传场库出场记录完成(成功={0}，失败={1})。", count, uploads.Count - count));
            this.LogListView.Info(LogType.Sync, string.Format("上传场库出场记录完成(成功={0}，失败={1})。", count, uploads.Count - count));

            return result;
        }

        /// <summary>
        /// 上传场库出场记录
        /// </summary>
        private int UploadParkingLeave(HstParkLeaveService dataService, HstParkLeaveModel model)
        {
            int result = 0;

            // && binds tighter than ||, so this reads as (empty HZuId && check flag) || empty
            // ActTime. Example: an empty HZuId with the flag false and ActTime set is sent
            // normally, while an empty ActTime is skipped whatever the flag says.
            if (string.IsNullOrEmpty(model.HZuId) && this.CheckHZuIdOnUploadParkingLeave
                || string.IsNullOrEmpty(model.ActTime))
            {
                try
                {
                    int rowAffected = dataService.UpdateHstParkLeaveSuccess(model);

                    Logger.GetRoot().Warn(string.Format("数据缺失，场库出场记录[{0}]移到历史表。", model.BizSn));
                    this.LogListView.Warn(LogType.Sync, string.Format("数据缺失，场库出场记录[{0}]移到历史表。", model.BizSn));
                    result++;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("数据缺失，场库出场记录[{0}]移到历史表失败：", model.BizSn), ex);
                    this.LogListView.Error(LogType.Sync, string.Format("数据缺失，场库出场记录[{0}]移到历史表失败：{1}", model.BizSn, ex.Message));
                }
                return result;
            }

            // As with entries, the send time is stamped before the handler runs and carried into
            // the success update.
            model.UpdateTime = DateTime.Now;
            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(model);

            try
            {
                this.UploadCarOutDataHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    Logger.GetRoot().Info(string.Format("上传场库出场记录[{0}]成功。", model.BizSn));
                    this.LogListView.Info(LogType.Sync, string.Format("上传场库出场记录[{0}]成功。", model.BizSn));
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败。", model.BizSn));
                    this.LogListView.Error(LogType.Sync, string.Format("上传场库出场记录[{0}]失败。", model.BizSn));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败：{1}", model.BizSn, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传场库出场记录[{0}]失败：{1}", model.BizSn, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传场库出场记录[{0}]失败：", model.BizSn), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传场库出场记录[{0}]失败：{1}", model.BizSn, ex.Message));
            }

            // The success update and its row-count check match the entry path; only a positive row
            // count adds to result.
            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    int rowAffected = dataService.UpdateHstParkLeaveSuccess(model);
                    if (rowAffected == 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败。", model.BizSn));
                        this.LogListView.Error(LogType.Error, string.Format("更新场库出场记录[{0}]的上传状态失败。", model.BizSn));
                    }
                    else
                    {
                        result++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：", model.BizSn), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.BizSn, ex.Message));
                }
            }
            else
            {
                try
                {
                    // Any other outcome gives the exit record upload status 2, the same value the
                    // entry path uses.
                    dataService.UpdateUploadStatus(model.AutoId, 2);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新场库出场记录[{0}]的上传状态失败：", model.BizSn), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新场库出场记录[{0}]的上传状态失败：{1}", model.BizSn, ex.Message));
                }
            }

            return result;
        }

        /// <summary>
        /// 上传收费记录
        /// </summary>
        protected void UploadChargeRecord()
        {
            // The charge loop over HstParkRecordService, with no batch size passed. Each record is
            // identified in the logs by its Version.
            bool immediateStart = true;
            int interval = this.UploadChargeRecordInterval * 1000;
            int intervalElapsed = 0;
            HstParkRecordService dataService = ObjectFactory.GetService<HstParkRecordService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<HstParkRecordModel> uploads = null;
                try
                {
                    uploads = dataService.GetUnuploadList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的收费记录列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取未上传的收费记录列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传收费记录({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传收费记录({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    count += this.UploadChargeRecord(dataService, upload);
                }
                Logger.GetRoot().Info(string.Format("上传收费记录完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传收费记录完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadParkingEnter。");
        }

        /// <summary>
        /// 上传收费记录
        /// </summary>
        private int UploadChargeRecord(HstParkRecordService dataService, HstParkRecordModel model)
        {
            int count = 0;

            // UpdateTime is set before the send, as in the entry and exit paths.
            model.UpdateTime = DateTime.Now;
            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(model);

            try
            {
                this.UploadChargeRecordHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    Logger.GetRoot().Info(string.Format("上传收费记录[{0}]成功。", model.Version));
                    this.LogListView.Info(LogType.Sync, string.Format("上传收费记录[{0}]成功。", model.Version));
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传收费记录[{0}]失败。", model.Version));
                    this.LogListView.Error(LogType.Sync, string.Format("上传收费记录[{0}]失败。", model.Version));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传收费记录[{0}]失败：{1}", model.Version, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传收费记录[{0}]失败：{1}", model.Version, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传收费记录[{0}]失败：", model.Version), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传收费记录[{0}]失败：{1}", model.Version, ex.Message));
            }

            // Only the success path touches the stored record; on any other outcome the record is
            // left as it was, with no failure status written.
            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    int rowAffected = dataService.UpdateHstParkRecordSuccess(model);
                    if (rowAffected == 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新收费记录[{0}]的上传状态失败。", model.Version));
                        this.LogListView.Error(LogType.Error, string.Format("更新收费记录[{0}]的上传状态失败。", model.Version));
                    }
                    else
                    {
                        count++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新收费记录[{0}]的上传状态失败：", model.Version), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新收费记录[{0}]的上传状态失败：{1}", model.Version, ex.Message));
                }
            }

            return count;
        }

        /// <summary>
        /// 上传收费记录(原有方式)
        /// </summary>
        protected void UploadChargeRecordFromOriginal()
        {
            // The original charge loop: each pass runs the centre-payment upload and then the
            // exit-payment upload, back to back, on the charge interval.
            bool immediateStart = true;
            int interval = this.UploadChargeRecordInterval * 1000;
            int intervalElapsed = 0;
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                // Centre records go first. A stop during the centre loop ends it, and the exit
                // loop checks Status before each of its own records.
                UploadCenterChargeRecord();
                UploadInOutChargeRecord();
            }
            Logger.GetRoot().Debug("退出线程UploadParkingEnter。");
        }

        /// <summary>
        /// 上传中央缴费记录(原有方式)
        /// </summary>
        protected void UploadCenterChargeRecord()
        {
            DealService dataService = ObjectFactory.GetService<DealService>();
            IList<InOutChargeCenterModel> records = null;
            try
            {
                // The value 10 is passed as the batch argument. A failed read leaves records null,
                // and the method returns.
                records = dataService.GetUploadInOutChargeCenterDataList(10);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的中央缴费记录时出现错误。", ex);
                this.LogListView.Error(LogType.Sync, "获取未上传的中央缴费记录时出现错误。");
            }

            if (records == null || records.Count == 0)
            {
                return;
            }

            Logger.GetRoot().Info(string.Format("正在上传中央缴费记录({0})......", records.Count));
            this.LogListView.Info(LogType.Sync, string.Format("正在上传中央缴费记录({0})......", records.Count));

            int count = 0;
            foreach (var model in records)
            {
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }

                count += this.UploadCenterChargeRecord(dataService, model);
            }
            Logger.GetRoot().Info(string.Format("上传中央缴费记录完成(成功={0}，失败={1})。", count, records.Count - count));
            this.LogListView.Info(LogType.Sync, string.Format("上传中央缴费记录完成(成功={0}，失败={1})。", count, records.Count - count));
        }

        /// <summary>
        /// 上传中央缴费记录(原有方式)
        /// </summary>
        private int UploadCenterChargeRecord(DealService dataService, InOutChargeCenterModel model)
        {
            int count = 0;

            // The request type CenterCharge tells the shared charge handler which kind of record
            // it received.
            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(model, ClientSyncCommunicatorRequestType.CenterCharge);
            try
            {
                this.UploadChargeRecordHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    Logger.GetRoot().Info(string.Format("上传中央缴费记录[{0}]成功。", model.CardInId));
                    this.LogListView.Info(LogType.Sync, string.Format("上传中央缴费记录[{0}]成功。", model.CardInId));
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    // The warning for 300 appends CardInId, because the server's Msg alone does
                    // not name the record.
                    Logger.GetRoot().Warn(string.Format("{0}[{1}]", ee.Response.Msg, model.CardInId));
                    this.LogListView.Warn(LogType.Sync, string.Format("{0}[{1}]", ee.Response.Msg, model.CardInId));
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传中央缴费记录[{0}]失败。", model.CardInId));
                    this.LogListView.Error(LogType.Sync, string.Format("上传中央缴费记录[{0}]失败。", model.CardInId));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传中央缴费记录[{0}]失败：{1}", model.CardInId, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传中央缴费记录[{0}]失败：{1}", model.CardInId, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传中央缴费记录[{0}]失败：", model.CardInId), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传中央缴费记录[{0}]失败：{1}", model.CardInId, ex.Message));
            }

            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    // The update takes AutoId as a string. Zero affected rows counts as a failure
                    // even though the server accepted the record.
                    int rowAffected = dataService.UpdateUploadInOutChargeCenterRecord(model.AutoId.ToString());
                    if (rowAffected == 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新中央缴费记录[{0}]的上传状态失败。", model.CardInId));
                        this.LogListView.Error(LogType.Error, string.Format("更新中央缴费记录[{0}]的上传状态失败。", model.CardInId));
                    }
                    else
                    {
                        count++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新中央缴费记录[{0}]的上传状态失败：", model.CardInId), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新中央缴费记录[{0}]的上传状态失败：{1}", model.CardInId, ex.Message));
                }
            }

            return count;
        }

        /// <summary>
        /// 上传出口缴费记录(原有方式)
        /// </summary>
        protected void UploadInOutChargeRecord()
        {
            CarService dataService = ObjectFactory.GetService<CarService>();
            IList<CarOutDetailModel> records = null;
            try
            {
                // Exit-payment records come from CarService, with 10 passed as the batch argument.
                records = dataService.GetParkInOutDetailList(10);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取未上传的出口缴费记录时出现错误。", ex);
                this.LogListView.Error(LogType.Sync, "获取未上传的出口缴费记录时出现错误。");
            }

            if (records == null || records.Count == 0)
            {
                return;
            }

            Logger.GetRoot().Info(string.Format("正在上传出口缴费记录({0})......", records.Count));
            this.LogListView.Info(LogType.Sync, string.Format("正在上传出口缴费记录({0})......", records.Count));

            int count = 0;
            foreach (var model in records)
            {
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }

                count += this.UploadInOutChargeRecord(dataService, model);
            }
            Logger.GetRoot().Info(string.Format("上传出口缴费记录完成(成功={0}，失败={1})。", count, records.Count - count));
            this.LogListView.Info(LogType.Sync, string.Format("上传出口缴费记录完成(成功={0}，失败={1})。", count, records.Count - count));
        }

        /// <summary>
        /// 上传出口缴费记录(原有方式)
        /// </summary>
        private int UploadInOutChargeRecord(CarService dataService, CarOutDetailModel model)
        {
            int count = 0;

            // The request type InOutCharge marks these for the shared charge handler, as opposed
            // to the centre records.
            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(model, ClientSyncCommunicatorRequestType.InOutCharge);
            try
            {
                this.UploadChargeRecordHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    Logger.GetRoot().Info(string.Format("上传出口缴费记录[{0}]成功。", model.CardInOutID));
                    this.LogListView.Info(LogType.Sync, string.Format("上传出口缴费记录[{0}]成功。", model.CardInOutID));
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(string.Format("{0}[{1}]", ee.Response.Msg, model.CardInOutID));
                    this.LogListView.Warn(LogType.Sync, string.Format("{0}[{1}]", ee.Response.Msg, model.CardInOutID));
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传出口缴费记录[{0}]失败。", model.CardInOutID));
                    this.LogListView.Error(LogType.Sync, string.Format("上传出口缴费记录[{0}]失败。", model.CardInOutID));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传出口缴费记录[{0}]失败：{1}", model.CardInOutID, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传出口缴费记录[{0}]失败：{1}", model.CardInOutID, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传出口缴费记录[{0}]失败：", model.CardInOutID), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传出口缴费记录[{0}]失败：{1}", model.CardInOutID, ex.Message));
            }

            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    // This update returns a bool rather than a row count; false is logged and not
                    // counted.
                    bool ret = dataService.UpdateInOutDataDetailHasSend(model.CardInOutID);
                    if (ret == false)
                    {
                        Logger.GetRoot().Error(string.Format("更新出口缴费记录[{0}]的上传状态失败。", model.CardInOutID));
                        this.LogListView.Error(LogType.Error, string.Format("更新出口缴费记录[{0}]的上传状态失败。", model.CardInOutID));
                    }
                    else
                    {
                        count++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新出口缴费记录[{0}]的上传状态失败：", model.CardInOutID), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新出口缴费记录[{0}]的上传状态失败：{1}", model.CardInOutID, ex.Message));
                }
            }

            return count;
        }

        /// <summary>
        /// 上传失败的进出记录
        /// </summary>
        protected virtual void UploadFailedRecord()
        {
            // The resend loop runs on the exit interval. Its list comes from the exit service and
            // holds both entries and exits.
            bool immediateStart = true;
            int interval = this.UploadParkingLeaveInterval * 1000;
            int intervalElapsed = 0;
            HstParkLeaveService dataService = ObjectFactory.GetService<HstParkLeaveService>();
            HstParkEnterService dataService2 = ObjectFactory.GetService<HstParkEnterService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<HstUploadFailedModel> uploads = null;
                try
                {
                    uploads = dataService.GetUploadFailedList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取上传失败的进出记录列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取上传失败的进出记录列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在重传上传失败的进出记录({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在重传上传失败的进出记录({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    // InOutFlag 1 sends the record through the entry overload with the entry
                    // service; any other value goes to the exit overload.
                    if (upload.InOutFlag == 1)//进场
                    {
                        count += this.UploadParkingEnter(dataService2, (object)upload as HstParkEnterModel);
                    }
                    else//出场
                    {
                        // Each record goes through the same per-record send as the normal loops,
                        // so the empty ActTime and HZuId rules and the status 2 marking apply to
                        // resends too.
                        count += this.UploadParkingLeave(dataService, (object)upload as HstParkLeaveModel);
                    }
                }
                Logger.GetRoot().Info(string.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("重传上传失败的进出记录完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadFailedRecord。");
        }

        /// <summary>
        /// 上传设备信息
        /// </summary>
        protected void UploadDeviceInfo()
        {
            // The device loop over pending device upload rows, with 20 passed as the batch
            // argument, on UploadDeviceInfoInterval.
            bool immediateStart = true;
            int interval = this.UploadDeviceInfoInterval * 1000;
            int intervalElapsed = 0;
            UploadService uploadService = ObjectFactory.GetService<UploadService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<UploadModel> uploads = null;
                try
                {
                    uploads = uploadService.GetUnuploadDeviceList(20);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的设备信息列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取未上传的设备信息列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传设备信息({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传设备信息({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    count += this.UploadDeviceInfo(uploadService, upload);
                }
                Logger.GetRoot().Info(string.Format("上传设备信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传设备信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadDeviceInfo。");
        }

        /// <summary>
        /// 上传设备信息
        /// </summary>
        private int UploadDeviceInfo(UploadService dataService, UploadModel model)
        {
            int count = 0;

            // The raw UploadModel row is sent as it is, with no model rebuilt, so the handler
            // works from its TableName, PK, PKV and Data itself.
            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(model);

            try
            {
                this.UploadDeviceInfoHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传设备信息[{0}]完成：{1}", model.PKV, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传设备信息[{0}]完成：{1}", model.PKV, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传设备信息[{0}]成功。", model.PKV));
                        this.LogListView.Info(LogType.Sync, string.Format("上传设备信息[{0}]成功。", model.PKV));
                    }
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传设备信息[{0}]失败。", model.PKV));
                    this.LogListView.Error(LogType.Sync, string.Format("上传设备信息[{0}]失败。", model.PKV));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传设备信息[{0}]失败：{1}", model.PKV, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传设备信息[{0}]失败：{1}", model.PKV, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传设备信息[{0}]失败：", model.PKV), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传设备信息[{0}]失败：{1}", model.PKV, ex.Message));
            }

            // A 200 or 300 leads to UpdateUploadSuccess on the same row, and only an update with
            // at least one affected row counts.
            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    int rowAffected = dataService.UpdateUploadSuccess(model);
                    if (rowAffected == 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新设备信息[{0}]的上传状态失败。", model.PKV));
                        this.LogListView.Error(LogType.Error, string.Format("更新设备信息[{0}]的上传状态失败。", model.PKV));
                    }
                    else
                    {
                        count++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新设备信息[{0}]的上传状态失败：", model.PKV), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新设备信息[{0}]的上传状态失败：{1}", model.PKV, ex.Message));
                }
            }

            return count;
        }

        /// <summary>
        /// 上传门禁读头设备信息(原有方式)
        /// </summary>
        protected void UploadDoorDeviceInfoFromOriginal()
        {
            // The original door loop sends the full door list from DoorService on each interval
            // (one hour by default) instead of reading pending upload rows.
            bool immediateStart = true;
            int interval = this.UploadDoorDeviceInfoInterval * 1000;
            int intervalElapsed = 0;
            DoorService uploadService = ObjectFactory.GetService<DoorService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<DoorModel> uploads = null;
                try
                {
                    // A failed read leaves uploads null, and the pass is skipped until the next
                    // interval.
                    uploads = uploadService.GetDoorList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的门禁读头设备信息列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取未上传的门禁读头设备信息列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传门禁读头设备信息({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传门禁读头设备信息({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    count += this.UploadDoorDeviceInfoFromOriginal(upload);
                }
                Logger.GetRoot().Info(string.Format("上传门禁读头设备信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传门禁读头设备信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadDoorDeviceInfo。");
        }

        /// <summary>
        /// 上传门禁读头设备信息(原有方式)
        /// </summary>
        private int UploadDoorDeviceInfoFromOriginal(DoorModel model)
        {
            int count = 0;

            // The request type DoorSet is passed so the door handler can tell this model apart
            // from the UploadModel that the other door loop sends.
            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(model, ClientSyncCommunicatorRequestType.DoorSet);

            try
            {
                this.UploadDoorDeviceInfoHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传门禁读头设备信息[{0}]完成：{1}", model.DoorName, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传门禁读头设备信息[{0}]完成：{1}", model.DoorName, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传门禁读头设备信息[{0}]成功。", model.DoorName));
                        this.LogListView.Info(LogType.Sync, string.Format("上传门禁读头设备信息[{0}]成功。", model.DoorName));
                    }
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传门禁读头设备信息[{0}]失败。", model.DoorName));
                    this.LogListView.Error(LogType.Sync, string.Format("上传门禁读头设备信息[{0}]失败。", model.DoorName));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传门禁读头设备信息[{0}]失败：{1}", model.DoorName, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传门禁读头设备信息[{0}]失败：{1}", model.DoorName, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传门禁读头设备信息[{0}]失败：", model.DoorName), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传门禁读头设备信息[{0}]失败：{1}", model.DoorName, ex.Message));
            }

            return count;
        }

        /// <summary>
        /// 上传门禁读头设备信息
        /// </summary>
        protected void UploadDoorDeviceInfo()
        {
            // The upload-row door loop, over Acss_DoorSet rows, with ServerConfig.MaxUpload as the
            // batch argument.
            bool immediateStart = true;
            int interval = this.UploadDoorDeviceInfoInterval * 1000;
            int intervalElapsed = 0;
            UploadService uploadService = ObjectFactory.GetService<UploadService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<UploadModel> uploads = null;
                try
                {
                    uploads = uploadService.GetUnuploadInfos("Acss_DoorSet", ServerConfig.MaxUpload);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的门禁读头设备信息列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取未上传的门禁读头设备信息列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传门禁读头设备信息({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传门禁读头设备信息({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    count += this.UploadDoorDeviceInfo(uploadService, upload);
                }
                Logger.GetRoot().Info(string.Format("上传门禁读头设备信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传门禁读头设备信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadDoorDeviceInfo。");
        }

        /// <summary>
        /// 上传门禁读头设备信息
        /// </summary>
        private int UploadDoorDeviceInfo(UploadService dataService, UploadModel model)
        {
            int count = 0;

            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(model);

            try
            {
                // Outcomes follow the usual rules; on 200 or 300 the row is marked below and
                // counted only when the update affects a row.
                this.UploadDoorDeviceInfoHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传门禁读头设备信息[{0}]完成：{1}", model.PKV, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传门禁读头设备信息[{0}]完成：{1}", model.PKV, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传门禁读头设备信息[{0}]成功。", model.PKV));
                        this.LogListView.Info(LogType.Sync, string.Format("上传门禁读头设备信息[{0}]成功。", model.PKV));
                    }
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传门禁读头设备信息[{0}]失败。", model.PKV));
                    this.LogListView.Error(LogType.Sync, string.Format("上传门禁读头设备信息[{0}]失败。", model.PKV));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传门禁读头设备信息[{0}]失败：{1}", model.PKV, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传门禁读头设备信息[{0}]失败：{1}", model.PKV, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传门禁读头设备信息[{0}]失败：", model.PKV), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传门禁读头设备信息[{0}]失败：{1}", model.PKV, ex.Message));
            }

            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    int rowAffected = dataService.UpdateUploadSuccess(model);
                    if (rowAffected == 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新门禁读头设备信息[{0}]的上传状态失败。", model.PKV));
                        this.LogListView.Error(LogType.Error, string.Format("更新门禁读头设备信息[{0}]的上传状态失败。", model.PKV));
                    }
                    else
                    {
                        count++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新门禁读头设备信息[{0}]的上传状态失败：", model.PKV), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新门禁读头设备信息[{0}]的上传状态失败：{1}", model.PKV, ex.Message));
                }
            }

            return count;
        }

        /// <summary>
        /// 上传人脸设备信息
        /// </summary>
        protected void UploadFaceDeviceInfo()
        {
            // The face-device loop sends the full device list from VideoCtrlService on each
            // interval, with no per-row upload state.
            bool immediateStart = true;
            int interval = this.UploadFaceDeviceInfoInterval * 1000;
            int intervalElapsed = 0;
            VideoCtrlService uploadService = ObjectFactory.GetService<VideoCtrlService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<VideoCtrlModel> uploads = null;
                try
                {
                    // The same list call feeds UploadFaceDeviceStatus, so both loops see the same
                    // set of devices.
                    uploads = uploadService.GetVideoCtrlList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的人脸设备信息列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取未上传的人脸设备信息列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传人脸设备信息({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传人脸设备信息({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    count += this.UploadFaceDeviceInfo(upload);
                }
                Logger.GetRoot().Info(string.Format("上传人脸设备信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传人脸设备信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadFaceDeviceInfo。");
        }

        /// <summary>
        /// 上传人脸设备信息
        /// </summary>
        private int UploadFaceDeviceInfo(VideoCtrlModel model)
        {
            int count = 0;

            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(model);

            try
            {
                this.UploadFaceDeviceInfoHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    // Success is counted from the response alone, since there is no stored record
                    // to mark; both 200 and 300 count.
                    ++count;
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传人脸设备信息[{0}]完成：{1}", model.Address, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传人脸设备信息[{0}]完成：{1}", model.Address, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传人脸设备信息[{0}]成功。", model.Address));
                        this.LogListView.Info(LogType.Sync, string.Format("上传人脸设备信息[{0}]成功。", model.Address));
                    }
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    ++count;
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传人脸设备信息[{0}]失败。", model.Address));
                    this.LogListView.Error(LogType.Sync, string.Format("上传人脸设备信息[{0}]失败。", model.Address));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传人脸设备信息[{0}]失败：{1}", model.Address, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传人脸设备信息[{0}]失败：{1}", model.Address, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传人脸设备信息[{0}]失败：", model.Address), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传人脸设备信息[{0}]失败：{1}", model.Address, ex.Message));
            }

            return count;
        }

        /// <summary>
        /// 上传停车场控制机信息
        /// </summary>
        protected void UploadParkControllerInfo()
        {
            // The controller loop sends the full controller list. With an interval of 0 it runs
            // until every controller is accepted once and then ends, instead of repeating.
            bool immediateStart = true;
            int interval = this.UploadParkControllerInfoInterval * 1000;
            int intervalElapsed = 0;
            ControllerService uploadService = ObjectFactory.GetService<ControllerService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<ControllerModel> uploads = null;
                try
                {
                    // null is passed as the only argument to GetControllerList.
                    uploads = uploadService.GetControllerList(null);
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取停车场控制机信息列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取停车场控制机信息列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    // With an interval of 0 and no controllers, the thread logs an error and ends,
                    // since a run-once loop has nothing to wait for. With a positive interval, an
                    // empty list just waits for the next pass.
                    if (interval == 0)
                    {
                        Logger.GetRoot().Error("未部署停车场控制机信息，请部署好设备后再重启程序。");
                        this.LogListView.Error(LogType.Sync, "未部署停车场控制机信息，请部署好设备后再重启程序。");
                        break;
                    }
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传停车场控制机信息({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传停车场控制机信息({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    count += this.UploadParkControllerInfo(upload);
                }
                Logger.GetRoot().Info(string.Format("上传停车场控制机信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传停车场控制机信息完成(成功={0}，失败={1})。", count, uploads.Count - count));
                // With an interval of 0 the thread ends once every controller has been accepted in
                // one pass. A partial success falls through to the one-minute wait and tries
                // again.
                if (interval == 0 && count == uploads.Count)
                {
                    break;
                }

                // An extra wait after each batch, in 1 s steps, counted into intervalElapsed up to
                // 60,000 ms. The top wait resumes from that count, so with 3,600,000 ms the two
                // waits add up to one hour. With an interval of 0, or one under a minute, passes
                // come about every 60 s.
                while (this.Status != CommunicatorStatus.Stopped && intervalElapsed < 60 * 1000)
                {
                    Thread.Sleep(1000);
                    intervalElapsed += 1000;
                }
            }
            Logger.GetRoot().Debug("退出线程UploadParkControllerInfo。");
        }

        /// <summary>
        /// 上传停车场控制机信息
        /// </summary>
        private int UploadParkControllerInfo(ControllerModel model)
        {
            int count = 0;

            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(model);

            try
            {
                this.UploadParkControllerInfoHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    ++count;
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传停车场控制机信息[{0}]完成：{1}", model.FullName, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传停车场控制机信息[{0}]完成：{1}", model.FullName, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传停车场控制机信息[{0}]成功。", model.FullName));
                        this.LogListView.Info(LogType.Sync, string.Format("上传停车场控制机信息[{0}]成功。", model.FullName));
                    }
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    ++count;
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传停车场控制机信息[{0}]失败。", model.FullName));
                    this.LogListView.Error(LogType.Sync, string.Format("上传停车场控制机信息[{0}]失败。", model.FullName));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传停车场控制机信息[{0}]失败：{1}", model.FullName, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传停车场控制机信息[{0}]失败：{1}", model.FullName, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传停车场控制机信息[{0}]失败：", model.FullName), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传停车场控制机信息[{0}]失败：{1}", model.FullName, ex.Message));
            }

            return count;
        }

        /// <summary>
        /// 上传人脸抓拍记录
        /// </summary>
        protected void UploadFaceRecord()
        {
            // The face-capture loop over VIO records, which CardService serves with 100 passed as
            // the batch argument.
            bool immediateStart = true;
            int interval = this.UploadFaceRecordInterval * 1000;
            int intervalElapsed = 0;
            CardService dataService = ObjectFactory.GetService<CardService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<ResultData> uploads = null;
                try
                {
                    // The call returns a result whose List holds ResultData items, which the loop
                    // below converts to the capture model.
                    uploads = dataService.GetUnuploadVIORecord(100).List;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的人脸抓拍记录列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取未上传的人脸抓拍记录列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传人脸抓拍记录({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传人脸抓拍记录({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    // Each ResultData is cast to VIORecordModel so that AutoID is available for
                    // the send and for the upload mark.
                    VIORecordModel uploadRecord = (VIORecordModel)upload;
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    count += this.UploadFaceRecord(dataService, uploadRecord);
                }
                Logger.GetRoot().Info(string.Format("上传人脸抓拍记录完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传人脸抓拍记录完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadFaceRecord。");
        }

        /// <summary>
        /// 上传人脸抓拍记录
        /// </summary>
        private int UploadFaceRecord(CardService dataService, VIORecordModel uploadRecord)
        {
            int count = 0;

            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(uploadRecord);

            try
            {
                this.UploadFaceRecordHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传人脸抓拍记录[{0}]完成：{1}", uploadRecord.AutoID, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传人脸抓拍记录[{0}]完成：{1}", uploadRecord.AutoID, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传人脸抓拍记录[{0}]成功。", uploadRecord.AutoID));
                        this.LogListView.Info(LogType.Sync, string.Format("上传人脸抓拍记录[{0}]成功。", uploadRecord.AutoID));
                    }
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传人脸抓拍记录[{0}]失败。", uploadRecord.AutoID));
                    this.LogListView.Error(LogType.Sync, string.Format("上传人脸抓拍记录[{0}]失败。", uploadRecord.AutoID));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传人脸抓拍记录[{0}]失败：{1}", uploadRecord.AutoID, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传人脸抓拍记录[{0}]失败：{1}", uploadRecord.AutoID, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传人脸抓拍记录[{0}]失败：", uploadRecord.AutoID), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传人脸抓拍记录[{0}]失败：{1}", uploadRecord.AutoID, ex.Message));
            }

            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    // An ErrCode of 0 means the mark succeeded. Any other code is logged and the
                    // record is not counted.
                    ResResult rr = dataService.UpdateUpload_Pub_VIORecord(uploadRecord.AutoID);
                    if (rr.ErrCode != 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新人脸抓拍记录[{0}]的上传状态失败。", uploadRecord.AutoID));
                        this.LogListView.Error(LogType.Error, string.Format("更新人脸抓拍记录[{0}]的上传状态失败。", uploadRecord.AutoID));
                    }
                    else
                    {
                        count++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新人脸抓拍记录[{0}]的上传状态失败：", uploadRecord.AutoID), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新人脸抓拍记录[{0}]的上传状态失败：{1}", uploadRecord.AutoID, ex.Message));
                }
            }

            return count;
        }

        /// <summary>
        /// 上传访客登记记录
        /// </summary>
        protected void UploadGuestRecord()
        {
            // The guest loop: unsent visit orders from GuestService are sent one at a time, each
            // together with its host user.
            bool immediateStart = true;
            int interval = this.UploadGuestRecordInterval * 1000;
            int intervalElapsed = 0;
            GuestService dataService = ObjectFactory.GetService<GuestService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<ResultData> uploads = null;
                try
                {
                    // The List of the returned result holds ResultData items, each cast below to
                    // GuestOrderModel.
                    uploads = dataService.GetUnuploadInOut().List;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的访客登记记录列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取未上传的访客登记记录列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传访客登记记录({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传访客登记记录({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    // The cast gives access to GuestList, GuestedUserID, AutoID and OrderNo, which
                    // the overload needs.
                    GuestOrderModel uploadRecord = (GuestOrderModel)upload;
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }
                    count += this.UploadGuestRecord(dataService, uploadRecord);
                }
                Logger.GetRoot().Info(string.Format("上传访客登记记录完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传访客登记记录完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadGuestRecord。");
        }

        /// <summary>
        /// 上传访客登记记录
        /// </summary>
        private int UploadGuestRecord(GuestService dataService, GuestOrderModel uploadRecord)
        {
            int count = 0;
            ClientSyncCommunicatorEventArgs ee = null;

            // An order with no guests is not sent. It is given upload status 1, the same value
            // used after a successful send, and counted as a success, while being logged at error
            // level.
            if (uploadRecord.GuestList == null || uploadRecord.GuestList.Count == 0)
            {
                try
                {
                    dataService.UpdateUploadStatus(uploadRecord.AutoID, 1);

                    Logger.GetRoot().Error(string.Format("访客信息缺失，访客登记记录[{0}]不上传。", uploadRecord.OrderNo));
                    this.LogListView.Error(LogType.Error, string.Format("访客信息缺失，访客登记记录[{0}]不上传。", uploadRecord.OrderNo));
                    count++;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("访客信息缺失，访客登记记录[{0}]更新状态失败：", uploadRecord.OrderNo), ex);
                    this.LogListView.Error(LogType.Error, string.Format("访客信息缺失，访客登记记录[{0}]更新状态失败：{1}", uploadRecord.OrderNo, ex.Message));
                }
                return count;
            }

            try
            {
                UserService userService = ObjectFactory.GetService<UserService>();
                // The host user is looked up by GuestedUserID inside the try, so if the lookup
                // throws, the order counts as failed and ee stays null.
                UserModel user = userService.GetUser(uploadRecord.GuestedUserID);

                ee = new ClientSyncCommunicatorEventArgs(uploadRecord, user);

                this.UploadGuestRecordHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传访客登记记录[{0}]完成：{1}", uploadRecord.OrderNo, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传访客登记记录[{0}]完成：{1}", uploadRecord.OrderNo, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传访客登记记录[{0}]成功。", uploadRecord.OrderNo));
                        this.LogListView.Info(LogType.Sync, string.Format("上传访客登记记录[{0}]成功。", uploadRecord.OrderNo));
                    }
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传访客登记记录[{0}]失败。", uploadRecord.OrderNo));
                    this.LogListView.Error(LogType.Sync, string.Format("上传访客登记记录[{0}]失败。", uploadRecord.OrderNo));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传访客登记记录[{0}]失败：{1}", uploadRecord.OrderNo, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传访客登记记录[{0}]失败：{1}", uploadRecord.OrderNo, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传访客登记记录[{0}]失败：", uploadRecord.OrderNo), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传访客登记记录[{0}]失败：{1}", uploadRecord.OrderNo, ex.Message));
            }

            // The ee != null test covers the case where the user lookup threw before the event
            // args were built.
            if (ee != null && ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    ResResult rr = dataService.UpdateUploadStatus(uploadRecord.AutoID, 1);
                    if (rr.ErrCode != 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新访客登记记录[{0}]的上传状态失败。", uploadRecord.OrderNo));
                        this.LogListView.Error(LogType.Error, string.Format("更新访客登记记录[{0}]的上传状态失败。", uploadRecord.OrderNo));
                    }
                    else
                    {
                        count++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新访客登记记录[{0}]的上传状态失败：", uploadRecord.OrderNo), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新访客登记记录[{0}]的上传状态失败：{1}", uploadRecord.OrderNo, ex.Message));
                }
            }

            return count;
        }

        /// <summary>
        /// 上传门禁进出记录
        /// </summary>
        protected void UploadAcssIORecord()
        {
            // The door access loop over IO records from CardService, with 100 passed as the batch
            // argument.
            bool immediateStart = true;
            int interval = this.UploadAcssIORecordInterval * 1000;
            int intervalElapsed = 0;
            CardService dataService = ObjectFactory.GetService<CardService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<ResultData> uploads = null;
                try
                {
                    // Items come back as ResultData and are cast to IORecordModel below.
                    uploads = dataService.GetUnuploadIORecordList(100).List;
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取未上传的门禁进出记录列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取未上传的门禁进出记录列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在上传门禁进出记录({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在上传门禁进出记录({0})......", uploads.Count));

                int count = 0;
                foreach (var upload in uploads)
                {
                    // The cast happens before the stop check, and the model is used for both the
                    // send and the SeqNo-keyed mark.
                    IORecordModel uploadRecord = (IORecordModel)upload;
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }
                    count += this.UploadAcssIORecord(dataService, uploadRecord);
                }
                Logger.GetRoot().Info(string.Format("上传门禁进出记录完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传门禁进出记录完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadAcssIORecord。");
        }

        /// <summary>
        /// 上传门禁进出记录
        /// </summary>
        private int UploadAcssIORecord(CardService dataService, IORecordModel uploadRecord)
        {
            int count = 0;
            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(uploadRecord);

            try
            {
                this.UploadAcssIORecordHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传门禁进出记录[{0}]完成：{1}", uploadRecord.SeqNo, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传门禁进出记录[{0}]完成：{1}", uploadRecord.SeqNo, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传门禁进出记录[{0}]成功。", uploadRecord.SeqNo));
                        this.LogListView.Info(LogType.Sync, string.Format("上传门禁进出记录[{0}]成功。", uploadRecord.SeqNo));
                    }
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传门禁进出记录[{0}]失败。", uploadRecord.SeqNo));
                    this.LogListView.Error(LogType.Sync, string.Format("上传门禁进出记录[{0}]失败。", uploadRecord.SeqNo));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传门禁进出记录[{0}]失败：{1}", uploadRecord.SeqNo, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传门禁进出记录[{0}]失败：{1}", uploadRecord.SeqNo, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传门禁进出记录[{0}]失败：", uploadRecord.SeqNo), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传门禁进出记录[{0}]失败：{1}", uploadRecord.SeqNo, ex.Message));
            }

            if (ee.Response != null && (ee.Response.Code == 200 || ee.Response.Code == 300))
            {
                try
                {
                    // IO records are marked by SeqNo rather than by an auto ID, using status 1; an
                    // ErrCode other than 0 counts as a failure.
                    ResResult rr = dataService.UpdateUploadStatus(uploadRecord.SeqNo, 1);
                    if (rr.ErrCode != 0)
                    {
                        Logger.GetRoot().Error(string.Format("更新门禁进出记录[{0}]的上传状态失败。", uploadRecord.SeqNo));
                        this.LogListView.Error(LogType.Error, string.Format("更新门禁进出记录[{0}]的上传状态失败。", uploadRecord.SeqNo));
                    }
                    else
                    {
                        count++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error(string.Format("更新门禁进出记录[{0}]的上传状态失败：", uploadRecord.SeqNo), ex);
                    this.LogListView.Error(LogType.Error, string.Format("更新门禁进出记录[{0}]的上传状态失败：{1}", uploadRecord.SeqNo, ex.Message));
                }
            }

            return count;
        }

        /// <summary>
        /// 上传人脸设备状态
        /// </summary>
        protected void UploadFaceDeviceStatus()
        {
            // The face status loop: each interval reads every configured face device and raises
            // the status event once per device. Nothing is stored or marked.
            bool immediateStart = true;
            int interval = this.UploadFaceDeviceStatusInterval * 1000;
            int intervalElapsed = 0;
            VideoCtrlService uploadService = ObjectFactory.GetService<VideoCtrlService>();
            while (this.Status != CommunicatorStatus.Stopped)
            {
                while (!immediateStart && this.Status != CommunicatorStatus.Stopped && intervalElapsed < interval)
                {
                    Thread.Sleep(200);
                    intervalElapsed += 200;
                }
                if (this.Status == CommunicatorStatus.Stopped)
                {
                    break;
                }
                //计时
                intervalElapsed = 0;
                immediateStart = false;

                List<VideoCtrlModel> uploads = null;
                try
                {
                    //从Pub_VideoCtrl表从获取所有配置的人脸识别设备
                    uploads = uploadService.GetVideoCtrlList();
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("获取人脸设备列表时出现错误。", ex);
                    this.LogListView.Error(LogType.Sync, "获取人脸设备列表时出现错误。");
                }

                if (uploads == null || uploads.Count == 0)
                {
                    continue;
                }

                Logger.GetRoot().Info(string.Format("正在获取人脸设备状态({0})......", uploads.Count));
                this.LogListView.Info(LogType.Sync, string.Format("正在获取人脸设备状态({0})......", uploads.Count));

                // The count comes from the UploadAcssIORecord overload that takes a
                // VideoCtrlModel. It shares its name with the door IO overload and is chosen by
                // the argument type.
                int count = 0;
                foreach (var upload in uploads)
                {
                    if (this.Status == CommunicatorStatus.Stopped)
                    {
                        break;
                    }

                    //第二步：循环检测并更新人脸识别设备的状态
                    count += this.UploadAcssIORecord(upload);
                }
                // As elsewhere, failures are the list size minus successes, so devices skipped by
                // a stop count as failed.
                Logger.GetRoot().Info(string.Format("上传人脸设备状态完成(成功={0}，失败={1})。", count, uploads.Count - count));
                this.LogListView.Info(LogType.Sync, string.Format("上传人脸设备状态完成(成功={0}，失败={1})。", count, uploads.Count - count));
            }
            Logger.GetRoot().Debug("退出线程UploadAcssIORecord。");
        }

        /// <summary>
        /// 上传人脸设备状态
        /// </summary>
        private int UploadAcssIORecord(VideoCtrlModel uploadRecord)
        {
            int count = 0;
            // The device model is passed as it is; the status handler is expected to query or
            // build the status itself and to report back through ee.Response.
            ClientSyncCommunicatorEventArgs ee = new ClientSyncCommunicatorEventArgs(uploadRecord);

            try
            {
                //注意客户端与服务器的交互过程
                this.UploadFaceDeviceStatusHandler(this, ee);

                if (ee.Response != null && ee.Response.Code == 200)
                {
                    if (!string.IsNullOrEmpty(ee.Response.Msg))
                    {
                        Logger.GetRoot().Info(string.Format("上传人脸设备状态[{0}]完成：{1}", uploadRecord.FullName, ee.Response.Msg));
                        this.LogListView.Info(LogType.Sync, string.Format("上传人脸设备状态[{0}]完成：{1}", uploadRecord.FullName, ee.Response.Msg));
                    }
                    else
                    {
                        Logger.GetRoot().Info(string.Format("上传人脸设备状态[{0}]成功。", uploadRecord.FullName));
                        this.LogListView.Info(LogType.Sync, string.Format("上传人脸设备状态[{0}]成功。", uploadRecord.FullName));
                    }
                    // Only 200 is counted here. A 300 is logged as a warning but counts among the
                    // failures in the summary, unlike the device-info and controller loops.
                    ++count;
                }
                else if (ee.Response != null && ee.Response.Code == 300)
                {
                    Logger.GetRoot().Warn(ee.Response.Msg);
                    this.LogListView.Warn(LogType.Sync, ee.Response.Msg);
                }
                else if (ee.Response == null)
                {
                    Logger.GetRoot().Error(string.Format("上传人脸设备状态[{0}]失败。", uploadRecord.FullName));
                    this.LogListView.Error(LogType.Sync, string.Format("上传人脸设备状态[{0}]失败。", uploadRecord.FullName));
                }
                else
                {
                    Logger.GetRoot().Error(string.Format("上传人脸设备状态[{0}]失败：{1}", uploadRecord.FullName, ee.Response.Msg));
                    this.LogListView.Error(LogType.Sync, string.Format("上传人脸设备状态[{0}]失败：{1}", uploadRecord.FullName, ee.Response.Msg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("上传人脸设备状态[{0}]失败：", uploadRecord.FullName), ex);
                this.LogListView.Error(LogType.Sync, string.Format("上传人脸设备状态[{0}]失败：{1}", uploadRecord.FullName, ex.Message));
            }

            return count;
        }
    }
}
