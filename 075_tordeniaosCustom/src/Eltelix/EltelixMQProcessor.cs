/*
 * Receives signed, encrypted messages from an EMQ broker on five topics scoped to one access ID
 * and parking code, checks and decrypts each one, and files it by topic into a concurrent
 * dictionary. The dictionary key is built so that a repeat delivery of the same message collapses
 * into one entry. Each topic has its own background thread that polls its dictionary, answers or
 * confirms the request through the platform service, updates local records, and marks the entry in
 * a shared to-clear dictionary. A sixth thread sweeps that shared dictionary every 30 seconds and
 * removes marked entries from their source dictionary; until then, workers skip any key that is
 * already marked. Start must run before any traffic flows, and Stop ends every loop by nulling the
 * thread fields that each loop compares itself against.
 */
using tordenia.os.Custom.Zenrerio;
using tordenia.os.Park.Bill;
using tordenia.os.Park.Order;
using tordenia.os.Park.OverDue;
using tordenia.os.Util;
using tordenia.os.Util.CaCenter;
using tordenia.os.Util.EMQ;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using tordenia.os.Park.DiscountBind;
using tordenia.os.Park.SignedInfo;

namespace tordenia.os.Custom.Eltelix
{
    /// <summary>
    /// Holds one EMQ connection and six worker threads. Construct it with a LogListView, call Start
    /// once, and call Stop on shutdown.
    /// </summary>
    public class EltelixMQProcessor
    {
        /// <summary>
        /// Threads for the overdue and discount-bind workers. Like every thread field here, each is
        /// compared by its own loop on every pass, so setting it to null makes that loop exit.
        /// </summary>
        private Thread _threadOverDue;
        private Thread _threadDiscountBind;

        /// <summary>
        /// EMQ通讯基本信息
        /// </summary>
        private EMQConfig _emqConfig;

        /// <summary>
        /// Every handler and worker writes to this view without checking it, so it must be non-null
        /// before Start is called.
        /// </summary>
        public LogListView LogListView { get; set; }

        /// <summary>
        /// EMQ通讯模块
        /// </summary>
        private EMQCommunicate _emqCommunicate = null;

        /// <summary>
        /// 签约信息下发的主题
        /// </summary>
        string TOPIC_DEPARTURE_PAY_INFO = "";

        /// <summary>
        /// 场端查询账单的主题
        /// </summary>
        string TOPIC_FEE = "";

        /// <summary>
        /// 支付结果通知的主题
        /// </summary>
        string TOPIC_PAY_RESULT = "";

        /// <summary>
        /// Topic for overdue notices. Like the other topic fields, it stays empty until Start fills
        /// it, and OnListening routes each message by exact string equality against these values.
        /// </summary>
        string TOPIC_OVER_DUE = "";
        
        /// <summary>
        /// Topic for discount-bind notices, built in Start from the same root, access ID and
        /// parking code as the others.
        /// </summary>
        string TOPIC_DISCOUNT_BIND_INFO = "";

        /// <summary>
        /// 签约信息
        /// </summary>
        ConcurrentDictionary<string, EltelixMQRequest> _signInfoDic = new ConcurrentDictionary<string, EltelixMQRequest>();

        /// <summary>
        /// 账单查询
        /// </summary>
        ConcurrentDictionary<string, EltelixMQRequest> _feeQueryDic = new ConcurrentDictionary<string, EltelixMQRequest>();

        /// <summary>
        /// 4.3  支付平台付结果通知
        /// </summary>
        ConcurrentDictionary<string, EltelixMQRequest> _payResultDic = new ConcurrentDictionary<string, EltelixMQRequest>();


        /// <summary>
        /// 4.9 欠费信息通知
        /// </summary>
        ConcurrentDictionary<string, EltelixMQRequest> _overDueResultDic = new ConcurrentDictionary<string, EltelixMQRequest>();

        /// <summary>
        /// 4.19 优惠券信息通知
        /// </summary>
        ConcurrentDictionary<string, EltelixMQRequest> _discountBindInfoDic = new ConcurrentDictionary<string, EltelixMQRequest>();


        /// <summary>
        /// 处理完毕待清理的消息
        /// </summary>
        ConcurrentDictionary<string, EltelixMQRequest> _toClearDic = new ConcurrentDictionary<string, EltelixMQRequest>();

        /// <summary>
        /// Drains the sign-info queue. Every queue key is built from the plate number, a second
        /// field, the timestamp and the requestId, so the same message delivered twice maps to one
        /// key, while a resend with a new timestamp or requestId becomes a separate entry.
        /// </summary>
        private Thread _threadSignInfo = null;

        /// <summary>
        /// Drains the fee-query queue, polling every millisecond.
        /// </summary>
        private Thread _threadFeeQuery = null;

        /// <summary>
        /// Drains the pay-result queue once a second. It is the only worker that leaves an entry
        /// unmarked so that it is retried.
        /// </summary>
        private Thread _threadPayResult = null;

        /// <summary>
        /// Runs the 30 second sweep that removes handled entries from every queue.
        /// </summary>
        private Thread _threadClearDic = null;

        /// <summary>
        /// Only stores the log view. No connection, topic or thread exists until Start runs.
        /// </summary>
        public EltelixMQProcessor(LogListView logListView)
        {
            LogListView = logListView;
        }

