/*
 * Runs the park's side of a cloud sync link. StartProcess launches background loop threads for
 * data uploads, image re-uploads, a heartbeat and MQ command tasks, then builds a RocketMQ client
 * whose subscriptions hand channel, fee, payment, no-plate-entry and command messages to listener
 * objects. The loops shown here run until the shared Status becomes Free; Close sets Free first,
 * then aborts any thread still alive and stops the MQ client. Park info (workstations, operators
 * with their role names, and AICSerial controllers) is assembled by GetDataParkInfo. It is sent
 * either on a timer by UploadParkInfoProcess, which skips unchanged payloads through a JSON cache,
 * or on demand for an MQ command task through ProcessUploadParkInfoTask.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using Newtonsoft.Json;
using tordenia.os.Util.RocketMQ;
using SubscribeInfo = tordenia.os.Util.RocketMQ.SubscribeInfo;
using tordenia.os.Util.ONSMQ;
using tordenia.os.Custom.PELDEDEX;

using tordenia.os.Communicator;
using tordenia.os.Util;
using tordenia.os.Util.OSS;
using tordenia.os.Pub.Operator;
using tordenia.os.Park.Controller;
using tordenia.os.Park.Card;
using tordenia.os.Park.Tariff;
using tordenia.os.Pub.SyncTask;
using tordenia.os.Pub.Role;
using tordenia.os.Pub.SysInfoSet;
using tordenia.os.Park.WorkStation;

using log4net;
using tordenia.os.Acss;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Common;
using tordenia.os.Pub.Device;

namespace tordenia.WSConsole
{
    public partial class ClientCommunicatorSELSAREX : ClientCommunicatorDefault
    {
        #region 私有成员

        /// <summary>
        /// Built in StartProcess from the OSS access id, secret, bucket and endpoint in
        /// SELSAREXConfig, so it is null until processing has started.
        /// </summary>
        private os.Util.OSS.OssImageUpload _imageUploadObject;
        /// <summary>
        /// Each thread field holds one background loop. Close checks every field for null and
        /// IsAlive before aborting it, so a field whose thread was never started is simply skipped.
        /// </summary>
        private Thread _uploadParkInfo = null;
        private Thread _uploadCarParkInData = null;
        private Thread _uploadCarParkOutData = null;
        private Thread _uploadTemporaryCharge = null;
        private Thread _uploadTenantCharge = null;
        private Thread _uploadParkInCenterPayRecord = null;
        private Thread _uploadParkOutCenterPayRecord = null;
        private Thread _uploadParkOutPayRecord = null;
        private Thread _uploadTenantVehicleUser = null;
        private Thread _uploadTenantVehiclePlate = null;
        private Thread _uploadTenantVehicleLot = null;
        private Thread _ReuploadInImageThread = null;
        private Thread _ReuploadOutImageThread = null;
        private Thread _ReuploadTemporaryChargeImageThread = null;
        private Thread _heartbeatThread = null;
        private Thread _subscribeQueryThread = null;
        private Thread _executeMQTaskThread = null;
        /// <summary>
        /// Park id as text, copied from SELSAREXConfig.ParkId at the start of StartProcess and used
        /// to build the MQ subscription tags.
        /// </summary>
        private string _parkId = "";
        /// <summary>
        /// Created in StartProcess and stopped in Close only when it is not null, so closing before
        /// the first start does not touch it.
        /// </summary>
        private RocketMQCommunicate _mqClient = null;
        //--------------同步任务--------------------
        ConcurrentDictionary<string, Object> _concurrentDictionary = new ConcurrentDictionary<string, object>();
        #endregion

        #region 构造函数
        /// <summary>
        /// Only forwards the endpoint to the base communicator; config, threads and the MQ client
        /// are all set up later in StartProcess.
        /// </summary>
        public ClientCommunicatorSELSAREX(string ip, int port)
            : base(ip, port)
        {
        }
        #endregion

        #region 事件处理函数
        public override void Close()
        {
            // The status is read before it is overwritten, because the prompt at the end of Close
            // depends on whether the communicator was connected.
            CommunicatorStatus oldStatus = this.Status;

            // Setting Free is the exit signal for the worker loops, which test Status on each
            // pass. It is set before the aborts so a thread that survives an abort still leaves
            // its loop.
            this.Status = CommunicatorStatus.Free;

            // Each abort sits in its own empty catch, so a failure on one thread does not stop the
            // remaining threads from being aborted.
            if (this._uploadParkInfo != null && this._uploadParkInfo.IsAlive)
            {
                try { this._uploadParkInfo.Abort(); }
                catch { }
            }
            if (this._uploadTemporaryCharge != null && this._uploadTemporaryCharge.IsAlive)
            {
                try { this._uploadTemporaryCharge.Abort(); }
                catch { }
            }
            if (this._uploadTenantCharge != null && this._uploadTenantCharge.IsAlive)
            {
                try { this._uploadTenantCharge.Abort(); }
                catch { }
            }
            if (this._uploadTenantVehiclePlate != null && this._uploadTenantVehiclePlate.IsAlive)
            {
                try { this._uploadTenantVehiclePlate.Abort(); }
                catch { }
            }
            if (this._uploadTenantVehicleLot != null && this._uploadTenantVehicleLot.IsAlive)
            {
                try { this._uploadTenantVehicleLot.Abort(); }
                catch { }
            }

            if (this._uploadCarParkInData != null && this._uploadCarParkInData.IsAlive)
            {
                try { this._uploadCarParkInData.Abort(); }
                catch { }
            }
            if (this._uploadCarParkOutData != null && this._uploadCarParkOutData.IsAlive)
            {
                try { this._uploadCarParkOutData.Abort(); }
                catch { }
            }
            if (this._uploadTenantVehicleUser != null && this._uploadTenantVehicleUser.IsAlive)
            {
                try { this._uploadTenantVehicleUser.Abort(); }
                catch { }
            }
            if (this._uploadParkInCenterPayRecord != null && this._uploadParkInCenterPayRecord.IsAlive)
            {
                try { this._uploadParkInCenterPayRecord.Abort(); }
                catch { }
            }
            if (this._uploadParkOutCenterPayRecord != null && this._uploadParkOutCenterPayRecord.IsAlive)
            {
                try { this._uploadParkOutCenterPayRecord.Abort(); }
                catch { }
            }
            if (this._uploadParkOutPayRecord != null && this._uploadParkOutPayRecord.IsAlive)
            {
                try { this._uploadParkOutPayRecord.Abort(); }
                catch { }
            }
            if (this._ReuploadInImageThread != null && this._ReuploadInImageThread.IsAlive)
            {
                try { this._ReuploadInImageThread.Abort(); }
                catch { }
            }
            if (this._ReuploadOutImageThread != null && this._ReuploadOutImageThread.IsAlive)
            {
                try { this._ReuploadOutImageThread.Abort(); }
                catch { }
            }
            if (this._ReuploadTemporaryChargeImageThread != null && this._ReuploadTemporaryChargeImageThread.IsAlive)
            {
                try { this._ReuploadTemporaryChargeImageThread.Abort(); }
                catch { }
            }
            if (this._heartbeatThread != null && this._heartbeatThread.IsAlive)
            {
                try { this._heartbeatThread.Abort(); }
                catch { }
            }
            if (this._subscribeQueryThread != null && this._subscribeQueryThread.IsAlive)
            {
                try { this._subscribeQueryThread.Abort(); }
                catch { }
            }

            if (this._executeMQTaskThread != null && this._executeMQTaskThread.IsAlive)
            {
                try { this._executeMQTaskThread.Abort(); }
                catch { }
            }


            // The MQ client is stopped after the worker threads are aborted and before the base
            // class closes its own connection.
            if (this._mqClient != null)
                this._mqClient.Stop();

            // The base close runs before the prompt, so the service is already stopped while the
            // dialog is shown.
            base.Close();
			
            // The prompt appears only when the communicator was connected before this call.
            // Answering Yes exits the whole application, because the MQ subscriptions only take
            // effect again after a restart; answering No leaves the program running with the
            // service stopped.
            if (oldStatus == CommunicatorStatus.Connected)
            {
                if (MessageBox.Show("停止服务后需要重启程序MQ订阅消息才有效。" + Environment.NewLine + "直接关闭程序吗？", "信息提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    Application.Exit();
            }

            
        }
        /// <summary>
        /// The order matters here. _parkId must be set before the subscriptions are built, since
        /// their tags include it. The MQ client must exist before its listeners, since each
        /// listener is given the client. Start is called only after every subscription has been
        /// added.
        /// </summary>
        protected override void StartProcess()
        {
            //OSS上传
            _parkId = SELSAREXConfig.ParkId.ToString();
            // The uploader is created before any thread starts, so the image re-upload loops
            // launched below can use it.
            _imageUploadObject = new OssImageUpload(SELSAREXConfig.OSSAccessKeyId, SELSAREXConfig.OSSAccessKeySecret,
                SELSAREXConfig.OSSBucketName, SELSAREXConfig.OSSEndPoint);

            // Each thread is started as soon as it is created. From this point every loop runs
            // alongside this method and the others.
            _uploadParkInfo = new Thread(UploadParkInfoProcess);
            this._uploadParkInfo.Start();

            this._uploadCarParkInData = new Thread(UploadCarParkInData);
            this._uploadCarParkInData.Start();

            this._uploadCarParkOutData = new Thread(UploadCarParkOutData);
            this._uploadCarParkOutData.Start();

            this._uploadTemporaryCharge = new Thread(UploadTemporaryChargeProcess);
            this._uploadTemporaryCharge.Start();

            this._uploadTenantCharge = new Thread(UploadTenantChargeProcess);
            this._uploadTenantCharge.Start();

            this._uploadTenantVehicleUser = new Thread(UploadTenantVehicleUser);
            this._uploadTenantVehicleUser.Start();

            this._uploadTenantVehiclePlate = new Thread(UploadTenantVehiclePlate);
            this._uploadTenantVehiclePlate.Start();

            this._uploadTenantVehicleLot = new Thread(UploadTenantVehicleLot);
            this._uploadTenantVehicleLot.Start();

            this._ReuploadInImageThread = new Thread(ReuploadInImageProcess);
            this._ReuploadInImageThread.Start();

            this._ReuploadOutImageThread = new Thread(ReuploadOutImageProcess);
            this._ReuploadOutImageThread.Start();

            this._ReuploadTemporaryChargeImageThread = new Thread(ReuploadTemporaryChargeImageProcess);
            this._ReuploadTemporaryChargeImageThread.Start();

            this._heartbeatThread = new Thread(HeartbeatProcess);
            this._heartbeatThread.Start();
            
            // The MQ command task thread starts before the MQ client is created or subscribed. Any
            // work it does therefore comes from tasks already stored, not from messages that
            // arrive during this call.
            this._executeMQTaskThread = new Thread(MQGetCommandTaskProcess);
            this._executeMQTaskThread.Start();
            
            //-------------准备消息订阅---------------

            MQParameter mqParameter = new MQParameter();
            // Consumer id, producer id, access key, secret key and server address all come from
            // SELSAREXConfig; this method does not validate any of them.
            mqParameter.ConsumerId = SELSAREXConfig.DownLoadConsumerId;
            mqParameter.MqAccessKey = SELSAREXConfig.MqAccessKey;
            mqParameter.MqAddr = SELSAREXConfig.ServerMqAdress;
            mqParameter.ProducerId = SELSAREXConfig.UploadProducerId;
            mqParameter.SecretKey = SELSAREXConfig.SecretKey;
            mqParameter.SubscribeInfos = new List<SubscribeInfo>();
            // The subscription list is created empty and handed to the constructor first.
            // Subscriptions are added to that same list object afterward, because each listener
            // needs the client instance built here.
            _mqClient = new RocketMQCommunicate(mqParameter);
            // Status changes are reported through the handler below, which is wired before Start
            // so messages from starting up are logged too.
            _mqClient.OnStatusChanged += new EventHandler<RocketMQCommunicateArgs>(_mqClient_OnStatusChanged);
            //消息订阅
            if (!string.IsNullOrEmpty(SELSAREXConfig.TopicChannelSync))
                mqParameter.SubscribeInfos.Add(new SubscribeInfo()
                {
                    Listener = new MQSyncChannelProcessor(this._mqClient, base.LogListView),
                    SubExpression = string.Format("channel_{0}", this._parkId),
                    Topic = SELSAREXConfig.TopicChannelSync
                });
            // A topic left empty in config is not subscribed. With park id 1001, the tags for the
            // channel, fee, payment and no-plate topics are channel_1001, fee_1001, pass_1001 and
            // nilin_1001.
            if (!string.IsNullOrEmpty(SELSAREXConfig.TopicFeeQuery))
                mqParameter.SubscribeInfos.Add(new SubscribeInfo()
                {
                    Listener = new MQFeeQueryProcessor(this._mqClient, base.LogListView),
                    SubExpression = string.Format("fee_{0}", this._parkId),
                    Topic = SELSAREXConfig.TopicFeeQuery
                });
            if (!string.IsNullOrEmpty(SELSAREXConfig.TopicPaidNotify))
                mqParameter.SubscribeInfos.Add(new SubscribeInfo()
                {
                    Listener = new MQPaidResultProcessor(this._mqClient, base.LogListView),
                    SubExpression = string.Format("pass_{0}", this._parkId),
                    Topic = SELSAREXConfig.TopicPaidNotify
                });
            if (!string.IsNullOrEmpty(SELSAREXConfig.TopicNoPlateCarEnter))
                mqParameter.SubscribeInfos.Add(new SubscribeInfo()
                {
                    Listener = new MQNoPlateEnterProcessor(this._mqClient, base.LogListView),
                    SubExpression = string.Format("nilin_{0}", this._parkId),
                    Topic = SELSAREXConfig.TopicNoPlateCarEnter
                });
            // Unlike the topics above, the command topic uses the tag expression "*". That
            // subscribes to every tag on the topic rather than to a park-specific one.
            if (!string.IsNullOrEmpty(SELSAREXConfig.TopicGetCommand))
                mqParameter.SubscribeInfos.Add(new SubscribeInfo()
                {
                    Listener = new MQCommandGetProcessor(this._mqClient, base.LogListView),
                    SubExpression = "*",
                    Topic = SELSAREXConfig.TopicGetCommand
                });

            // Start runs once the subscription list is complete; subscriptions added after this
            // call are not part of the setup shown here.
            _mqClient.Start();

            // The subscribe query thread is the last to start, after the MQ client is already
            // running.
            _subscribeQueryThread = new Thread(SubscribeQueryProcess);
            this._subscribeQueryThread.Start();
        }

        /// <summary>
        /// Writes every status message to the root logger at Info level and to the list view under
        /// LogType.Error, whatever the actual status is.
        /// </summary>
        void _mqClient_OnStatusChanged(object sender, RocketMQCommunicateArgs e)
        {
            Logger.GetRoot().Info(e.StatusMessage);

            base.LogListView.Info(LogType.Error, e.StatusMessage);
        }

        #region 上传车场信息
        /// <summary>
        /// Polls in 200 ms steps instead of one long sleep, so a Close is noticed within about 200
        /// ms rather than after a full upload interval.
        /// </summary>
        private void UploadParkInfoProcess()
        {
            // The first upload waits 3 seconds after the thread starts.
            System.Threading.Thread.Sleep(3000);
            // Starting as true skips the wait loop on the first pass, so the first upload happens
            // right after the initial delay.
            bool isRun = true;
            //运行状态上传包的间隔 单位：秒
            int i = SELSAREXConfig.UploadLowInterval * 1000;
            int interval = 0;
            while (this.Status != os.Communicator.Communicate.CommunicatorStatus.Free)
            {
                // The wait ends early as soon as Status becomes Free.
                while (!isRun && this.Status != os.Communicator.Communicate.CommunicatorStatus.Free && interval < i)
                {
                    System.Threading.Thread.Sleep(200);
                    interval += 200;
                }
                // Checked again after the wait, so no upload starts once Close has set Free during
                // the wait.
                if (this.Status == os.Communicator.Communicate.CommunicatorStatus.Free)
                {
                    break;
                }
                // The counter and flag are reset before the upload. The next pass therefore waits
                // a full interval measured from the end of this upload, not from its start.
                interval = 0;
                isRun = false;

                // Any exception inside UploadParkInfo is caught there, so a failed upload never
                // ends this loop.
                this.UploadParkInfo();
            }

            Logger.GetRoot().Debug("退出线程UploadParkInfoProcess");
            
        }
        /// <summary>
        /// Gathers current park data, serializes it to JSON, and returns early when the JSON is
        /// identical to the last payload cached under "parkInfo". Only new or changed data is
        /// reported.
        /// </summary>
        private void UploadParkInfo()
        {
            string logText = "";
            try
            {
                var softwareService = ObjectFactory.GetService<SELSAREXService>();
                var workStationService = ObjectFactory.GetService<WorkStationService>();
                var controllerService = ObjectFactory.GetService<ControllerService>();
                var roleService = ObjectFactory.GetService<RoleService>();
                var operatorService = ObjectFactory.GetService<OperatorService>();

                // Null is passed as the condition to each list query. The controller query is
                // narrowed to AICSerial devices, and only those controllers become channels.
                var stationModels = workStationService.GetWorkStationList(null);
                var channelModels = controllerService.GetControllerList(new tordenia.os.Park.Controller.ControllerConditionModel() { DeviceTypeID = (int)tordenia.os.Pub.Device.DeviceType.AICSerial });

                var roleInfoModels = roleService.GetRoleList(null);
                var accountModels = operatorService.GetOperatorList(null);

                var oParkInfo = GetDataParkInfo(stationModels, accountModels, roleInfoModels, channelModels);
                object logValue = "";
                var logParkInfo = JsonConvert.SerializeObject(oParkInfo);

                // The payload is cached before the report is sent. If the report comes back with a
                // status other than 1, the entry is removed again so the same data is retried on
                // the next interval.
                if (!_concurrentDictionary.ContainsKey("parkInfo"))
                    _concurrentDictionary.TryAdd("parkInfo", logParkInfo);
                else
                {
                    _concurrentDictionary.TryGetValue("parkInfo", out logValue);
                    if (logValue != null)
                    {
                        // Comparing full JSON strings means any change (a renamed station, a
                        // changed operator status, a new channel) makes the payload differ and
                        // triggers an upload.
                        if (logValue.ToString() == logParkInfo)
                            return;
                    }
                }

                logText = "正在上传车场信息...";
                Logger.GetRoot().Info(logText);
                base.LogListView.Info(LogType.ExceptionLog, logText);
                // Uses message type "REPORT" with no request id, unlike the on-demand version,
                // which replies as "NOTIFY_GET" with the task's BusinessKey.
                var result = softwareService.Report<DataParkInfo>(new List<DataParkInfo>() { oParkInfo }, "report.parking.info", "REPORT", null);
                if (result.Status == 1)
                {
                    logText = "上传车场信息成功";
                    Logger.GetRoot().Info(logText);
                    base.LogListView.Info(LogType.ExceptionLog, logText);
                }
                else
                {
                    // Removing the cached payload on a non-1 status lets the next pass send
                    // identical data again instead of treating it as already sent.
                    _concurrentDictionary.TryRemove("parkInfo", out logValue);
                    logText = string.Format("上传车场信息失败.{0}", result.Message);
                    Logger.GetRoot().Info(logText);
                    base.LogListView.Error(LogType.ExceptionLog, logText);
                }
            }
            catch (Exception ex)
            {
                // When an inner exception exists, it is logged instead of the outer one, both in
                // the log file and in the list view.
                Logger.GetRoot().Info("上传车场信息异常", ex.InnerException != null ? ex.InnerException : ex);
                base.LogListView.Error(LogType.Error, "上传车场信息异常", ex.InnerException != null ? ex.InnerException : ex);
            }
        }
        /// <summary>
        /// Handles a stored MQ command task for park info. Each pass marks a new task (Status 0) as
        /// in progress (Status 1), then deletes it once complateFlag is set. The loop ends on
        /// deletion or when the communicator becomes Free.
        /// </summary>
        private void ProcessUploadParkInfoTask(MQCommandGetTaskModel task)
        {
            var requestData = JsonConvert.DeserializeObject<DataMQCommandGet>(task.BusinessContent);
            // BusinessMode is cast straight to CommandGetMode, so an unknown number falls through
            // the switch without a report.
            var cmdMode = (CommandGetMode)task.BusinessMode;
            while (this.Status != CommunicatorStatus.Free)
            {
                if (this.Status == CommunicatorStatus.Free)
                {
                    return;
                }
                // A task that already has Status 1 from an earlier pass counts as complete at
                // once, so it is deleted without being reported again.
                bool complateFlag = task.Status == 1;
                string logText = "";
                var workStationService = ObjectFactory.GetService<WorkStationService>();
                var controllerService = ObjectFactory.GetService<ControllerService>();
                var roleService = ObjectFactory.GetService<RoleService>();
                var operatorService = ObjectFactory.GetService<OperatorService>();
                // Only ALL, DATETIME and RECORD produce a report here; any other mode
                // leaves complateFlag as it was, so a ready task of another mode is marked
                // processing and deleted on the next pass, 500 ms later.
                switch (cmdMode)
                {
                    case CommandGetMode.ALL:
                    case CommandGetMode.DATETIME:
                    case CommandGetMode.RECORD:
                        var stationModels = workStationService.GetWorkStationList(null);
                        var channelModels = controllerService.GetControllerList(new tordenia.os.Park.Controller.ControllerConditionModel() { DeviceTypeID = (int)tordenia.os.Pub.Device.DeviceType.AICSerial });

                        var roleInfoModels = roleService.GetRoleList(null);
                        var accountModels = operatorService.GetOperatorList(null);

                        this.UploadParkInfoTask(task, stationModels, accountModels, roleInfoModels, channelModels);
                        complateFlag = true;
                        break;
                }
                // The database row and the in-memory task are both moved to Status 1, so the flag
                // computed on a later pass sees it as in progress.
                if (task.Status == 0)
                {
                    ObjectFactory.GetService<SyncTaskService>().UpdateTask(task.AutoID, 1);
                    task.Status = 1;
                }
                // For the reporting modes, the task is deleted after one pass whether or not the
                // report succeeded. UploadParkInfoTask logs failures and exceptions itself and
                // does not signal them back here.
                if (complateFlag)
                {
                    ObjectFactory.GetService<SyncTaskService>().DeleteTask(task.AutoID);
                    logText = string.Format("MQ获取数据，上传车场信息完成，requestId:{0}", task.BusinessKey);
                    Logger.GetRoot().Info(logText);
                    base.LogListView.Info(LogType.ExceptionLog, logText);
                    return;
                }

                // Only tasks not yet complete reach this wait, which paces the loop at 500 ms per
                // pass.
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Sends park info as a reply to one MQ request. Unlike UploadParkInfo, it does not read or
        /// update the JSON cache, so it always sends even when the data is unchanged. All errors
        /// are logged, not thrown.
        /// </summary>
        private void UploadParkInfoTask(MQCommandGetTaskModel task, List<WorkStationModel> stationModels, List<OperatorModel> operatorModels, List<tordenia.os.Pub.Role.PubRoleInfoModel> roleInfoModels, List<ControllerModel> channelModels)
        {
            var logText = "";
            try
            {
                var softwareService = ObjectFactory.GetService<SELSAREXService>();

                var oParkInfo = GetDataParkInfo(stationModels, operatorModels, roleInfoModels, channelModels);
                logText = string.Format("MQ获取数据，正在上传车场信息....requestId:{0}", task.BusinessKey);
                Logger.GetRoot().Info(logText);
                base.LogListView.Info(LogType.ExceptionLog, logText);
                // The task's BusinessKey is passed as the request id and also appears in every log
                // line, so a reply can be matched to its request.
                var result = softwareService.Report<DataParkInfo>(new List<DataParkInfo>() { oParkInfo }, "report.parking.info", "NOTIFY_GET", task.BusinessKey);
                if (result.Status == 1)
                {
                    logText = string.Format("MQ获取数据，上传车场信息成功.requestId:{0}", task.BusinessKey);
                    Logger.GetRoot().Info(logText);
                    base.LogListView.Info(LogType.ExceptionLog, logText);
                }
                else
                {
                    logText = string.Format("MQ获取数据，上传车场信息失败.{0}.requestId:{1}", result.Message, task.BusinessKey);
                    Logger.GetRoot().Info(logText);
                    base.LogListView.Error(LogType.ExceptionLog, logText);
                }
            }
            catch (Exception ex)
            {
                logText = string.Format("MQ获取数据，上传车场信息异常.requestId:{0}", task.BusinessKey);
                Logger.GetRoot().Info(logText, ex.InnerException != null ? ex.InnerException : ex);
                base.LogListView.Error(LogType.Error, logText, ex.InnerException != null ? ex.InnerException : ex);
            }
        }
        /// <summary>
        /// Builds the report object from the given lists without filtering them. Each station,
        /// operator and controller in the input becomes one entry, and an empty list gives an empty
        /// array, not a null one.
        /// </summary>
        private DataParkInfo GetDataParkInfo(List<WorkStationModel> stationModels, List<OperatorModel> operatorModels, List<tordenia.os.Pub.Role.PubRoleInfoModel> roleInfoModels, List<ControllerModel> channelModels)
        {
            var rtnDataParkInfo = new DataParkInfo();
            var sysInfoSetService = ObjectFactory.GetService <SysInfoSetService>();
            rtnDataParkInfo.centerMidVersion = "";
            // The center version and each station's stationVersion are read from the same config
            // key, so all of them report the same value.
            rtnDataParkInfo.centerVersion = Config.Get("system.stationVersion");
            rtnDataParkInfo.contactPhone = sysInfoSetService.GetItemValue("Parking", "ParkingTel");
            rtnDataParkInfo.contactUser = "";
            rtnDataParkInfo.parkingAddress = Config.Get("system.parkAddress");
            rtnDataParkInfo.parkingBrand = 11;
            rtnDataParkInfo.parkingName = sysInfoSetService.GetItemValue("Parking", "ParkingName");

            rtnDataParkInfo.stations = new List<DataStationInfo>();
            foreach (var item in stationModels)
            {
                DataStationInfo DataStationInfo = new DataStationInfo();
                DataStationInfo.remark = item.Remark;
                DataStationInfo.stationId = item.WorkStationNo;
                DataStationInfo.stationName = item.FullName;
                DataStationInfo.stationVersion = Config.Get("system.stationVersion");
                rtnDataParkInfo.stations.Add(DataStationInfo);
            }
            rtnDataParkInfo.accounts = new List<DataAccountInfo>();
            foreach (var item in operatorModels)
            {
                // The operator's role is the first role whose AutoID equals its LoginRoleID. When
                // there is no match, accountPerms is an empty string rather than null.
                tordenia.os.Pub.Role.PubRoleInfoModel roleInfoModel = roleInfoModels.FirstOrDefault(d => d.AutoID == item.LoginRoleID);
                DataAccountInfo DataAccountInfo = new DataAccountInfo();
                DataAccountInfo.accountId = item.OperID.ToString();
                DataAccountInfo.accountName = item.OperNo;
                DataAccountInfo.accountPerms = roleInfoModel == null ? "" : roleInfoModel.FullName;
                DataAccountInfo.remark = item.Remark;
                DataAccountInfo.state = item.Status;
                DataAccountInfo.updateTime = SELSAREXConfig.GetDateTimeFormat(item.UpdateDate);
                rtnDataParkInfo.accounts.Add(DataAccountInfo);
            }
            rtnDataParkInfo.channels = new List<DataChannelInfo>();
            foreach (var item in channelModels)
            {
                DataChannelInfo DataChannelInfo = new DataChannelInfo();
                // Direction is sent as the text form of InOutFlag, with no mapping applied.
                DataChannelInfo.changeDirection = item.InOutFlag.ToString();
                DataChannelInfo.changeId = item.ControllerNo;
                DataChannelInfo.changeName = item.FullName;
                DataChannelInfo.remark = item.Remark;
                // Only a controller Status of 1 is reported as active (1); every other value,
                // including 2 or -1, becomes 0.
                DataChannelInfo.state = item.Status == 1 ? (int)1 : 0;
                // An UpdateDate equal to DateTime's default (0001-01-01 00:00:00) is treated as
                // never updated, and CreateDate is sent instead. For example, a controller created
                // 2020-05-01 10:00:00 and never edited reports that creation time.
                DataChannelInfo.updateTime = item.UpdateDate.ToString("yyyy-MM-dd HH:mm:ss").Equals("0001-01-01 00:00:00")
                    ? SELSAREXConfig.GetDateTimeFormat(item.CreateDate)
                    : SELSAREXConfig.GetDateTimeFormat(item.UpdateDate);
                rtnDataParkInfo.channels.Add(DataChannelInfo);
            }
            return rtnDataParkInfo;
        }
        #endregion
        #endregion




    }
}
