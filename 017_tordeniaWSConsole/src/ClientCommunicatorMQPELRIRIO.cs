using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util.CaCenter;
using tordenia.os.Communicator.Packages;
using tordenia.os.Communicator.Communicate;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using tordenia.os.Pub.Device;
using tordenia.os.Util;
using tordenia.os.Park.Car;
using tordenia.os.Util.ONSMQ;
using tordenia.os.Custom.PELRIRIO;
using tordenia.os.Pub.User;
using tordenia.os.Pub.Operator;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Tariff;
using tordenia.os.Park.Card;
using tordenia.os.Park.Area;
using tordenia.os.Common;
using tordenia.os.Park.Order;
using tordenia.os.Util.OSS;
using tordenia.os.Park.AbnormalData;
using tordenia.os.Park.Deal;
using System.Data;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.Pub.MonDeviceStatus;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;
using System.Globalization;
using System.Xml;
using System.Configuration;
using Newtonsoft.Json;
namespace tordenia.WSConsole
{
    /// <summary>
    /// Specializes the MQ communicator for one platform. The base class decides when StartProcess
    /// and Close run, and it uses GetPackageParser and CreateHealthCheckReqPackage to parse traffic
    /// and build heartbeats.
    /// </summary>
    public class ClientCommunicatorMQPELRIRIO : ClientCommunicatorMQ
    {
        /// <summary>
        /// One field per worker loop. Close uses these handles to abort any thread still alive; a
        /// null field only means that loop was never started.
        /// </summary>
        private Thread _uploadCarParkInData = null;
        private Thread _uploadCarParkOutData = null;
        private Thread _uploadCarUpdatePlateNo = null;
        private Thread _uploadMonthCarInfo = null;
        private Thread _uploadDeleteParkData = null;
        private Thread _uploadAnomalyOutParkInfo = null;
        private Thread _uploadParkInCenterPayRecord = null;
        private Thread _uploadParkOutCenterPayRecord = null;
        private Thread _uploadParkOutPayRecord = null;
        private Thread _uploadLongUserInfo = null;
        private Thread _uploadDeviceErrorInfo = null;
        private Thread _uploadParkingCostRule = null;
        private Thread _uploadOpenRecord = null;
        private Thread _uploadHistoryDataRecord = null;
        private Thread _ReuploadInImageThread = null;//重传入场图片