        /// <summary>
        /// Builds the five topic strings from configuration, registers them as the subscription
        /// list, connects, and then starts all six workers. It returns 0 whenever it completes, and
        /// any exception from configuration or the connection propagates to the caller.
        /// </summary>
        public int Start()
        {
            Logger.GetRoot().Info("已启动MQ消息处理器");
            //EMQ初始化
            _emqConfig = EltelixConfig.GetEMQConfig;

            // 签约信息下发的主题
            TOPIC_DEPARTURE_PAY_INFO = string.Format("{0}/departurePayInfo/{1}/{2}", _emqConfig.TopicRoot, _emqConfig.AccessID, _emqConfig.parkingCode);

            // 场端查询账单的主题
            TOPIC_FEE = string.Format("{0}/fee/{1}/{2}", _emqConfig.TopicRoot, _emqConfig.AccessID, _emqConfig.parkingCode);

            // 支付结果通知的主题
            TOPIC_PAY_RESULT = string.Format("{0}/payResult/{1}/{2}", _emqConfig.TopicRoot, _emqConfig.AccessID, _emqConfig.parkingCode);
            // 欠费信息通知
            TOPIC_OVER_DUE = string.Format("{0}/overDueResult/{1}/{2}", _emqConfig.TopicRoot, _emqConfig.AccessID, _emqConfig.parkingCode);

            // 优惠券信息通知
            TOPIC_DISCOUNT_BIND_INFO = string.Format("{0}/discountBindInfo/{1}/{2}", _emqConfig.TopicRoot, _emqConfig.AccessID, _emqConfig.parkingCode);
            // The config object handed to EMQCommunicate carries these five topics. For example,
            // TopicRoot "r", AccessID "a" and parkingCode "p" give "r/fee/a/p" for TOPIC_FEE and
            // "r/payResult/a/p" for TOPIC_PAY_RESULT.
            _emqConfig.Topics = new string[] { TOPIC_DEPARTURE_PAY_INFO, TOPIC_FEE, TOPIC_PAY_RESULT, TOPIC_OVER_DUE, TOPIC_DISCOUNT_BIND_INFO };
         
            _emqCommunicate = new EMQCommunicate(_emqConfig);
            // Both handlers are attached before Start, so messages and status changes raised as
            // soon as the connection comes up reach this class.
            _emqCommunicate.OnListening += EmqCommunicate_OnListening;
            _emqCommunicate.OnStatusChanged += EmqCommunicate_OnStatusChanged;
            // Workers start after the connection. A message arriving before its worker exists
            // simply waits in its dictionary, because the listener only enqueues.
            _emqCommunicate.Start();

            // Every worker is a background thread, so none of them keeps the process alive after
            // the foreground threads end.
            _threadSignInfo = new Thread(ProcessSignInfo);
            _threadSignInfo.IsBackground = true;
            _threadSignInfo.Start();

            _threadFeeQuery = new Thread(ProcessFeeQuery);
            _threadFeeQuery.IsBackground = true;
            _threadFeeQuery.Start();

            _threadPayResult = new Thread(ProcessPayResult);
            _threadPayResult.IsBackground = true;
            _threadPayResult.Start();

            _threadOverDue = new Thread(ConfirmOverDueResult);
            _threadOverDue.IsBackground = true;
            _threadOverDue.Start();

            _threadDiscountBind = new Thread(DiscountBind);
            _threadDiscountBind.IsBackground = true;
            _threadDiscountBind.Start();

            // The sweep thread starts last. Its first pass runs only after its initial 30 second
            // sleep.
            _threadClearDic = new Thread(ProcessClearDic);
            _threadClearDic.IsBackground = true;
            _threadClearDic.Start();

            // There is no failure code; 0 is returned on every completed start.
            return 0;
        }

        /// <summary>
        /// Handlers are detached before the connection stops, so no new message is enqueued during
        /// shutdown. Nulling the thread fields makes each worker's while condition false, so each
        /// loop ends after its current sleep or pass; the threads are not joined.
        /// </summary>
        public void Stop()
        {
            if (_emqCommunicate != null)
            {
                _emqCommunicate.OnListening -= EmqCommunicate_OnListening;
                _emqCommunicate.OnStatusChanged -= EmqCommunicate_OnStatusChanged;
                _emqCommunicate.Stop();
            }
            _threadSignInfo = null;
            _threadFeeQuery = null;
            _threadPayResult = null;
            _threadOverDue = null;
            _threadDiscountBind = null;
            _threadClearDic = null;
            // Clearing these queues drops any messages that were never processed. Nothing in this
            // class persists them elsewhere.
            _signInfoDic.Clear();
            _feeQueryDic.Clear();
            _payResultDic.Clear();
            _toClearDic.Clear();
            Logger.GetRoot().Info("已停止MQ消息处理器");
        }

        /// <summary>
        /// Status 0 is logged as info and any other value as a warning, both on screen and in the
        /// root logger.
        /// </summary>
        private void EmqCommunicate_OnStatusChanged(object sender, EMQCommunicateArgs e)
        {
            if (e.Status == 0)
            {
                LogListView.Info(LogType.介入, e.StatusMessage);
                Logger.GetRoot().Info(string.Format("MQ服务状态:{0} {1}", e.Status, e.StatusMessage));
            }
            else
            {
                LogListView.Warn(LogType.介入, e.StatusMessage);
                Logger.GetRoot().Warn(string.Format("MQ服务状态:{0} {1}", e.Status, e.StatusMessage));
            }
        }

