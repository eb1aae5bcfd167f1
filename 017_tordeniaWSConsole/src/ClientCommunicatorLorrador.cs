/*
 * Logs in to a remote server through the base communicator, then keeps pushing the current
 * parking-space totals while a separate thread sends heartbeats. StartProcess launches both worker
 * threads. The task thread logs in, stores the returned Token, then loops over GetParkData and
 * SendParkData. The heartbeat thread sends only once a Token exists and Status is Running. A
 * failed login, a failed push, empty data or three missed heartbeats in a row all lead to a fixed
 * 120-second wait and then ReOpen; version, OSN, park ID and timing values are read lazily from
 * AppSettings and cached.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Custom;
using tordenia.os.Custom.LORRADOR;
using tordenia.os.Park;
using tordenia.os.Park.Area;
using tordenia.os.Util;
using System;
using System.Configuration;
using System.Threading;

namespace tordenia.WSConsole
{
    public class ClientCommunicatorLorrador : ClientCommunicatorDefault
    {
        /// <summary>
        /// Set only by a successful Login; SendParkData refuses to send, and HeartBeatCheck sends
        /// nothing, while it is null or empty.
        /// </summary>
        public string Token { get; set; }

        private string _Ver;
        /// <summary>
        /// Read from AppSettings on first use and cached; a missing or empty setting is looked up
        /// again on every access.
        /// </summary>
        public string Ver
        {
            get
            {
                if (string.IsNullOrEmpty(this._Ver))
                {
                    this._Ver = ConfigurationManager.AppSettings["LORRADOR.config.Ver"];
                }
                return this._Ver;
            }
        }

        private string _OSN;
        /// <summary>
        /// Cached the same way as Ver, and passed together with Ver into every request built here.
        /// </summary>
        public string OSN
        {
            get
            {
                if (string.IsNullOrEmpty(this._OSN))
                {
                    this._OSN = ConfigurationManager.AppSettings["LORRADOR.config.Osn"];
                }
                return this._OSN;
            }
        }

        private string _ParkId;
        /// <summary>
        /// Login sends this value wrapped in double quotes, while SendParkData sends it bare as
        /// DevID.
        /// </summary>
        public string ParkId
        {
            get
            {
                if (string.IsNullOrEmpty(this._ParkId))
                {
                    this._ParkId = ConfigurationManager.AppSettings["LORRADOR.config.ParkId"];
                }
                return this._ParkId;
            }
        }

        private int _Timeout;
        /// <summary>
        /// 通信超时时间，单位（s）
        /// </summary>
        public int Timeout
        {
            get
            {
                // Zero means not loaded yet, so a missing setting (Convert.ToInt32 of a null
                // string gives 0) or a configured 0 is re-read on each access; callers multiply by
                // 1000, e.g. 15 becomes a 15000 ms wait.
                if (this._Timeout == 0)
                {
                    this._Timeout = Convert.ToInt32(ConfigurationManager.AppSettings["LORRADOR.config.TimeoutSecond"]);
                }
                return this._Timeout;
            }
        }

        private int _HBInterval;
        /// <summary>
        /// 心跳间隔时间，单位（s）
        /// </summary>
        public int HBInterval
        {
            get
            {
                // Same zero-means-unloaded caching as Timeout; the heartbeat loop sleeps this many
                // seconds after each attempt, e.g. 30 gives a 30000 ms pause.
                if (this._HBInterval == 0)
                {
                    this._HBInterval = Convert.ToInt32(ConfigurationManager.AppSettings["LORRADOR.config.HBSecond"]);
                }
                return this._HBInterval;
            }
        }

        /// <summary>
        /// Fixed back-off before every ReOpen: 120 * 1000 = 120000 ms, used by both the task thread
        /// and the heartbeat thread.
        /// </summary>
        public int TryAgainWaitSecond { get { return 120; } }

        private int _PushParkDataInterval;
        /// <summary>
        /// 推送车位数据间隔时间，单位（s）
        /// </summary>
        public int PushParkDataInterval
        {
            get
            {
                // Cached like Timeout; this is the pause between successful pushes in StartTask,
                // not between retries.
                if (this._PushParkDataInterval == 0)
                {
                    this._PushParkDataInterval = Convert.ToInt32(ConfigurationManager.AppSettings["LORRADOR.config.PushParkDataIntervalSecond"]);
                }
                return this._PushParkDataInterval;
            }
        }

        /// <summary>
        /// stThread is replaced on every StartProcess; hbThread is created only while null and is
        /// cleared by HeartBeatCheck just before it calls ReOpen.
        /// </summary>
        private Thread stThread = null;
        private Thread hbThread = null;

        public ClientCommunicatorLorrador(string ip, int port) : base(ip, port)
        {
            // The heartbeat loop does not send while the status is only Open; it waits until
            // Status is Running.
            this.Status = CommunicatorStatus.Open;
        }

        protected override void StartProcess()
        {
            // Both worker threads are background threads, so neither keeps the process alive on
            // shutdown.
            this.stThread = new Thread(new ThreadStart(this.StartTask));
            this.stThread.IsBackground = true;
            this.stThread.Start();

            // Keeps a single heartbeat thread across restarts: a new one starts only after the
            // previous one has set hbThread back to null on its way out.
            if (null == this.hbThread)
            {
                this.hbThread = new Thread(new ThreadStart(this.HeartBeatCheck));
                this.hbThread.IsBackground = true;
                this.hbThread.Start();
            }

            base.StartProcess();
        }

        private void StartTask()
        {
            string msg = string.Empty;
            // Login blocks for up to Timeout seconds; its message is logged whatever the outcome.
            ResStatus rlt = Login(out msg);
            LogListView.Info(LogType.通讯信息, msg);
            switch (rlt)
            {
                case ResStatus.Timeout:
                case ResStatus.Fail:
                    // Waits 120 s before ReOpen so a refusing or silent server is not retried in a
                    // tight loop.
                    Thread.Sleep(TryAgainWaitSecond * 1000);
                    ReOpen();
                    break;
                case ResStatus.Success:
                    bool isSuccess = false;
                    // Loops until a push fails or data is missing; each success sleeps
                    // PushParkDataInterval seconds before reading the counts again.
                    while (true)
                    {
                        AreaRealtimeStallInfo parkModel = GetParkData();
                        // GetParkData returns null when the query throws or yields nothing, and
                        // that is handled like a failed push.
                        if (null == parkModel)
                        {
                            Logger.GetRoot().Error("数据库停车场状态数据为空，请联系管理员！");
                            LogListView.Info(LogType.告警信息, "数据库停车场状态数据为空，请联系管理员！");
                            isSuccess = false;
                            break;
                        }
                        var parkResStatus = SendParkData(parkModel, out msg);
                        LogListView.Info(LogType.通讯信息, msg);

                        if (parkResStatus == ResStatus.Timeout || parkResStatus == ResStatus.Fail)
                        {
                            isSuccess = false;
                            break;
                        }
                        else if (parkResStatus == ResStatus.Success)
                        {
                            isSuccess = true;
                            Thread.Sleep(this.PushParkDataInterval * 1000);
                        }
                    }
                    // The loop is left only through a break that sets isSuccess to false, so the
                    // thread always backs off here before ReOpen.
                    if (!isSuccess)
                    {
                        Thread.Sleep(TryAgainWaitSecond * 1000);
                        ReOpen();
                    }
                    break;
            }
        }

        private ResStatus Login(out string msg)
        {
            msg = string.Empty;
            LoginReq loginRequest = new LoginReq(this.Ver, this.OSN);
            loginRequest.LoginDataReq = new LoginDataReq();
            loginRequest.LoginDataReq.PLTime = DateTime.Now;
            // The quotes become part of the value: a ParkId of 1001 is sent as the six-character
            // text "1001", quote marks included.
            loginRequest.LoginDataReq.ParkId = string.Format("\"{0}\"", ParkId);

            // SendSync returns null when no reply arrives within Timeout * 1000 ms, and that is
            // reported as Timeout rather than Fail.
            Package resPackage = this.SendSync(loginRequest, this.Timeout * 1000);
            LoginRes loginResponse = null;
            if (null == resPackage)
            {
                msg = "登录超时";
                return ResStatus.Timeout;
            }
            else
            {
                loginResponse = resPackage as LoginRes;
                if (null == loginResponse.LoginDataRes)
                {
                    msg = "登录失败，login数据为空";
                    return ResStatus.Fail;
                }
                else if (loginResponse.LoginDataRes.Result.Equals("SUCCESS", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Result is compared case-insensitively, so "success" also counts; the Token
                    // kept here is what later heartbeats and pushes carry.
                    msg = string.Format("成功获取凭证数据，响应时间：{0}", loginResponse.LoginDataRes.PLTime.ToString());
                    this.Token = loginResponse.LoginDataRes.Token;
                    return ResStatus.Success;
                }
                else
                {
                    msg = string.Format("登录失败，响应时间：{0}", loginResponse.LoginDataRes.PLTime.ToString());
                    return ResStatus.Fail;
                }
            }
        }

        private void HeartBeatCheck()
        {
            // One request object is reused, and only its Token is refreshed before each send, so a
            // Token from a later login is picked up.
            HBReq heartBeatRequest = new HBReq(Ver, OSN);
            int loseTimes = 0;
            // The outer loop polls once a second while the session is not Running, and the inner
            // loop sends heartbeats while it is; both end after three consecutive misses.
            while (loseTimes < 3)
            {
                while (this.Status == CommunicatorStatus.Running && loseTimes < 3)
                {
                    // With no Token yet, no heartbeat is sent and the loop goes round again
                    // without sleeping.
                    if (string.IsNullOrEmpty(this.Token))
                    {
                    }
                    else
                    {
                        heartBeatRequest.Token = this.Token;
                        Package resPackage = this.SendSync(heartBeatRequest, this.Timeout * 1000);
                        HBRes heartBeatResponse = null;
                        if (null == resPackage)
                        {
                            LogListView.Info(LogType.心跳信息, string.Format("没有接收到心跳包，发送时间：{0}", heartBeatRequest.RequestTime.ToString()));
                            // Misses count only in a row: miss, miss, reply, miss leaves loseTimes
                            // at 1, because any reply resets it to 0.
                            loseTimes++;
                        }
                        else
                        {
                            heartBeatResponse = resPackage as HBRes;
                            loseTimes = 0;
                            LogListView.Info(LogType.心跳信息, string.Format("心跳正常，发送时间：{0},接收时间{1}", heartBeatRequest.RequestTime.ToString(), heartBeatResponse.ResponseTime.ToString()));
                        }
                        Thread.Sleep(this.HBInterval * 1000);
                    }
                }
                Thread.Sleep(1000);
            }
            if (loseTimes >= 3)
            {
                Thread.Sleep(TryAgainWaitSecond * 1000);
                // Cleared before ReOpen so the next StartProcess starts a fresh heartbeat thread
                // while this one ends.
                this.hbThread = null;
                ReOpen();
            }
        }

        private ResStatus SendParkData(AreaRealtimeStallInfo parkModel, out string msg)
        {
            // Without a Token from Login, the push is refused before anything is built or sent.
            if (string.IsNullOrEmpty(this.Token))
            {
                msg = "凭证信息为空，发送车位实时数据失败！";
                return ResStatus.Fail;
            }

            ParkData parkData = new ParkData();
            ParkReq parkRequest = new ParkReq(this.Ver, this.OSN);
            parkRequest.Token = this.Token;
            parkRequest.ParkDataReq = new ParkDataReq();
            parkRequest.ParkDataReq.ParkData = parkData;

            parkData.DevID = ParkId;
            // A new Guid for every push gives each report its own identifier.
            parkData.Guid = Guid.NewGuid().ToString();
            //车位标记  0-正常，2-异常数据
            string msg2 = string.Format("实时车位数据，总车位：{0}，剩余：{1}，场内临时车：{2}，保留：{3}，场内无保留车位属性月租车：{4}，预约且不在场内：{5}"
                , parkModel.Total, parkModel.Available, parkModel.TempUsed, parkModel.Reserve, parkModel.MCardWithoutReservePropInPark, parkModel.BookingNotInPark);
            // A negative Available count is still sent but flagged with ParkState 2 and raised as
            // an alarm; e.g. Total 100 with Available -3 sends SpaceRemainNum -3 and state 2.
            if (parkModel.Available < 0)
            {
                parkData.ParkState = 2;
                LogListView.Info(LogType.告警信息, "数据异常！" + msg2);
            }
            else
            {
                parkData.ParkState = 0;
            }
            Logger.GetRoot().Info(msg2);

            parkData.SpaceNum = parkModel.Total;
            parkData.SpaceRemainNum = parkModel.Available;
            parkData.PLTime = DateTime.Now;


            // Same timeout convention as Login: a null reply means nothing arrived within Timeout
            // seconds.
            Package resPackage = this.SendSync(parkRequest, this.Timeout * 1000);
            ParkRes parkResponse = null;
            if (null == resPackage)
            {
                msg = "发送实时车位数据超时";
                return ResStatus.Timeout;
            }
            else
            {
                parkResponse = resPackage as ParkRes;
                if (null == parkResponse.ParkDataDto)
                {
                    msg = "发送实时车位数据失败，RT数据为空";
                    return ResStatus.Fail;
                }
                else if (parkResponse.ParkDataDto.Result.Equals("SUCCESS", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The message shows the ParkId echoed in the response, while Total and
                    // Available come from the local model that was sent.
                    msg = string.Format("发送实时车位数据成功，车位标识：{0}，总车位：{1}，剩余车位：{2}", parkResponse.ParkDataDto.ParkId
                        , parkModel.Total, parkModel.Available);
                    return ResStatus.Success;
                }
                else
                {
                    msg = string.Format("发送实时车位数据失败，车位标识：{0}，总车位：{1}，剩余车位：{2}", parkResponse.ParkDataDto.ParkId
                        , parkModel.Total, parkModel.Available);
                    return ResStatus.Fail;
                }
            }
        }

        private AreaRealtimeStallInfo GetParkData()
        {
            // Exceptions from the query are logged to both the file log and the log view and then
            // swallowed, so callers see only null.
            AreaService parkAreaService = ObjectFactory.GetService<AreaService>();
            AreaRealtimeStallInfo curAreaSpaceInfo = null;
            try
            {
                curAreaSpaceInfo = parkAreaService.GetRealtimeStallInfo();
            }
            catch (System.Exception err)
            {
                Logger.GetRoot().Error("获取数据库停车场数据失败，请联系管理员！", err);
                LogListView.Info(LogType.告警信息, "获取数据库停车场数据失败，请联系管理员！");
            }
            return curAreaSpaceInfo;
        }


        /// <summary>
        /// Supplies the parser for this communicator; a new PackageParserLorrador is created on
        /// each call.
        /// </summary>
        public override PackageParser GetPackageParser()
        {
            return new PackageParserLorrador();
        }
    }
}