        private Thread _ReuploadOutImageThread = null;//重传出场图片
        /// <summary>
        /// Park id as text, set in StartProcess before any thread starts. It is the first folder of
        /// every OSS image path and the suffix of the tags GenericReceived accepts, so it must be
        /// set before uploads or messages are handled.
        /// </summary>
        private string _parkId = "";
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="normalConfig"></param>
        public ClientCommunicatorMQPELRIRIO(ONSNormalMsgConfig normalConfig)
            : base(normalConfig)
        {
            // Sets the Simplified Chinese culture on the constructing thread, which affects
            // culture-sensitive formatting done on that thread.
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("zh-Hans");
            Application.CurrentCulture = ci;
            Application.CurrentCulture = ci;
            // Stamped once, when the communicator is built. GetLongUserPackage and
            // UploadParkingCostRule send this same text as event_time in every package, so it
            // reads as the start time, not the time of each send.
            PELRIRIOConfig.Event_Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Subscribes before any message can arrive. Every received message, whatever its
            // topic, goes through ClientCommunicatorMQPELRIRIO_GenericReceived.
            base.GenericReceived += new EventHandler<ConnectionReceivedEventArgs>(ClientCommunicatorMQPELRIRIO_GenericReceived);
        }
        /// <summary>
        /// 关闭
        /// </summary>
        public override void Close()
        {
            // Set first, so that every loop that polls Status in 200 or 500 ms steps can stop on
            // its own. The aborts below only reach threads that are still running.
            base.Status = CommunicatorStatus.Disabling;
            // Each block checks null and IsAlive and then aborts; any exception from Abort is
            // swallowed so that one thread cannot stop the others from being aborted or base.Close
            // from running.
            if (_uploadHistoryDataRecord != null && _uploadHistoryDataRecord.IsAlive)
            {
                try
                {
                    _uploadHistoryDataRecord.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadCarParkInData != null && _uploadCarParkInData.IsAlive)
            {
                try
                {
                    _uploadCarParkInData.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadCarParkOutData != null && _uploadCarParkOutData.IsAlive)
            {
                try
                {
                    _uploadCarParkOutData.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadCarUpdatePlateNo != null && _uploadCarUpdatePlateNo.IsAlive)
            {
                try
                {
                    _uploadCarUpdatePlateNo.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadMonthCarInfo != null && _uploadMonthCarInfo.IsAlive)
            {
                try
                {
                    _uploadMonthCarInfo.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadDeleteParkData != null && _uploadDeleteParkData.IsAlive)
            {
                try
                {
                    _uploadDeleteParkData.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadAnomalyOutParkInfo != null && _uploadAnomalyOutParkInfo.IsAlive)
            {
                try
                {
                    _uploadAnomalyOutParkInfo.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadParkInCenterPayRecord != null && _uploadParkInCenterPayRecord.IsAlive)
            {
                try
                {
                    _uploadParkInCenterPayRecord.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadParkOutCenterPayRecord != null && _uploadParkOutCenterPayRecord.IsAlive)
            {
                try
                {
                    _uploadParkOutCenterPayRecord.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadParkOutPayRecord != null && _uploadParkOutPayRecord.IsAlive)
            {
                try
                {
                    _uploadParkOutPayRecord.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadLongUserInfo != null && _uploadLongUserInfo.IsAlive)
            {
                try
                {
                    _uploadLongUserInfo.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadDeviceErrorInfo != null && _uploadDeviceErrorInfo.IsAlive)
            {
                try
                {
                    _uploadDeviceErrorInfo.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadParkingCostRule != null && _uploadParkingCostRule.IsAlive)
            {
                try
                {
                    _uploadParkingCostRule.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_uploadOpenRecord != null && _uploadOpenRecord.IsAlive)
            {
                try
                {
                    _uploadOpenRecord.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_ReuploadInImageThread != null && _ReuploadInImageThread.IsAlive)
            {
                try
                {
                    _ReuploadInImageThread.Abort();
                }
                catch (Exception)
                {
                }
            }
            if (_ReuploadOutImageThread != null && _ReuploadOutImageThread.IsAlive)
            {
                try
                {
                    _ReuploadOutImageThread.Abort();
                }
                catch (Exception)
                {
                }
            }
            // Runs after every worker is stopped, so no loop is left sending through a connection
            // the base class is closing.
            base.Close();
        }
        /// <summary>
        /// 启动处理过程
        /// </summary>
        protected override void StartProcess()
        {
            // Cached before the threads start, because they read _parkId for OSS paths and tag
            // matching.
            _parkId = PELRIRIOConfig.ParkId.ToString();
            // Runs synchronously, before any upload thread starts, so any upload-status setup
            // InitializeUploadStatus does for the history range is finished before the loops begin
            // querying.
            InitializeDataSyncStatus();
            // The setting is read only when the key exists in appSettings; otherwise "false" is
            // used. ToUpper makes the check case-insensitive, so "true", "True" and "TRUE" all
            // start the history thread.
            string initializeDataSync = ConfigurationManager.AppSettings.Get("sync.server.initialize") != null ? Config.Get("sync.server.initialize") : "false";
            if (initializeDataSync.ToUpper() == "TRUE")
            {
                // Started only on request and before the other loops. It re-sends history in the
                // configured range alongside the regular uploads.
                _uploadHistoryDataRecord = new Thread(UploadHistoryData);
                _uploadHistoryDataRecord.Start();
            }

            // Each loop gets its own thread, so a slow query or send in one kind of upload does
            // not hold up the others. Most loops also start with a 3-second sleep.
            _uploadCarParkInData = new Thread(UploadCarParkInData);
            _uploadCarParkInData.Start();
            _uploadCarParkOutData = new Thread(UploadCarParkOutData);
            _uploadCarParkOutData.Start();
            _uploadCarUpdatePlateNo = new Thread(UploadCarUpdatePlateNo);
            _uploadCarUpdatePlateNo.Start();
            _uploadMonthCarInfo = new Thread(UploadMonthCarInfo);
            _uploadMonthCarInfo.Start();
            _uploadDeleteParkData = new Thread(UploadDeleteParkData);
            _uploadDeleteParkData.Start();

            _uploadParkInCenterPayRecord = new Thread(UploadParkInCenterPayRecord);
            _uploadParkInCenterPayRecord.Start();
            _uploadParkOutCenterPayRecord = new Thread(UploadParkOutCenterPayRecord);
            _uploadParkOutCenterPayRecord.Start();
            _uploadParkOutPayRecord = new Thread(UploadParkOutPayRecord);
            _uploadParkOutPayRecord.Start();
            _uploadLongUserInfo = new Thread(UploadLongUserInfo);
            _uploadLongUserInfo.Start();
            _uploadDeviceErrorInfo = new Thread(UploadDeviceErrorInfo);
            _uploadDeviceErrorInfo.Start();
            _uploadParkingCostRule = new Thread(UploadParkingCostRule);
            _uploadParkingCostRule.Start();
            _uploadOpenRecord = new Thread(UploadOpenRecord);
            _uploadOpenRecord.Start();
            // Both re-upload threads start last. They read the abnormal rows that the entry and
            // exit package builders write when an OSS upload fails.
            _ReuploadInImageThread = new Thread(ReuploadInImageProcess);
            _ReuploadInImageThread.Start();

            _ReuploadOutImageThread = new Thread(ReuploadOutImageProcess);
            _ReuploadOutImageThread.Start();

        }

        /// <summary>
        /// Marker file next to the executable. Once written, later starts skip the history
        /// initialization even if sync.server.initialize is still true.
        /// </summary>
        private readonly string initialize_data_sync_file = string.Format("{0}\\{1}", Application.StartupPath, "initializeDataSync.xml");
        /// <summary>
        /// 初始化数据同步状态
        /// </summary>
        /// <returns></returns>
        private bool InitializeDataSyncStatus()
        {
            // Stays false only when initialization was attempted and did not succeed or threw;
            // when nothing needs doing the method returns true.
            bool result = false;
            try
            {
                // Same lookup as in StartProcess: the config value is used only when appSettings
                // has the key.
                string initializeDataSync = ConfigurationManager.AppSettings.Get("sync.server.initialize") != null ? Config.Get("sync.server.initialize") : "false";
                bool initializeDataSyncBool = false;
                // TryParse accepts "true" or "false" in any letter case. Any other text, or an
                // empty or missing value, leaves false, so nothing is initialized.
                bool.TryParse(initializeDataSync, out initializeDataSyncBool);
                // Both conditions must hold. With the flag on and the marker file missing the
                // upload status is initialized; once the file exists this branch is skipped on
                // every later start.
                if (initializeDataSyncBool && !File.Exists(initialize_data_sync_file))
                {
                    Logger.GetRoot().Info(string.Format("正在初始化需同步的数据状态.以便将车场历史运营数据上传到新平台"));
                    this.LogListView.Info(LogType.Download, string.Format("正在初始化需同步的数据状态.以便将车场历史运营数据上传到新平台"));
                    string location = Config.Get("config.server.flag");
                    CarService service = ObjectFactory.GetService<CarService>();
                    // Passes the server flag and the configured date range to the service. Its
                    // boolean result decides whether the marker file is written.
                    result = service.InitializeUploadStatus(location, PELRIRIOConfig.DataBeginDate, PELRIRIOConfig.DataEndDate);
                    if (result)
                    {
                        // Written only after success, so a failed initialization is attempted
                        // again on the next start. The file records the range that was used,
                        // formatted yyyy-MM-dd HH:mm:ss.
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(string.Format(@"<dataSync><initialize>true</initialize><beginDate>{0}</beginDate><endDate>{1}</endDate></dataSync>", PELRIRIOConfig.DataBeginDate.ToString("yyyy-MM-dd HH:mm:ss"), PELRIRIOConfig.DataEndDate.ToString("yyyy-MM-dd HH:mm:ss")));
                        doc.Save(initialize_data_sync_file);
                    }

                    Logger.GetRoot().Info(string.Format("初始化需同步的数据状态完成"));
                    this.LogListView.Info(LogType.Download, string.Format("初始化需同步的数据状态完成"));
                }
                else
                {
                    // Nothing to initialize: the flag is off, or the marker file shows it was done
                    // before. This counts as success.
                    result = true;
                }
            }
            catch (Exception ex)
            {
                // Query, XML or file errors are logged as warnings and not rethrown, so
                // StartProcess goes on to start the upload threads.
                result = false;
                Logger.GetRoot().Warn(string.Format("初始化需同步的数据状态失败.{0}", ex.Message));
                this.LogListView.Warn(LogType.Download, string.Format("初始化需同步的数据状态失败.{0}", ex.Message));
            }

            return result;
        }

        /// <summary>
        /// 获取PackageParser
        /// </summary>
        /// <returns></returns>
        public override PackageParser GetPackageParser()
        {
            // The base class uses this parser to turn traffic on this platform's queues into
            // packages.
            return new PackageParserPELRIRIO();
        }
        /// <summary>
        /// 创建心跳Request包
        /// </summary>
        /// <returns></returns>
        public override Package CreateHealthCheckReqPackage()
        {
            // The base class sends this package as the heartbeat request.
            PELRIRIOHealthCheckReqPackage pack = new PELRIRIOHealthCheckReqPackage(); ;
            return pack;
        }
        /// <summary>
        /// UploadHistoryData
        /// </summary>
        private void UploadHistoryData()
        {
            // Adds the loop's name to the base class's RunningProcesses while it runs; the
            // matching Remove after the loop takes it out when Disabling ends the loop.
            RunningProcesses.Add("UploadHistoryData");
            bool firstEntry = true;
            // Wait between rounds in milliseconds. Example: UploadInfoInterval 10 gives 10000 ms,
            // spent as fifty 200 ms naps.
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 1000;
            int spanTime = 0;
            while (!(Status == CommunicatorStatus.Disabling))
            {
                // Skipped on the first pass, so the first round runs at once. Later rounds nap in
                // 200 ms steps and test Status each time, so shutdown is noticed within about 200
                // ms instead of after the whole interval.
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    Thread.Sleep(200);
                    spanTime += 200;
                }
                // The wait loop can also end because Status changed, and this check stops the
                // round before any query or send.
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;
                string log = "";
                try
                {       //进出场
                    // Historical entries in the configured range, batch size 5; the second
                    // argument 1 selects the entry side, and the out-history block below passes 2.
                    // The CarOutModel rows go through the CarOutModel branch of GetParkInPackage.
                    List<CarOutModel> carList = ObjectFactory.GetService<CarService>().GetCarInOutHistory(5, 1, PELRIRIOConfig.DataBeginDate, PELRIRIOConfig.DataEndDate);
                    UploadCarParkInDataReqPack pack = GetParkInPackage(carList);
                    if (pack != null)
                    {
                        log = string.Format("正在上传进场历史记录...总计{0}条数据.", carList.Count);
                        Logger.GetRoot().Info(log);
                        this.LogListView.Info(LogType.SyncTable, log);
                        // Sent once with the entry-data tag. Only the return value decides whether
                        // the rows are marked.
                        int ret = SendOnce(new List<Package> {pack}, PELRIRIOConfig.TopicUpLoad, 
                            PELRIRIOConfig.Upload_Tag_ParkInData, 1, 0);
                        if (ret == (int) SendProcessResult.Succeed)
                        {
                            foreach (var item in carList)
                            {
                                // Marks each sent row with type 1, its OutSeqNo and its entry
                                // time. The exit block uses type 2 with the exit time, so the two
                                // kinds are marked separately.
                                ObjectFactory.GetService<CarService>().UpdateUploadCarInOutHistoryStatus(item.LicensePlate, 1, item.OutSeqNo, item.InDate);
                                Logger.GetRoot().Info(string.Format("上传进场历史记录成功.车牌号={0},进场时间={1}", item.LicensePlate,item.InDate.ToString("yyyy-MM-dd HH:mm:ss")));
                            }
                            log = string.Format("上传进场历史记录成功....总计{0}条数据.", carList.Count);
                            Logger.GetRoot().Info(log);
                            this.LogListView.Info(LogType.SyncTable, log);
                        }
                        else
                        {
                            // SendIntterupt gets the message about a broken MQ connection or a
                            // wrong target address; every other failure gets the generic
                            // send-error message. The rows are left unmarked, so the next round
                            // sends them again.
                            log = string.Format("上传进场历史记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", carList.Count);
                            Logger.GetRoot().Error(log);
                            this.LogListView.Error(LogType.SyncTable, log);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Each of the four sections has its own try, so an exception while building or
                    // sending entries still lets the exit, payment and long-term sections run. The
                    // inner exception is logged when there is one.
                    Logger.GetRoot().Error("上传进场历史记录失败....错误信息", ex.InnerException ?? ex);
                    this.LogListView.Error(LogType.LogError, "上传进场历史记录失败.", ex.InnerException ?? ex);
                }

                try
                {       //进出场
                    // Exit history. GetParkOutPackage gets recordType 2, so it looks up the card's
                    // last exit from history rather than the current exit table.
                    List<CarOutModel> carList = ObjectFactory.GetService<CarService>().GetCarInOutHistory(5, 2, PELRIRIOConfig.DataBeginDate, PELRIRIOConfig.DataEndDate);
                    var pack = GetParkOutPackage(2, carList);
                    if (pack != null)
                    {
                        log = string.Format("正在上传出场历史记录...总计{0}条数据.", carList.Count);
                        Logger.GetRoot().Info(log);
                        this.LogListView.Info(LogType.SyncTable, log);
                        int ret = SendOnce(new List<Package> {pack}, PELRIRIOConfig.TopicUpLoad, 
                            PELRIRIOConfig.Upload_Tag_ParkOut, 1, 0);
                        if (ret == (int) SendProcessResult.Succeed)
                        {
                            foreach (var item in carList)
                            {
                                // Uses LeaveDateTime when it has a value and falls back to
                                // OutDate, so the mark matches whichever exit time the row holds.
                                ObjectFactory.GetService<CarService>().UpdateUploadCarInOutHistoryStatus(item.LicensePlate,2, item.OutSeqNo, (item.LeaveDateTime != null)? item.LeaveDateTime.Value : item.OutDate);
                                Logger.GetRoot().Info(string.Format("上传历史的出场记录成功.车牌号={0},进场时间={1}", item.LicensePlate, item.InDate.ToString("yyyy-MM-dd HH:mm:ss")));
                            }
                            log = string.Format("上传历史的出场记录成功....总计{0}条数据.", carList.Count);
                            Logger.GetRoot().Info(log);
                            this.LogListView.Info(LogType.SyncTable, log);
                        }
                        else
                        {
                            log = string.Format("上传历史的出场记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", carList.Count);
                            Logger.GetRoot().Error(log);
                            this.LogListView.Error(LogType.SyncTable, log);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传历史的出场记录失败....错误信息", ex.InnerException ?? ex);
                    this.LogListView.Error(LogType.LogError, "上传历史的出场记录失败.", ex.InnerException ?? ex);
                }

                try
                {       //支付记录
                    // Payment details in the range. These are CarOutDetailModel rows, so
                    // GetPayRecordPackage builds them like the exit-payment thread does.
                    List<CarOutDetailModel> carList = ObjectFactory.GetService<CarService>().GetParkInOutDetailHistoryList(5, PELRIRIOConfig.DataBeginDate, PELRIRIOConfig.DataEndDate);
                    UploadParkPayInfoReqPack pack = GetPayRecordPackage(carList);
                    if (pack != null)
                    {
                        log = string.Format("正在上传历史的收费记录...总计{0}条数据.", carList.Count);
                        Logger.GetRoot().Info(log);
                        this.LogListView.Info(LogType.SyncTable, log);
                        int ret = SendOnce(new List<Package> {pack}, PELRIRIOConfig.TopicUpLoad, 
                            PELRIRIOConfig.Upload_CostUpload, 1, 0);
                        if (ret == (int) SendProcessResult.Succeed)
                        {
                            foreach (var item in carList)
                            {
                                // Marks each row by its own AutoID and CardInOutID once the batch
                                // has been sent.
                                ObjectFactory.GetService<CarService>().UpdateInOutDataDetailHistory(item.AutoID, item.CardInOutID);
                                Logger.GetRoot().Info(string.Format("上传历史的收费记录成功.车牌号={0},进场时间={1}", item.LicensePlate, item.InDate.ToString("yyyy-MM-dd HH:mm:ss")));
                            }
                            log = string.Format("上传历史的收费记录成功....总计{0}条数据.", carList.Count);
                            Logger.GetRoot().Info(log);
                            this.LogListView.Info(LogType.SyncTable, log);
                        }
                        else
                        {
                            log = string.Format("上传历史的收费记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", carList.Count);
                            Logger.GetRoot().Error(log);
                            this.LogListView.Error(LogType.SyncTable, log);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传历史的收费记录失败....错误信息", ex.InnerException ?? ex);
                    this.LogListView.Error(LogType.LogError, "上传历史的收费记录失败.", ex.InnerException ?? ex);
                }

                try
                {       //长期车
                    // Monthly cards only, batch size 5, in the configured range.
                    List<CardModel> carList = ObjectFactory.GetService<CardService>().GetUploadCarUserHistory(ParkCardType.Monthly, 5, PELRIRIOConfig.DataBeginDate, PELRIRIOConfig.DataEndDate);
                    UploadLongUserInfoReqPack pack = GetLongUserPackage(carList);
                    if (pack != null)
                    {
                        log = string.Format("正在上传历史的长期用户信息...总计{0}条数据.", carList.Count);
                        Logger.GetRoot().Info(log);
                        this.LogListView.Info(LogType.SyncTable, log);
                        // The long-user function name is also used as the message tag here, as in
                        // UploadLongUserInfo.
                        int ret = SendOnce(new List<Package> {pack}, PELRIRIOConfig.TopicUpLoad, 
                            PELRIRIOConfig.FuncName_UploadLongUserInfo, 1, 0);
                        if (ret == (int) SendProcessResult.Succeed)
                        {
                            foreach (var item in carList)
                            {
                                ObjectFactory.GetService<CardService>().UpdateUploadCarUserHistory(item.CardNo);
                                Logger.GetRoot().Info(string.Format("上传历史的长期用户信息成功.卡号={0},卡失效时间={1}", item.CardNo, item.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss")));
                            }
                            log = string.Format("上传历史的长期用户信息成功....总计{0}条数据.", carList.Count);
                            Logger.GetRoot().Info(log);
                            this.LogListView.Info(LogType.SyncTable, log);
                        }
                        else
                        {
                            log = string.Format("上传历史的长期用户信息失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", carList.Count);
                            Logger.GetRoot().Error(log);
                            this.LogListView.Error(LogType.SyncTable, log);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传历史的长期用户信息失败....错误信息", ex.InnerException ?? ex);
                    this.LogListView.Error(LogType.LogError, "上传历史的长期用户信息失败.", ex.InnerException ?? ex);
                }

                // A one-second pause after each full round, on top of the interval wait at the top
                // of the loop.
                Thread.Sleep(1000);
            }
            Logger.GetRoot().Debug("退出线程UploadHistoryData");
            RunningProcesses.Remove("UploadHistoryData");
        }

        /// <summary>
        /// 上传当天就车信息
        /// </summary>
        private void UploadCarParkInData()
        {
            // Delays the first poll 3 seconds after the thread starts.
            System.Threading.Thread.Sleep(3000);
            RunningProcesses.Add("UploadCarParkInData");
            bool firstEntry = true;
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 1000;
            int spanTime = 0;
            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;
                try
                {
                    // Up to 5 entry records, which the method name ties to the previous day. An
                    // empty or null list gives a null package.
                    List<CarInModel> carList = ObjectFactory.GetService<CarService>().GetPrevCarBeforDayIn(5);
                    UploadCarParkInDataReqPack pack = GetParkInPackage(carList);
                    if (pack == null)
                    {
                        // With nothing to send, the round ends here without the one-second pause.
                        // The interval wait at the top still runs, because firstEntry is already
                        // false.
                        continue;
                    }

                    Logger.GetRoot().Info(string.Format("正在上传进场记录...总计{0}条数据.", carList.Count));
                    this.LogListView.Info(LogType.SyncTable, string.Format("正在上传进场记录...总计{0}条数据.", carList.Count));
                    //发布状态
                    int ret = SendOnce(new List<Package> {pack}, PELRIRIOConfig.TopicUpLoad, 
                        PELRIRIOConfig.Upload_Tag_ParkInData, 1, 0);
                    // Only a Succeed result marks the rows. Any other result keeps them, so the
                    // same records come back in a later query.
                    if (ret == (int)SendProcessResult.Succeed)
                    {                        
                        foreach (var item in carList)
                        {
                            // Marks by plate and by the entry time as yyyy-MM-dd HH:mm:ss text, so
                            // the mark depends on the time keeping its seconds.
                            ObjectFactory.GetService<CarService>().UpdateUploadPrevCarInData(item.LicensePlate, item.InDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            Logger.GetRoot().Info(string.Format("上传进场记录成功.车牌号={0},进场时间={1}", item.LicensePlate, item.InDate.ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                        Logger.GetRoot().Info(string.Format("上传进场记录成功....总计{0}条数据.", carList.Count));
                        this.LogListView.Info(LogType.SyncTable, string.Format("上传进场记录成功....总计{0}条数据.", carList.Count));
                    }
                    else
                    {
                        // The ternary picks the connection/address message for SendIntterupt and
                        // the generic send-error message for any other failure.
                        Logger.GetRoot().Error(string.Format("上传进场记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", carList.Count));
                        this.LogListView.Error(LogType.SyncTable, string.Format("上传进场记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", carList.Count));
                    }

                    // Extra one-second pause after a send, on top of the interval wait.
                    System.Threading.Thread.Sleep(1000);

                }
                catch (Exception ex)
                {
                    // Catches everything, including errors thrown while building the package, such
                    // as a failed image upload record or a non-numeric CardInID, so the thread
                    // keeps looping.
                    Logger.GetRoot().Error("上传进场记录线程出错....错误信息", ex.InnerException ?? ex);
                    this.LogListView.Error(LogType.LogError, "上传进场记录线程出错.", ex.InnerException ?? ex);
                }
            }
            Logger.GetRoot().Debug("退出线程UploadCarParkInData");
            RunningProcesses.Remove("UploadCarParkInData");
        }

        /// <summary>
        /// getPackage
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="records"></param>
        /// <returns></returns>
        private UploadCarParkInDataReqPack GetParkInPackage<T>(IList<T> records)
        {
            // Null or empty input gives null, and every caller treats null as nothing to send. No
            // services are called in that case.
            if (records == null || records.Count <= 0)
                return null;
            // One snapshot of total and free spaces per package; every record in the batch carries
            // the same counts.
            var areaP = ObjectFactory.GetService<AreaService>().GetRealtimeSpaces();
            // One OSS client per package, shared by all records in the batch.
            var ossimgupload = new tordenia.os.Util.OSS.OssImageUpload(PELRIRIOConfig.OSSAccessKeyId, PELRIRIOConfig.OSSAccessKeySecret, PELRIRIOConfig.OSSBucketName, PELRIRIOConfig.OSSEndPoint);

            UploadCarParkInDataReqPack packData = new UploadCarParkInDataReqPack();
            packData.ReqData = new UploadCarParkInDataReqPack.ParkInDataReqData();
            packData.ReqData.request_data = new UploadCarParkInDataReqPack.RequestData();
            packData.ReqData.request_data.data = new List<UploadCarParkInDataReqPack.Datas>();
            packData.ReqData.biz_type = PELRIRIOConfig.FuncName_UploadParkInData;
            packData.ReqData.group_id = PELRIRIOConfig.GroupId;
            packData.ReqData.park_id = PELRIRIOConfig.ParkId;
            // Park id, a hyphen and a new GUID. The same text becomes ObjectID and SendMsgId, so
            // the three ids match within one package and differ on each attempt.
            packData.ReqData.request_key = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
            packData.ReqData.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
            packData.ObjectID = packData.ReqData.request_key;
            packData.ReqData.request_data.totalParkingNumer = areaP.Total;
            packData.ReqData.request_data.remainParkingNumber = areaP.Available;
            packData.ReqData.request_data.parkId = Convert.ToInt32( PELRIRIOConfig.ParkId);
            // Counts every input record, including any that are not CarInModel or CarOutModel.
            // Those are skipped below and never added to data.
            packData.ReqData.request_data.count = records.Count;
            packData.SendMsgId = packData.ReqData.request_key;
            foreach (var obj in records)
            {
                // Today's entries come in as CarInModel; history entries come in as CarOutModel
                // and use the branch further down. Both fill the same fields.
                if (obj is CarInModel)
                {
                    var carIn = obj as CarInModel;
                    var carDetailIn = ObjectFactory.GetService<CarService>().GetCurrCarInDetailByLicensePlate(carIn.LicensePlate);
                    var carInfo = ObjectFactory.GetService<CarService>().GetCarByLicensePlate(carIn.LicensePlate);
                    // Stores a new GUID for this entry id and then reads back whatever the service
                    // keeps for it. The exit, payment and plate-correction packages look up the
                    // guid with the same entry id.
                    ObjectFactory.GetService<CarService>().InsertParkInOutGuIDValue(carIn.CardInID, Guid.NewGuid().ToString());
                    // Park id, an underscore and the stored value; for example park 1001 with
                    // stored value abc gives 1001_abc.
                    var guid = string.Format("{0}_{1}", PELRIRIOConfig.ParkId, ObjectFactory.GetService<CarService>().GetCarInGuid(carIn.CardInID));


                    // Card looked up by the entry's card number. Its type picks carType,
                    // carTypeName and inType, and its holder fills userName.
                    var usercard = ObjectFactory.GetService<CardService>().GetCard(carIn.CardNo);

                    UploadCarParkInDataReqPack.Datas data = new UploadCarParkInDataReqPack.Datas();
                    // Constant values: vehicleType 1, no reservation, a fixed reliability of
                    // 0.9961, and empty rule, eigenvalue, remark and plate colour fields.
                    data.vehicleType = "1";
                    data.reservation = "0";
                    data.licensePlateNumber = carIn.LicensePlate;
                    data.parking_charge_rule_id = string.Empty;
                    // CardInID is text and is converted here; non-numeric text throws, and the
                    // caller's catch then drops the whole batch for this round.
                    data.record_id = Convert.ToInt32(carIn.CardInID);
                    data.eigenvalue = string.Empty;
                    data.reliability = "0.9961";
                    data.remarks1 = string.Empty;
                    data.plateColor = string.Empty;
                    data.guid = guid;
                    data.inTime = carIn.InDate.ToString("yyyy-MM-dd HH:mm:ss");

                    // Registered car data, when found, fills parking spot, colour and brand.
                    // Otherwise these fields stay at their defaults.
                    if (carInfo != null)
                    {
                        data.parkingNo = carInfo.CarDot;
                        data.vehicleColor = carInfo.ColorName;
                        data.carBrand = carInfo.BrandName;
                    }

                    if (carDetailIn != null)
                    {
                        // OSS object key as park id / entry date as yyyyMMdd / file name, for
                        // example 1001/<yyyyMMdd>/a.jpg. It is empty when the local photo does not
                        // exist.
                        var h_file = File.Exists(carDetailIn.InPhoto) ? string.Format("{0}/{1}/{2}", _parkId, carDetailIn.InDate.ToString("yyyyMMdd"), Path.GetFileName(carDetailIn.InPhoto)) : "";
                        // The bucket domain, a slash and the object key. It is set even if the
                        // upload below fails, because the failure is queued for
                        // ReuploadInImageProcess, which rebuilds the same key.
                        data.imgName = File.Exists(carDetailIn.InPhoto) ? string.Format("{0}/{1}", PELRIRIOConfig.OSSBucketDomainName, h_file) : "";
                        if (File.Exists(carDetailIn.InPhoto))
                        {
                            // The upload happens while the package is built, so a slow OSS call
                            // delays the send of the whole batch.
                            var success = ossimgupload.UploadImage(carDetailIn.InPhoto, h_file);
                            if (!success)
                            {
                                var alter_head = string.Format("上传车辆[{0}]进场图片失败,将重传。图片路径={1}",carIn.LicensePlate, carDetailIn.InPhoto);
                                CarService service = ObjectFactory.GetService<CarService>();
                                // Queues the failed photo for retry: syncType InImage, the local
                                // path in statusMessage, and CardInOutID as the row id.
                                // ReuploadInImageProcess reads these back for five days.
                                service.AddDataSyncAbnormalRecord(
                                    new DataSyncAbnormalModel
                                    {
                                        CDatetime = DateTime.Now,
                                        statusMessage = carDetailIn.InPhoto,
                                        syncType = (int)DataSyncType.InImage,
                                        tableName = "park_inOutData",
                                        tableDataId = carIn.CardInOutID
                                    });
                                Logger.GetRoot().Error(alter_head);
                                LogListView.Error(LogType.SyncTable, alter_head);
                            }
                        }
                        else
                        {
                            Logger.GetRoot().Info("进场车辆图片不存在.文件名=" + carDetailIn.InPhoto);
                        }

                        // Lane data comes from the controller that recorded the entry. If it is
                        // missing, channel 0 with an empty name is sent and the gap is logged.
                        var controller = ObjectFactory.GetService<ControllerService>().GetControllerByNo(carDetailIn.InControllerNo);
                        if (controller != null)
                        {
                            data.channelId = controller.DeviceID.ToString();
                            // Uses the controller number, or the full name when the number is
                            // blank.
                            data.channelName = string.IsNullOrWhiteSpace(controller.ControllerNo) ? controller.FullName : controller.ControllerNo;
                        }
                        else
                        {
                            data.channelId = "0";
                            data.channelName = "";
                            Logger.GetRoot().Info(string.Format("车辆进场记录无关联的通道号.车牌号={0},进场时间={1}", carIn.LicensePlate, carIn.InDate.ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                    }
                    else
                    {
                        // No current entry detail for the plate: no image and lane 0 with an empty
                        // name.
                        data.imgName = "";
                        data.channelId = "0";
                        data.channelName = "";
                    }

                    if (usercard != null)
                    {
                        // Card type mapping through the helpers: TimeRent gives 12, Monthly gives
                        // 1, any other type 13. inType is 1 only for Monthly.
                        data.carType = GetCarKindsType(usercard.ParkCardTypeID);
                        data.carTypeName = GetCarKindsTypeName(usercard.ParkCardTypeID);
                        data.userName = usercard.UserInfo == null ? "临时车" : usercard.UserInfo.FstName;
                        data.inType = GetCarInType(usercard.ParkCardTypeID);
                    }
                    else
                    {
                        // No card found: sent as type 13, the plain-car name, the temporary-car
                        // user name and entry type 0.
                        data.carType = 13;
                        data.carTypeName = "普通车";
                        data.userName = "临时车";
                        data.inType = 0;
                    }

                    // Sent as the constant 2 for every record.
                    data.open_type = "2";

                    packData.ReqData.request_data.data.Add(data);
                }
                else if (obj is CarOutModel)
                {
                    // Entry side of a history record: the entry id is InSeqNo, and photo and lane
                    // come from the record's first detail.
                    var carOut = obj as CarOutModel;
                    // Takes the first detail only when the list has one; null or empty details
                    // lead to the no-image, lane-0 branch.
                    var carDetailOut = (carOut.Details != null && carOut.Details.Count > 0) ? carOut.Details.FirstOrDefault() : null;
                    var carInfo = ObjectFactory.GetService<CarService>().GetCarByLicensePlate(carOut.LicensePlate);
                    // Keys the guid on InSeqNo as text, which matches the key GetParkOutPackage
                    // uses for the exit of the same stay.
                    ObjectFactory.GetService<CarService>().InsertParkInOutGuIDValue(carOut.InSeqNo.ToString(), Guid.NewGuid().ToString());
                    var guid = string.Format("{0}_{1}", PELRIRIOConfig.ParkId, ObjectFactory.GetService<CarService>().GetCarInGuid(carOut.InSeqNo.ToString()));


                    var usercard = ObjectFactory.GetService<CardService>().GetCard(carOut.CardNo);

                    UploadCarParkInDataReqPack.Datas data = new UploadCarParkInDataReqPack.Datas();
                    data.vehicleType = "1";
                    data.reservation = "0";
                    data.licensePlateNumber = carOut.LicensePlate;
                    data.parking_charge_rule_id = string.Empty;
                    // InSeqNo goes through Convert.ToInt32, which throws OverflowException when
                    // the value is beyond the int range.
                    data.record_id = Convert.ToInt32(carOut.InSeqNo);
                    data.eigenvalue = string.Empty;
                    data.reliability = "0.9961";
                    data.remarks1 = string.Empty;
                    data.plateColor = string.Empty;
                    data.guid = guid;
                    data.inTime = carOut.InDate.ToString("yyyy-MM-dd HH:mm:ss");

                    if (carInfo != null)
                    {
                        data.parkingNo = carInfo.CarDot;
                        data.vehicleColor = carInfo.ColorName;
                        data.carBrand = carInfo.BrandName;
                    }

                    if (carDetailOut != null)
                    {
                        // Same key layout as the CarInModel branch, dated by the detail's entry
                        // time.
                        var h_file = File.Exists(carDetailOut.InPhoto) ? string.Format("{0}/{1}/{2}", _parkId, carDetailOut.InDate.ToString("yyyyMMdd"), Path.GetFileName(carDetailOut.InPhoto)) : "";
                        data.imgName = File.Exists(carDetailOut.InPhoto) ? string.Format("{0}/{1}", PELRIRIOConfig.OSSBucketDomainName, h_file) : "";
                        if (File.Exists(carDetailOut.InPhoto))
                        {
                            var success = ossimgupload.UploadImage(carDetailOut.InPhoto, h_file);
                            if (!success)
                            {
                                var alter_head = string.Format("上传车辆[{0}]进场图片失败,将重传。图片路径={1}",carOut.LicensePlate, carDetailOut.InPhoto);
                                CarService service = ObjectFactory.GetService<CarService>();
                                // CardInOutID is nullable here; .Value throws when it has no
                                // value, which ends the package build, and the caller logs the
                                // batch as failed.
                                service.AddDataSyncAbnormalRecord(
                                    new DataSyncAbnormalModel
                                    {
                                        CDatetime = DateTime.Now,
                                        statusMessage = carDetailOut.InPhoto,
                                        syncType = (int)DataSyncType.InImage,
                                        tableName = "park_inOutData",
                                        tableDataId = carOut.CardInOutID.Value
                                    });
                                Logger.GetRoot().Error(alter_head);
                                LogListView.Error(LogType.SyncTable, alter_head);
                            }
                        }
                        else
                        {
                            Logger.GetRoot().Info("进场车辆图片不存在.文件名=" + carDetailOut.InPhoto);
                        }

                        // The entry controller of the detail decides the lane sent with a history
                        // entry.
                        var controller = ObjectFactory.GetService<ControllerService>().GetControllerByNo(carDetailOut.InControllerNo);
                        if (controller != null)
                        {
                            data.channelId = controller.DeviceID.ToString();
                            data.channelName = string.IsNullOrWhiteSpace(controller.ControllerNo) ? controller.FullName : controller.ControllerNo;
                        }
                        else
                        {
                            data.channelId = "0";
                            data.channelName = "";
                            Logger.GetRoot().Info(string.Format("车辆进场记录无关联的通道号.车牌号={0},进场时间={1}", carOut.LicensePlate, carOut.InDate.ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                    }
                    else
                    {
                        data.imgName = "";
                        data.channelId = "0";
                        data.channelName = "";
                    }

                    if (usercard != null)
                    {
                        data.carType = GetCarKindsType(usercard.ParkCardTypeID);
                        data.carTypeName = GetCarKindsTypeName(usercard.ParkCardTypeID);
                        data.userName = usercard.UserInfo == null ? "临时车" : usercard.UserInfo.FstName;
                        data.inType = GetCarInType(usercard.ParkCardTypeID);
                    }
                    else
                    {
                        data.carType = 13;
                        data.carTypeName = "普通车";
                        data.userName = "临时车";
                        data.inType = 0;
                    }

                    data.open_type = "2";

                    packData.ReqData.request_data.data.Add(data);
                }


            }

            // Returns a package whose data list holds one item per CarInModel or CarOutModel
            // record, in input order.
            return packData;
        }

        #region 停车场卡类型定义
        /// <summary>
        /// 卡类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private int GetCarKindsType(int type)
        {
            // Card type to platform car type: TimeRent gives 12, Monthly gives 1, every other
            // value 13. Callers also use 13 when no card is found.
            int ret = 13;
            switch (type)
            {
                case (int)tordenia.os.Common.ParkCardType.TimeRent:
                    ret = 12;
                    break;
                case (int)tordenia.os.Common.ParkCardType.Monthly:
                    ret = 1;
                    break;
                default:
                    break;
            }
            return ret;
        }
        /// <summary>
        /// 卡类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private string GetCarKindsTypeName(int type)
        {
            // Name that goes with GetCarKindsType: TimeRent, Monthly, and the plain-car default
            // for everything else.
            string ret = "普通车";
            switch (type)
            {
                case (int)tordenia.os.Common.ParkCardType.TimeRent:
                    ret = "临停车";
                    break;
                case (int)tordenia.os.Common.ParkCardType.Monthly:
                    ret = "长期车";
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 进场类型
        /// </summary>
        /// <param name="carType"></param>
        /// <returns></returns>
        private int GetCarInType(int carType)
        {
            // Entry type: Monthly gives 1; TimeRent and every other value give 0.
            int type = 0;
            switch (carType)
            {
                case (int)tordenia.os.Common.ParkCardType.TimeRent:
                    type = 0;
                    break;
                case (int)tordenia.os.Common.ParkCardType.Monthly:
                    type = 1;
                    break;
                default:
                    break;
            }
            return type;
        }
        #endregion

        /// <summary>
        /// 上传当天离场记录
        /// </summary>
        private void UploadCarParkOutData()
        {
            // Delays the first poll 3 seconds after the thread starts.
            System.Threading.Thread.Sleep(3000);
            RunningProcesses.Add("UploadCarParkOutData");
            bool firstEntry = true;
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 1000;
            int spanTime = 0;
            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
              
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;
                try
                {
                    // Up to 5 exit records not yet uploaded.
                    List<CarOutModel> carList = ObjectFactory.GetService<CarService>().GetPrevCarOutByDataCount(5);
                    // recordType 1 makes GetParkOutPackage look up the card's last exit in the
                    // current table, not in history.
                    UploadCarParkOutDataReqPack pack = GetParkOutPackage(1, carList);
                    if (pack == null)
                    {
                        continue;
                    }

                    Logger.GetRoot().Info(string.Format("正在上传出场记录...总计{0}条数据.", carList.Count));
                    this.LogListView.Info(LogType.SyncTable, string.Format("正在上传出场记录...总计{0}条数据.", carList.Count));
                    //发布状态
                    int ret = SendOnce(new List<Package> {pack}, PELRIRIOConfig.TopicUpLoad, 
                        PELRIRIOConfig.Upload_Tag_ParkOut, 1, 0);
                    if (ret == (int)SendProcessResult.Succeed)
                    {
                        foreach (var item in carList)
                        {
                            // Marks by plate and by the exit time as yyyy-MM-dd HH:mm:ss text.
                            ObjectFactory.GetService<CarService>().UpdateUploadPrevCarOutData(item.LicensePlate, item.OutDate.ToString("yyyy-MM-dd HH:mm:ss"));
                            Logger.GetRoot().Info(string.Format("上传出场记录成功.车牌号={0},出场时间={1}", item.LicensePlate, item.OutDate.ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                        Logger.GetRoot().Info(string.Format("上传出场记录成功..总计{0}条数据.", carList.Count));
                        this.LogListView.Info(LogType.SyncTable, string.Format("上传出场记录成功..总计{0}条数据.", carList.Count));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传出场记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", carList.Count));
                        this.LogListView.Error(LogType.SyncTable, string.Format("上传出场记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", carList.Count));
                    }
                    // Two-second pause after each send, on top of the interval wait.
                    System.Threading.Thread.Sleep(2000);

                }
                catch (Exception ex)
                {
                    // Logs the outer exception itself, not its inner one as the entry loop does.
                    Logger.GetRoot().Error("上传出场记录时出错....错误信息:", ex);
                    this.LogListView.Error(LogType.LogError, "上传出场记录时出错.", ex);
                }
            }
            Logger.GetRoot().Debug("退出线程UploadCarParkOutData");
            RunningProcesses.Remove("UploadCarParkOutData");
        }
        /// <summary>
        /// getPackage
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="records"></param>
        /// <returns></returns>
        private UploadCarParkOutDataReqPack GetParkOutPackage<T>(int recordType, IList<T> records)
        {
            // Null or empty input returns null without touching any service.
            if (records == null || records.Count <= 0)
                return null;
            var areaP = ObjectFactory.GetService<AreaService>().GetRealtimeSpaces();
            var ossimgupload = new tordenia.os.Util.OSS.OssImageUpload(PELRIRIOConfig.OSSAccessKeyId, PELRIRIOConfig.OSSAccessKeySecret, PELRIRIOConfig.OSSBucketName, PELRIRIOConfig.OSSEndPoint);

            UploadCarParkOutDataReqPack packData = new UploadCarParkOutDataReqPack();
            packData.ReqData = new UploadCarParkOutDataReqPack.CarParkOutDataReqData();
            packData.ReqData.request_data = new UploadCarParkOutDataReqPack.RequestData();
            packData.ReqData.request_data.data = new List<UploadCarParkOutDataReqPack.Datas>();
            packData.ReqData.biz_type = PELRIRIOConfig.FuncName_UploadParkOutData;
            packData.ReqData.group_id = PELRIRIOConfig.GroupId;
            packData.ReqData.park_id = PELRIRIOConfig.ParkId;
            packData.ReqData.request_key = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
            packData.ReqData.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
            packData.ObjectID = packData.ReqData.request_key;
            packData.ReqData.request_data.totalParkingNumer = areaP.Total;
            packData.ReqData.request_data.remainParkingNumber = areaP.Available;
            packData.ReqData.request_data.parkId = PELRIRIOConfig.ParkId;
            packData.ReqData.request_data.count = records.Count;
            packData.SendMsgId = packData.ReqData.request_key;
            foreach (var obj in records)
            {
                if (obj is CarOutModel)
                {
                    var carOut = obj as CarOutModel;
                    // Logs the four ids of each exit so that guid and record_id can be traced when
                    // the platform reports a mismatch.
                    Logger.GetRoot().Info(string.Format("ParkInDataID={0},InSeqNo={1},OutSeqNo={2},CardInOutID={3}", carOut.ParkInDataID,carOut.InSeqNo,carOut.OutSeqNo,carOut.CardInOutID));
                    // Same insert-then-read pattern as the entry package, keyed by InSeqNo, so the
                    // exit carries the stored guid of its entry.
                    ObjectFactory.GetService<CarService>().InsertParkInOutGuIDValue(carOut.InSeqNo.ToString(), Guid.NewGuid().ToString());
                    var guid = string.Format("{0}_{1}", PELRIRIOConfig.ParkId, ObjectFactory.GetService<CarService>().GetCarInGuid(carOut.InSeqNo.ToString()));
                    // Photo and lane come from the card's latest exit, current or historical
                    // depending on recordType, not from the batch record's own details.
                    var carOutInfo = recordType == 1? ObjectFactory.GetService<CarService>().GetLastCarOutByCardNo(carOut.CardNo):ObjectFactory.GetService<CarService>().GetLastCarOutHistoryByCardNo(carOut.CardNo);
                    var carInfo = ObjectFactory.GetService<CarService>().GetCarByLicensePlate(carOut.LicensePlate);

                    var usercard = ObjectFactory.GetService<CardService>().GetCard(carOut.CardNo);

                    UploadCarParkOutDataReqPack.Datas data = new UploadCarParkOutDataReqPack.Datas();
                    // Amount, discount and exit type are always sent as 0; charges travel
                    // separately in payment packages.
                    data.Amount = 0;
                    data.discount_amount = 0;
                    data.outType = 0;
                    data.Eigenvalue = string.Empty;
                    data.enter_datetime = carOut.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                    data.guid = guid;
                    // Plain casts: InSeqNo and OutSeqNo are truncated to int here instead of being
                    // range-checked as Convert.ToInt32 does.
                    data.inRecordId = (int)carOut.InSeqNo;
                    data.licensePlateNumber = carOut.LicensePlate;
                    data.outTime = carOut.OutDate.ToString("yyyy-MM-dd HH:mm:ss");
                    data.record_id = (int)carOut.OutSeqNo;
                    data.reliability = "0.9961";
                    data.remarks1 = string.Empty;
                    // The card holder's first name when both card and holder exist, otherwise the
                    // temporary-car label.
                    data.userName = (usercard != null&&usercard.UserInfo != null) ? usercard.UserInfo.FstName: "临时车";

                    // carType and carTypeName are set only when the plate matches a registered
                    // car. With no card they fall back to 13 and an empty name, not to the
                    // plain-car name.
                    if (carInfo != null)
                    {
                        data.parkingNo = carInfo.CarDot;
                        data.carType = usercard != null?GetCarKindsType(usercard.ParkCardTypeID):13;
                        data.carTypeName = usercard != null ? GetCarKindsTypeName(usercard.ParkCardTypeID):"";
                    }

                    // Needs a latest exit with at least one detail; otherwise image and lane fall
                    // back to empty and 0.
                    if (carOutInfo != null && carOutInfo.Details != null && carOutInfo.Details.Count > 0)
                    {
                        // The detail with the latest OutDateTime is picked, so if a stay has
                        // several exit attempts the last one supplies the photo and lane.
                        var carDetailOut = carOutInfo.Details.OrderByDescending(d=>d.OutDateTime).ToList()[0];
                        // Dated by the exit record's OutDate, the same date
                        // ReuploadOutImageProcess uses when it rebuilds the key.
                        var h_file = File.Exists(carDetailOut.OutPhoto) ? string.Format("{0}/{1}/{2}", _parkId, carOutInfo.OutDate.ToString("yyyyMMdd"), Path.GetFileName(carDetailOut.OutPhoto)) : "";
                        data.imgName = File.Exists(carDetailOut.OutPhoto) ? string.Format("{0}/{1}", PELRIRIOConfig.OSSBucketDomainName, h_file) : "";
                        if (File.Exists(carDetailOut.OutPhoto))
                        {
                            var success = ossimgupload.UploadImage(carDetailOut.OutPhoto, h_file);
                            if (!success)
                            {
                                var alter_head = string.Format("上传车辆[{0}]出场图片失败,将重传。图片路径={1}",carOut.LicensePlate, carDetailOut.OutPhoto);
                                CarService service = ObjectFactory.GetService<CarService>();
                                // Queued as OutImage, with CardInOutID as the row id;
                                // ReuploadOutImageProcess picks it up.
                                service.AddDataSyncAbnormalRecord(
                                    new DataSyncAbnormalModel
                                    {
                                        CDatetime = DateTime.Now,
                                        statusMessage = carDetailOut.OutPhoto,
                                        syncType = (int)DataSyncType.OutImage,
                                        tableName = "park_inOutData",
                                        tableDataId = carOut.CardInOutID.Value
                                    });
                                Logger.GetRoot().Error(alter_head);
                                LogListView.Error(LogType.SyncTable, alter_head);
                            }
                        }
                        else
                        {
                            Logger.GetRoot().Info("出场车辆图片不存在.文件名=" + carDetailOut.OutPhoto);
                        }

                        var controller = ObjectFactory.GetService<ControllerService>().GetControllerByNo(carDetailOut.OutControllerNo);
                        if (controller != null)
                        {
                            // channelId is a number in the exit package, while the entry package
                            // sends it as text.
                            data.channelId = controller.DeviceID;
                            data.channelName = string.IsNullOrWhiteSpace(controller.ControllerNo) ? controller.FullName : controller.ControllerNo;
                        }
                        else
                        {
                            data.channelId = 0;
                            data.channelName = "";
                            Logger.GetRoot().Info(string.Format("车辆出场记录无关联的通道号.车牌号={0},出场时间={1}", carOut.LicensePlate, carOut.OutDate.ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                    }
                    else
                    {
                        data.imgName = "";
                        data.channelId = 0;
                        data.channelName = "";
                    }

                    data.open_type = "2";

                    packData.ReqData.request_data.data.Add(data);
                }
            }

            // One data item per CarOutModel record; other types add nothing, though count includes
            // them.
            return packData;
        }

        /// <summary>
        /// 胡入修改后的车牌号
        /// </summary>
        private void UploadCarUpdatePlateNo()
        {
            System.Threading.Thread.Sleep(3000);
            RunningProcesses.Add("UploadCarUpdatePlateNo");
            bool firstEntry = true;
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 1000;
            int spanTime = 0;
            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
              
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;

                try
                {
                    // The space snapshot and controller service are fetched on every round, even
                    // when there is nothing to send.
                    var area = ObjectFactory.GetService<AreaService>().GetRealtimeSpaces();
                    var controllerService = ObjectFactory.GetService<ControllerService>();
                    // Up to 5 plate corrections. Each record carries the corrected plate in
                    // LicensePlate and the previous reading in HWPlate.
                    List<CarInModel> list = ObjectFactory.GetService<CarService>().GetModifyCarPlateRecordList(5);
                    if (list != null && list.Count > 0)
                    {
                        UploadCarUpdatePlateNoReqPack packData = new UploadCarUpdatePlateNoReqPack();
                        packData.ReqData = new UploadCarUpdatePlateNoReqPack.CarUpdatePlateNoReqData();
                        packData.ReqData.request_data = new UploadCarUpdatePlateNoReqPack.RequestData();
                        packData.ReqData.request_data.data = new List<UploadCarUpdatePlateNoReqPack.Datas>();
                        // Built inline rather than by a package helper. SendMsgId is left as the
                        // package type sets it.
                        packData.ReqData.biz_type = PELRIRIOConfig.FuncName_UploadErrorPlatNo;
                        packData.ReqData.group_id = PELRIRIOConfig.GroupId;
                        packData.ReqData.park_id = PELRIRIOConfig.ParkId;
                        packData.ReqData.request_key = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
                        packData.ReqData.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                        packData.ObjectID = packData.ReqData.request_key;
                        packData.ReqData.request_data.parkId = PELRIRIOConfig.ParkId;
                        packData.ReqData.request_data.count = list.Count;
                        foreach (CarInModel model in list)
                        {
                            var carInfo = ObjectFactory.GetService<CarService>().GetCarByCardNo(model.CardNo);
                            var cardInfo = ObjectFactory.GetService<CardService>().GetCard(model.CardNo);
                            // Only reads the guid stored for the entry id and does not insert one
                            // first, so it carries the value stored when the entry was packaged.
                            var guid = PELRIRIOConfig.ParkId.ToString() + "_" + ObjectFactory.GetService<CarService>().GetCarInGuid(model.CardInID);
                            var carInDetal = ObjectFactory.GetService<CarService>().GetCurrCarInDetailByLicensePlate(model.LicensePlate);
                            var controller = carInDetal == null ? null : controllerService.GetControllerByNo(carInDetal.InControllerNo);
                            var data = new UploadCarUpdatePlateNoReqPack.Datas();
                            data.crdtmIn = new UploadCarUpdatePlateNoReqPack.CrdtmInModel();
                            data.guid = guid;
                            // The old plate from HWPlate and the new one from LicensePlate let the
                            // platform relink the stay.
                            data.oldLicensePlateNumber = model.HWPlate;
                            data.licensePlateNumber = model.LicensePlate;
                            data.record_id = Convert.ToInt32(model.CardInID);
                            data.crdtmIn.eigenvalue = string.Empty;
                            data.crdtmIn.guid = data.guid;
                            data.crdtmIn.inTime = model.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                            data.crdtmIn.licensePlateNumber = model.LicensePlate;
                            data.crdtmIn.parking_charge_rule_id = string.Empty;
                            data.crdtmIn.plateColor = string.Empty;
                            data.crdtmIn.reliability = "0.9961";
                            // Here the reservation flag is the number 0 and vehicleType is empty,
                            // unlike the text values in the entry package.
                            data.crdtmIn.reservation = 0;
                            data.crdtmIn.vehicleType = string.Empty;
                            data.crdtmIn.userName = cardInfo != null && cardInfo.UserInfo != null ? cardInfo.UserInfo.FstName : "临时车";
                            if (carInfo != null)
                            {
                                data.crdtmIn.carBrand = carInfo.BrandName;
                                data.crdtmIn.parkingNo = carInfo.CarDot;
                                data.crdtmIn.vehicleColor = carInfo.ColorName;
                            }
                            if (cardInfo != null)
                            {
                                data.crdtmIn.inType = GetCarInType(cardInfo.ParkCardTypeID);
                                data.crdtmIn.carTypeName = GetCarKindsTypeName(cardInfo.ParkCardTypeID);
                                data.crdtmIn.carType = GetCarKindsType(cardInfo.ParkCardTypeID);
                            }
                            else
                            {
                                data.crdtmIn.carType = 13;
                                data.crdtmIn.carTypeName = "普通车";
                            }
                            // Sends the local photo path as stored, not an OSS URL; nothing is
                            // uploaded for corrections.
                            data.crdtmIn.imgName = carInDetal != null ? carInDetal.InPhoto : "";
                            // Lane fields are set only when the entry detail and its controller
                            // are both found; otherwise they keep their defaults.
                            if (controller != null)
                            {
                                data.crdtmIn.channelId = controller.DeviceID;
                                data.crdtmIn.channelName = string.IsNullOrWhiteSpace(controller.ControllerNo) ? controller.FullName : controller.ControllerNo;
                            }
                            packData.ReqData.request_data.data.Add(data);
                        }

                        // Checked again after the build, so a batch built while Close runs is not
                        // sent.
                        if (!(Status == CommunicatorStatus.Disabling))
                        {
                            Logger.GetRoot().Info(string.Format("正在上传纠正车牌记录...总计{0}条数据.", list.Count));
                            this.LogListView.Info(LogType.SyncTable, string.Format("正在上传纠正车牌记录...总计{0}条数据.", list.Count));
                            int ret = SendOnce(new List<Package> {packData}, PELRIRIOConfig.TopicUpLoad, 
                                PELRIRIOConfig.Upload_Tag_UpdatePlateno, 1, 0);
                            if (ret == (int) SendProcessResult.Succeed)
                            {

                                foreach (CarInModel model in list)
                                {
                                    // Marks each correction by its new plate and entry id after a
                                    // successful send.
                                    ObjectFactory.GetService<CarService>().UpdateCarModifyPlateUpLoadStatus(model.LicensePlate, model.CardInID);
                                    Logger.GetRoot().Info(string.Format("上传纠正车牌记录成功.车牌={0},进场时间={1}.", model.LicensePlate, model.InDate.ToString("yyyy-MM-dd HH:mm:ss")));
                                }
                                Logger.GetRoot().Info(string.Format("上传纠正车牌记录成功....总计{0}条数据.", list.Count));
                                this.LogListView.Info(LogType.SyncTable, string.Format("上传纠正车牌记录成功....总计{0}条数据.", list.Count));
                            }
                            else
                            {
                                Logger.GetRoot().Error(string.Format("上传纠正车牌记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                                this.LogListView.Error(LogType.SyncTable, string.Format("上传纠正车牌记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传纠正车牌记录时出错....错误信息:", ex);
                    this.LogListView.Error(LogType.SyncTable, "上传纠正车牌记录时出错....错误信息:", ex);
                }

                // A 35-second pause after every round, including failed ones, on top of the
                // interval wait.
                Thread.Sleep(35000);
            }
            Logger.GetRoot().Debug("退出线程UploadCarUpdatePlateNo");
            RunningProcesses.Remove("UploadCarUpdatePlateNo");
        }
        /// <summary>
        /// 上传长期车信息
        /// </summary>
        private void UploadMonthCarInfo()
        {
            System.Threading.Thread.Sleep(3000);
            RunningProcesses.Add("UploadMonthCarInfo");
            bool firstEntry = true;
            // Five times the base interval; with UploadInfoInterval 10 that is 50000 ms.
            var sleepTime = PELRIRIOConfig.UploadInfoInterval*5* 1000;
            int spanTime = 0;
            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
               
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;

                try
                {
                    // Up to 5 monthly cards to upload. UploadLongUserInfo makes the same query and
                    // marks with the same call.
                    List<CardModel> cardList = ObjectFactory.GetService<CardService>().GetUploadCarUserListDataCount(ParkCardType.Monthly, 5);
                    if (cardList != null && cardList.Count > 0)
                    {
                        UploadMonthCarInfoReqPack packData = new UploadMonthCarInfoReqPack();
                        packData.ReqData = new UploadMonthCarInfoReqPack.MonthCarInfoReqData();
                        packData.ReqData.request_data = new UploadMonthCarInfoReqPack.RequestData();
                        packData.ReqData.request_data.data = new List<UploadMonthCarInfoReqPack.Datas>();
                        packData.ReqData.biz_type = PELRIRIOConfig.FuncName_UploadMonthCarInfo;
                        packData.ReqData.group_id = PELRIRIOConfig.GroupId;
                        packData.ReqData.park_id = PELRIRIOConfig.ParkId;
                        packData.ReqData.request_key = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
                        packData.ReqData.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                        packData.ObjectID = packData.ReqData.request_key;
                        packData.ReqData.request_data.parkId = PELRIRIOConfig.ParkId;
                        packData.ReqData.request_data.count = cardList.Count;
                        foreach (CardModel model in cardList)
                        {
                            var carInfo = ObjectFactory.GetService<CarService>().GetCarByCardNo(model.CardNo);
                            var cardInfo = ObjectFactory.GetService<CardService>().GetCard(model.CardNo);
                            var data = new UploadMonthCarInfoReqPack.Datas();
                            data.act = "1";
                            data.balance = "0";
                            data.userPropertiy = "0";
                            data.card_code = model.CardNo;
                            data.userNo = model.UserNo;
                            data.carStyleId = string.Empty;
                            // Phone and address come from the card model's own user data; userName
                            // comes from a fresh card lookup.
                            data.userTel = model.UserInfo != null ? model.UserInfo.Mobile : string.Empty;
                            data.charge_user_type = string.Empty;
                            data.chargeRuleID = "0";
                            data.record_id = model.AutoId;
                            data.userName = cardInfo != null && cardInfo.UserInfo != null ? cardInfo.UserInfo.FstName : "临时车";
                            data.userAddress = model.UserInfo != null ? model.UserInfo.HomeAddr : string.Empty;
                            data.endTime = model.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss");
                            data.startTime = model.IssueDate.ToString("yyyy-MM-dd HH:mm:ss");
                            // The number of berths the card uses, as text.
                            data.parkingSpaceNumber = model.UsedBerthNum.ToString();
                            data.data_source = "0";
                            data.source_id = model.AutoId.ToString();
                            if (carInfo != null)
                            {
                                data.carLabel = carInfo.BrandName;
                                data.carColor = carInfo.ColorName;
                                data.licensePlateNumber = carInfo.LicensePlate;
                            }
                            else
                            {
                                data.carLabel = string.Empty;
                                data.carColor = string.Empty;
                                data.licensePlateNumber = string.Empty;
                            }
                            // Amount in cents, rounded down: OpenAmount 123.456 gives 12345.6,
                            // floored to 12345.
                            data.payment_amount = (int)(Math.Floor(model.OpenAmount * 100));
                            data.property_right_type = "1";
                            packData.ReqData.request_data.data.Add(data);
                        }

                        // Rechecked so nothing is sent once shutdown has begun.
                        if (!(Status == CommunicatorStatus.Disabling))
                        {
                            Logger.GetRoot().Info(string.Format("正在上传长期车信息...总计{0}条数据.", cardList.Count));
                            this.LogListView.Info(LogType.SyncTable, string.Format("正在上传长期车信息...总计{0}条数据.", cardList.Count));
                            int ret = SendOnce(new List<Package> {packData}, PELRIRIOConfig.TopicUpLoad, 
                                PELRIRIOConfig.Upload_Tag_PlaeData, 1, 0);
                            if (ret == (int) SendProcessResult.Succeed)
                            {
                                foreach (CardModel model in cardList)
                                {
                                    // Marks each card with its expiry date and card number after a
                                    // successful send.
                                    ObjectFactory.GetService<CardService>().UpdateParkCardInfoSendFlag(model.ExpiryDate, model.CardNo);
                                    Logger.GetRoot().Info(string.Format("上传长期车信息成功.卡号={0},截止时间={1}", model.CardNo, model.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss")));
                                }
                                Logger.GetRoot().Info(string.Format("上传长期车信息成功....总计{0}条数据.", cardList.Count));
                                this.LogListView.Info(LogType.SyncTable, string.Format("上传长期车信息成功....总计{0}条数据.", cardList.Count));
                            }
                            else
                            {
                                Logger.GetRoot().Error(string.Format("上传长期车信息失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", cardList.Count));
                                this.LogListView.Error(LogType.SyncTable, string.Format("上传长期车信息失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", cardList.Count));
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传长期车信息时出错....错误信息:", ex);
                    this.LogListView.Error(LogType.LogError, "上传长期车信息时出错.", ex);
                }
            }
            Logger.GetRoot().Debug("退出线程UploadMonthCarInfo");
            RunningProcesses.Remove("UploadMonthCarInfo");
        }

        /// <summary>
        /// 上传删除场内记录
        /// </summary>
        private void UploadDeleteParkData()
        {
            System.Threading.Thread.Sleep(3000);
            RunningProcesses.Add("UploadDeleteParkData");
            bool firstEntry = true;
            // Ten times the base interval; with UploadInfoInterval 10 that is 100 seconds between
            // rounds.
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 1000 * 10;
            int spanTime = 0;
            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;
                try
                {
                    var area = ObjectFactory.GetService<AreaService>().GetRealtimeSpaces();
                    // Up to 5 in-park records that were deleted locally and are waiting to be
                    // reported.
                    List<CarOutModel> list = ObjectFactory.GetService<CarService>().GetDeleteParkOutList(5);

                    if (list != null && list.Count > 0)
                    {
                        UploadDeleteParkDataReqPack packData = new UploadDeleteParkDataReqPack();
                        packData.ReqData = new UploadDeleteParkDataReqPack.CarParkOutDataReqData();
                        packData.ReqData.request_data = new UploadDeleteParkDataReqPack.RequestData();
                        packData.ReqData.request_data.message = new List<UploadDeleteParkDataReqPack.Datas>();
                        packData.ReqData.biz_type = PELRIRIOConfig.FuncName_UploadDeleteDInfo;
                        packData.ReqData.group_id = PELRIRIOConfig.GroupId;
                        packData.ReqData.park_id = PELRIRIOConfig.ParkId;
                        packData.ReqData.request_key = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
                        packData.ReqData.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                        packData.ObjectID = packData.ReqData.request_key;
                        // Unlike the other packages, this one fills carParkId, msgtype 0 and the
                        // topic remove_car_info, and the items go in message instead of data.
                        packData.ReqData.request_data.carParkId = PELRIRIOConfig.ParkId;
                        packData.ReqData.request_data.count = list.Count;
                        packData.ReqData.request_data.msgtype = "0";
                        packData.ReqData.request_data.topic = "remove_car_info";
                        packData.SendMsgId = packData.ReqData.request_key;
                        foreach (CarOutModel carItem in list)
                        {
                            var carOut = carItem;
                            var cardInfo = ObjectFactory.GetService<CardService>().GetCard(carOut.CardNo);
                            var data = new UploadDeleteParkDataReqPack.Datas();
                            data.car_park_id = PELRIRIOConfig.ParkId.ToString();
                            // The exit sequence number is used as both record_id and source_id.
                            data.record_id = carOut.OutSeqNo.ToString();
                            data.source_id = data.record_id;
                            // Fixed source and type texts; every deleted record is reported as an
                            // abnormal entry.
                            data.data_source = "selmelix";
                            data.data_type = "abnormalentry";
                            data.reservation = "0";
                            data.remarks = string.Empty;
                            data.plate_no = carOut.LicensePlate;
                            data.entering_datetime = carOut.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                            // Cashier and event time come from the first detail, when there is
                            // one; otherwise they stay unset.
                            if (carOut.Details != null && carOut.Details.Count > 0)
                            {
                                data.cashier_id = carOut.Details[0].OutWatcher.ToString();
                                data.cashier_name = "";
                                // The format yyy pads the year to at least three digits, so a
                                // four-digit year prints the same as with yyyy.
                                data.event_time = carOut.Details[0].OutDate.ToString("yyy-MM-dd HH:mm:ss");
                            }
                            // Card type fields are set only when the record has a card number. A
                            // blank number leaves them unset; a number with no card gives 13 and
                            // the plain-car name.
                            if (!string.IsNullOrWhiteSpace(carOut.CardNo))
                            {
                                if (cardInfo != null)
                                {
                                    data.entering_type = GetCarInType(cardInfo.ParkCardTypeID);
                                    data.car_type_name = GetCarKindsTypeName(cardInfo.ParkCardTypeID);
                                    data.car_type = GetCarKindsType(cardInfo.ParkCardTypeID);
                                }
                                else
                                {
                                    data.car_type_name = "普通车";
                                    data.car_type = 13;
                                }

                            }
                            // The card's latest exit decides the image and lane. Entries whose
                            // lookup returns null keep those fields empty.
                            var lastOut = ObjectFactory.GetService<CarService>().GetLastCarOutByCardNo(carOut.CardNo);
                            if (lastOut != null)
                            {
                                // Fetches the latest exit again and reads Details[0]; an empty
                                // details list throws, and the catch drops this round's batch.
                                var inController = ObjectFactory.GetService<ControllerService>().GetControllerByNo(ObjectFactory.GetService<CarService>().GetLastCarOutByCardNo(carOut.CardNo).Details[0].InControllerNo);
                                // The image path is the local exit photo path, not an OSS URL.
                                data.image_path = ObjectFactory.GetService<CarService>().GetLastCarOutByCardNo(carOut.CardNo).Details[0].OutPhoto;
                                if (inController != null)
                                {
                                    data.lane_id = inController.DeviceID.ToString();
                                    data.lane_name = inController.FullName;
                                }
                            }
                            // Sends the count of free stalls at send time, as text, in the parking
                            // space field.
                            data.parking_space_no = ObjectFactory.GetService<AreaService>().GetRealtimeStallInfo().Available.ToString();
                            packData.ReqData.request_data.message.Add(data);
                        }

                        if (!(Status == CommunicatorStatus.Disabling))
                        {
                            Logger.GetRoot().Info(string.Format("正在上传删除场内记录...总计{0}条数据.", list.Count));
                            this.LogListView.Info(LogType.SyncTable, string.Format("正在上传删除场内记录...总计{0}条数据.", list.Count));
                            int ret = SendOnce(new List<Package> {packData}, PELRIRIOConfig.TopicUpLoad, 
                                PELRIRIOConfig.Upload_Tag_DeleteRecords, 1, 0);
                            if (ret == (int)SendProcessResult.Succeed)
                            {
                                foreach (CarOutModel outModel in list)
                                {
                                    var carOut = outModel;
                                    // Marks by OutSeqNo, the same value sent as record_id.
                                    ObjectFactory.GetService<CarService>().UpdateDeleteParkOutSendflag(carOut.OutSeqNo);
                                    Logger.GetRoot().Info(string.Format("上传删除场内记录成功.车牌号={0},进场时间={1}", carOut.LicensePlate, carOut.InDate.ToString("yyyy-MM-dd HH:mm:ss")));
                                }
                                Logger.GetRoot().Info(string.Format("上传删除场内记录成功..总计{0}条数据.", list.Count));
                                this.LogListView.Info(LogType.SyncTable, string.Format("上传删除场内记录成功..总计{0}条数据.", list.Count));
                            }
                            else
                            {
                                Logger.GetRoot().Error(string.Format("上传删除场内记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                                this.LogListView.Error(LogType.SyncTable, string.Format("上传删除场内记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传删除场内记录时出错....错误信息:", ex);
                    this.LogListView.Error(LogType.LogError, "上传删除场内记录时出错.", ex);
                }
            }
            Logger.GetRoot().Debug("退出线程UploadDeleteParkData");
            RunningProcesses.Remove("UploadDeleteParkData");
        }
        /// <summary>
        /// 上传异常过车记录
        /// </summary>
        private void UploadAnomalyOutParkInfo()
        {
            RunningProcesses.Add("UploadAnomalyOutParkInfo");
            bool firstEntry = true;
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 1000;
            int spanTime = 0;
            // Services are fetched once, before the loop, and reused every round.
            var cardService = ObjectFactory.GetService<CardService>();
            var abnormalDataService = ObjectFactory.GetService<AbnormalDataService>();
            var areaService = ObjectFactory.GetService<AreaService>();
            var controllerService = ObjectFactory.GetService<ControllerService>();
            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }

                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }

                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;
                try
                {
                    // Up to 5 abnormal gate openings.
                    List<AbnormalDataModel> list = abnormalDataService.GetAbnormalOpenGateList(5);

                    if (list != null && list.Count > 0)
                    {
                        UploadAnomalyOutInfoReqPack packData = new UploadAnomalyOutInfoReqPack();
                        packData.ReqData = new UploadAnomalyOutInfoReqPack.CarParkOutDataReqData();
                        packData.ReqData.request_data = new UploadAnomalyOutInfoReqPack.RequestData();
                        packData.ReqData.request_data.data = new List<UploadAnomalyOutInfoReqPack.Datas>();
                        packData.ReqData.biz_type = PELRIRIOConfig.FuncName_UploadAnomalyOutInfo;
                        packData.ReqData.group_id = PELRIRIOConfig.GroupId;
                        packData.ReqData.park_id = PELRIRIOConfig.ParkId;
                        packData.ReqData.request_key = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
                        packData.ReqData.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                        packData.ObjectID = packData.ReqData.request_key;
                        packData.ReqData.request_data.parkId = PELRIRIOConfig.ParkId;
                        packData.ReqData.request_data.count = list.Count;
                        packData.SendMsgId = packData.ReqData.request_key;
                        foreach (AbnormalDataModel model in list)
                        {
                            var carData = new UploadAnomalyOutInfoReqPack.Datas();
                            carData.amount = 0;
                            carData.car_type = string.Empty;
                            // Channel id is the controller address from the abnormal row; the
                            // channel name is added below only when the controller number
                            // resolves.
                            carData.channelID = model.ControlAddr;
                            carData.chargeRuleID = 0;
                            carData.chargeRuleName = string.Empty;
                            // A fresh GUID per item, not the stored entry guid, since these
                            // openings have no stay to link to.
                            carData.guid = string.Format("{0}_{1}", PELRIRIOConfig.ParkId, Guid.NewGuid().ToString());
                            carData.inRecordId = 0;
                            carData.inTime = string.Empty;
                            carData.licensePlateNumber = string.Empty;
                            carData.operator_name = model.OperName;
                            carData.operatorID = model.OperID;
                            carData.outTime = model.OccurDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                            carData.record_id = model.AutoId;
                            carData.remarks1 = string.Empty;
                            if (!string.IsNullOrWhiteSpace(model.ControllerNo))
                            {
                                var controller = controllerService.GetControllerByNo(model.ControllerNo);
                                if (controller != null)
                                    carData.channelName = string.IsNullOrWhiteSpace(controller.ControllerNo) ? controller.FullName : controller.ControllerNo;
                            }

                            packData.ReqData.request_data.data.Add(carData);
                        }

                        if (!(Status == CommunicatorStatus.Disabling))
                        {
                            Logger.GetRoot().Info(string.Format("正在上传异常出场记录...总计{0}条数据.", list.Count));
                            this.LogListView.Info(LogType.SyncTable, string.Format("正在上传异常出场记录...总计{0}条数据.", list.Count));
                            int ret = SendOnce(new List<Package> {packData}, PELRIRIOConfig.TopicUpLoad, 
                                PELRIRIOConfig.Upload_Tag_AnomalyOutinfo, 1, 0);
                            // A successful send is only logged; this loop makes no update call on
                            // the rows.
                            if (ret == (int)SendProcessResult.Succeed)
                            {
                                Logger.GetRoot().Info(string.Format("上传异常出场记录成功..总计{0}条数据.", list.Count));
                                this.LogListView.Info(LogType.SyncTable, string.Format("上传异常出场记录成功..总计{0}条数据.", list.Count));
                            }
                            else
                            {
                                Logger.GetRoot().Error(string.Format("上传异常出场记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                                this.LogListView.Error(LogType.SyncTable, string.Format("上传异常出场记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传异常出场记录时出错....错误信息:", ex);
                    this.LogListView.Error(LogType.SyncTable, "上传异常出场记录时出错....错误信息:", ex);
                }

                // A 90-second pause after each round, on top of the interval wait.
                Thread.Sleep(90000);
            }
            Logger.GetRoot().Debug("退出线程UploadAnomalyOutParkInfo");
            RunningProcesses.Remove("UploadAnomalyOutParkInfo");
        }
        /// <summary>
        /// 上传场内中央缴费记录(临停中央收费)
        /// </summary>
        private void UploadParkInCenterPayRecord()
        {
            // No startup delay, unlike the entry and exit loops.
            RunningProcesses.Add("UploadParkInCenterPayRecord");
            bool firstEntry = true;
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 1000;
            int spanTime = 0;

            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
              
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;

                try
                {
                    // Up to 5 central payments made while the car is still inside; they use the
                    // InChargeCenterModel branch of GetPayRecordPackage.
                    IList<InChargeCenterModel> list = ObjectFactory.GetService<DealService>().GetUploadInChargeCenterDataList(5);
                    UploadParkPayInfoReqPack pack = GetPayRecordPackage(list);
                    if (pack == null)
                    {
                        continue;
                    }

                    Logger.GetRoot().Info(string.Format("正在上传场内中央缴费记录(中央收费场内)...总计{0}条数据.", list.Count));
                    this.LogListView.Info(LogType.SyncTable, string.Format("正在上传场内中央缴费记录(中央收费场内)...总计{0}条数据.", list.Count));
                    // All three payment loops send with the same cost-upload tag.
                    int ret = SendOnce(new List<Package> {pack}, PELRIRIOConfig.TopicUpLoad, 
                        PELRIRIOConfig.Upload_CostUpload, 1, 0);
                    if (ret == (int)SendProcessResult.Succeed)
                    {
                        foreach (InChargeCenterModel model in list)
                        {
                            // Marks each payment by its AutoId as text.
                            ObjectFactory.GetService<DealService>().UpdateUploadInChargeCenterRecord(model.AutoId.ToString());
                            Logger.GetRoot().Info(string.Format("上传场内中央缴费记录成功.卡号={0},缴费时间={1}.", model.CardNo, model.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                        Logger.GetRoot().Info(string.Format("上传场内中央缴费记录成功.总计{0}条数据.", list.Count));
                        this.LogListView.Info(LogType.SyncTable, string.Format("上传场内中央缴费记录成功成功.总计{0}条数据.", list.Count));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传场内中央缴费记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                        this.LogListView.Error(LogType.SyncTable, string.Format("上传场内中央缴费记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传场内中央缴费记录时出错....错误信息", ex);
                    this.LogListView.Error(LogType.LogError, "上传场内中央缴费记录时出错.", ex);
                }
                // Half a second between rounds, besides the interval wait.
                System.Threading.Thread.Sleep(500);
            }
            Logger.GetRoot().Debug("退出线程UploadParkInCenterPayRecord");
            RunningProcesses.Remove("UploadParkInCenterPayRecord");
        }
        /// <summary>
        /// 上传出场后中央缴费记录
        /// </summary>
        private void UploadParkOutCenterPayRecord()
        {
            RunningProcesses.Add("UploadParkOutCenterPayRecord");
            bool firstEntry = true;
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 1000;
            int spanTime = 0;

            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
              
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;

                try
                {
                    // Up to 5 central payments made after exit, built by the
                    // InOutChargeCenterModel branch.
                    IList<InOutChargeCenterModel> list = ObjectFactory.GetService<DealService>().GetUploadInOutChargeCenterDataList(5);
                    UploadParkPayInfoReqPack pack = GetPayRecordPackage(list);
                    if (pack == null)
                    {
                        continue;
                    }

                    Logger.GetRoot().Info(string.Format("正在上传出场后中央缴费记录...总计{0}条数据.", list.Count));
                    this.LogListView.Info(LogType.SyncTable, string.Format("正在上传出场后中央缴费记录...总计{0}条数据.", list.Count));
                    int ret = SendOnce(new List<Package> {pack}, PELRIRIOConfig.TopicUpLoad, 
                        PELRIRIOConfig.Upload_CostUpload, 1, 0);
                    if (ret == (int)SendProcessResult.Succeed)
                    {
                        foreach (InOutChargeCenterModel model in list)
                        {
                            // Marks each payment by its AutoId as text.
                            ObjectFactory.GetService<DealService>().UpdateUploadInOutChargeCenterRecord(model.AutoId.ToString());
                            Logger.GetRoot().Info(string.Format("上传出场后中央缴费记录成功.卡号={0},缴费时间={1}.", model.CardNo, model.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                        Logger.GetRoot().Info(string.Format("上传出场后中央缴费记录..总计{0}条数据.", list.Count));
                        this.LogListView.Info(LogType.SyncTable, string.Format("上传出场后中央缴费记录..总计{0}条数据.", list.Count));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传出场后中央缴费记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                        this.LogListView.Error(LogType.SyncTable, string.Format("上传出场后中央缴费记录失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                    }

                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传出场后中央缴费记录时出错....错误信息", ex);
                    this.LogListView.Error(LogType.LogError, "上传出场后中央缴费记录时出错.", ex);
                }
                System.Threading.Thread.Sleep(500);
            }
            Logger.GetRoot().Debug("退出线程UploadParkOutCenterPayRecord");
            RunningProcesses.Remove("UploadParkOutCenterPayRecord");
        }
        /// <summary>
        /// 上传离场缴纳的停车费
        /// </summary>
        private void UploadParkOutPayRecord()
        {
            RunningProcesses.Add("UploadParkOutPayRecord");
            bool firstEntry = true;
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 1000;
            int spanTime = 0;

            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
               
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;

                try
                {
                    // Up to 5 exit payment details, built by the CarOutDetailModel branch.
                    IList<CarOutDetailModel> list = ObjectFactory.GetService<CarService>().GetParkInOutDetailList(5);
                    UploadParkPayInfoReqPack pack = GetPayRecordPackage(list);
                    if (pack == null)
                    {
                        continue;
                    }

                    Logger.GetRoot().Info(string.Format("正在上传收费记录(出口缴费)...总计{0}条数据.", list.Count));
                    this.LogListView.Info(LogType.SyncTable, string.Format("正在上传收费记录(出口缴费)...总计{0}条数据.", list.Count));
                    int ret = SendOnce(new List<Package> {pack}, PELRIRIOConfig.TopicUpLoad, 
                        PELRIRIOConfig.Upload_CostUpload, 1, 0);
                    if (ret == (int)SendProcessResult.Succeed)
                    {
                        foreach (CarOutDetailModel model in list)
                        {
                            // Marks each detail by its AutoID. The success log prints the plate as
                            // the card number.
                            ObjectFactory.GetService<CarService>().UpdateInOutDataDetailHasSend(model.AutoID);
                            Logger.GetRoot().Info(string.Format("上传收费记录(出口缴费)成功.卡号={0},缴费时间={1}.", model.InLicensePlate, model.ChargeDate.ToString("yyyy-MM-dd HH:mm:ss")));
                            
                        }
                        Logger.GetRoot().Info(string.Format("上传上传收费记录(出口缴费)成功..总计{0}条数据.", list.Count));
                        this.LogListView.Info(LogType.SyncTable, string.Format("上传上传收费记录(出口缴费)成功..总计{0}条数据.", list.Count));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传上传收费记录(出口缴费)失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                        this.LogListView.Error(LogType.SyncTable, string.Format("上传上传收费记录(出口缴费)失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                    }

                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传出口缴费记录时出错....错误信息", ex);
                    this.LogListView.Error(LogType.LogError, "上传出口缴费记录时出错.", ex);
                }
                System.Threading.Thread.Sleep(500);
            }
            Logger.GetRoot().Debug("退出线程UploadParkOutPayRecord");
            RunningProcesses.Remove("UploadParkOutPayRecord");
        }
        /// <summary>
        /// 支付缴费记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="records"></param>
        /// <returns></returns>
        private UploadParkPayInfoReqPack GetPayRecordPackage<T>(IList<T> records)
        {
            // Null or empty input returns null; callers skip sending on null.
            if (records == null || records.Count <= 0)
                return null;
            UploadParkPayInfoReqPack packData = new UploadParkPayInfoReqPack();
            packData.ReqData = new UploadParkPayInfoReqPack.CarParkOutDataReqData();
            packData.ReqData.request_data = new UploadParkPayInfoReqPack.RequestData();
            packData.ReqData.request_data.data = new List<UploadParkPayInfoReqPack.Datas>();
            packData.ReqData.biz_type = PELRIRIOConfig.FuncName_UploadPayInfo;
            packData.ReqData.group_id = PELRIRIOConfig.GroupId;
            packData.ReqData.park_id = PELRIRIOConfig.ParkId;
            packData.ReqData.request_key = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
            packData.ReqData.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
            packData.ObjectID = packData.ReqData.request_key;
            packData.ReqData.request_data.parkId = PELRIRIOConfig.ParkId;
            packData.ReqData.request_data.count = records.Count;
            packData.SendMsgId = packData.ReqData.request_key;
            foreach (var obj in records)
            {
                // Payment taken at the exit. The linked entry comes from InSeqNo, and the lane is
                // the entry controller named in the detail.
                if (obj is CarOutDetailModel)
                {
                    var pay = obj as CarOutDetailModel;
                    // Charger is converted to an operator id; an unknown operator leaves
                    // operatorName empty.
                    var oper = ObjectFactory.GetService<OperatorService>().GetOperatorByID(Convert.ToInt32(pay.Charger));
                    // Its CardNo is read on the next line with no null check, so a missing entry
                    // throws and the caller drops the batch.
                    var carIn = ObjectFactory.GetService<CarService>().GetCarIn(Convert.ToInt32(pay.InSeqNo));
                    var cardInfo = ObjectFactory.GetService<CardService>().GetCard(carIn.CardNo);
                    // Same insert-then-read guid keyed by the entry id, so the payment carries the
                    // guid of its entry and exit.
                    ObjectFactory.GetService<CarService>().InsertParkInOutGuIDValue(carIn.CardInID, Guid.NewGuid().ToString());
                    var guid = string.Format("{0}_{1}", PELRIRIOConfig.ParkId, ObjectFactory.GetService<CarService>().GetCarInGuid(carIn.CardInID));
                    // Channel fields come from the entry controller, lane 0 and an empty name when
                    // none is found.
                    var inController = ObjectFactory.GetService<ControllerService>().GetControllerByNo(pay.InControllerNo);
                    UploadParkPayInfoReqPack.Datas data = new UploadParkPayInfoReqPack.Datas();
                    data.record_id = pay.AutoID;
                    data.amountType = 0;
                    data.charge_channel = "1000";
                    data.charge_terminal = "1000";
                    data.chargeDt = pay.ChargeDate.ToString("yyyy-MM-dd HH:mm:ss");
                    data.chargeRuleID = 0;
                    data.chargeRuleName = pay.CarTypeName;
                    data.chargeSource = 0;
                    data.chargeTypeId = Convert.ToInt32(pay.PayType);
                    data.deformityImage = string.Empty;
                    data.extend = string.Empty;
                    data.guid = guid;
                    data.inTime = pay.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                    data.operatorID = Convert.ToInt32(pay.Charger);
                    data.outTime = pay.OutDate.ToString("yyyy-MM-dd HH:mm:ss");
                    // Money in cents, and free records send 0. Convert.ToInt32 rounds half to
                    // even: 12.345 gives 1234.5, rounded to 1234.
                    data.paidAmount = pay.IsFree ? 0 : Convert.ToInt32(pay.Amount * 100);
                    data.receivablAmount = pay.IsFree ? 0 : Convert.ToInt32(pay.Aeceivable * 100);
                    // Reduction is receivable minus paid; receivable 10.00 and paid 8.00 give 1000
                    // - 800 = 200.
                    data.reductionAmount = data.receivablAmount - data.paidAmount;
                    data.reductionType = 0;
                    data.reductionTypeName = string.Empty;
                    data.remarks1 = string.Empty;
                    data.remarks2 = string.Empty;
                    // Parking time as reported by ChargeTime, converted to int.
                    data.stopTime = Convert.ToInt32(pay.ChargeTime);
                    data.userName = cardInfo != null && cardInfo.UserInfo != null ? cardInfo.UserInfo.FstName : "临时车";
                    data.version = string.Empty;
                    data.licensePlateNumber = pay.InLicensePlate;
                    data.operatorName = oper != null ? oper.OperName : "";
                    data.carTypeName = cardInfo != null ? GetCarKindsTypeName(cardInfo.ParkCardTypeID):"普通车";
                    data.carType = cardInfo != null ? GetCarKindsType(cardInfo.ParkCardTypeID):13;
                    data.chargeChannelID = inController != null ? inController.DeviceID:0 ;
                    data.chargeChannelName = inController != null ? (string.IsNullOrWhiteSpace(inController.ControllerNo) ? inController.FullName : inController.ControllerNo):"";
                    data.park_in_record_id = Convert.ToInt32(carIn.CardInID);
                    // The exit id comes from the detail's CardInOutID, cast without a range check.
                    data.park_out_record_id = (int)pay.CardInOutID;

                    packData.ReqData.request_data.data.Add(data);
                }
                else if (obj is InOutChargeCenterModel)
                {
                    // Central payment after exit. Its nullable fields are read with .Value, so a
                    // missing value throws and the caller drops the batch.
                    var pay = obj as  InOutChargeCenterModel;
                    var cardInfo = ObjectFactory.GetService<CardService>().GetCard(pay.CardNo);
                    // The plate comes from the car registered to the card, or is empty when none
                    // is registered.
                    var carIn = ObjectFactory.GetService<CarService>().GetCarByCardNo(pay.CardNo);
                    ObjectFactory.GetService<CarService>().InsertParkInOutGuIDValue(pay.CardInId.ToString(), Guid.NewGuid().ToString());
                    var guid = string.Format("{0}_{1}", PELRIRIOConfig.ParkId, ObjectFactory.GetService<CarService>().GetCarInGuid(pay.CardInId.ToString()));
                    UploadParkPayInfoReqPack.Datas data = new UploadParkPayInfoReqPack.Datas();
                    data.record_id = Convert.ToInt32(pay.AutoId);
                    data.amountType = 0;
                    data.charge_channel = "1000";
                    data.charge_terminal = "1000";
                    data.chargeChannelID = 0;
                    // The charging workstation number fills both the channel name and the operator
                    // name; channel id is 0.
                    data.chargeChannelName = pay.ChargeWorkStationNo;
                    data.chargeDt = pay.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    data.chargeRuleID = 0;
                    data.chargeRuleName = pay.CarTypeName;
                    data.chargeSource = 0;
                    // PayType, Charger, the in and out times and ChargeTime must all have values;
                    // any null throws InvalidOperationException.
                    data.chargeTypeId = pay.PayType.Value;
                    data.deformityImage = string.Empty;
                    data.extend = string.Empty;
                    data.guid = guid;
                    data.inTime = pay.ChargeInDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    data.operatorID = pay.Charger.Value;
                    data.operatorName = pay.ChargeWorkStationNo;
                    data.outTime = pay.ChargeOutDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    // A free payment counts only when IsFree has a value and is true; null counts
                    // as not free.
                    data.paidAmount = (pay.IsFree.HasValue && pay.IsFree.Value) ? 0 : Convert.ToInt32(pay.Amount * 100);
                    data.receivablAmount = (pay.IsFree.HasValue && pay.IsFree.Value) ? 0 : Convert.ToInt32(pay.Aeceivable * 100);
                    data.reductionAmount = data.receivablAmount - data.paidAmount;
                    data.reductionType = 0;
                    data.reductionTypeName = string.Empty;
                    data.remarks1 = string.Empty;
                    data.remarks2 = string.Empty;
                    data.stopTime = Convert.ToInt32(pay.ChargeTime.Value);
                    data.userName = cardInfo != null && cardInfo.UserInfo != null ? cardInfo.UserInfo.FstName : "临时车";
                    data.version = string.Empty;
                    data.licensePlateNumber = carIn != null ? carIn.LicensePlate : "";
                    data.carTypeName = cardInfo != null ? GetCarKindsTypeName(cardInfo.ParkCardTypeID):"";
                    data.carType = cardInfo != null ? GetCarKindsType(cardInfo.ParkCardTypeID):13;
                    // The entry id fills both the in and out record ids; this model carries no
                    // separate exit id.
                    data.park_in_record_id = (int)pay.CardInId.Value;
                    data.park_out_record_id = (int)pay.CardInId.Value;

                    packData.ReqData.request_data.data.Add(data);
                }
                else if (obj is InChargeCenterModel)
                {
                    // Central payment while the car is inside, built like the branch above.
                    var pay = obj as InChargeCenterModel;
                    var cardInfo = ObjectFactory.GetService<CardService>().GetCard(pay.CardNo);
                    var carIn = ObjectFactory.GetService<CarService>().GetCarByCardNo(pay.CardNo);
                    ObjectFactory.GetService<CarService>().InsertParkInOutGuIDValue(pay.CardInId.ToString(), Guid.NewGuid().ToString());
                    var guid = string.Format("{0}_{1}", PELRIRIOConfig.ParkId, ObjectFactory.GetService<CarService>().GetCarInGuid(pay.CardInId.ToString()));
                    UploadParkPayInfoReqPack.Datas data = new UploadParkPayInfoReqPack.Datas();
                    data.record_id = Convert.ToInt32(pay.AutoId);
                    data.operatorID = pay.Charger.Value;
                    data.amountType = 0;
                    data.userName = cardInfo != null && cardInfo.UserInfo != null ? cardInfo.UserInfo.FstName : "临时车";
                    data.version = string.Empty;
                    data.charge_channel = "1000";
                    data.charge_terminal = "1000";
                    data.chargeChannelID = 0;
                    data.chargeChannelName = pay.ChargeWorkStationNo;
                    data.chargeDt = pay.ChargeDateTime.ToString("yyyy-MM-dd HH:mm:ss");
                    data.chargeRuleID = 0;
                    data.chargeRuleName = pay.CarTypeName;
                    data.chargeSource = 0;
                    data.chargeTypeId = pay.PayType.Value;
                    data.deformityImage = string.Empty;
                    data.extend = string.Empty;
                    data.guid = guid;
                    data.inTime = pay.ChargeInDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    data.operatorName =  pay.ChargeWorkStationNo;
                    data.outTime = pay.ChargeOutDateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
                    // IsFree is a plain bool in this model, so no null check is needed.
                    data.paidAmount = pay.IsFree ? 0 : Convert.ToInt32(pay.Amount * 100);
                    data.receivablAmount =pay.IsFree? 0 : Convert.ToInt32(pay.Aeceivable * 100);
                    data.reductionAmount = data.receivablAmount - data.paidAmount;
                    data.reductionType = 0;
                    data.reductionTypeName = string.Empty;
                    data.remarks1 = string.Empty;
                    data.remarks2 = string.Empty;
                    data.stopTime = Convert.ToInt32(pay.ChargeTime.Value);
                    data.licensePlateNumber = carIn != null ? carIn.LicensePlate : "";
                    data.carTypeName = cardInfo != null ? GetCarKindsTypeName(cardInfo.ParkCardTypeID):"";
                    data.carType = cardInfo != null ? GetCarKindsType(cardInfo.ParkCardTypeID):13;
                    // Both record ids are the entry id, cast from CardInId.
                    data.park_in_record_id = (int)pay.CardInId;
                    data.park_out_record_id = (int)pay.CardInId;

                    packData.ReqData.request_data.data.Add(data);
                }
            }

            // One data item per record of the three known types; records of any other type are
            // skipped, though count includes them.
            return packData;
        }

        /// <summary>
        /// 上传长期用户信息
        /// </summary>
        private void UploadLongUserInfo()
        {
            // Delays the first poll 3 seconds after the thread starts.
            System.Threading.Thread.Sleep(3000);
            RunningProcesses.Add("UploadLongUserInfo");
            bool firstEntry = true;
            // Five times the base interval between rounds.
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 5 * 1000;
            int spanTime = 0;

            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
               
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;

                try
                {
                    // Same query as UploadMonthCarInfo, but packed in the long-user format.
                    List<CardModel> cardList = ObjectFactory.GetService<CardService>().GetUploadCarUserListDataCount(ParkCardType.Monthly, 5);
                    UploadLongUserInfoReqPack pack = GetLongUserPackage(cardList);
                    if (pack == null)
                    {
                        continue;
                    }
                    Logger.GetRoot().Info(string.Format("正在上传长期用户信息...总计{0}条数据.", cardList.Count));
                    this.LogListView.Info(LogType.SyncTable, string.Format("正在上传长期用户信息...总计{0}条数据.", cardList.Count));
                    // The long-user function name doubles as the message tag.
                    int ret = SendOnce(new List<Package> {pack}, PELRIRIOConfig.TopicUpLoad, 
                        PELRIRIOConfig.FuncName_UploadLongUserInfo, 1, 0);
                    if (ret == (int)SendProcessResult.Succeed)
                    {
                        foreach (CardModel model in cardList)
                        {
                            // Marks each card with its expiry date and card number, as
                            // UploadMonthCarInfo does.
                            ObjectFactory.GetService<CardService>().UpdateParkCardInfoSendFlag(model.ExpiryDate, model.CardNo);
                            Logger.GetRoot().Info(string.Format("上传长期用户信息成功.卡号={0},截止时间={1}.", model.CardNo, model.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss")));
                        }
                        Logger.GetRoot().Info(string.Format("上传长期用户信息成功..总计{0}条数据.", cardList.Count));
                        this.LogListView.Info(LogType.SyncTable, string.Format("上传长期用户信息成功..总计{0}条数据.", cardList.Count));
                    }
                    else
                    {
                        Logger.GetRoot().Error(string.Format("上传长期用户信息失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", cardList.Count));
                        this.LogListView.Error(LogType.SyncTable, string.Format("上传长期用户信息失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", cardList.Count));
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传长期用户信息时异常.", ex);
                    this.LogListView.Error(LogType.LogError, "上传长期用户信息时异常.", ex);
                }
                // A 25-second pause after every round, besides the interval wait.
                System.Threading.Thread.Sleep(25000);
            }
            Logger.GetRoot().Debug("退出线程UploadLongUserInfo");
            RunningProcesses.Remove("UploadLongUserInfo");
        }
        /// <summary>
        /// GetLongUserPackage
        /// </summary>
        /// <param name="records"></param>
        /// <returns></returns>
        private UploadLongUserInfoReqPack GetLongUserPackage(IList<CardModel> records)
        {
            // Null or empty input returns null.
            if (records == null || records.Count <= 0)
                return null;
            UploadLongUserInfoReqPack packData = new UploadLongUserInfoReqPack();
            packData.ReqData = new UploadLongUserInfoReqPack.LongUserInfoReqData();
            packData.ReqData.request_data = new UploadLongUserInfoReqPack.RequestData();
            packData.ReqData.request_data.data = new List<UploadLongUserInfoReqPack.Datas>();
            packData.ReqData.biz_type = PELRIRIOConfig.FuncName_UploadLongUserInfo;
            packData.ReqData.group_id = PELRIRIOConfig.GroupId;
            packData.ReqData.park_id = PELRIRIOConfig.ParkId;
            packData.ReqData.request_key = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
            packData.ReqData.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
            packData.ObjectID = packData.ReqData.request_key;
            packData.ReqData.request_data.parkId = PELRIRIOConfig.ParkId;
            packData.ReqData.request_data.count = records.Count;
            // A new command number per package: park id, an underscore and a GUID. serial_number
            // is just the park id.
            packData.ReqData.request_data.command_no = string.Format("{0}_{1}", PELRIRIOConfig.ParkId.ToString(), Guid.NewGuid().ToString());
            packData.ReqData.request_data.serial_number = PELRIRIOConfig.ParkId.ToString();
            // The construction-time stamp, not the send time.
            packData.ReqData.request_data.event_time = PELRIRIOConfig.Event_Time;
            packData.SendMsgId = packData.ReqData.request_key;
            foreach (var obj in records)
            {
                UploadLongUserInfoReqPack.Datas data = new UploadLongUserInfoReqPack.Datas();
                var carInfo = ObjectFactory.GetService<CarService>().GetCarByCardNo(obj.CardNo);
                data.user_propertiy = string.Empty; ;
                data.user_no = obj.UserNo;                
                data.record_id = obj.AutoId;
                data.act = "1";
                // Cents as unrounded text, unlike the floored integer in UploadMonthCarInfo.
                data.balance = (obj.OpenAmount * 100).ToString();
                data.car_style_id = string.Empty;
                data.card_code = obj.CardNo;
                data.charge_rule_id = string.Empty; ;
                data.charge_user_type = string.Empty;
                data.data_source = "0";
                data.source_id = data.record_id.ToString();
                data.end_time = obj.ExpiryDate.ToString("yyyy-MM-dd HH:mm:ss");
                // event_time carries the issue date; the validity period runs from StartDate to
                // ExpiryDate.
                data.event_time = obj.IssueDate.ToString("yyyy-MM-dd HH:mm:ss");
                data.is_deactivated = "0";
                data.operater_name = obj.IssueOperName;
                data.parking_space_number = string.Empty; ;
                data.product_id = string.Empty;
                data.remarks1 = string.Empty;
                data.remarks2 = string.Empty;
                data.start_time = obj.StartDate.ToString("yyyy-MM-dd HH:mm:ss");
                data.user_propertiy = string.Empty;
                if (carInfo != null)
                {
                    data.car_color = carInfo.ColorName;
                    data.car_label = carInfo.BrandName;
                    data.plate_no = carInfo.LicensePlate;
                }
                else
                {
                    data.car_color = "";
                    data.car_label = "";
                    data.plate_no = "";
                    // A card with no registered car is still sent, with empty plate, colour and
                    // brand fields, and the gap is logged.
                    Logger.GetRoot().Info(string.Format("无关联的长期用户信息...卡号={0}条数据.", obj.CardNo));
                }
                // A fresh user lookup by UserNo supplies phone, address and remark; with no user
                // those fields are left unset.
                var userInfo = ObjectFactory.GetService<UserService>().GetUser(obj.UserNo);
                if (userInfo != null)
                {
                    data.user_tel = userInfo.Mobile;
                    data.user_address = userInfo.HomeAddr;
                    data.user_information = userInfo.Remark;
                    data.user_tel = userInfo.Mobile;
                }
                packData.ReqData.request_data.data.Add(data);
            }

            return packData;
        }

        /// <summary>
        /// 设备异常报警
        /// </summary>
        private void UploadDeviceErrorInfo()
        {
            RunningProcesses.Add("UploadDeviceErrorInfo");
            bool firstEntry = true;
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 1000;
            int spanTime = 0;
            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
              
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;
                try
                {
                    // Up to 5 device status entries waiting to be sent as alarms.
                    List<MonDeviceStatusModel> list = ObjectFactory.GetService<MonDeviceStatusService>().GetUploadMonDeviceList(5);
                    if (list != null && list.Count > 0)
                    {
                        UploadDeviceErrorInfoReqPack packData = new UploadDeviceErrorInfoReqPack();
                        packData.ReqData = new UploadDeviceErrorInfoReqPack.DeviceErrorInfoReqData();
                        packData.ReqData.request_data = new UploadDeviceErrorInfoReqPack.RequestData();
                        packData.ReqData.request_data.message = new List<UploadDeviceErrorInfoReqPack.MessageData>();
                        packData.ReqData.biz_type = PELRIRIOConfig.FuncName_UploadDeviceAnomalyInfo;
                        packData.ReqData.group_id = PELRIRIOConfig.GroupId;
                        packData.ReqData.park_id = PELRIRIOConfig.ParkId;
                        packData.ReqData.request_key = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
                        packData.ReqData.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                        packData.ObjectID = packData.ReqData.request_key;
                        packData.ReqData.request_data.parkId = PELRIRIOConfig.ParkId;
                        packData.ReqData.request_data.count = list.Count;
                        // Besides parkId, the header carries the park id as text in carParkId, the
                        // type warninfo, msgtype 0 and the topic warn_info.
                        packData.ReqData.request_data.carParkId = PELRIRIOConfig.ParkId.ToString();
                        packData.ReqData.request_data.datatype = "warninfo";
                        packData.ReqData.request_data.msgtype = "0";
                        packData.ReqData.request_data.topic = "warn_info";
                        packData.SendMsgId = packData.ReqData.request_key;
                        foreach (MonDeviceStatusModel inModel in list)
                        {
                            var carItem = inModel;
                            var data = new UploadDeviceErrorInfoReqPack.MessageData();
                            data.alarm_desc = carItem.Name;
                            // The status entry's ID is sent as the alarm type and its Name as both
                            // the description and the type name.
                            data.alarm_type = carItem.ID.ToString();
                            data.alarm_type_name = carItem.Name;
                            data.car_park_id = PELRIRIOConfig.ParkId;
                            // The park name comes from the system.parkName setting on every item.
                            data.car_park_name = Config.Get("system.parkName");
                            data.data_source = "4";
                            data.data_type = "warninfo";
                            // The device number fills both the device id and the device name.
                            data.device_id = carItem.DevNo;
                            data.device_name = carItem.DevNo;
                            data.event_time = carItem.OperDate.ToString("yyyy-MM-dd HH:mm:ss");
                            data.remarks = carItem.Remark;
                            // Converts SeqNo, the key passed to UpdateSendStatus after a
                            // successful send.
                            data.source_id =Convert.ToInt32(carItem.SeqNo);
                            packData.ReqData.request_data.message.Add(data);
                        }

                        if (!(Status == CommunicatorStatus.Disabling))
                        {
                            Logger.GetRoot().Info(string.Format("正在上传设备异常报警信息...总计{0}条数据.", list.Count));
                            this.LogListView.Info(LogType.SyncTable, string.Format("正在上传设备异常报警信息...总计{0}条数据.", list.Count));
                            int ret = SendOnce(new List<Package> {packData}, PELRIRIOConfig.TopicUpLoad, 
                                PELRIRIOConfig.Upload_DeviceErrorInfo, 1, 0);
                            if (ret == (int)SendProcessResult.Succeed)
                            {
                                foreach (MonDeviceStatusModel outModel in list)
                                {
                                    var carOut = outModel;
                                    // Marks each entry Sended by SeqNo after a successful send.
                                    ObjectFactory.GetService<MonDeviceStatusService>().UpdateSendStatus(carOut.SeqNo, DataSendStatus.Sended);
                                    Logger.GetRoot().Info(string.Format("上传设备异常报警信息成功..设备编号={0},事件时间={1}", carOut.DevNo, carOut.CreateDate.ToString("yyyy-MM-dd HH:mm:ss")));
                                }
                                Logger.GetRoot().Info(string.Format("上传设备异常报警信息成功..总计{0}条数据.", list.Count));
                                this.LogListView.Info(LogType.SyncTable, string.Format("上传设备异常报警信息成功..总计{0}条数据.", list.Count));
                            }
                            else
                            {
                                Logger.GetRoot().Error(string.Format("上传设备异常报警信息失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                                this.LogListView.Error(LogType.SyncTable, string.Format("上传设备异常报警信息失败.{0}.总计{1}条数据.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", list.Count));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传设备异常报警信息时出错....错误信息:", ex);
                    this.LogListView.Error(LogType.SyncTable, "上传设备异常报警信息时出错....错误信息:", ex);
                }

                // A 35-second pause after every round, besides the interval wait.
                Thread.Sleep(35000);
            }
            Logger.GetRoot().Debug("退出线程UploadDeviceErrorInfo");
            RunningProcesses.Remove("UploadDeviceErrorInfo");
        }

        /// <summary>
        /// 计费规则上传
        /// </summary>
        private void UploadParkingCostRule()
        {
            RunningProcesses.Add("UploadParkingCostRule");
            bool firstEntry = true;

            // Ten times the base interval before the first success; the branches below then change
            // it.
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 10 * 1000;
            int spanTime = 0;
            // The shared unit price, read once before the loop and passed to every rule
            // conversion.
            int unitprice = 1;
            try
            {
                //从系统配置表中获取偏移单价
                unitprice = ObjectFactory.GetService<SysInfoSetService>().GetUnitPrice();
            }
            catch (Exception ex)
            {
                this.LogListView.Error(LogType.SyncTable, string.Format("上传计费规则模块启动失败..."), ex);
                Logger.GetRoot().Error(string.Format("上传计费规则模块启动失败..."), ex);
                // If the unit price cannot be read, the method returns before its loop, so no
                // tariff rules are uploaded until the next start.
                return;
            }

            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    // Waits in 500 ms steps instead of 200, so shutdown can take up to half a
                    // second to be noticed here.
                    System.Threading.Thread.Sleep(500);
                    spanTime += 500;
                }

                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;
                try
                {
                    List<Tem_rule_Model> tem_rule_list = new List<Tem_rule_Model>();
                    List<Long_rule_Model> long_rule_list = new List<Long_rule_Model>();
                    // The complete temporary and long-term rule sets are read and sent every
                    // round; no rows are marked as sent.
                    List<PELRIRIOTariffTemModel> tempRule = ObjectFactory.GetService<TariffService>().GetTariffTemRuleList();
                    List<PELRIRIOTariffLongModel> longRule = ObjectFactory.GetService<TariffService>().GetTariffLongRuleList();
                    foreach (PELRIRIOTariffTemModel pelririoTariffModel in tempRule)
                    {
                        Tem_rule_Model tem_rule_model = new Tem_rule_Model();
                        // Each rule is converted with the shared unit price; the conversion
                        // happens inside the rule model.
                        tem_rule_model.From(pelririoTariffModel,unitprice);
                        tem_rule_list.Add(tem_rule_model);
                    }
                    foreach (PELRIRIOTariffLongModel pelririoTariffLongModel in longRule)
                    {
                        Long_rule_Model long_rule_model = new Long_rule_Model();
                        long_rule_model.From(pelririoTariffLongModel, unitprice);
                        long_rule_list.Add(long_rule_model);
                    }
                    ParkingCostRuleModel parkingCostRuleModel = new ParkingCostRuleModel();
                    parkingCostRuleModel.tem_rule = tem_rule_list;
                    parkingCostRuleModel.long_rule = long_rule_list;

                    UploadParkingCostRuleReqPack packData = new UploadParkingCostRuleReqPack();
                    // Park id, a hyphen and a GUID, reused as SendMsgId and request_key. The
                    // header objects are used as the package type creates them.
                    packData.ObjectID = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
                    packData.SendMsgId = packData.ObjectID;
                    packData.ReqData.biz_type = PELRIRIOConfig.Upload_ParkingCostRule;
                    packData.ReqData.group_id = PELRIRIOConfig.GroupId;
                    packData.ReqData.park_id = PELRIRIOConfig.ParkId;
                    packData.ReqData.request_key = packData.ObjectID;
                    packData.ReqData.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                    packData.ReqData.request_data.command_no = string.Format("{0}_{1}", PELRIRIOConfig.ParkId.ToString(), Guid.NewGuid().ToString());
                    packData.ReqData.request_data.event_time = PELRIRIOConfig.Event_Time;
                    packData.ReqData.request_data.serial_number = PELRIRIOConfig.ParkId.ToString();
                    // Cleared and then given exactly one model, so the count test below passes and
                    // only the Disabling check can stop the send.
                    packData.ReqData.request_data.data.Clear();
                    packData.ReqData.request_data.data.Add(parkingCostRuleModel);
                    if (packData.ReqData.request_data.data != null && packData.ReqData.request_data.data.Count > 0 && !(Status == CommunicatorStatus.Disabling))
                    {
                        Logger.GetRoot().Info(string.Format("正在上传计费规则信息..."));
                        this.LogListView.Info(LogType.SyncTable, string.Format("正在上传计费规则信息..."));
                        int ret = SendOnce(new List<Package> {packData}, PELRIRIOConfig.TopicUpLoad, 
                            PELRIRIOConfig.Upload_ParkingCostRule, 1, 0);
                        if (ret == (int)SendProcessResult.Succeed)
                        {                           
                            Logger.GetRoot().Info(string.Format("上传计费规则信息成功.."));
                            this.LogListView.Info(LogType.SyncTable, string.Format("上传计费规则信息成功.."));
                            // After a success the next upload waits one hour: 3600000 ms.
                            sleepTime = 3600000;
                        }
                        else
                        {
                            // After a failed send the next attempt waits 30 seconds; the log
                            // message shows 30 from sleepTime / 1000.
                            sleepTime = 30000;
                            string errMsg = string.Format("上传计费规则信息失败.{0}.{1}秒后继续上传.", ret == (int)SendProcessResult.SendIntterupt ? "MQ服务器连接中断或者目标地址错误" : "发送消息错误", sleepTime / 1000);
                            Logger.GetRoot().Error(errMsg);
                            this.LogListView.Error(LogType.SyncTable, errMsg);
                        }

                    }

                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传计费规则信息时出错....错误信息:", ex);
                    this.LogListView.Error(LogType.LogError, "上传计费规则信息时出错.", ex);
                    // Any exception also shortens the wait to 30 seconds.
                    sleepTime = 30000;
                }
            }
            Logger.GetRoot().Debug("退出线程UploadParkingCostRule");
            RunningProcesses.Remove("UploadParkingCostRule");
        }

        /// <summary>
        /// 开闸记录
        /// </summary>
        private void UploadOpenRecord()
        {
            RunningProcesses.Add("UploadOpenRecord");
            bool firstEntry = true;

            // A fixed 10-second period that does not depend on UploadInfoInterval.
            var sleepTime = 10000;
            int spanTime = 0;
            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }

                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;
                try
                {
                    var abnormalDataService = ObjectFactory.GetService<AbnormalDataService>();
                    // Gate openings from the last ten seconds, going by the method name.
                    List<AbnormalDataModel> list = abnormalDataService.GetTenSecondAbnormalOpenGateList();
                    // An empty list ends the round, and the next round waits the full 10 seconds.
                    if(list.Count==0) continue;

                    UploadOpenRecordReqPack packData = new UploadOpenRecordReqPack();
                    packData.ObjectID = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
                    packData.SendMsgId = packData.ObjectID;
                    packData.ReqData.biz_type = PELRIRIOConfig.Upload_OpenRecord;
                    packData.ReqData.group_id = PELRIRIOConfig.GroupId;
                    packData.ReqData.park_id = PELRIRIOConfig.ParkId;
                    packData.ReqData.request_key = packData.ObjectID;
                    packData.ReqData.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                    OpenRecord openRecord = new OpenRecord();
                    openRecord.carParkId = PELRIRIOConfig.ParkId.ToString();
                    openRecord.msgtype = "0";
                    openRecord.topic = "open_way_info";
                    // Fills message from the list; only a non-empty message list is sent.
                    openRecord.GetMessage(list);
                    packData.ReqData.request_data = openRecord;
                    if (openRecord != null && openRecord.message.Count > 0 )
                    {
                        if (!(Status == CommunicatorStatus.Disabling))
                        {
                            Logger.GetRoot().Info(string.Format("正在上传开闸记录..."));
                            this.LogListView.Info(LogType.SyncTable, string.Format("正在上传开闸记录..."));
                            int ret = SendOnce(new List<Package> {packData}, PELRIRIOConfig.TopicUpLoad, 
                                PELRIRIOConfig.Upload_OpenRecord, 1, 0);
                            // Success or failure is only logged; no rows are marked.
                            if (ret == (int) SendProcessResult.Succeed)
                            {
                                Logger.GetRoot().Info(string.Format("上传开闸记录成功.."));
                                this.LogListView.Info(LogType.SyncTable, string.Format("上传开闸记录成功.."));
                            }
                            else
                            {
                                string errMsg = string.Format("上传开闸记录失败.{0}",
                                    ret == (int) SendProcessResult.SendIntterupt
                                        ? "MQ服务器连接中断或者目标地址错误"
                                        : "发送消息错误");
                                Logger.GetRoot().Error(errMsg);
                                this.LogListView.Error(LogType.SyncTable, errMsg);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("上传开闸记录时出错....错误信息:", ex);
                    this.LogListView.Error(LogType.LogError, "上传开闸记录时出错.", ex);
                }
            }
            Logger.GetRoot().Debug("退出线程UploadOpenRecord");
            RunningProcesses.Remove("UploadOpenRecord");
        }
        /// <summary>
        /// ClientCommunicatorMQPELRIRIO_GenericReceived
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ClientCommunicatorMQPELRIRIO_GenericReceived(object sender, ConnectionReceivedEventArgs e)
        {
            // Messages that did not arrive with Success status are dropped without a reply.
            if (e.RecievedStatus == RecievedStatus.Success)
            {
                // Only ONS messages carry a topic and tag; any other tag object ends handling
                // here.
                if (!(e.Tag is tordenia.os.Util.ONSMQ.Message))
                    return;
                tordenia.os.Util.ONSMQ.Message tag = (tordenia.os.Util.ONSMQ.Message)e.Tag;
                if (tag != null)
                {
                    string topic = tag.getTopic();
                    string testStr = e.TextMessage;
                    // Compared against the topics in the base class's normal config; a topic
                    // matching none of the three is ignored.
                    if (topic == _normalConfig.TopicFeeQuery)
                    {
                        // The tag must be fee_ followed by the park id, for example fee_1001, so
                        // messages for other parks on the same topic are ignored.
                        string tagStr = string.Format("fee_{0}", _parkId);
                        if (tagStr == tag.getTag())
                        {
                            FeeQueryProcess(e.TextMessage);
                        }
                    }
                    else if (topic == _normalConfig.TopicPaidNotify)
                    {
                        string tagStr = string.Format("pass_{0}", _parkId);
                        if (tagStr == tag.getTag())
                        {
                            PaidResultProcess(e.TextMessage);
                        }
                    }
                    else if (topic == _normalConfig.TopicChannelSync)
                    {
                        string tagStr = string.Format("channel_{0}", _parkId);
                        if (tagStr == tag.getTag())
                        {
                            ChannelSyncProcess(e.TextMessage);
                        }
                    }
                }
            }
        }

        #region 外部请求处理
        /// <summary>
        /// GetPackage
        /// </summary>
        /// <param name="jsonText"></param>
        private void FeeQueryProcess(string jsonText)
        {
            SMFeeQueryRequest smRequest;
            try
            {
                // A message that cannot be parsed is logged and gets no reply.
                smRequest = ObjectFactory.JsonDeserialize<SMFeeQueryRequest>(jsonText);
            }
            catch (Exception ex)
            {
                string errMsg = string.Format("查询停车费用:查询停车费用处理,解析数据错误.jsonText={0}", jsonText);
                LogListView.Error(LogType.LogError, errMsg, ex);
                Logger.GetRoot().Error(errMsg, ex);
                return;
            }
            // A request for another park is logged and gets no reply, since request and park id
            // are known but the fee belongs elsewhere.
            if (smRequest.car_park_id != _parkId)
            {//若是则忽略
                Logger.GetRoot().Info(string.Format("查询停车费用:不是本车场的停车费用查询.jsonText={0}", jsonText));
                return;
            }
            Logger.GetRoot().Info(string.Format("查询停车费用:接收到查询停车费用请求.jsonText={0}", jsonText));

            SMFeeQueryData smResponse = new SMFeeQueryData();
            smResponse.request_id = smRequest.request_id;
            smResponse.car_park_id = smRequest.car_park_id;
            smResponse.license_plate_number = smRequest.license_plate_number;
            smResponse.amount_received_history = 0;
            smResponse.amount_total = 0;
            var carService = ObjectFactory.GetService<CarService>();
            // The current entry record and its detail are looked up by plate; the detail only
            // supplies the photo.
            var carIn = carService.GetCurrCarInByLicensePlate(smRequest.license_plate_number);
            var carDetailIn = ObjectFactory.GetService<CarService>().GetCurrCarInDetailByLicensePlate(smRequest.license_plate_number);
            if (carIn == null)
            {//没有入场信息
                // Response codes used here: 0 success, 1 no entry record, 2 fee calculation
                // refused, 3 exception while calculating.
                smResponse.response_code = "1";
                smResponse.response_msg = "无入场信息";
                smResponse.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Logger.GetRoot().Info(string.Format("查询停车费用:无入场信息.jsonText={0}", jsonText));
            }
            else
            {

                try
                {
                    // Free leave minutes for the configured card-system type; yktType must parse
                    // as an int or this throws into the code-3 path.
                    var freeMinute = carService.GetFreeLeaveMinute(Convert.ToInt32(Config.Get("config.server.yktType")));//免费时间
                    // The fee is calculated by the CA center service for the plate and park; a
                    // false Status gives code 2.
                    ResJsonPacket result = CaCenterUtil.CalcParkChargeInfo(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, 1, smRequest.license_plate_number, smRequest.car_park_id, 0, 0, 0);
                    if (result.Status)
                    {
                        JObject obj = (JObject)JsonConvert.DeserializeObject(result.Data.ToString());
                        // The returned amount is turned into floored cents: "12.345" gives 1234.5,
                        // floored to 1234. A missing amount field throws into the code-3 path.
                        int money = (int)Math.Floor(Convert.ToDecimal(obj["amount"].ToString()) * 100);
                        smResponse.billId = obj["orderNo"] != null ? obj["orderNo"].ToString() : "";
                        smResponse.license_plate_number = smRequest.license_plate_number;
                        smResponse.amount_received_history = 0;
                        smResponse.amount_total = money;
                        smResponse.due_datetime = freeMinute;
                        // The image URL follows the same domain / park / yyyyMMdd / file layout as
                        // the entry upload; it is filled only when the local photo still exists.
                        if (carDetailIn != null && File.Exists(carDetailIn.InPhoto))
                        {
                            smResponse.image_url = string.Format("{0}/{1}/{2}/{3}", Config.Get("config.server.OSS-BucketDomainName"), Config.Get("system.parkID"), carIn.InDate.ToString("yyyyMMdd"), Path.GetFileName(carDetailIn.InPhoto));
                        }
                        smResponse.in_time = carIn.InDate.ToString("yyyy-MM-dd HH:mm:ss");
                        smResponse.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        smResponse.response_code = "0";
                        smResponse.response_msg = "成功";
                        Logger.GetRoot().Info(string.Format("查询停车费用:成功.jsonText={0}", jsonText));
                    }
                    else
                    {
                        smResponse.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        smResponse.response_code = "2";
                        smResponse.response_msg = "App接口查费失败";
                    }

                }
                catch (Exception ex)
                {
                    smResponse.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    smResponse.response_code = "3";
                    smResponse.response_msg = string.Format("调用一卡通APP基础服务的停车查询接口.{0}", ex.Message);
                    string errMsg = string.Format("查询停车费用:调用一卡通APP基础服务的停车查询接口.{0},jsonText={1}", ex.Message, jsonText);
                    LogListView.Error(LogType.LogError, errMsg);
                    Logger.GetRoot().Error(errMsg);
                }

            }

            string responseText = ObjectFactory.JsonSerialize(smResponse).Replace("http:\\/\\/", "http://").Replace("https:\\/\\/", "https://").Replace("\\/", "/");
            // Replies on the fee-data topic with the request id; the key is the CardInOutID of the
            // entry, or empty when there is none.
            int sendResult = SendExt(_normalConfig.TopicFeeData, smResponse.request_id, carIn == null ? "" : carIn.CardInOutID.ToString(), responseText);
            if (sendResult != (int)SendProcessResult.Succeed)
            {//发送出错
                string errMsg = string.Format("查询停车费用:车场发送停车费用失败.jsonText={0}", jsonText);
                LogListView.Error(LogType.LogError, errMsg);
                Logger.GetRoot().Error(errMsg);
            }

        }
        /// <summary>
        /// 支付结果通知
        /// </summary>
        /// <param name="jsonText"></param>
        private void PaidResultProcess(string jsonText)
        {
            SMPaidResultRequest smRequest;
            try
            {
                // A message that cannot be parsed is logged and gets no reply.
                smRequest = ObjectFactory.JsonDeserialize<SMPaidResultRequest>(jsonText);
            }
            catch (Exception ex)
            {
                string errMsg = string.Format("支付结果通知:支付结果通知处理,解析数据错误.jsonText={0}", jsonText);
                LogListView.Error(LogType.LogError, errMsg, ex);
                Logger.GetRoot().Error(errMsg, ex);
                return;
            }

            // Payment notices for other parks are logged and dropped without a reply.
            if (smRequest.car_park_id != _parkId)
            {//若是则忽略
                Logger.GetRoot().Info(string.Format("支付结果通知:不是本车场的支付结果通知.jsonText={0}", jsonText));
                return;
            }
            Logger.GetRoot().Info(string.Format("支付结果通知:接收到支付结果通知.jsonText={0}", jsonText));

            SMPaidResultData smResponse = new SMPaidResultData();
            smResponse.request_id = smRequest.request_id;
            smResponse.car_park_id = smRequest.car_park_id;
            smResponse.license_plate_number = smRequest.license_plate_number;
            // toll_cost is passed on unchanged as the total; the commit below divides it by 100,
            // so it is treated as cents.
            smResponse.amount_total = smRequest.toll_cost;
            smResponse.image_url = "";
            smResponse.channel_id = "";
            var carService = ObjectFactory.GetService<CarService>();
            // The latest entry record for the plate; with none, the reply is code 1.
            var carIn = carService.GetLastCarInByLicensePlate(smRequest.license_plate_number);//当前只可能有一辆该车牌信息入场
            if (carIn == null)
            {//场内没有对应的车辆信息
                smResponse.response_code = "1";
                smResponse.response_msg = "场内没有对应的车辆信息";
                smResponse.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Logger.GetRoot().Info(string.Format("支付结果通知:场内没有对应的车辆信息.jsonText={0}", jsonText));
            }
            else
            {
                OrderService orderService = ObjectFactory.GetService<OrderService>();
                // Looks up the unpaid order for this entry and park, with the same 10 that is
                // later recorded as paidType.
                OrderModel orderInfo = orderService.GetCurrDispaidOrder(10, carIn.LicensePlate, long.Parse(carIn.CardInID), smRequest.car_park_id);
                // Result record written after the commit; processStatus starts at 1 and is set
                // again in each branch.
                var hzrtData = new ZenrerioPayResultModel
                {
                    processStatus = 1,
                    requestTimestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    actualPay = smRequest.toll_cost,
                    billID = smRequest.billId,
                    billTime = smRequest.pay_time,
                    dealTime = smRequest.pay_time,
                    paidType = 10,
                    payStatus = 1,
                    plateNo = smRequest.license_plate_number,
                    shouldPay = smRequest.toll_cost,
                };
                if (orderInfo == null)
                {
                    // With no unpaid order the notice is answered as a success and nothing is
                    // committed.
                    smResponse.response_code = "0";
                    smResponse.response_msg = "成功";
                    smResponse.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    Logger.GetRoot().Info(string.Format("支付结果通知:无对应的账单记录表示已经销账.jsonText={0}", jsonText));
                }
                else
                {
                    try
                    {

                        //若已过免费时间，则必须在CA中心支付成功后才能执行开闸操作，否则就提示扣款失败
                        DateTime rechargeDT;
                        // Falls back to the order's exit time when pay_time cannot be parsed.
                        if (!DateTime.TryParse(smRequest.pay_time, out rechargeDT))
                        {
                            rechargeDT = orderInfo.OutDate;
                        }

                        // Commits the payment to the CA center: the order amount as due and
                        // toll_cost / 100 as paid, for example 850 becoming 8.50. Only a true
                        // Status counts as charged.
                        ResJsonPacket commitResult = CaCenterUtil.CommitParkChargeInfo(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, 1, smRequest.license_plate_number, orderInfo.OutDate, carIn.CardNo, smRequest.license_plate_number, carIn.InDate, orderInfo.Amount, ((decimal)smRequest.toll_cost) / 100, 10, smRequest.billId, 0, "", rechargeDT, 0, 0);
                        if (commitResult.Status)
                        {
                            //成功支付
                            try
                            {
                                var orderService1 = ObjectFactory.GetService<OrderService>();
                                // Here pay_time is parsed with DateTime.Parse, which throws on bad
                                // text. That exception is caught just below, so the reply still
                                // reports success after a successful commit.
                                orderService1.UpdateCloudOrderInfo(long.Parse(carIn.CardInID), orderInfo.OrderNo, smRequest.billId, DateTime.Parse(smRequest.pay_time), "");

                                var payResultSrc1 = ObjectFactory.GetService<OrderService>();
                                hzrtData.processStatus = 1;
                                // Records the result with processStatus 1, then updates its
                                // status.
                                payResultSrc1.PayResultZenrerio(hzrtData);

                                var payResultSrc = ObjectFactory.GetService<OrderService>();
                                payResultSrc.PayResultStatusUpdateZenrerio(hzrtData);
                            }
                            catch (Exception ex)
                            {
                                // Order update failures are only logged; the commit already
                                // happened, so the reply stays code 0.
                                Logger.GetRoot().Info(string.Format("支付结果通知:场端扣费后，更新订单信息异常.{0},jsonText={1}", ex.Message, jsonText));
                            }
                            smResponse.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            smResponse.response_code = "0";
                            smResponse.response_msg = "场端扣费成功";
                            Logger.GetRoot().Info(string.Format("支付结果通知:场端扣费成功.jsonText={0}", jsonText));
                        }
                        else
                        {
                            var payResultSrc = ObjectFactory.GetService<OrderService>();
                            // A refused commit is recorded with processStatus 0 and answered with
                            // code 1.
                            hzrtData.processStatus = 0;
                            payResultSrc.PayResultZenrerio(hzrtData);

                            smResponse.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            smResponse.response_code = "1";
                            smResponse.response_msg = "场端扣费失败";
                            Logger.GetRoot().Info(string.Format("支付结果通知:场端扣费失败.jsonText={0}", jsonText));
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception around the commit is answered with code 3 and the
                        // exception's message.
                        smResponse.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        smResponse.response_code = "3";
                        smResponse.response_msg = string.Format("调用一卡通APP基础服务的停车缴费接口.{0}", ex.Message);
                        Logger.GetRoot().Info(string.Format("支付结果通知:调用一卡通APP基础服务的停车缴费接口.{0},jsonText={1}", ex.Message, jsonText));
                    }
                }
            }

            string responseText = ObjectFactory.JsonSerialize(smResponse).Replace("http:\\/\\/", "http://").Replace("https:\\/\\/", "https://").Replace("\\/", "/");
            // The reply is keyed by the entry's CardInOutID, or by the bill id when no entry was
            // found.
            int result = SendExt(_normalConfig.TopicPaidResult, smResponse.request_id, carIn == null ? smRequest.billId : carIn.CardInOutID.ToString(), responseText);
            if (result != (int)SendProcessResult.Succeed)
            {//发送出错
                string errMsg = string.Format("支付结果通知:车场应答扣费结果通知失败.jsonText={0}", jsonText);
                LogListView.Error(LogType.LogError, errMsg);
                Logger.GetRoot().Error(errMsg);
            }
            else
            {
                string errMsg = string.Format("支付结果通知:车场应答扣费结果通知成功.jsonText={0}", jsonText);
                Logger.GetRoot().Error(errMsg);
            }

        }
        /// <summary>
        /// 同步车场通道信息
        /// </summary>
        /// <param name="jsonText"></param>
        private void ChannelSyncProcess(string jsonText)
        {
            SMRequestEntity smRequest;
            try
            {
                smRequest = ObjectFactory.JsonDeserialize<SMRequestEntity>(jsonText);
            }
            catch (Exception ex)
            {
                string errMsg = string.Format("同步车场通道信息:同步车场通道信息处理,解析数据错误.jsonText={0}", jsonText);
                LogListView.Error(LogType.LogError, errMsg, ex);
                Logger.GetRoot().Error(errMsg, ex);
                return;
            }
            // Requests for other parks are logged and dropped without a reply.
            if (smRequest.car_park_id != _parkId)
            {//若是则忽略
                Logger.GetRoot().Info(string.Format("同步车场通道信息:不是本车场的同步车场通道信息请求.jsonText={0}", jsonText));
                return;
            }
            Logger.GetRoot().Info(string.Format("同步车场通道信息:接收到同步车场通道信息请求.jsonText={0}", jsonText));

            SMResponseEntity smResponse = new SMResponseEntity();
            smResponse.request_id = smRequest.request_id;
            smResponse.car_park_id = smRequest.car_park_id;
            try
            {
                var controllerService = ObjectFactory.GetService<ControllerService>();
                // Every channel is listed; nothing is filtered by park or state.
                List<ControllerModel> controllerList = controllerService.GetAllChannels();

                List<SMChannelData> list = new List<SMChannelData>();
                foreach (ControllerModel controllerModel in controllerList)
                {
                    var smChannelData = new SMChannelData();
                    smChannelData.channel_id = controllerModel.DeviceID.ToString();    //通道编号
                    smChannelData.channel_name = string.IsNullOrEmpty(controllerModel.FullName) ? "" : controllerModel.FullName;        //通道名称
                    // InOutFlag is passed on as the channel type without conversion.
                    smChannelData.channel_type = controllerModel.InOutFlag;      //通道类型
                    list.Add(smChannelData);
                }

                smResponse.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                smResponse.response_code = "0";
                smResponse.response_msg = "成功";
                smResponse.response_data = list;
            }
            catch (Exception ex)
            {
                smResponse.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // A query failure is answered with code 1 and an empty channel list, instead of no
                // reply at all.
                smResponse.response_code = "1";
                smResponse.response_msg = string.Format("查询通道数据失败.{0}", ex.Message);
                string errMsg = string.Format("同步车场通道信息:查询通道数据失败.{0}", smResponse.response_msg);
                LogListView.Error(LogType.LogError, errMsg);
                Logger.GetRoot().Error(errMsg);
            }

            string responseText = ObjectFactory.JsonSerialize(smResponse).Replace("http:\\/\\/", "http://").Replace("https:\\/\\/", "https://").Replace("\\/", "/");
            // Replies on the channel-data topic with the request id, keyed by the park id.
            int result = SendExt(_normalConfig.TopicChannelData, smResponse.request_id, _parkId, responseText);
            if (result != (int)SendProcessResult.Succeed)
            {//发送出错
                string errMsg = string.Format("同步车场通道信息:车场发送通道数据失败.jsonText={0}", jsonText);
                LogListView.Error(LogType.LogError, errMsg);
                Logger.GetRoot().Error(errMsg);
            }
            else
            {
                string errMsg = string.Format("同步车场通道信息:车场发送通道数据成功.jsonText={0}", jsonText);
                Logger.GetRoot().Error(errMsg);
            }
        }
        #endregion
        /// <summary>
        /// 重传入场车辆图片
        /// </summary>
        protected void ReuploadInImageProcess()
        {
            // No startup delay; the first round reads the abnormal rows at once.
            RunningProcesses.Add("ReuploadInImageProcess");
            bool firstEntry = true;
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 1000;
            int spanTime = 0;

            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
               
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;

                List<DataSyncAbnormalModel> abnormalList = null;

                #region 获取异常状态的数据

                try
                {
                    CarService service = ObjectFactory.GetService<CarService>();
                    // Reads InImage rows for park_inOutData, passing now minus five days; that
                    // date bounds which failures are retried.
                    abnormalList = service.GetDataSyncAbnormal((int)DataSyncType.InImage, "park_inOutData", DateTime.Now.AddDays(-5));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Warn(string.Format("获取待补传的进场图片信息时出现错误。{0}", ex.Message), ex);
                    this.LogListView.Warn(LogType.SyncTable, string.Format("获取待补传的进场图片信息时出现错误。{0}", ex.Message));
                }
                #endregion

                if (abnormalList != null && abnormalList.Count > 0)
                {
                    Logger.GetRoot().Debug(string.Format("正在补传车辆进场图片记录({0})......", abnormalList.Count));
                    this.LogListView.Info(LogType.SyncTable, string.Format("正在补传车辆进场图片记录({0})......", abnormalList.Count));

                    int succ = 0;
                    #region 逐一补偿
                    // One OSS client per round, created only when there are rows to retry.
                    OssImageUpload ossimgupload = new OssImageUpload(PELRIRIOConfig.OSSAccessKeyId, PELRIRIOConfig.OSSAccessKeySecret, PELRIRIOConfig.OSSBucketName, PELRIRIOConfig.OSSEndPoint);
                    foreach (var an in abnormalList)
                    {
                        try
                        {
                            // Finds the record whose OutSeqNo equals the stored row id; when none
                            // matches, the row is skipped and counted as failed.
                            var car = ObjectFactory.GetService<CarService>().GetCarOutList( new CarOutConditionModel() {OutSeqNo = an.tableDataId}).FirstOrDefault();                            
                            if (car == null)
                            {
                                continue;
                            }
                            // Rebuilds the key with the record's entry date and the stored file
                            // name, so it matches the key the entry package already sent.
                            var h_file = string.Format("{0}/{1}/{2}", _parkId, car.InDate.ToString("yyyyMMdd"), Path.GetFileName(an.statusMessage));
                            var success = ossimgupload.UploadImage(an.statusMessage, h_file);
                            if (success)
                            {
                                try
                                {
                                    // After a successful upload the abnormal row is deleted; a
                                    // result of 0 counts as success and anything else is logged.
                                    var result = ObjectFactory.GetService<CarService>().DeleteDataSyncAbnormalRecord(DataSyncType.InImage, an.tableDataId);
                                    if (result != 0)
                                    {
                                        Logger.GetRoot().Debug(string.Format("补传{0}的车辆进场图片记录失败.", car.LicensePlate));
                                        this.LogListView.Info(LogType.SyncTable, string.Format("补传{0}的车辆进场图片记录失败.", car.LicensePlate));
                                    }
                                    else
                                    {
                                        // Only uploads whose row was also deleted count; skipped
                                        // records and failed uploads end up in the failed count.
                                        succ++;
                                    }
                                }
                                catch (Exception e1)
                                {

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception for one record is logged with its local path, and the
                            // loop goes on to the next record.
                            string msg = string.Format("补传{0}的车辆进场图片记录失败。{1}", an.statusMessage, ex.Message);
                            Logger.GetRoot().Error(msg);
                            LogListView.Error(LogType.SyncTable, msg);
                        }
                    }

                    #endregion
                    // Failed is the list size minus successes, so it includes skipped records and
                    // failed uploads.
                    Logger.GetRoot().Debug(string.Format("补传车辆进场图片记录完成(成功={0}，失败={1})。", succ, abnormalList.Count - succ));
                    this.LogListView.Info(LogType.SyncTable, string.Format("补传车辆进场图片记录完成(成功={0}，失败={1})。", succ, abnormalList.Count - succ));
                }

            }
            Logger.GetRoot().Debug("退出线程ReuploadInImageProcess");
            RunningProcesses.Remove("ReuploadInImageProcess");
        }

        /// <summary>
        /// 重传出场车辆图片
        /// </summary>
        protected void ReuploadOutImageProcess()
        {
            RunningProcesses.Add("ReuploadOutImageProcess");
            bool firstEntry = true;
            // Same wait as the in-image loop; rounds with nothing to retry just wait again.
            var sleepTime = PELRIRIOConfig.UploadInfoInterval * 1000;
            int spanTime = 0;

            while (!(Status == CommunicatorStatus.Disabling))
            {
                while (!firstEntry && Status != CommunicatorStatus.Disabling && spanTime < sleepTime)
                {
                    System.Threading.Thread.Sleep(200);
                    spanTime += 200;
                }
                if (Status == CommunicatorStatus.Disabling)
                {
                    break;
                }
               
                //第一次减少等待时间
                spanTime = 0;
                firstEntry = false;

                List<DataSyncAbnormalModel> abnormalList = null;

                #region 获取异常状态的数据

                try
                {
                    CarService service = ObjectFactory.GetService<CarService>();
                    // Reads OutImage rows for park_inOutData, bounded by the date five days back.
                    abnormalList = service.GetDataSyncAbnormal((int) DataSyncType.OutImage, "park_inOutData",
                        DateTime.Now.AddDays(-5));
                }
                catch (Exception ex)
                {
                    Logger.GetRoot()
                        .Warn(string.Format("获取待补传的出场图片信息时出现错误。{0}", ex.Message), ex);
                    this.LogListView.Warn(LogType.SyncTable,
                        string.Format("获取待补传的出场图片信息时出现错误。{0}", ex.Message));
                }

                #endregion

                if (abnormalList != null && abnormalList.Count > 0)
                {
              OssImageUpload ossimgupload = new OssImageUpload(PELRIRIOConfig.OSSAccessKeyId, PELRIRIOConfig.OSSAccessKeySecret, PELRIRIOConfig.OSSBucketName, PELRIRIOConfig.OSSEndPoint);
                    Logger.GetRoot().Debug(string.Format("正在补传车辆出场图片记录({0})......", abnormalList.Count));
                    this.LogListView.Info(LogType.SyncTable, string.Format("正在补传车辆出场图片记录({0})......", abnormalList.Count));

                    #region 逐一补偿

                    int succ = 0;
                    foreach (var an in abnormalList)
                    {
                        try
                        {
                            // Finds the record whose OutSeqNo equals the stored row id; rows with
                            // no match are skipped.
                            var car = ObjectFactory.GetService<CarService>().GetCarOutList(new CarOutConditionModel() { OutSeqNo = an.tableDataId }).FirstOrDefault();
                            if (car == null)
                            {
                                continue;
                            }
                            // Dated by the exit time, so the key matches the one GetParkOutPackage
                            // built from the exit record's OutDate.
                            var h_file = string.Format("{0}/{1}/{2}", _parkId, car.OutDate.ToString("yyyyMMdd"), Path.GetFileName(an.statusMessage));
                            var success = ossimgupload.UploadImage(an.statusMessage, h_file);
                            if (success)
                            {
                                try
                                {
                                    // Deletes the OutImage row by id; a nonzero result is not
                                    // logged and simply leaves the upload uncounted.
                                    var result = ObjectFactory.GetService<CarService>().DeleteDataSyncAbnormalRecord(DataSyncType.OutImage, Convert.ToInt32(an.tableDataId));
                                    if (result != 0)
                                    {
                                        
                                    }
                                    else
                                    {
                                        succ++;
                                    }
                                }
                                catch (Exception e1)
                                {

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            string msg = string.Format("补传{0}的车辆出场图片记录失败。{1}", an.statusMessage, ex.Message);
                            Logger.GetRoot().Error(msg);
                            LogListView.Error(LogType.SyncTable, msg);
                        }
                    }
                    #endregion

                    // Failed is again the list size minus successes.
                    Logger.GetRoot().Debug(string.Format("补传车辆出场图片记录完成(成功={0}，失败={1})。", succ, abnormalList.Count - succ));
                    this.LogListView.Info(LogType.SyncTable, string.Format("补传车辆出场图片记录完成(成功={0}，失败={1})。", succ, abnormalList.Count - succ));

                }

            }
            Logger.GetRoot().Debug("退出线程ReuploadOutImageProcess");
            RunningProcesses.Remove("ReuploadOutImageProcess");
        }

    }
}
