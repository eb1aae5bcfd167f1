/*
 * Receives signed, encrypted messages on three MQ topics, verifies and decrypts them, and answers
 * each with a confirmation, a fee upload or a payment-result reply to the platform. Start builds
 * the topic names from the EMQ configuration, opens the EMQCommunicate connection and launches
 * four background threads. The OnListening handler does no business work: it only files each
 * decoded request into one of three concurrent dictionaries, keyed by plate plus parking code or
 * bill plus timestamp. The sign-info, fee-query and pay-result threads poll their own dictionary,
 * call platform or local order and bill services, and then mark the key in a shared to-clear
 * dictionary. A fourth thread uses that dictionary every 30 seconds to drop finished requests, and
 * Stop closes the connection, ends the threads and empties all four dictionaries.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.Util.EMQ;
using tordenia.os.Util.CaCenter;
using tordenia.os.Park.Order;
using tordenia.os.Park.Bill;
using tordenia.os.Park.SignedInfo;
using tordenia.os.WSProxy;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// The intended lifecycle is: construct with a log view, call Start once to subscribe and spawn
    /// the worker threads, and call Stop to tear everything down. All mutable state below is shared
    /// between the MQ callback thread and the four worker threads.
    /// </summary>
    public class ZenrerioMQProcessor
    {
        /// <summary>
        /// Assigned in Start from ZenrerioConfig. Its Topics array is overwritten there, and its
        /// PublicKey is used by VerifyAndDecrypt, so no message can be handled before Start has
        /// run.
        /// </summary>
        private EMQConfig _emqConfig;
        private LogListView _logListView;
        /// <summary>
        /// Stays null until Start creates it, which is why Stop checks for null before stopping it.
        /// </summary>
        private EMQCommunicate _emqCommunicate = null;

        //EMQ主题
        private string TOPIC_DEPARTURE_PAY_INFO = "";
        /// <summary>
        /// These topic strings stay empty until Start fills them. OnListening dispatches by exact
        /// string comparison against them, and the worker threads reuse them only in log text.
        /// </summary>
        private string TOPIC_FEE = "";
        private string TOPIC_PAY_RESULT = "";

        //收到的MQ下行数据
        private ConcurrentDictionary<string, ZenrerioMQRequest> _signInfoDic = new ConcurrentDictionary<string, ZenrerioMQRequest>();
        /// <summary>
        /// Each pending dictionary maps a composite key to the request that arrived with it. A key
        /// is written at most once by OnListening and removed only by ProcessClearDic, so a
        /// repeated message with the same key is ignored while the first copy is still held.
        /// </summary>
        private ConcurrentDictionary<string, ZenrerioMQRequest> _feeQueryDic = new ConcurrentDictionary<string, ZenrerioMQRequest>();
        private ConcurrentDictionary<string, ZenrerioMQRequest> _payResultDic = new ConcurrentDictionary<string, ZenrerioMQRequest>();
        /// <summary>
        /// Shared by all three worker threads. Once a key appears here, every processor skips it on
        /// later passes, and ProcessClearDic uses the stored request's Data type to decide which
        /// pending dictionary to remove it from.
        /// </summary>
        private ConcurrentDictionary<string, ZenrerioMQRequest> _toClearDic = new ConcurrentDictionary<string, ZenrerioMQRequest>(); //处理完的待清理集合

        /// <summary>
        /// Each worker thread has its own lock object, running flag and Thread field. The flag is
        /// read through its property on every loop pass, so Stop can end a loop by clearing the
        /// flag.
        /// </summary>
        private object _lockRunningSignInfo = new object();
        private bool _runningSignInfo = false;
        private System.Threading.Thread _threadSignInfo = null;

        private System.Threading.Thread _threadFeeQuery = null;
        private object _lockRunningFeeQuery = new object();
        private bool _runningFeeQuery = false;

        private System.Threading.Thread _threadPayResult = null;
        private object _lockRunningPayResult = new object();
        private bool _runningPayResult = false;

        private System.Threading.Thread _threadClearDic = null;
        private object _lockRunningClearDic = new object();
        private bool _runningClearDic = false;

        public LogListView LogListView
        {
            get { return this._logListView; }
            set
            {
                this._logListView = value;
            }
        }

        /// <summary>
        /// Every access to the flag goes through Monitor on _lockRunningSignInfo, so a value set by
        /// Stop on one thread is seen by the worker loop on another. The other three Running
        /// properties repeat this pattern with their own lock.
        /// </summary>
        public bool RunningSignInfo
        {
            get
            {
                bool lockHazcsdnBillProcessor = false;
                try
                {
                    // The ref overload sets the local to true only once the lock is actually held.
                    // This lets the finally block tell whether it must release the lock.
                    System.Threading.Monitor.Enter(this._lockRunningSignInfo, ref lockHazcsdnBillProcessor);
                    return this._runningSignInfo;
                }
                finally
                {
                    // Exiting a monitor that was never entered would throw, so the release depends
                    // on the flag set by Enter.
                    if (lockHazcsdnBillProcessor) System.Threading.Monitor.Exit(this._lockRunningSignInfo);
                }
            }
            set
            {
                bool lockHazcsdnBillProcessor = false;
                try
                {
                    System.Threading.Monitor.Enter(this._lockRunningSignInfo, ref lockHazcsdnBillProcessor);
                    this._runningSignInfo = value;
                }
                finally
                {
                    if (lockHazcsdnBillProcessor) System.Threading.Monitor.Exit(this._lockRunningSignInfo);
                }

            }
        }

        /// <summary>
        /// Polled by ProcessFeeQuery before each pass and before each item, so clearing it stops
        /// the loop within one item.
        /// </summary>
        public bool RunningFeeQuery
        {
            get
            {
                bool lockHazcsdnBillProcessor = false;
                try
                {
                    System.Threading.Monitor.Enter(this._lockRunningFeeQuery, ref lockHazcsdnBillProcessor);
                    return this._runningFeeQuery;
                }
                finally
                {
                    if (lockHazcsdnBillProcessor) System.Threading.Monitor.Exit(this._lockRunningFeeQuery);
                }
            }
            set
            {
                bool lockHazcsdnBillProcessor = false;
                try
                {
                    System.Threading.Monitor.Enter(this._lockRunningFeeQuery, ref lockHazcsdnBillProcessor);
                    this._runningFeeQuery = value;
                }
                finally
                {
                    if (lockHazcsdnBillProcessor) System.Threading.Monitor.Exit(this._lockRunningFeeQuery);
                }

            }
        }

        /// <summary>
        /// Polled by ProcessPayResult at the same two points as the fee-query flag.
        /// </summary>
        public bool RunningPayResult
        {
            get
            {
                bool lockHazcsdnBillProcessor = false;
                try
                {
                    System.Threading.Monitor.Enter(this._lockRunningPayResult, ref lockHazcsdnBillProcessor);
                    return this._runningPayResult;
                }
                finally
                {
                    if (lockHazcsdnBillProcessor) System.Threading.Monitor.Exit(this._lockRunningPayResult);
                }
            }
            set
            {
                bool lockHazcsdnBillProcessor = false;
                try
                {
                    System.Threading.Monitor.Enter(this._lockRunningPayResult, ref lockHazcsdnBillProcessor);
                    this._runningPayResult = value;
                }
                finally
                {
                    if (lockHazcsdnBillProcessor) System.Threading.Monitor.Exit(this._lockRunningPayResult);
                }

            }
        }

        /// <summary>
        /// Polled by ProcessClearDic at the top of each 30-second cycle and before each entry.
        /// </summary>
        public bool RunningClearDic
        {
            get
            {
                bool lockHazcsdnBillProcessor = false;
                try
                {
                    System.Threading.Monitor.Enter(this._lockRunningClearDic, ref lockHazcsdnBillProcessor);
                    return this._runningClearDic;
                }
                finally
                {
                    if (lockHazcsdnBillProcessor) System.Threading.Monitor.Exit(this._lockRunningClearDic);
                }
            }
            set
            {
                bool lockHazcsdnBillProcessor = false;
                try
                {
                    System.Threading.Monitor.Enter(this._lockRunningClearDic, ref lockHazcsdnBillProcessor);
                    this._runningClearDic = value;
                }
                finally
                {
                    if (lockHazcsdnBillProcessor) System.Threading.Monitor.Exit(this._lockRunningClearDic);
                }

            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public ZenrerioMQProcessor(LogListView logListView)
        {
            // The handlers and worker loops call the log view without a null check, so a usable
            // instance is expected here.
            this.LogListView = logListView;
        }

        /// <summary>
        /// 启动一个处理器
        /// </summary>
        public int Start()
        {
            Logger.GetRoot().Info("已启动MQ消息处理器");
            // The configuration object is kept in a field because VerifyAndDecrypt later reads its
            // PublicKey for every message.
            this._emqConfig = ZenrerioConfig.GetEMQConfig;

            // Each topic has the form root/kind/accessId/parkingCode. For example, root "r",
            // AccessID "a" and parkingCode "p" give "r/departurePayInfo/a/p", and OnListening must
            // see exactly this string to route a message.
            TOPIC_DEPARTURE_PAY_INFO = string.Format("{0}/departurePayInfo/{1}/{2}", _emqConfig.TopicRoot, _emqConfig.AccessID, _emqConfig.parkingCode);
            TOPIC_FEE = string.Format("{0}/fee/{1}/{2}", _emqConfig.TopicRoot, _emqConfig.AccessID, _emqConfig.parkingCode);
            TOPIC_PAY_RESULT = string.Format("{0}/payResult/{1}/{2}", _emqConfig.TopicRoot, _emqConfig.AccessID, _emqConfig.parkingCode);

            // The topic list is placed on the config before EMQCommunicate is constructed from it,
            // so these three topics are the subscriptions it is given.
            this._emqConfig.Topics = new string[] { TOPIC_DEPARTURE_PAY_INFO, TOPIC_FEE, TOPIC_PAY_RESULT };
            this._emqCommunicate = new EMQCommunicate(this._emqConfig);
            // Both handlers are attached before Start is called on the connection, so messages or
            // status changes raised as soon as it starts have a subscriber.
            this._emqCommunicate.OnListening += _emqCommunicate_OnListening;
            this._emqCommunicate.OnStatusChanged += _emqCommunicate_OnStatusChanged;
            this._emqCommunicate.Start();


            // Each flag is set true before its thread starts, because the worker loop tests the
            // flag on entry and would exit at once if it were still false.
            this.RunningSignInfo = true;
            this._threadSignInfo = new System.Threading.Thread(this.ProcessSignInfo);
            this._threadSignInfo.Start();

            this.RunningFeeQuery = true;
            this._threadFeeQuery = new System.Threading.Thread(this.ProcessFeeQuery);
            this._threadFeeQuery.Start();

            this.RunningPayResult = true;
            this._threadPayResult = new System.Threading.Thread(this.ProcessPayResult);
            this._threadPayResult.Start();

            this.RunningClearDic = true;
            this._threadClearDic = new System.Threading.Thread(this.ProcessClearDic);
            this._threadClearDic.Start();

            // Always returns 0; no failure path inside this method produces another value, and
            // exceptions are not caught here.
            return 0;
        }

        /// <summary>
        /// 停止处理器
        /// </summary>
        public void Stop()
        {
            // The connection is stopped first so that no new requests are filed while the threads
            // and dictionaries are being shut down.
            if (this._emqCommunicate != null) this._emqCommunicate.Stop();

            try
            {
                this.RunningSignInfo = false;
                // Each flag is cleared first so a loop can exit on its own. A thread not yet
                // Stopped is then aborted, and each step has its own empty catch so one failure
                // does not block the other threads.
                if (this._threadSignInfo != null && this._threadSignInfo.ThreadState != System.Threading.ThreadState.Stopped)
                    this._threadSignInfo.Abort();
            }
            catch { }

            try
            {
                this.RunningFeeQuery = false;
                if (this._threadFeeQuery != null && this._threadFeeQuery.ThreadState != System.Threading.ThreadState.Stopped)
                    this._threadFeeQuery.Abort();
            }
            catch { }

            try
            {
                this.RunningPayResult = false;
                if (this._threadPayResult != null && this._threadPayResult.ThreadState != System.Threading.ThreadState.Stopped)
                    this._threadPayResult.Abort();
            }
            catch { }

            try
            {
                this.RunningClearDic = false;
                if (this._threadClearDic != null && this._threadClearDic.ThreadState != System.Threading.ThreadState.Stopped)
                    this._threadClearDic.Abort();
            }
            catch { }

            // Emptying the dictionaries after the threads end discards any requests that were
            // received but not yet processed or cleared.
            this._signInfoDic.Clear();
            this._feeQueryDic.Clear();
            this._payResultDic.Clear();
            this._toClearDic.Clear();

            Logger.GetRoot().Info("已停止MQ消息处理器");
        }

        #region EMQ

        private void _emqCommunicate_OnStatusChanged(object sender, EMQCommunicateArgs e)
        {
            // Status 0 is logged at Info level and any other status at Warn level, in both the
            // view and the root logger.
            if (e.Status == 0)
            {
                this._logListView.Info(LogType.Normal, e.StatusMessage);
                Logger.GetRoot().Info(string.Format("MQ服务状态:{0} {1}", e.Status, e.StatusMessage));
            }
            else
            {
                this._logListView.Warn(LogType.Normal, e.StatusMessage);
                Logger.GetRoot().Warn(string.Format("MQ服务状态:{0} {1}", e.Status, e.StatusMessage));
            }
        }

        /// <summary>
        /// EMQ接收到一条订阅信息,写入全局集合
        /// </summary>
        private void _emqCommunicate_OnListening(object sender, EMQCommunicateArgs e)
        {
            string handleInfo;
            ZenrerioMQRequest MqRequest;
            try
            {
                // A payload that cannot be deserialized is logged and dropped here, because
                // without a request object there is nothing to verify or key on.
                MqRequest = ObjectFactory.JsonDeserialize<ZenrerioMQRequest>(e.MessageContent);
            }
            catch (Exception ex)
            {
                handleInfo = string.Format("MQ下行数据处理:解析订阅消息错误:{0} {1} topic={2}, exception={3}", e.Status, e.StatusMessage, e.Topic, ex.Message);
                this._logListView.Error(LogType.Normal, handleInfo);
                Logger.GetRoot().Error(handleInfo);
                return;
            }

            try
            {
                bool verify = false;

                // On success this replaces MqRequest.cipher with the decrypted text, so GetData
                // and all later log lines work on the plaintext.
                this.VerifyAndDecrypt(MqRequest, out verify);

                // Messages whose signature check fails are logged with their sign and timestamp
                // and dropped, so they never reach any pending dictionary.
                if (verify == false)
                {
                    handleInfo = string.Format("MQ下行数据处理:验证签名信息不正确:{0} {1} topic={2},threadId={3}, requestid={4}, cipher={5},sign={6},timestamp={7}",
                        e.Status, e.StatusMessage, e.Topic, System.Threading.Thread.CurrentThread.ManagedThreadId, MqRequest.requestId, MqRequest.cipher, MqRequest.sign, MqRequest.timestamp);
                    this._logListView.Warn(LogType.Normal, handleInfo);
                    Logger.GetRoot().Warn(handleInfo);
                    return;
                }

                // The view gets a shorter line without the sign and timestamp, while the root
                // logger gets the full detail.
                var strData = string.Format("MQ下行数据:{0} topic={1}, requestid={2}, cipher={3}", e.Status, e.Topic, MqRequest.requestId, MqRequest.cipher);
                handleInfo = string.Format("MQ下行数据:{0} {1} topic={2},threadId={3}，requestid={4}, cipher={5}, sign={6}, timestamp={7}",
                    e.Status, e.StatusMessage, e.Topic, System.Threading.Thread.CurrentThread.ManagedThreadId, MqRequest.requestId, MqRequest.cipher, MqRequest.sign, MqRequest.timestamp);
                this._logListView.Info(LogType.Normal, strData);
                Logger.GetRoot().Info(handleInfo);
            }
            catch (Exception ex)
            {
                handleInfo = string.Format("MQ下行数据处理:解密订阅消息错误:{0} {1} topic={2},threadId={3}, exception={4}", e.Status, e.StatusMessage, e.Topic,
                    System.Threading.Thread.CurrentThread.ManagedThreadId, ex.Message);
                this._logListView.Error(LogType.Normal, handleInfo);
                Logger.GetRoot().Error(handleInfo);
                return;
            }

            // Routing is by exact topic string. A message on any other topic passes verification
            // and logging but is never stored.
            if (TOPIC_DEPARTURE_PAY_INFO == e.Topic)//签约信息确认
            {
                try
                {
                    var mqSignInfo = MqRequest.GetData<ZenrerioMQSignInfo>();
                    // The typed payload is stored on Data so that ProcessSignInfo can cast it
                    // directly and ProcessClearDic can tell which dictionary owns the key.
                    MqRequest.Data = mqSignInfo;
                    // Keys combine plate, parking code and the message timestamp. For example,
                    // plate "A1", parking "P9" and timestamp 100 give "A1_P9_100", so the same
                    // plate can have several pending requests as long as their timestamps differ.
                    var requestKey = string.Format("{0}_{1}_{2}", mqSignInfo.plateNo, mqSignInfo.parkingCode, MqRequest.timestamp);

                    // When the key already exists, the first stored request is kept and the new
                    // one is discarded.
                    if (!this._signInfoDic.Keys.Contains(requestKey))
                    {
                        this._signInfoDic.GetOrAdd(requestKey, MqRequest);
                    }
                }
                catch (Exception ex)
                {
                    handleInfo = string.Format("MQ下发签约通知：解析签约数据错误:topic={0}, requestid={1}, data={2},threadId={3}, exception={4}",
                        e.Topic, MqRequest.requestId, MqRequest.cipher, System.Threading.Thread.CurrentThread.ManagedThreadId, ex.Message);
                    this._logListView.Error(LogType.Normal, handleInfo);
                    Logger.GetRoot().Error(handleInfo);
                }

            }
            else if (TOPIC_FEE == e.Topic)//账单查询通知
            {
                try
                {
                    var mqBillFee = MqRequest.GetData<ZenrerioMQFeeQuery>();
                    MqRequest.Data = mqBillFee;
                    // Fee-query keys use the same plate, parking code and timestamp pattern as
                    // sign-info keys.
                    var requestKey = string.Format("{0}_{1}_{2}", mqBillFee.plateNo, mqBillFee.parkingCode, MqRequest.timestamp);

                    if (!this._feeQueryDic.Keys.Contains(requestKey))
                    {
                        this._feeQueryDic.GetOrAdd(requestKey, MqRequest);
                    }
                }
                catch (Exception ex)
                {
                    handleInfo = string.Format("MQ账单信息查询通知：解析账单信息查询数据错误:topic={0}, requestid={1}, data={2},threadId={3}, exception={4}",
                        e.Topic, MqRequest.requestId, MqRequest.cipher, System.Threading.Thread.CurrentThread.ManagedThreadId, ex.Message);
                    this._logListView.Error(LogType.Normal, handleInfo);
                    Logger.GetRoot().Error(handleInfo);
                }

            }
            else if (TOPIC_PAY_RESULT == e.Topic)//账单支付结果通知
            {
                try
                {
                    var mqPayResult = MqRequest.GetData<ZenrerioMQPayResult>();
                    MqRequest.Data = mqPayResult;
                    // Pay-result keys use the bill ID instead of the parking code, so two results
                    // for one bill are distinct only when their timestamps differ.
                    var requestKey = string.Format("{0}_{1}_{2}", mqPayResult.plateNo, mqPayResult.billID, MqRequest.timestamp);

                    if (!this._payResultDic.Keys.Contains(requestKey))
                    {
                        this._payResultDic.GetOrAdd(requestKey, MqRequest);
                    }
                }
                catch (Exception ex)
                {
                    handleInfo = string.Format("MQ账单支付结果通知：解析账单支付结果数据错误:topic={0}, requestid={1}, data={2},threadId={3}, exception={4}",
                        e.Topic, MqRequest.requestId, MqRequest.cipher, System.Threading.Thread.CurrentThread.ManagedThreadId, ex.Message);
                    this._logListView.Error(LogType.Normal, handleInfo);
                    Logger.GetRoot().Error(handleInfo);
                }
            }
        }


        #endregion



        /// <summary>
        /// 处理账单查询通知线程
        /// </summary>
        private void ProcessFeeQuery()
        {
            // Polls _feeQueryDic with a 1 ms pause. For each request not yet marked done, it
            // fetches the local bill and uploads it. Success or failure is only logged, and the
            // key is then added to _toClearDic in every case, so a failed upload is not retried.
            string handleInfo = string.Empty;
            while (this.RunningFeeQuery)
            {
                System.Threading.Thread.Sleep(1);
                if (this._feeQueryDic.Count == 0) continue;

                //消息队列加锁安全遍历
                var reqBillFee = this._feeQueryDic.ToArray();
                // The loop runs over a snapshot array taken from the ConcurrentDictionary, so
                // entries added or removed by other threads during the pass do not disturb it and
                // are seen on the next pass.
                foreach (var keyValue in reqBillFee)
                {
                    try
                    {
                        // Checking the flag per item lets Stop end a long pass without waiting for
                        // the remaining uploads.
                        if (!this.RunningFeeQuery) break;

                        var MqRequest = keyValue.Value;

                        //已处理的清理
                        if (this._toClearDic.ContainsKey(keyValue.Key)) continue;

                        // The payload is parsed again from the request rather than read from Data,
                        // and a parse failure is caught below like any other error.
                        var feeQuery = MqRequest.GetData<ZenrerioMQFeeQuery>();
                        var result = UploadFee(MqRequest.requestId, feeQuery);

                        // Only the string status "200" counts as success; every other status is
                        // logged as a failed confirmation.
                        if (result.Status == "200")
                        {
                            handleInfo = string.Format("MQ账单信息查询确认成功[{0}]-[{1}]", MqRequest.requestId, feeQuery.plateNo);
                            this._logListView.Info(LogType.Charging, handleInfo);
                            Logger.GetRoot().Info(handleInfo);
                        }
                        else
                        {
                            handleInfo = string.Format("MQ账单信息查询确认失败[{0}]-[{1}]", MqRequest.requestId, feeQuery.plateNo);
                            this._logListView.Error(LogType.Charging, handleInfo);
                            Logger.GetRoot().Error(handleInfo);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception, including one from parsing or from the bill service, ends
                        // up here. The key is still added to _toClearDic afterwards, so the
                        // request will not be attempted again.
                        handleInfo = string.Format("MQ账单信息查询确认异常:topic={0}, msg={1}", this.TOPIC_FEE, ex.Message);
                        this._logListView.Error(LogType.Charging, handleInfo);
                        Logger.GetRoot().Error(handleInfo);
                    }
                    //add to do clear list
                    if (!this._toClearDic.ContainsKey(keyValue.Key))
                        this._toClearDic.GetOrAdd(keyValue.Key, keyValue.Value);

                }
            }
        }

        /// <summary>
        /// 处理签约通知线程
        /// </summary>
        private void ProcessSignInfo()
        {
            string handleInfo = string.Empty;
            string reshandleInfo = string.Empty;
            // Polls _signInfoDic every 1 ms. For each unmarked request it confirms the sign-up to
            // the platform and, when the platform answers "200", saves a local signed-info record.
            // The key is then marked for clearing whatever the outcome.
            while (this.RunningSignInfo)
            {
                System.Threading.Thread.Sleep(1);
                if (this._signInfoDic.Count == 0) continue;

                //消息队列加锁安全遍历
                var reqSign = this._signInfoDic.ToArray();

                foreach (var keyValue in reqSign)
                {
                    try
                    {
                        if (!this.RunningSignInfo) break;

                        var MqRequest = keyValue.Value;

                        //已处理的清理
                        if (this._toClearDic.ContainsKey(keyValue.Key)) continue;

                        // Data was set to a ZenrerioMQSignInfo in OnListening, so the cast relies
                        // on every entry in this dictionary having gone through that handler.
                        var singdata = (ZenrerioMQSignInfo)MqRequest.Data;
                        var svc = ObjectFactory.GetService<ZenrerioService>();
                        var req = new ZenrerioConfirmDeparturePayInfoRequest();
                        // The confirmation echoes the request ID and the six sign-up fields back
                        // with success fixed to true.
                        req.data = new ZenrerioConfirmDeparturePayInfoData
                        {
                            success = true,
                            requestId = MqRequest.requestId,
                            @params = new ZenrerioConfirmDeparturePayInfo()
                            {
                                departurePay = singdata.departurePay,
                                moneyLimit = singdata.moneyLimit,
                                noSense = singdata.noSense,
                                plateColor = singdata.plateColor,
                                plateNo = singdata.plateNo,
                                parkingCode = singdata.parkingCode
                            }
                        };
                        var result = svc.UploadConfirmDeparture(req);
                        // The local record is written only after the platform has accepted the
                        // confirmation. A refused confirmation leaves no local record.
                        if (result.Status == "200")
                        {
                            var sgservice = ObjectFactory.GetService<CarSignedInfoService>();

                            var savedRes = sgservice.Save(new CarSignedInfoModel()
                            {
                                DeparturePay = singdata.departurePay,
                                MoneyLimit = singdata.moneyLimit,
                                NoSense = singdata.noSense,
                                PlateColor = singdata.plateColor,
                                PlateNo = singdata.plateNo,
                            });
                            // A failed local save still counts as confirmed. Only the log text
                            // differs, and the key is cleared either way.
                            if (savedRes)
                            {
                                handleInfo = string.Format("车辆签约信息确认成功[{0}]-[{1}]", MqRequest.requestId, singdata.plateNo);
                            }
                            else
                            {
                                handleInfo = string.Format("车辆签约信息确认成功[{0}]-[{1}], 单保存签约信息失败", MqRequest.requestId, singdata.plateNo);
                            }
                            this.WriteInfo(handleInfo);
                        }
                        else
                        {
                            // The detailed line with the decrypted data goes to the root logger,
                            // while the view gets only the error code and request ID.
                            handleInfo = string.Format("上传车辆签约信息确认失败:topic={0}, requestid={1}, data={2}, msg={3}",
                                this.TOPIC_DEPARTURE_PAY_INFO, MqRequest.requestId, MqRequest.cipher, result.ErrorCode);
                            reshandleInfo = string.Format("上传车辆签约信息确认失败:msg={0}, requestid={1}", result.ErrorCode, MqRequest.requestId);
                            this._logListView.Error(LogType.Charging, reshandleInfo);
                            Logger.GetRoot().Error(handleInfo);
                        }
                    }
                    catch (Exception ex)
                    {
                        handleInfo = string.Format("上传车辆签约信息确认异常:topic={0}, msg={1}", this.TOPIC_DEPARTURE_PAY_INFO, ex.Message);
                        this._logListView.Error(LogType.Charging, handleInfo);
                        Logger.GetRoot().Error(handleInfo);
                    }

                    //add to do clear list
                    if (!this._toClearDic.ContainsKey(keyValue.Key))
                        this._toClearDic.GetOrAdd(keyValue.Key, keyValue.Value);

                }
            }
        }


        /// <summary>
        /// Polls _payResultDic every second and settles each payment result against the local
        /// waiting bill. A key is marked for clearing only when the platform acknowledges the reply
        /// with "200"; otherwise the request stays pending and is tried again on the next pass.
        /// </summary>
        private void ProcessPayResult()
        {
            while (this.RunningPayResult)
            {
                // This loop waits 1000 ms between passes, much longer than the 1 ms used by the
                // sign-info and fee-query loops, which sets the retry interval for unsettled
                // results.
                System.Threading.Thread.Sleep(1000);
                if (this._payResultDic.Count == 0) continue;

                //消息队列加锁安全遍历
                var reqMsg = this._payResultDic.ToArray();
                foreach (var keyValue in reqMsg)
                {
                    try
                    {
                        if (!this.RunningPayResult) break;

                        var MqRequest = keyValue.Value;
                        //已处理的清理
                        if (this._toClearDic.ContainsKey(keyValue.Key)) continue;

                        var payResult = (ZenrerioMQPayResult)MqRequest.Data;
                        var service = ObjectFactory.GetService<OrderService>(ZenrerioConfig.YktType);
                        // Looks up the local record waiting for payment by the platform's bill ID;
                        // its amount, card number and times feed the charge call below.
                        var waitPost = service.GetWaitPost(payResult.billID);
                        // The model starts with processStatus 0 and is only set to 1 once the
                        // charge has been committed.
                        var postModel = new ZenrerioPayResultModel()
                        {
                            requestId = MqRequest.requestId,
                            processStatus = 0,
                            requestTimestamp = MqRequest.timestamp,
                            actualPay = payResult.actualPay,
                            billID = payResult.billID,
                            billTime = payResult.billTime,
                            dealTime = payResult.dealTime,
                            orderCode = payResult.orderCode,
                            paidType = payResult.paidType,
                            payStatus = payResult.payStatus,
                            payType = payResult.payType,
                            plateNo = payResult.plateNo,
                            shouldPay = payResult.shouldPay
                        };
                        // With no waiting bill there is nothing to charge locally, so the platform
                        // is told the payment succeeded. The key is cleared only on a "200" reply,
                        // and the continue skips the charge steps in every case.
                        if (waitPost == null)
                        {
                            ZenrerioWSResult mqres = PayResultNotify(TOPIC_PAY_RESULT, true, MqRequest, payResult);
                            if (mqres.Status == "200")
                            {
                                if (!this._toClearDic.ContainsKey(keyValue.Key))
                                    this._toClearDic.GetOrAdd(keyValue.Key, keyValue.Value);

                                Logger.GetRoot().Error(string.Format("MQ下行数据处理：检查无对应的待缴费单，表示账单扣费结果通知处理成功，场端已经扣费:topic={0},data={1},requestId={2},timestamp={3}",
                                    TOPIC_PAY_RESULT, MqRequest.cipher, MqRequest.requestId, MqRequest.timestamp));
                            }
                            continue;
                        }
                        //提交停车费入账信息接口
                        ResJsonPacket res = null;
                        // The local amount is converted to hundredths and floored before
                        // comparison with actualPay. For example, Amount 12.345 gives
                        // floor(1234.5) = 1234, which equals an actualPay of 1234 and takes the
                        // full-charge branch; an actualPay of 1200 would take the other branch.
                        if (Math.Floor(waitPost.Amount * 100) == payResult.actualPay)//按照场端数据全额扣费,记录扣费信息，通知平台扣费成功
                        {
                            // shouldPay and actualPay are divided by 100 as decimals.
                            // DateTime.Parse throws on an unparsable dealTime, and that exception
                            // is swallowed by the catch below, leaving the request pending.
                            res = CaCenterUtil.CommitParkChargeInfo(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, 1, payResult.plateNo, waitPost.ChargeDateTime, waitPost.CardNo, payResult.plateNo, waitPost.InDateTime, (decimal)(payResult.shouldPay) / 100, (decimal)(payResult.actualPay) / 100, GetPaidType(payResult.paidType), payResult.billID, 0, payResult.orderCode, DateTime.Parse(payResult.dealTime), 0, 0);
                        }
                        else //按照平台数据金额扣费
                        {
                            // This branch passes the platform's amounts with a trailing extra
                            // argument of 1, unlike the full-charge call.
                            res = CaCenterUtil.CommitParkPayResultNotify(CaCenterUtil.ServerAddress, CaCenterUtil.PrivateKey, 1, payResult.plateNo, waitPost.ChargeDateTime, waitPost.CardNo, payResult.plateNo, waitPost.InDateTime, (decimal)(payResult.shouldPay) / 100, (decimal)(payResult.actualPay) / 100, GetPaidType(payResult.paidType), payResult.billID, 0, payResult.orderCode, DateTime.Parse(payResult.dealTime), 0, 0, 1);
                        }

                        // When the charge is accepted, the result is recorded with status 1, the
                        // status update is applied, and the platform is then told of success. The
                        // two order-service calls run before the notify, so they run again if a
                        // later retry happens.
                        if (res.Status == true)
                        {
                            var service2 = ObjectFactory.GetService<OrderService>(ZenrerioConfig.YktType);
                            postModel.processStatus = 1;
                            service2.PayResultZenrerio(postModel);

                            var service3 = ObjectFactory.GetService<OrderService>(ZenrerioConfig.YktType);
                            service3.PayResultStatusUpdateZenrerio(postModel);

                            ZenrerioWSResult mqres = PayResultNotify(TOPIC_PAY_RESULT, true, MqRequest, payResult); //回复平台扣费结果信息
                            if (mqres.Status == "200")
                            {
                                if (!this._toClearDic.ContainsKey(keyValue.Key))
                                    this._toClearDic.GetOrAdd(keyValue.Key, keyValue.Value);

                                Logger.GetRoot().Info(string.Format("MQ下行数据处理：账单扣费结果通知处理成功，场端已经扣费:topic={0},data={1}", TOPIC_PAY_RESULT, MqRequest.cipher));
                            }
                        }
                        else
                        {
                            // When the charge is refused, the result is recorded with status 0 and
                            // the platform is told of failure. The key is never marked for
                            // clearing on this path, so the request is processed again each
                            // second.
                            var service2 = ObjectFactory.GetService<OrderService>(ZenrerioConfig.YktType);
                            postModel.processStatus = 0;
                            service2.PayResultZenrerio(postModel);

                            ZenrerioWSResult mqres = PayResultNotify(TOPIC_PAY_RESULT, false, MqRequest, payResult);  //回复平台扣费结果信息
                            // PayResultNotify returns "500" both for a platform refusal and for an
                            // exception, and either case is logged here.
                            if (mqres.Status == "500")
                            {
                                Logger.GetRoot().Error(string.Format("MQ下行数据处理：账单扣费结果通知处理失败，场端未扣费:topic={0},data={1}", TOPIC_PAY_RESULT, MqRequest.cipher));
                            }
                        }
                    }
                    catch
                    { }

                }
            }
        }


        /// <summary>
        /// MQ订阅消息处理完毕，从集合中清理
        /// </summary>
        private void ProcessClearDic()
        {
            // Every 30 seconds, removes finished requests from their source dictionary and then
            // from _toClearDic. The 30-second gap also means a finished key blocks a duplicate
            // message with the same key for up to that long.
            while (this.RunningClearDic)
            {
                System.Threading.Thread.Sleep(30000);
                if (this._toClearDic.Count == 0) continue;

                //消息队列加锁安全遍历
                var reqMQ = this._toClearDic.ToArray();
                foreach (var keyValue in reqMQ)
                {
                    try
                    {
                        if (!this.RunningClearDic) break;

                        var MqRequest = keyValue.Value;

                        ZenrerioMQRequest removeObj = null;
                        // The owning dictionary is found from the runtime type of Data. An entry
                        // whose Data matches none of the three types is never removed from
                        // _toClearDic.
                        if (MqRequest.Data is ZenrerioMQFeeQuery)
                        {
                            this._feeQueryDic.TryRemove(keyValue.Key, out removeObj);
                        }
                        else if (MqRequest.Data is ZenrerioMQPayResult)
                        {
                            this._payResultDic.TryRemove(keyValue.Key, out removeObj);
                        }
                        else if (MqRequest.Data is ZenrerioMQSignInfo)
                        {
                            this._signInfoDic.TryRemove(keyValue.Key, out removeObj);
                        }

                        // The to-clear entry is dropped only when the source removal actually
                        // returned a request, so an entry whose source key is already gone stays
                        // in _toClearDic.
                        if (removeObj != null)
                        {
                            //删除订阅数据须根据发布的时间戳删除,
                            ZenrerioMQRequest remove;
                            this._toClearDic.TryRemove(keyValue.Key, out remove);
                        }

                    }
                    catch
                    { }


                }
                try
                {
                    // The remaining count is logged after every pass that had work, so a steadily
                    // growing number shows entries that could not be matched and removed.
                    Logger.GetRoot().Info(string.Format("待清理的MQ请求数:{0}", this._toClearDic.Count));
                }
                catch
                { }

            }
        }


        /// <summary>
        /// 向平台发送扣费结果确认
        /// </summary>
        /// <param name="topic"></param>
        /// <param name="payStatus"></param>
        /// <param name="mqRequest"></param>
        /// <param name="payResult"></param>
        private ZenrerioWSResult PayResultNotify(string topic, bool payStatus, ZenrerioMQRequest mqRequest, ZenrerioMQPayResult payResult)
        {
            // Starts as a "500" result so that any path that does not get a service answer reports
            // failure to the caller.
            var result = new ZenrerioWSResult("500", "");
            try
            {
                var svc = ObjectFactory.GetService<ZenrerioService>();
                var confirmPost = new ZenrerioConfirmPayResult()
                {
                    data = new ConfirmPayResultData()
                    {
                        success = payStatus,
                        requestId = mqRequest.requestId,
                        @params = new ConfirmPayResultModel()
                        {
                            actualPay = payResult.actualPay,
                            billID = payResult.billID,
                            billTime = payResult.billTime,
                            dealTime = payResult.dealTime,
                            orderCode = payResult.orderCode,
                            paidType = payResult.paidType,
                            payStatus = payResult.payStatus,
                            payType = payResult.payType,
                            plateNo = payResult.plateNo,
                            shouldPay = payResult.shouldPay
                        }
                    }
                };
                // The service result is returned as is. Only "500" is logged here, and callers
                // treat only "200" as success.
                result = svc.ConfirmPayResult(confirmPost);
                if (result.Status == "500")
                {
                    Logger.GetRoot().Error(string.Format("上传账单支付扣费结果确认失败:topic={0},data={1}", topic, mqRequest.cipher));
                }
            }
            catch (Exception ex)
            {
                // Exceptions are turned into a "500" result carrying the exception message, so
                // callers never see them thrown.
                result = new ZenrerioWSResult("500", ex.Message);
                Logger.GetRoot().Error(string.Format("MQ下行数据处理：解析账单支付扣费结果数据错误:topic={0},data={1}", topic, mqRequest.cipher), ex);
            }
            return result;
        }



        /// <summary>
        /// pay信息验证和解析
        /// </summary>
        /// <param name="mqRequest"></param>
        /// <param name="verify"></param>
        private bool VerifyAndDecrypt(ZenrerioMQRequest mqRequest, out bool verify)
        {
            var msgInfo = "";
            // Verification and decryption both use the configured public key, and the boolean
            // return value always equals the out parameter.
            verify = false;

            try
            {
                //验证签名
                if (RSAUtil.VerifyJavaBouncyCastle(mqRequest.cipher, this._emqConfig.PublicKey, mqRequest.sign, "MD5withRSA", "UTF-8"))
                {
                    // The flag is set before decryption, so if decryption throws, the method still
                    // reports true while cipher keeps its original encrypted text.
                    verify = true;
                    //解密数据
                    msgInfo = RSAUtil.RSADecrypt(mqRequest.cipher, this._emqConfig.PublicKey);
                    // Overwriting cipher in place is how the decrypted payload reaches GetData and
                    // the log lines in OnListening and the processors.
                    mqRequest.cipher = msgInfo;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed here, so OnListening learns of a failure
                // only through the false result.
                _logListView.Error(LogType.Normal, string.Format("MQ下行数据处理：验签、解密数据错误:data={0}", mqRequest.cipher));
                Logger.GetRoot().Error(string.Format("MQ下行数据处理：验签、解密数据错误:data={0}", mqRequest.cipher), ex);
            }
            return verify;
        }

        /// <summary>
        /// 支付类型转换
        /// </summary>
        /// <param name="zenrerioPayType">平台MQ支付成功结果数据对象对应的支付方式：0：现金 1：支付宝 2：微信 3：银行卡 4:不停车交易 5:线上免密交易</param>
        private int GetPaidType(int zenrerioPayType)
        {
            // Zero maps to zero and every other code is shifted by 23. For example, 2 gives 25 and
            // 5 gives 28.
            if (zenrerioPayType == 0) return 0;
            else return 23 + zenrerioPayType;
        }

        private void WriteInfo(string str)
        {
            // Blank messages are skipped. Others go to the root logger and to the view under the
            // NewLogin log type, which is the category ProcessSignInfo uses for successful
            // confirmations.
            if (string.IsNullOrWhiteSpace(str)) return;
            Logger.GetRoot().Info(str);
            this._logListView.Info(LogType.NewLogin, str); //加入到新车量日志
        }

        /// <summary>
        /// 发送账单信息
        /// </summary>
        /// <param name="requestId"></param>
        /// <param name="mqFeeQuery"></param>
        private ZenrerioWSResult UploadFee(long requestId, ZenrerioMQFeeQuery mqFeeQuery)
        {
            // Builds a car lookup from the plate, color and parking code, asks the local bill
            // service for the fee, and uploads it to the platform with success fixed to true.
            var svc = ObjectFactory.GetService<BillService>(ZenrerioConfig.YktType);

            var carInfo = new CarInfoModel();
            carInfo.PlateNo = mqFeeQuery.plateNo;
            carInfo.PlateColor = mqFeeQuery.plateColor;
            carInfo.ParkingCode = mqFeeQuery.parkingCode;

            // GetFee is given only these three fields. Its result is not checked here and is
            // handed straight to From below.
            var billInfo = svc.GetFee(carInfo);

            var post = new ZenrerioUploadFeeRequest()
            {
                Data = new ZenrerioUploadFeeModel()
                {
                    success = true,
                    requestId = requestId,
                    @params = new ZenrerioUploadFeeInfo()
                    {
                        plateNo = mqFeeQuery.plateNo, //车牌号
                        plateColor = mqFeeQuery.plateColor, //车牌颜色
                        parkingCode = mqFeeQuery.parkingCode, //停车场编号
                    }
                }
            };

            // The bill is passed to From on the params object after the plate, color and parking
            // code are set, so the upload carries both the request's identity fields and the local
            // bill.
            post.Data.@params.From(billInfo);
            var service = ObjectFactory.GetService<ZenrerioService>();
            // The platform's result is returned unchanged to ProcessFeeQuery, which compares its
            // Status with "200".
            var mqRes = service.UploadFee(post);
            return mqRes;
        }
    }//end
}