        /// <summary>
        /// Runs on the EMQ callback thread and performs these steps: deserialize the envelope,
        /// verify and decrypt it, parse the payload for its topic, and enqueue it. No business call
        /// happens here, so the callback returns quickly. Every failure is logged and that message
        /// is dropped without retry.
        /// </summary>
        private void EmqCommunicate_OnListening(object sender, EMQCommunicateArgs e)
        {
            string msg = string.Empty;
            EltelixMQRequest mqRequest = null;
            try
            {
                // A malformed JSON envelope is dropped here. The code below only uses mqRequest
                // after this step has succeeded.
                mqRequest = ObjectFactory.JsonDeserialize<EltelixMQRequest>(e.MessageContent);
            }
            catch (Exception ex)
            {
                msg = string.Format("MQ下行数据处理:解析订阅消息错误:{0} {1} topic={2}, exception={3}", e.Status, e.StatusMessage, e.Topic, ex.Message);
                LogListView.Error(LogType.介入, msg);
                Logger.GetRoot().Error(msg);
                return;
            }

            try
            {
                var verify = false;
                // The result arrives through the out parameter; the return value equals it and is
                // not used. After a successful verify, mqRequest.cipher holds the decrypted text,
                // and that is what the log lines below print as cipher.
                VerifyAndDecrypt(mqRequest, out verify);

                // A message whose signature does not check out is logged and never enqueued.
                if (!verify)
                {
                    msg = string.Format("MQ下行数据处理:验证签名信息不正确:{0} {1} topic={2},threadId={3}, requestid={4}, cipher={5},sign={6},timestamp={7}",
                        e.Status, e.StatusMessage, e.Topic, Thread.CurrentThread.ManagedThreadId, mqRequest.requestId, mqRequest.cipher, mqRequest.sign, mqRequest.timestamp);

                    LogListView.Warn(LogType.介入, msg);
                    Logger.GetRoot().Warn(msg);
                    return;
                }
                
                // The screen gets a short line with the topic and requestId, while the file log
                // gets the full line with cipher, sign and timestamp.
                var shortMsg = string.Format("MQ下行数据:{0} topic={1}, requestid={2}", e.Status, e.Topic, mqRequest.requestId);
                msg = string.Format("MQ下行数据:{0} {1} topic={2},threadId={3}，requestid={4}, cipher={5}, sign={6}, timestamp={7}",
                   e.Status, e.StatusMessage, e.Topic, Thread.CurrentThread.ManagedThreadId, mqRequest.requestId, mqRequest.cipher, mqRequest.sign, mqRequest.timestamp);
                LogListView.Info(LogType.介入, shortMsg);
                Logger.GetRoot().Info(msg);
            }
            catch (Exception ex)
            {
                msg = string.Format("MQ下行数据处理:解密订阅消息错误:{0} {1} topic={2},threadId={3}, exception={4}", e.Status, e.StatusMessage, e.Topic, Thread.CurrentThread.ManagedThreadId, ex.Message);
                LogListView.Error(LogType.介入, msg);
                Logger.GetRoot().Error(msg);
                //略过错误数据
                return;
            }

            //处理下行数据到业务处理队列
            if (TOPIC_DEPARTURE_PAY_INFO == e.Topic)
            {
                // Data keeps the parsed payload so the worker can cast it and the sweep can test
                // its type. The sign-info key is plate_parkingCode_timestamp_requestId, for
                // example A1_P1_1700_9. The containment check followed by GetOrAdd keeps the first
                // copy and ignores a redelivery, and GetOrAdd still keeps only one copy if two
                // callbacks race. Deduplication covers only keys still present, so after the sweep
                // removes a key, the same message would be queued again.
                try
                {
                    var data = mqRequest.GetData<EltelixMQSignInfo>();
                    mqRequest.Data = data;
                    var key = string.Format("{0}_{1}_{2}_{3}", data.plateNo, data.parkingCode, mqRequest.timestamp, mqRequest.requestId);
                    if (!_signInfoDic.Keys.Contains(key))
                    {
                        _signInfoDic.GetOrAdd(key, mqRequest);
                    }
                }
                catch (Exception ex)
                {
                    msg = string.Format("MQ下发签约通知：解析签约数据错误:topic={0}, requestid={1}, data={2},threadId={3}, exception={4}", e.Topic, mqRequest.requestId, mqRequest.cipher, Thread.CurrentThread.ManagedThreadId, ex.Message);
                    LogListView.Error(LogType.介入, msg);
                    Logger.GetRoot().Error(msg);
                }
            }
            else if (TOPIC_FEE == e.Topic)
            {
                // The fee-query key has the same four-part shape as the sign-info key: plate
                // number, parking code, timestamp and requestId.
                try
                {
                    var data = mqRequest.GetData<EltelixMQFeeQuery>();
                    mqRequest.Data = data;
                    var key = string.Format("{0}_{1}_{2}_{3}", data.plateNo, data.parkingCode, mqRequest.timestamp, mqRequest.requestId);
                    if (!_feeQueryDic.Keys.Contains(key))
                    {
                        _feeQueryDic.GetOrAdd(key, mqRequest);
                    }
                }
                catch (Exception ex)
                {
                    msg = string.Format("MQ账单信息查询通知：解析账单查询数据错误:topic={0}, requestid={1}, data={2},threadId={3}, exception={4}", e.Topic, mqRequest.requestId, mqRequest.cipher, Thread.CurrentThread.ManagedThreadId, ex.Message);
                    LogListView.Error(LogType.介入, msg);
                    Logger.GetRoot().Error(msg);
                }
            }
            else if (TOPIC_PAY_RESULT == e.Topic)
            {
                // The pay-result key uses billID in place of the parking code, for example
                // A1_B77_1700_9. Two notices for different bills of one plate therefore stay
                // separate.
                try
                {
                    var data = mqRequest.GetData<EltelixMQPayResult>();
                    mqRequest.Data = data;
                    var key = string.Format("{0}_{1}_{2}_{3}", data.plateNo, data.billID, mqRequest.timestamp, mqRequest.requestId);
                    if (!_payResultDic.Keys.Contains(key))
                    {
                        _payResultDic.GetOrAdd(key, mqRequest);
                    }

                }
                catch (Exception ex)
                {
                    msg = string.Format("MQ账单支付结果通知：解析账单支付结果数据错误:topic={0}, requestid={1}, data={2},threadId={3}, exception={4}", e.Topic, mqRequest.requestId, mqRequest.cipher, Thread.CurrentThread.ManagedThreadId, ex.Message);
                    LogListView.Error(LogType.介入, msg);
                    Logger.GetRoot().Error(msg);
                }
            }
            else if (TOPIC_OVER_DUE == e.Topic)
            {
                // The overdue key has only three parts, plate_timestamp_requestId, because no
                // parking code or bill is part of it.
                try
                {
                    var data = mqRequest.GetData<EltelixMQOverDueResult>();
                    mqRequest.Data = data;
                    var key = string.Format("{0}_{1}_{2}", data.plateNo, mqRequest.timestamp, mqRequest.requestId);
                    if (!_overDueResultDic.Keys.Contains(key))
                    {
                        _overDueResultDic.GetOrAdd(key, mqRequest);
                    }
                }
                catch (Exception ex)
                {
                    msg = string.Format("MQ车辆欠费通知：解析车辆欠费数据错误:topic={0}, requestid={1}, data={2},threadId={3}, exception={4}", e.Topic, mqRequest.requestId, mqRequest.cipher, Thread.CurrentThread.ManagedThreadId, ex.Message);
                    LogListView.Error(LogType.介入, msg);
                    Logger.GetRoot().Error(msg);
                }
            }
            else if (TOPIC_DISCOUNT_BIND_INFO == e.Topic)
            {
                // The discount-bind key uses the same three-part shape as the overdue key.
                try
                {
                    var data = mqRequest.GetData<EltelixMQDiscountBindInfo>();
                    mqRequest.Data = data;
                    var key = string.Format("{0}_{1}_{2}", data.plateNo, mqRequest.timestamp, mqRequest.requestId);
                    if (!_discountBindInfoDic.Keys.Contains(key))
                    {
                        _discountBindInfoDic.GetOrAdd(key, mqRequest);
                    }
                }
                catch (Exception ex)
                {
                    msg = string.Format("MQ优惠券通知：解析优惠券数据错误:topic={0}, requestid={1}, data={2},threadId={3}, exception={4}", e.Topic, mqRequest.requestId, mqRequest.cipher, Thread.CurrentThread.ManagedThreadId, ex.Message);
                    LogListView.Error(LogType.介入, msg);
                    Logger.GetRoot().Error(msg);
                }
            }
            else
            {
                // A topic that matches none of the five is logged as an error and the message is
                // discarded.
                LogListView.Error(LogType.介入, string.Format("未知消息主题:topic={0},data={1},threadId={2}", e.Topic, mqRequest.cipher, Thread.CurrentThread.ManagedThreadId));
                Logger.GetRoot().Error(string.Format("未知消息主题:topic={0},data={1},threadId={2}", e.Topic, mqRequest.cipher, Thread.CurrentThread.ManagedThreadId));
            }
        }

