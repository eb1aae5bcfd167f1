/*
 * Subscribes to a single MQ topic built from the EMQ configuration and turns each incoming JSON
 * message into a PrilafenFaceMQRequest. Each request is queued in a concurrent dictionary keyed by
 * action, message id and data. The listening handler adds to that dictionary while the
 * ProcessSignInfo loop snapshots and drains it, so the two share it without further locking. Start
 * must run before anything is received: it builds the topic, wires the handlers, starts the
 * communicator, raises RunningFaceInfo and launches a worker thread. Stop halts the communicator
 * and empties the queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using tordenia.os.Util;
using tordenia.os.Util.EMQ;

namespace tordenia.os.Custom.Prilafen
{
    /// <summary>
    /// MQ notification processor
    /// </summary>
    public class PrilafenMQProcessor
    {
        /// <summary>
        /// Taken from PrilafenConfig.GetEMQConfig in Start; its Topics array is overwritten there.
        /// </summary>
        private EMQConfig _emqConfig;
        public LogListView LogListView { set; get; }
        EMQCommunicate _emqCommunicate = null;
        /// <summary>
        /// Empty until Start builds it. Incoming messages are routed by exact string comparison
        /// against this value.
        /// </summary>
        string TOPIC_FACE = "";
        /// <summary>
        /// FaceInfoDic
        /// key: Action_MsgId
        /// value: FaceMQRequest
        /// </summary>
        ConcurrentDictionary<string, PrilafenFaceMQRequest> _FaceDic = new ConcurrentDictionary<string, PrilafenFaceMQRequest>();

        /// <summary>
        /// Only stores the log view; no connection or thread exists until Start is called.
        /// </summary>
        public PrilafenMQProcessor(LogListView logListView)
        {
            this.LogListView = logListView;
        }
        /// <summary>
        /// 启动
        /// </summary>
        public int Start()
        {

            Logger.GetRoot().Info("已启动MQ消息处理器");
            _emqConfig = PrilafenConfig.GetEMQConfig;
            // With TopicRoot "r", AccessID "a" and parkingCode "p", the topic becomes
            // "r/departurePayInfo/a/p".
            TOPIC_FACE = string.Format("{0}/departurePayInfo/{1}/{2}", _emqConfig.TopicRoot, 
                _emqConfig.AccessID, _emqConfig.parkingCode);
            // The configured topic list is replaced by this one topic before the communicator is
            // built from the configuration.
            _emqConfig.Topics = new string[] { TOPIC_FACE };
            _emqCommunicate = new EMQCommunicate(_emqConfig);
            _emqCommunicate.OnListening += EmqCommunicate_OnListening;
            _emqCommunicate.OnStatusChanged += EmqCommunicate_OnStatusChanged;
            _emqCommunicate.Start();

            // ProcessSignInfo keeps looping only while this flag is true, so it is raised before
            // the worker thread starts.
            RunningFaceInfo = true;
            _threadFaceDownload = new Thread(new ThreadStart(FaceDownLoad));
            _threadFaceDownload.Start();
            // Returns 0 on every path that completes.
            return 0;
        }
        public void Stop()
        {
            // The null check lets Stop run safely even if Start was never called.
            if (_emqCommunicate != null)
                _emqCommunicate.Stop();
            // Pending requests are dropped here.
            _FaceDic.Clear();
            Logger.GetRoot().Info("已停止MQ消息处理器");
        }

        private void EmqCommunicate_OnStatusChanged(object sender, EMQCommunicateArgs e)
        {
            // Status 0 is logged as information; any other status is logged as a warning, to both
            // the list view and the root logger.
            if (e.Status == 0)
            {
                LogListView.Info(LogType.EMQ, e.StatusMessage);
                Logger.GetRoot().Info(string.Format("MQ服务状态:{0} {1}", e.Status, e.StatusMessage));
            }
            else
            {
                LogListView.Warn(LogType.EMQ, e.StatusMessage);
                Logger.GetRoot().Warn(string.Format("MQ服务状态:{0} {1}", e.Status, e.StatusMessage));
            }
        }

        /// <summary>
        /// MQ事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EmqCommunicate_OnListening(object sender, EMQCommunicateArgs e)
        {
            string statusMessage;
            PrilafenFaceMQRequest mqReq;
            try
            {
                // Logging the Data fields sits inside the same try, so a message without Data
                // fails here and takes the parse-error path. Either failure drops the message.
                mqReq = ObjectFactory.JsonDeserialize<PrilafenFaceMQRequest>(e.MessageContent);
                Logger.GetRoot().Info(string.Format("MQ下行数据处理:Action={0} MsgId={1} StaffNo={2} StaffName={3} FaceUrl={4}",
                    mqReq.Action,mqReq.MsgId,mqReq.Data.StaffNo,mqReq.Data.StaffName,mqReq.Data.FaceUrl));
            }
            catch (Exception exception)
            {
                statusMessage = string.Format("MQ下行数据处理:解析订阅消息错误:{0} {1} topic={2}, exception={3}", e.Status, e.StatusMessage, e.Topic, exception.Message);
                LogListView.Error(LogType.EMQ, statusMessage);
                Logger.GetRoot().Error(statusMessage);
                return;
            }

            //人脸信息下载消息
            if (TOPIC_FACE == e.Topic)
            {
                try
                {
                    // Action, MsgId and Data are joined with underscores, with Data formatted
                    // through its ToString. For example, Action "A" and MsgId "1" give "A_1_"
                    // followed by that text.
                    string key = string.Format("{0}_{1}_{2}",mqReq.Action,mqReq.MsgId,mqReq.Data);
                    // A repeated key keeps the first queued request; GetOrAdd also leaves an
                    // existing entry untouched if another call adds the same key between the check
                    // and the add.
                    if (!_FaceDic.Keys.Contains(key))
                    {
                        _FaceDic.GetOrAdd(key, mqReq);
                    }
                }
                catch (Exception exception)
                {
                    statusMessage = string.Format("MQ下发签约通知：解析签约数据错误:topic={0}, MsgId={1}, StaffName={2}," +
                        "threadId={3}, exception={4}",e.Topic,mqReq.MsgId,mqReq.Data.StaffName,
                        Thread.CurrentThread.ManagedThreadId,exception.Message);
                    LogListView.Error(LogType.EMQ, statusMessage);
                    Logger.GetRoot().Error(statusMessage);
                }
            }
            else
            {
                // Messages on any other topic are only logged with their MsgId and are never
                // queued.
                LogListView.Error(LogType.EMQ, string.Format("未知消息主题:topic={0},MsgId={1},threadId={2}", e.Topic, mqReq.MsgId, Thread.CurrentThread.ManagedThreadId));
                Logger.GetRoot().Error(string.Format("未知消息主题:topic={0},MsgId={1},threadId={2}", e.Topic, mqReq.MsgId, Thread.CurrentThread.ManagedThreadId));
            }
        }

        #region 人员下载
        private bool _runningFaceInfo = false;
        private object _lockRunningFaceInfo = new object();
        /// <summary>
        /// Reads and writes go through a lock so that a value set on one thread is seen by the
        /// worker loop on another.
        /// </summary>
        public bool RunningFaceInfo
        {
            get
            {
                lock (_lockRunningFaceInfo)
                {
                    return _runningFaceInfo;
                }
            }
            set
            {
                //赋值之前加锁
                lock (_lockRunningFaceInfo)
                {
                    _runningFaceInfo = value;
                }
            }
        }
        private Thread _threadFaceDownload = null;
        private void FaceDownLoad()
        { 
        }
        #endregion

        #region 处理接收消息
        /// <summary>
        /// 处理订阅消息
        /// </summary>
        private void ProcessSignInfo()
        {
            string msg = string.Empty;
            string responseString = string.Empty;
            // Polls with a 1 ms sleep and skips the pass while the dictionary is empty.
            while (RunningFaceInfo) //服务运行中
            {
                Thread.Sleep(1);
                if (_FaceDic.Count == 0) { continue; }
                // ToArray takes a snapshot, so requests added during a pass wait for the next one
                // and enumeration does not race the listening handler.
                KeyValuePair<string, PrilafenFaceMQRequest>[] items = _FaceDic.ToArray();
                foreach (KeyValuePair<string,PrilafenFaceMQRequest> item in items)
                {
                    try
                    {
                        // Checking the flag for each item lets processing stop mid-snapshot. Items
                        // after the break are not removed and stay queued.
                        if (!RunningFaceInfo) { break; }
                        PrilafenFaceMQRequest Req = item.Value;
                        FaceData data = Req.Data;

                        // The service is fetched from ObjectFactory for every item.
                        PrilafenService service = ObjectFactory.GetService<PrilafenService>();
                        // 上传车辆信息确认
                        var vsd = new VServiceCallBack();
                        // Only an exception from this call is reported as an error; the returned
                        // response is not examined.
                        VRecordResponse response = service.ServiceCallBack(vsd);
                        
                    }
                    catch (Exception ex)
                    {
                        msg = string.Format("上传车辆签约信息确认异常:topic={0}, msg={1}", TOPIC_FACE, ex.Message);
                        LogListView.Error(LogType.INFO, msg);
                        Logger.GetRoot().Error(msg);
                    }
                    // The entry is removed whether the upload succeeded or threw, so a failed
                    // item is not retried on later passes.
                    PrilafenFaceMQRequest handled;
                    _FaceDic.TryRemove(item.Key, out handled);
                }
            }
        }
        #endregion

        #region 清理字典
        private Thread _threadClearDic = null;
        private bool _runningClearDic = false;
        private object _lockRunningClearDic = new object();
        /// <summary>
        /// Uses the same lock-guarded flag pattern as RunningFaceInfo, with its own lock object.
        /// </summary>
        public bool RunningClearDic
        {
            get
            {
                lock (_lockRunningClearDic)
                {
                    return _runningClearDic;
                }
            }
            set
            {
                //赋值之前加锁
                lock (_lockRunningClearDic)
                {
                    _runningClearDic = value;
                }
            }
        }
       
        #endregion
    }
}