        /// <summary>
        /// 处理车辆确认签约通知消息队列
        /// </summary>
        private void ProcessSignInfo()
        {
            var msg = string.Empty;
            // Polls every millisecond. ToArray takes a snapshot, so the listener can add entries
            // while this pass iterates without disturbing it.
            while (Thread.CurrentThread == _threadSignInfo)
            {
                Thread.Sleep(1);
                if (_signInfoDic.Count == 0)
                {
                    continue;
                }
                var values = _signInfoDic.ToArray();
                foreach (var item in values)
                {
                    try
                    {
                        var mqRequest = item.Value;

                        // A marked key is only waiting for the sweep. Skipping it prevents
                        // confirming the same sign-in twice, and the continue also skips the
                        // marking step below.
                        if (_toClearDic.ContainsKey(item.Key)) continue;

                        var data = (EltelixMQSignInfo)mqRequest.Data;

                        var svc = ObjectFactory.GetService<EltelixService>();
                        EltelixConfirmDeparturePayInfoRequest request = new EltelixConfirmDeparturePayInfoRequest();
                        // A missing advancePay, moneyLimit or noSense defaults to 1, 1000 and 1,
                        // and the saved record uses the same defaults so both sides agree. For
                        // example, a message carrying only moneyLimit 500 confirms advancePay 1,
                        // moneyLimit 500 and noSense 1.
                        request.data = new EltelixConfirmDeparturePayInfoData()
                        {
                            success = true,
                            requestId = mqRequest.requestId,
                            @params = new EltelixConfirmDeparturePayInfo()
                            {
                                advancePay = data.advancePay ?? 1,
                                moneyLimit = data.moneyLimit ?? 1000,
                                noSense = data.noSense ?? 1,
                                plateColor = data.plateColor,
                                plateNo = data.plateNo,
                                parkingCode = data.parkingCode
                            }
                        };

                        //处理确认签约信息业务
                        var zenrerioResult = svc.UploadConfirmDeparture(request);
                        // Only the status string "200" leads to saving the signed-info record. The
                        // save happens after the remote confirmation, so a failed save still
                        // leaves the remote side confirmed, which the second log message reports.
                        if (zenrerioResult.Status == "200")
                        {
                            var signedSvc = ObjectFactory.GetService<CarSignedInfoService>();
                            var saved = signedSvc.Save(new CarSignedInfoModel()
                            {
                                DeparturePay = data.advancePay ?? 1,
                                MoneyLimit = data.moneyLimit ?? 1000,
                                NoSense = data.noSense ?? 1,
                                PlateColor = data.plateColor,
                                PlateNo = data.plateNo
                            });
                            WriteInfo(saved ? string.Format("MQ车辆签约信息确认成功[{0}]-[{1}]", mqRequest.requestId, data.plateNo) :
                                string.Format("MQ车辆签约信息确认成功[{0}]-[{1}], 单保存签约信息失败", mqRequest.requestId, data.plateNo));
                        }
                        else
                        {
                            // A non-200 confirmation is logged with the decrypted payload, and the
                            // message is not retried.
                            msg = string.Format("MQ车辆签约信息确认失败:topic={0}, requestid={1}, data={2}", TOPIC_DEPARTURE_PAY_INFO, mqRequest.requestId, mqRequest.cipher);
                            LogListView.Error(LogType.支付平台, msg);
                            Logger.GetRoot().Error(msg);
                        }
                    }
                    catch (Exception ex)
                    {
                        msg = string.Format("MQ车辆签约信息确认异常:topic={0}, msg={1}", TOPIC_DEPARTURE_PAY_INFO, ex.Message);
                        LogListView.Error(LogType.支付平台, msg);
                        Logger.GetRoot().Error(msg);
                    }
                    
                    // The entry is marked whether the attempt succeeded, failed or threw, so each
                    // sign-info key is attempted once.
                    if (!_toClearDic.ContainsKey(item.Key)) _toClearDic.GetOrAdd(item.Key, item.Value);
                }

            }
        }

        /// <summary>
        /// 账单查询队列
        /// </summary>
        private void ProcessFeeQuery()
        {
            string msg = string.Empty;
            // Runs the same snapshot-and-skip pattern as the sign-info worker, with a millisecond
            // poll.
            while (Thread.CurrentThread == _threadFeeQuery)
            {
                Thread.Sleep(1);
                if (_feeQueryDic.Count == 0)
                {
                    continue;
                }
                var values = _feeQueryDic.ToArray();

                foreach (var item in values)
                {
                    try
                    {
                        var mqRequest = item.Value;
                        // A key marked by an earlier pass is skipped, so the bill is uploaded only
                        // once per key.
                        if (_toClearDic.ContainsKey(item.Key)) continue;
                        var data = (EltelixMQFeeQuery)mqRequest.Data;

                        //处理账单查询与信息推送 
                        var zenrerioResult = UploadFee(mqRequest.requestId, data);

                        // The outcome is only logged. Either way the entry is marked below and
                        // never retried.
                        if (zenrerioResult.Status == "200")
                        {
                            msg = string.Format("MQ账单信息查询确认成功[{0}]-[{1}]", mqRequest.requestId, data.plateNo);
                            LogListView.Info(LogType.支付平台, msg);
                            Logger.GetRoot().Info(msg);
                        }
                        else
                        {
                            msg = string.Format("MQ账单信息查询确认失败[{0}]-[{1}]", mqRequest.requestId, data.plateNo);
                            LogListView.Error(LogType.支付平台, msg);
                            Logger.GetRoot().Error(msg);
                        }
                    }
                    catch (Exception ex)
                    {
                        msg = string.Format("MQ账单信息查询确认异常:topic={0}, msg={1}", TOPIC_FEE, ex.Message);
                        LogListView.Error(LogType.支付平台, msg);
                        Logger.GetRoot().Error(msg);
                    }
                    
                    // Reached after success, failure or an exception, so a fee query that threw is
                    // also treated as handled.
                    if (!_toClearDic.ContainsKey(item.Key)) _toClearDic.GetOrAdd(item.Key, item.Value);
                }

            }
        }

        /// <summary>
        /// Unlike the other workers, this one marks an entry for clearing only after the platform
        /// confirms with "200". On any other outcome or an exception the entry stays and is retried
        /// on the next one-second pass.
        /// </summary>
        private void ProcessPayResult()
        {
           
            while (Thread.CurrentThread == _threadPayResult)
            {
                // The one-second sleep also paces retries of entries that failed.
                Thread.Sleep(1000);
                if (_payResultDic.Count == 0) continue;
                var values = _payResultDic.ToArray();
                foreach (var item in values)
                {
                    try
                    {
                        var mqRequest = item.Value;
                        if (_toClearDic.ContainsKey(item.Key)) continue;
                        // The stop condition is re-checked inside the loop, so Stop takes effect
                        // between items, since each item makes several remote calls.
                        if (Thread.CurrentThread != _threadPayResult) break;
                        var payResult = (EltelixMQPayResult)mqRequest.Data;

                        // The order service is looked up by ZenrerioConfig.YktType. GetWaitPost
                        // returns the pending charge for this billID, or null when there is none.
                        var orderSvce = ObjectFactory.GetService<tordenia.os.Park.Order.OrderService>(ZenrerioConfig.YktType);
                        ZenrerioWaitPost waitPost = orderSvce.GetWaitPost(payResult.billID);
                       
                        // processStatus starts at 0 and becomes 1 only after the charge commit
                        // succeeds. This same model is persisted in both branches below.
                        var refModel = new ZenrerioPayResultModel()
                        {
                            requestId = mqRequest.requestId,
                            processStatus = 0,//处理中
                            requestTimestamp = mqRequest.timestamp,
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

                        // With no pending charge, the worker only confirms success to the
                        // platform. The entry is marked only when that confirmation returns "200";
                        // otherwise it is retried.
                        if (waitPost == null)
                        {
                            var zenrerioResult = PayResultNotify(TOPIC_PAY_RESULT, true, mqRequest, payResult);
                            if (zenrerioResult.Status == "200")
                            {
                                if (!_toClearDic.ContainsKey(item.Key)) _toClearDic.GetOrAdd(item.Key, item.Value);
                                Logger.GetRoot().Info(string.Format("MQ下行数据处理：检查无对应的待缴费单，表示账单扣费结果通知处理成功，场端已经扣费:topic={0},data={1},requestId={2},timestamp={3}", TOPIC_PAY_RESULT, mqRequest.cipher, mqRequest.requestId, mqRequest.timestamp));
                            }
                            continue;
                        }

                        ResJsonPacket result = null;
                        // Amount is scaled by 100 and floored before it is compared with
                        // actualPay. For example, Amount 12.345 gives 1234, which matches
                        // actualPay 1234 and takes CommitParkChargeInfo; an actualPay of 1200
                        // takes CommitParkPayResultNotify, whose call adds one more trailing
                        // argument of 1.
                        if (Math.Floor(waitPost.Amount * 100) == payResult.actualPay)
                        {
                            // shouldPay and actualPay are divided by 100 into decimals, so 1234
                            // becomes 12.34, and paidType is mapped through GetPaidType.
                            // DateTime.Parse throws on unparsable dealTime text, which lands in
                            // the catch and leaves the item for retry.
                            result = CaCenterUtil.CommitParkChargeInfo(
                                  CaCenterUtil.ServerAddress,
                                  CaCenterUtil.PrivateKey,
                                  1,
                                  payResult.plateNo,
                                  waitPost.ChargeDateTime,
                                  waitPost.CardNo,
                                  payResult.plateNo,
                                  waitPost.InDateTime,
                                  (decimal)payResult.shouldPay / 100,
                                  (decimal)payResult.actualPay / 100,
                                  GetPaidType(payResult.paidType),
                                  payResult.billID,
                                  0,
                                  payResult.orderCode,
                                  DateTime.Parse(payResult.dealTime),
                                  0,//timeCost 短期停留免费时交易计费时间,单位/s
                                  0);
                        }
                        else
                        {
                              result = CaCenterUtil.CommitParkPayResultNotify(
                                  CaCenterUtil.ServerAddress,
                                  CaCenterUtil.PrivateKey,
                                  1,
                                  payResult.plateNo,
                                  waitPost.ChargeDateTime,
                                  waitPost.CardNo,
                                  payResult.plateNo,
                                  waitPost.InDateTime,
                                  (decimal)payResult.shouldPay / 100,
                                  (decimal)payResult.actualPay / 100,
                                  GetPaidType(payResult.paidType),
                                  payResult.billID,
                                  0,
                              payResult.orderCode,
                                  DateTime.Parse(payResult.dealTime),
                                  0,//timeCost 短期停留免费时交易计费时间,单位/s
                                  0, 1);
                        }
                          

                        // On success, the model is stored with processStatus 1, its status update
                        // is written, and then the platform is told success. All three steps run
                        // again, along with the charge commit, if the final notify does not return
                        // "200" and the item is retried.
                        if (result.Status)
                        {
                            //支付成功，则缴费结果推送成功
                            var svc = ObjectFactory.GetService<tordenia.os.Park.Order.OrderService>(ZenrerioConfig.YktType);
                            refModel.processStatus = 1;
                            svc.PayResultZenrerio(refModel);

                            var orderSvce2 = ObjectFactory.GetService<tordenia.os.Park.Order.OrderService>(ZenrerioConfig.YktType);
                            orderSvce2.PayResultStatusUpdateZenrerio(refModel);

                            var zenrerioResult = PayResultNotify(TOPIC_PAY_RESULT, true, mqRequest, payResult);
                            if (zenrerioResult.Status == "200")
                            {
                                if (!_toClearDic.ContainsKey(item.Key)) _toClearDic.GetOrAdd(item.Key, item.Value);
                                Logger.GetRoot().Info(string.Format("MQ下行数据处理：账单扣费结果通知处理成功，场端已经扣费:topic={0},data={1}", TOPIC_PAY_RESULT, mqRequest.cipher));
                            }
                        }
                        else
                        {
                            // On failure, the model is stored with processStatus 0 and the
                            // platform is told success=false. The item is not marked, so the next
                            // pass tries the whole sequence again.
                            var svc = ObjectFactory.GetService<tordenia.os.Park.Order.OrderService>(ZenrerioConfig.YktType);
                            refModel.processStatus = 0;//将处理状态置为未处理
                            svc.PayResultZenrerio(refModel);
                            var zenrerioResult = PayResultNotify(TOPIC_PAY_RESULT, false, mqRequest, payResult);
                            // PayResultNotify returns "500" for both a failed service call and an
                            // exception, and only that result is logged here.
                            if (zenrerioResult.Status == "500")
                            {
                                Logger.GetRoot().Error(string.Format("MQ下行数据处理：账单扣费结果通知处理失败，场端未扣费:topic={0},data={1}", TOPIC_PAY_RESULT, mqRequest.cipher));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged only to the file, and the entry stays queued for
                        // the next pass.
                        Logger.GetRoot().Error(string.Format("MQ下行数据处理：账单扣费结果通知处理失败，场端未扣费:topic={0},msg={1}", TOPIC_PAY_RESULT, ex.Message));
                    }

                    
                }
            }
        }

        /// <summary>
        /// Confirms each overdue notice with the platform and saves it locally only when the
        /// confirmation returned "200". Every item is marked for clearing afterward, whatever the
        /// outcome, and exceptions are swallowed without any log line.
        /// </summary>
        private void ConfirmOverDueResult()
        {
            while (Thread.CurrentThread == _threadOverDue)
            {
                Thread.Sleep(1000);
                if (_overDueResultDic.Count == 0) continue;
                var values = _overDueResultDic.ToArray();
                foreach (var item in values)
                {
                    try
                    {
                        var mqRequest = item.Value;
                        if (_toClearDic.ContainsKey(item.Key)) continue;
                        var data = (EltelixMQOverDueResult)mqRequest.Data;

                        var svc = ObjectFactory.GetService<OverDueService>();
                        var yktSvc = ObjectFactory.GetService<EltelixService>();

                        EltelixConfirmOverDueResult request = new EltelixConfirmOverDueResult();
                        // The confirmation echoes the plate, overdue count, unPay and prevent
                        // values exactly as received, with success always set to true.
                        request.data = new ConfirmOverDueResultData()
                        {
                            success = true,
                            requestId = mqRequest.requestId,
                            @params = new ConfirmOverDueResultModel()
                            {
                                plateNo = data.plateNo,
                                overDueCount = data.overDueCount,
                                unPay = data.unPay,
                                prevent = data.prevent
                            }
                        };

                        var zenrerioResult = yktSvc.ConfirmOverDueResult(request);
                        // The success and failure lines both carry the serialized request data,
                        // and the failure line adds the service's ErrorCode.
                        var msg = zenrerioResult.Status == "200" ?
                            string.Format("欠费信息确认成功:【{0}】：车辆【{1}】", TOPIC_OVER_DUE, JsonConvert.SerializeObject(request.data)) :
                            string.Format("欠费信息确认失败【{2}】:【{0}】：车辆【{1}】", TOPIC_OVER_DUE, JsonConvert.SerializeObject(request.data), zenrerioResult.ErrorCode);
                        WriteInfo(msg);

                        if (zenrerioResult.Status == "200")
                        {
                            msg = svc.Save(data.ToModel()) ? string.Format("【{0}】：车辆【{1}】欠费信息保存成功", TOPIC_OVER_DUE, data.plateNo) :
                                string.Format("【{0}】：车辆【{1}】欠费信息保存失败", TOPIC_OVER_DUE, data.plateNo);
                            WriteInfo(msg);
                        }
                    }
                    catch { }
                    // Marking sits outside the try, so a notice that threw is also dropped after
                    // the sweep.
                    if (!_toClearDic.ContainsKey(item.Key)) _toClearDic.GetOrAdd(item.Key, item.Value);
                }

            }
        }

        /// <summary>
        /// Works like the overdue worker, except that the local save runs whatever status the
        /// confirmation returned.
        /// </summary>
        private void DiscountBind()
        {
            while (Thread.CurrentThread == _threadDiscountBind)
            {
                Thread.Sleep(1000);
                if (_discountBindInfoDic.Count == 0) continue;
                var values = _discountBindInfoDic.ToArray();
                foreach (var item in values)
                {
                    try
                    {
                        var mqRequest = item.Value;
                        if (_toClearDic.ContainsKey(item.Key)) continue;
                        var data = (EltelixMQDiscountBindInfo)mqRequest.Data;

                        var svc = ObjectFactory.GetService<DiscountBindService>();
                        var yktSvc = ObjectFactory.GetService<EltelixService>();

                        var request = new EltelixConfirmDiscountBindInfo();
                        // The confirmation echoes plate, parking code, discountCode and discountID
                        // as received, with success always set to true.
                        request.data = new ConfirmDiscountBindInfo()
                        {
                            success = true,
                            requestId = mqRequest.requestId,
                            @params = new ConfirmDiscountBindModel()
                            {
                                plateNo = data.plateNo,
                                parkingCode = data.parkingCode,
                                discountCode = data.discountCode,
                                discountID = data.discountID
                            }
                        }; 
                       

                        var zenrerioResult = yktSvc.ConfirmDiscountBindInfo(request);

                        var msg = zenrerioResult.Status == "200" ?
                            string.Format("【{0}】：车辆【{1}】优惠券信息确认成功", TOPIC_DISCOUNT_BIND_INFO, data.plateNo) :
                            string.Format("【{0}】：车辆【{1}】优惠券信息确认失败", TOPIC_DISCOUNT_BIND_INFO, data.plateNo);

                        WriteInfo(msg);

                        // The save runs even after a failed confirmation, so the local record can
                        // exist while the platform reported failure.
                        msg = svc.Save(data.ToModel()) ? string.Format("【{0}】：车辆【{1}】优惠券信息保存成功", TOPIC_DISCOUNT_BIND_INFO, data.plateNo) :
                            string.Format("【{0}】：车辆【{1}】优惠券信息保存失败", TOPIC_DISCOUNT_BIND_INFO, data.plateNo);

                        WriteInfo(msg);
                    }
                    catch { }
                    // Marked after every attempt, and exceptions are swallowed silently, as in the
                    // overdue worker.
                    if (!_toClearDic.ContainsKey(item.Key)) _toClearDic.GetOrAdd(item.Key, item.Value);
                }

            }
        }

        /// <summary>
        /// 清理标为可清理的待处理请求,每30s执行一次
        /// </summary>
        private void ProcessClearDic()
        {
            // Sleeps 30 seconds before each sweep, so a marked entry stays skipped for at least
            // part of a cycle and up to about 30 seconds before removal.
            while (Thread.CurrentThread == _threadClearDic)
            {
                Thread.Sleep(30 * 1000);
                if (_toClearDic.Count == 0) continue;
                var toClearValues = _toClearDic.ToArray();
                foreach (var item in toClearValues)
                {
                    try
                    {
                        var mqRequest = item.Value;
                        EltelixMQRequest removed = null;
                        // OnListening set Data to the parsed payload type, so these type tests map
                        // each marked entry to its own queue. A Data of any other type removes
                        // nothing.
                        if (mqRequest.Data is EltelixMQFeeQuery)
                        {
                            _feeQueryDic.TryRemove(item.Key, out removed);
                        }
                        else if (mqRequest.Data is EltelixMQPayResult)
                        {
                            _payResultDic.TryRemove(item.Key, out removed);
                        }
                        else if (mqRequest.Data is EltelixMQSignInfo)
                        {
                            _signInfoDic.TryRemove(item.Key, out removed);
                        }
                        else if (mqRequest.Data is EltelixMQOverDueResult)
                        {
                            _overDueResultDic.TryRemove(item.Key, out removed);
                        }
                        else if (mqRequest.Data is EltelixMQDiscountBindInfo)
                        {
                            _discountBindInfoDic.TryRemove(item.Key, out removed);
                        }

                        // The mark is dropped only when the source removal succeeded, so a mark
                        // and its entry leave together.
                        if (removed != null)
                        {
                            EltelixMQRequest removed1 = null;
                            _toClearDic.TryRemove(item.Key, out removed1);
                        }
                    }
                    catch { }
                }
                try
                {
                    // Logs how many marks remain after the sweep. Exceptions from logging are
                    // swallowed so the sweep loop keeps running.
                    Logger.GetRoot().Info(string.Format("待清理的MQ请求数:{0}", _toClearDic.Count));
                }
                catch { }
            }
        }

        /// <summary>
        /// 验证数据是否有校验和解密
        /// </summary>
        /// <param name="mqRequest"></param>
        /// <param name="verify"></param>
        /// <returns></returns>
        private bool VerifyAndDecrypt(EltelixMQRequest mqRequest, out bool verify)
        {
            // Checks the MD5withRSA signature over cipher against the configured public key with
            // UTF-8, and only then decrypts cipher with the same key, overwriting it with the
            // plaintext. Exceptions are logged and swallowed, and verify stays false if the
            // signature step threw.
            var msg = "";
            verify = false;

            try
            {
                //验签
                if (RSAUtil.VerifyJavaBouncyCastle(mqRequest.cipher, _emqConfig.PublicKey, mqRequest.sign, "MD5withRSA", "UTF-8"))
                {
                    verify = true;
                    var srcData = RSAUtil.RSADecrypt(mqRequest.cipher, _emqConfig.PublicKey);
                    mqRequest.cipher = srcData;//解密后的报文
                }
            }
            catch (Exception ex)
            {
                LogListView.Error(LogType.介入, string.Format("MQ下行数据处理：验签、解密数据错误:data={0}", mqRequest.cipher));
                Logger.GetRoot().Error(string.Format("MQ下行数据处理：验签、解密数据错误:data={0}", mqRequest.cipher), ex);
            }
            return verify;

        }

        // ZenrerioPayType 转换为出入口PaidType
        private int GetPaidType(int zenrerioPayType)
        {
            // 0 maps to 0 and any other value is offset by 23, so 1 becomes 24 and 3 becomes 26.
            // Negative inputs are offset in the same way.
            if (zenrerioPayType == 0) return 0;
            return 23 + zenrerioPayType;
        }

        private void WriteInfo(string str)
        {
            // Blank or whitespace-only text is ignored. Anything else goes to the root logger and
            // to the on-screen list under LogType.万集事件.
            if (string.IsNullOrWhiteSpace(str))
            {
                return;
            }
            Logger.GetRoot().Info(str);
            LogListView.Info(LogType.万集事件, str);
        }

        /// <summary>
        /// 确认签约通知是否可以签约
        /// </summary>
        /// <param name="signInfo"></param>
        /// <returns></returns>
        private ZenrerioWSResult GetDeparturePayInfo(EltelixMQSignInfo signInfo)
        {
            //调用停车平台接口check车牌号是否可以的签约
            EltelixQueryInfo query = new EltelixQueryInfo();
            // Builds the query from the message's own plate number, parking code and plate colour,
            // and returns the platform's answer unchanged.
            query.data = new QueryInfo()
            {
                plateNo = signInfo.plateNo,
                parkingCode = signInfo.parkingCode,
                plateColor = signInfo.plateColor
            };
            var yktSvc = ObjectFactory.GetService<EltelixService>();
            return yktSvc.GetDeparturePayInfo(query);
        }

        /// <summary>
        /// 欠费车辆通知信息
        /// </summary>
        /// <param name="overDue"></param>
        /// <returns></returns>
        private ZenrerioWSResult GetOverDueResult(EltelixMQOverDueResult overDue)
        {
            EltelixQueryInfo query = new EltelixQueryInfo();
            // Takes the parking code from EltelixConfig.ParkingCode rather than from the message,
            // while plate number and colour come from the overdue notice.
            query.data = new QueryInfo()
            {
                plateNo = overDue.plateNo,
                parkingCode = EltelixConfig.ParkingCode,
                plateColor = overDue.plateColor
            };
            var svc = ObjectFactory.GetService<EltelixService>();
            return svc.GetOverDueResult(query);
        }


        /// <summary>
        /// Looks up the local bill for the plate, colour and parking code, copies it into the
        /// upload model with From, and sends it as the answer to requestId. Exceptions from either
        /// step propagate to ProcessFeeQuery, which logs them and still marks the query as handled.
        /// </summary>
        private ZenrerioWSResult UploadFee(long requestId, EltelixMQFeeQuery mqFeeQuery)
        {
            var msg = string.Empty;
            //1、查询车辆账单
            BillService svc = ObjectFactory.GetService<BillService>(ZenrerioConfig.YktType);

            CarInfoModel carInfo = new CarInfoModel();
            carInfo.PlateNo = mqFeeQuery.plateNo;
            carInfo.PlateColor = mqFeeQuery.plateColor;
            carInfo.ParkingCode = mqFeeQuery.parkingCode;

            // The bill service is resolved by ZenrerioConfig.YktType, the same selector the
            // pay-result worker uses for the order service.
            var bill = svc.GetFee(carInfo);
            var yktSvc = ObjectFactory.GetService<EltelixService>();
            var request = new Zenrerio.ZenrerioUploadFeeRequest();
            var model = new Zenrerio.ZenrerioUploadFeeModel();
            model.success = true;
            model.requestId = requestId;
            var info = new Zenrerio.ZenrerioUploadFeeInfo();
            info.plateNo = mqFeeQuery.plateNo;
            info.plateColor = mqFeeQuery.plateColor;
            info.parkingCode = mqFeeQuery.parkingCode;
            // The plate, colour and parking code are set before From copies in the bill.
            info.From(bill);
            model.@params = info;
            request.Data = model;

            //2、上传账单信息
            return yktSvc.UploadFee(request);
        }

        /// <summary>
        /// Never throws. It returns a default "500", the service's own result, or a new "500"
        /// holding the exception message. success carries payStatus, while the payload echoes the
        /// incoming pay result with the parking code taken from configuration.
        /// </summary>
        private ZenrerioWSResult PayResultNotify(string topic, bool payStatus, EltelixMQRequest mqRequest, EltelixMQPayResult payResult)
        {
            var msg = string.Empty;
            var zenrerioResult = new ZenrerioWSResult("500", "");
            try
            {
                var yktSvc = ObjectFactory.GetService<EltelixService>();
                EltelixConfirmPayResult request = new EltelixConfirmPayResult();
                request.data = new ConfirmPayResultData()
                {
                    success = payStatus,
                    requestId = mqRequest.requestId,
                    @params = new ConfirmPayResultModel()
                    {
                        parkingCode = EltelixConfig.ParkingCode,
                        actualPay = payResult.actualPay,
                        billID = payResult.billID,
                        billTime = payResult.billTime,
                        dealTime = payResult.dealTime,
                        orderCode = payResult.orderCode,
                        paidType = payResult.paidType,
                        payStatus = payResult.payStatus,
                        payType = payResult.payType,
                        plateNo = payResult.plateNo,
                        shouldPay = payResult.shouldPay,
                        plateColor = payResult.plateColor,
                        discountAmount = payResult.discountAmount
                    }
                };
                // The caller decides whether to mark the entry by comparing this result's Status
                // with "200".
                zenrerioResult = yktSvc.ConfirmPayResult(request);
                if (zenrerioResult.Status == "200")
                {
                    msg = string.Format("上传账单支付扣费结果确认成功[{0}]。", request.data.@params.plateNo);
                    Logger.GetRoot().Info(msg);
                    LogListView.Info(LogType.微信事件, msg);
                }
                else
                {
                    msg = string.Format("上传账单支付扣费结果确认失败[{0}]。", request.data.@params.plateNo);
                    // On failure the file log receives only the service's error code, while the
                    // screen gets the plate message.
                    Logger.GetRoot().Error(zenrerioResult.ErrorCode);
                    LogListView.Error(LogType.微信事件, msg);
                }
            }
            catch (Exception ex)
            {
                msg = string.Format("MQ下行数据处理：解析账单支付扣费结果数据错误[{0}]", ex);
                // The exception message travels back in the result, so the caller sees "500" and
                // keeps the entry for retry.
                zenrerioResult = new ZenrerioWSResult("500", ex.Message );
                Logger.GetRoot().Error(msg);
            }

            return zenrerioResult;

        }

    }
}
