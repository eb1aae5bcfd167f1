/*
 * Keeps a queue of order counters and, on one background thread, asks each order's payment
 * provider for its current state, then writes paid or failed results through the order web
 * service. AddData enqueues under a lock on the queue and starts the loop thread on its first
 * call. Each pass, the loop waits UpdateInterval, drains the whole queue into an array and sends
 * each entry, by PayType, to one provider-specific method. Each of those methods returns true when
 * the order needs no more checks and false when it should be tried again, and a false puts the
 * entry back on the queue for a later pass. They share one sequence: query the provider, stop
 * early on terminal or still-pending states, re-read the stored order, and write only while the
 * stored status is still UnPayed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using tordenia.CATone.WSModel;
using tordenia.Util;
using tordenia.CATone.WSProxy;
using tordenia.UmsService;
using System.Xml.Linq;
using tordenia.UmsService.Boc;
using System.IO;
using tordenia.UmsService.BCM;
using tordenia.UmsService.Cmb;

using tordenia.UmsService.SandPay;

using Newtonsoft.Json;
using tordenia.UmsService.AllinPay;
using tordenia.UmsService.CmbMchorders;

using tordenia.UmsService.ICBC;

namespace tordenia.CATone.Common
{
    /// <summary>
    /// 对比过时订单
    /// 轮询订单数据，检查数据库中的订单状态是否准确，如有不一致则更新数据库
    /// </summary>
    public class OrderUpdateProcessor : IOrderUpdateProcessor
    {
        #region 属性

        /// <summary>
        /// Read by the loop before every pass, so a new value takes effect on the next pass. It is
        /// 0 unless set, and then passes follow each other with only the 10 ms pause per order
        /// between queries.
        /// </summary>
        private int _updateInterval;
        /// <summary>
        /// 更新间隔，单位：毫秒
        /// </summary>
        public virtual int UpdateInterval
        {
            get { return _updateInterval; }
            set { _updateInterval = value; }
        }

        /// <summary>
        /// Entries waiting for the next pass. It is read after a pass has drained the queue, so in
        /// log lines it counts only orders added or re-queued since that drain.
        /// </summary>
        public virtual int Count
        {
            get { return _queue.Count; }
        }

        #endregion

        /// <summary>
        /// Shared by AddData callers and the loop thread. It also serves as the lock object for
        /// both enqueuing and draining.
        /// </summary>
        private Queue<OrderCouter> _queue = new Queue<OrderCouter>();
        /// <summary>
        /// 是否完成了对列表的更新
        /// </summary>
        private bool _isFinishedUpdate = true;
        /// <summary>
        /// 订单更新管理器
        /// </summary>
        private IOrderUpdateManager _orderUpdateManager = null;

        #region 接口方法

        /// <summary>
        /// The manager is read only for RecordTotal in debug log lines. It may be null, and those
        /// lines then log 0 as the total.
        /// </summary>
        public OrderUpdateProcessor(IOrderUpdateManager orderUpdateManager)
        {
            _orderUpdateManager = orderUpdateManager;
        }

        /// <summary>
        /// 接口：添加计数
        /// </summary>
        /// <param name="orderCounter"></param>
        public virtual void AddData(OrderCouter orderCounter)
        {
            // Holding the lock while enqueuing and while testing and setting the flag makes both
            // one step, so two first calls made at the same time start only one loop thread.
            lock (_queue)
            {
                _queue.Enqueue(orderCounter);
                // 如果第一次添加数据，则启动数据更新
                if (_isFinishedUpdate)
                {
                    // The loop below never exits, so the flag stays false and every later call
                    // only enqueues.
                    _isFinishedUpdate = false;
                    Thread thread = new Thread(new ThreadStart(UpdateDataLoop));
                    // A background thread does not keep the process alive when the foreground
                    // threads end.
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs for the lifetime of the process. It retries every order whose provider method
        /// returns false or throws, with no limit on attempts.
        /// </summary>
        private void UpdateDataLoop()
        {
            while (true)
            {
                // When the queue is empty it polls every 100 ms instead of waiting the full
                // interval.
                if (_queue.Count == 0)
                {
                    Thread.Sleep(100);
                    continue;
                }
                // Every pass waits the interval first, so a newly added order is queried no sooner
                // than UpdateInterval after it arrives. With 60000, each pending order is queried
                // about once a minute, plus 10 ms for each entry in the pass.
                Thread.Sleep(UpdateInterval);
                OrderCouter[] arr = null;
                lock (_queue)
                {
                    // The queue is copied and cleared under the lock so AddData can keep enqueuing
                    // while the pass runs. Anything added or re-queued during the pass waits for
                    // the next pass.
                    arr = _queue.ToArray();
                    _queue.Clear();
                }
                foreach (OrderCouter orderCounter in arr)
                {
                    // A null entry is logged and dropped. It is never re-queued.
                    if (orderCounter == null)
                    {
                        Logger.GetRoot().Warn(string.Format("从队列中取出的订单信息为空[剩余数={0}]", Count));
                        continue;
                    }
                    // An entry that fails Validate is dropped for good, not retried.
                    if (!orderCounter.Validate())
                    {
                        continue;
                    }
                    // It starts false, so an exception from a provider method leaves it false and
                    // the order is re-queued.
                    bool updated = false;
                    try
                    {
                        // The dispatch goes by the PayType stored on the order. Any value not
                        // listed here, including Boc, falls to UpdateData, which always queries
                        // with the Boc payment config.
                        switch (orderCounter.Order.PayType)
                        {
                            case PayType.BCM:
                                updated = this.UpdateBcmData(orderCounter.Order);
                                break;
                            case PayType.Cmb:
                                updated = this.UpdateCmbData(orderCounter.Order);
                                break;

                            case PayType.SandPay:
                                updated = this.UpdateSandPayData(orderCounter.Order);
                                break;

                            case PayType.Allinpay:
                                updated = this.UpdateAllinPayData(orderCounter.Order);
                                break;
                            case PayType.CmbMchorders:
                                updated = this.UpdateCmbMchordersPayData(orderCounter.Order);

                                break;
                            case PayType.Icbc:
                                updated = this.UpdateIcbcPayData(orderCounter.Order);
                                break;
                            default:
                                updated = this.UpdateData(orderCounter.Order);
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("更新订单信息【AreaID={0},OrderNo={1},Date={2}】时出现错误",
                            orderCounter.Order.AreaID, orderCounter.Order.OrderNo, DateUtil.Format(orderCounter.Order.CDateTime)), ex);
                    }
                    // A false result puts the same entry at the end of the queue. It is checked
                    // again after the next interval wait.
                    if (!updated)
                    {
                        lock (_queue)
                        {
                            _queue.Enqueue(orderCounter);
                        }
                    }
                    // A 10 ms pause between orders spaces out the provider calls. A pass over 500
                    // entries therefore takes at least 5 seconds.
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Queries the Boc trade service for the order and settles the stored order from the first
        /// transaction in the reply. True ends checking and false asks the loop to retry.
        /// </summary>
        private bool UpdateData(OrderModel order)
        {
            // A null order returns true so the loop does not keep re-queuing it.
            if (order == null)
            {
                return true;
            }
            BocPayQueryResponse response = null;
            
            Logger.GetRoot().Debug(string.Format("正在检查订单信息【AreaID={0},OrderNo={1},Date={2},总数={3},剩余数={4}】",
                order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime), _orderUpdateManager == null ? 0 : _orderUpdateManager.RecordTotal, Count));
            //从中国银行的服务器获取中国银行的订单数据
            try
            {
                // The area comes from a cache, and the payment config is picked from it by
                // PayType.Boc.
                AreaParamsModel area = AppUtil.GetAreaFromCache(order.AreaID);
                PaymentConfigModel config = AppUtil.GetPaymentConfig(area, PayType.Boc);
                // The signing file path is BaseDirectory, then BocCerts, then the area id, then
                // the configured key file name. For area 12 with key name k1 this gives
                // BocCerts\12\k1 under the application directory.
                string privateRsaFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BocCerts",
                                                     order.AreaID.ToString(), config.PrivateRsaKey);
                // A missing file throws into the catch below and leaves response null. The order
                // is then retried on every pass until the file appears.
                if (!File.Exists(privateRsaFile))
                {
                    throw new Exception("中国银行支付签名证书缺失。");
                }
                // The provider-side order number is built by BocTradeUtil from the pay account,
                // the area id and the local order number.
                string payOrderNo = BocTradeUtil.ConvertToBocOrderNo(config.PayAccount, order.AreaID, order.OrderNo);
                BocTradeService service = ObjectFactory.GetService<BocTradeService>();
                response = service.QueryPayOrder(config.PayAccount, privateRsaFile,
                                                    config.PublicRsaKey, config.PublicRsaKey,
                                                    payOrderNo);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(
                    string.Format("从中国银行获取最新的订单信息【AreaID={0},OrderNo={1},Date={2}】时出现错误",
                                  order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime)),
                    ex);
            }
            // A null response means the query failed or threw, so the order is retried.
            if (response == null)
            {
                return false;
            }
           
            // IsUndo asks for a retry, and IsDone ends checking with nothing written.
            if (response.IsUndo)
            {
                return false;
            }
            if (response.IsDone)
            {
                return true;
            }
            // The stored order is re-read before writing. If its status has already left UnPayed,
            // nothing is written and checking ends.
            ResResult result = OrderUtil.GetOrder(order.AreaID, order.OrderNo);
            if (result.Data != null)
            {
                OrderModel dbOrder = result.Data as OrderModel;
                if (dbOrder != null && dbOrder.Status != OrderStatus.UnPayed)
                {
                    return true;
                }
            }
            else if (result.ErrCode != 0)
            {
                // A lookup error is logged and retried. When Data is null but ErrCode is 0,
                // execution continues and writes the in-memory order.
                Logger.GetRoot().Error(string.Format("从数据库获取最新的订单信息时出现错误[{0}]:{1}", order.OrderNo, result.ErrMsg));
                return false;
            }
            bool updated = false;
            try
            {
                // Only the first OrderTrans entry is read. An empty list throws into the catch
                // below, which leaves updated false.
                if (!string.IsNullOrEmpty(response.Body.OrderTrans[0].PayTime))
                {
                    // PayTime is parsed by DateUtil.FromLongText. When it is empty, the local time
                    // of this check is stored instead.
                    order.TradeTime = DateUtil.FromLongText(response.Body.OrderTrans[0].PayTime);
                }
                else
                {
                    order.TradeTime = DateTime.Now;
                }
                order.TradeNo = response.Body.OrderTrans[0].OrderSeq;
                // PayType is forced to Boc before the write, whatever value it had when the order
                // was dispatched.
                order.PayType = PayType.Boc;
                CAToneOrderWebService orderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult ret=null;
                // OrderStatus "1" marks the order Payed and confirms it through PayOrder2. Any
                // other value marks it Deleted and saves it through UpdateOrder.
                if (response.Body.OrderTrans[0].OrderStatus=="1")
                {
                    order.Status = OrderStatus.Payed;
                    Logger.GetRoot().Info(string.Format("中国银行支付结果查询，正在更新支付成功的订单【{0}】......",  order.OrderNo));
                    ret = orderWebService.PayOrder2(order.AreaID, order);
                    
                }
                else
                { 
                    order.Status = OrderStatus.Deleted;
                    Logger.GetRoot().Info(string.Format("中国银行支付结果查询，正在更新支付失败的订单【{0}】......",  order.OrderNo));
                     ret = orderWebService.UpdateOrder(order);
                }
                // Only ErrCode 0 counts as written. Anything else is logged and the order is
                // retried.
                if (ret.ErrCode==0)
                {
                         Logger.GetRoot().Info(string.Format("中国银行支付结果查询，更新订单成功【{0}】。", order.OrderNo));
                updated = true;
                }
                else 
                {
                    Logger.GetRoot().Error(string.Format("中国银行支付结果查询，更新订单失败【{0}】：{1}",  order.OrderNo, ret.ErrMsg));
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("中国银行支付结果查询，更新订单[{0}]时出现异常。", order.OrderNo), ex);
            }
            return updated;

        }

        /// <summary>
        /// Queries the BCM trade service by the plain local order number. It stops on failure flags
        /// and settles only PAIED or CLOSED orders.
        /// </summary>
        private bool UpdateBcmData(OrderModel order)
        {
            if (order == null)
            {
                return true;
            }
            BcmMpngPayQueryResponse response = null;

            Logger.GetRoot().Debug(string.Format("正在检查订单信息【AreaID={0},OrderNo={1},Date={2},总数={3},剩余数={4}】",
                order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime), _orderUpdateManager == null ? 0 : _orderUpdateManager.RecordTotal, Count));
            //从交通银行的服务器获取交通银行的订单数据
            try
            {
                AreaParamsModel area = AppUtil.GetAreaFromCache(order.AreaID);
                PaymentConfigModel config = AppUtil.GetPaymentConfig(area, PayType.BCM);

                BcmTradeService service = ObjectFactory.GetService<BcmTradeService>();
                // The order number is sent unchanged, with the configured PrivateRsaKey passed as
                // the last argument.
                response = service.BcmMpngPayQuery(config.PartnerID, config.PayAccount, order.OrderNo,config.PrivateRsaKey);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(
                    string.Format("从交通银行获取最新的订单信息【AreaID={0},OrderNo={1},Date={2}】时出现错误",
                                  order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime)),
                    ex);
            }
            if (response == null)
            {
                return false;
            }

            // A missing biz content or BizState "F" ends checking with nothing written.
            if (response.RspBizContent==null||response.RspBizContent.BizState=="F")
            {
                return true;
            }
            //失败的交易，直接返回
            if (response.RspBizContent==null||response.RspBizContent.RspHead==null||response.RspBizContent.RspHead.ResponseStatus=="F")
            {
                return true;
            }
            // Only PAIED and CLOSED go on to the database check. A missing body or any other
            // status is retried.
            if (response.RspBizContent.RspBody==null 
                || !new List<string> { "PAIED", "CLOSED" }
                .Contains(response.RspBizContent.RspBody.OrderStatus))
            {
                return false;
            }
            
            ResResult result = OrderUtil.GetOrder(order.AreaID, order.OrderNo);
            if (result.Data != null)
            {
                OrderModel dbOrder = result.Data as OrderModel;
                if (dbOrder != null && dbOrder.Status != OrderStatus.UnPayed)
                {
                    return true;
                }
            }
            else if (result.ErrCode != 0)
            {
                Logger.GetRoot().Error(string.Format("从数据库获取最新的订单信息时出现错误[{0}]:{1}", order.OrderNo, result.ErrMsg));
                return false;
            }
            bool updated = false;
            try
            {
                    // No provider time is read for this provider, so the trade time is always the
                    // moment of this check.
                    order.TradeTime = DateTime.Now;
                // The trade number is taken from the response head's TransCode.
                order.TradeNo = response.RspBizContent.RspHead.TransCode;
                order.PayType = PayType.BCM;
                CAToneOrderWebService orderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult ret = null;
                // PAIED confirms payment through PayOrder2. CLOSED saves the order as UnPayed
                // through UpdateOrder, and once that write succeeds the order is no longer
                // checked.
                if (response.RspBizContent.RspBody.OrderStatus == "PAIED")
                {
                    order.Status = OrderStatus.Payed;
                    Logger.GetRoot().Info(string.Format("交通银行支付结果查询，正在向系统确认缴费成功【{0}】......", order.OrderNo));
                    ret = orderWebService.PayOrder2(order.AreaID, order);
                }
                else
                {
                    order.Status = OrderStatus.UnPayed;
                    Logger.GetRoot().Info(string.Format("交通银行支付结果查询，正在向系统确认缴费失败【{0}】......", order.OrderNo));
                    ret = orderWebService.UpdateOrder(order);
                }
                // A failed write is not logged here. The method returns false and the loop
                // retries.
                if (ret.ErrCode == 0)
                {
                    updated = true;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(string.Format("交通银行支付结果查询，更新订单[{0}]时出现异常。", order.OrderNo), ex);
            }
            return updated;

        }

        /// <summary>
        /// Queries the Cmb trade service with a composite order number. Status "4" ends checking,
        /// "2" and "9" are retried, and any other status is written.
        /// </summary>
        private bool UpdateCmbData(OrderModel order)
        {
            if (order == null)
            {
                return true;
            }
            // It starts empty so the error log below has a value even when the exception happens
            // before the number is built.
            string orderNo = "";
            CmbPayQueryResponseData response = null;

            Logger.GetRoot().Debug(string.Format("正在检查订单信息【AreaID={0},OrderNo={1},Date={2},总数={3},剩余数={4}】",
                order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime), _orderUpdateManager == null ? 0 : _orderUpdateManager.RecordTotal, Count));
            //从招商银行的服务器获取招商银行的订单数据
            try
            {
                AreaParamsModel area = AppUtil.GetAreaFromCache(order.AreaID);
                PaymentConfigModel config = AppUtil.GetPaymentConfig(area, PayType.Cmb);

                CmbTradeService service = ObjectFactory.GetService<CmbTradeService>();
                // The composite number is PayRequestNum, then Z, then the area id, then X, then
                // OrderNo. PayRequestNum 3, area 12 and order A100 give 3Z12XA100.
                orderNo = string.Format("{2}Z{0}X{1}",
                    Convert.ToString(order.AreaID), order.OrderNo,order.PayRequestNum);
                response = service.CmbPayQuery(
                    config.PayAccount, orderNo, config.PublicRsaKey);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(
                    string.Format("从招商银行获取最新的订单信息【AreaID={0},OrderNo={1},Date={2}】时出现错误",
                                  order.AreaID, orderNo, DateUtil.Format(order.CDateTime)),
                    ex);
            }
            if (response == null)
            {
                return false;
            }

            // Status "4" returns true before the database is read, so nothing is written for it.
            if (response.Status == "4")
            {
                return true;
            }
            // Statuses "2" and "9" are retried on the next pass.
            if (response.Status == "2"
                    || response.Status == "9")
            {
                return false;
            }
            ResResult result = OrderUtil.GetOrder(order.AreaID, order.OrderNo);
            if (result.Data != null)
            {
                OrderModel dbOrder = result.Data as OrderModel;
                if (dbOrder != null && dbOrder.Status != OrderStatus.UnPayed)
                {
                    return true;
                }
            }
            else if (result.ErrCode != 0)
            {
                Logger.GetRoot().Error(string.Format("从数据库获取最新的订单信息时出现错误[{0}]:{1}", order.OrderNo, result.ErrMsg));
                return false;
            }
            bool updated = false;
            try
            {
                // TradeTime is converted with Convert.ToInt64 before DateUtil.FromTimestamp.
                // Non-numeric text throws into the catch below and the order is retried.
                if (!string.IsNullOrEmpty(response.TradeTime))
                {
                    order.TradeTime =
                        DateUtil.FromTimestamp(Convert.ToInt64(response.TradeTime));
                }
                else
                {
                    order.TradeTime = DateTime.Now;
                }
                order.TradeNo = response.TradeNo;
                order.PayType = PayType.Cmb;
                CAToneOrderWebService orderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult ret = null;
                // Status "1" confirms payment. Every other status that reaches here is saved as
                // UnPayed, and a successful write ends checking.
                if (response.Status == "1")
                {
                    order.Status = OrderStatus.Payed;
                    Logger.GetRoot().Info(string.Format("招商银行支付结果查询，正在向系统确认缴费成功【{0}】......",  order.OrderNo));
                    ret = orderWebService.PayOrder2(order.AreaID, order);
                }
                else
                {
                    order.Status = OrderStatus.UnPayed;
                    Logger.GetRoot().Info(string.Format("招商银行支付结果查询，正在向系统确认缴费失败【{0}】......",  order.OrderNo));
                    ret = orderWebService.UpdateOrder(order);
                }
                if (ret.ErrCode==0)
                {
                    updated = true;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(
                    string.Format("招商银行支付结果查询，更新订单[{0}]时出现异常。", order.OrderNo),
                    ex);
            }
            return updated;

        }

        /// <summary>
        /// Queries SandPay by order number and creation time, then reads a JSON trade record from
        /// the reply's Data. Cancel, pre-authorisation and refund flags end checking, and a record
        /// with a bank transaction number and success time is confirmed as paid.
        /// </summary>
        private bool UpdateSandPayData(OrderModel order)
        {
            if (order == null)
            {
                return true;
            }
            string orderNo = "";
            SandPayResponse queryResponse = null;
            SandPayTradeQueryResponse tradeQuery = null;

            Logger.GetRoot().Debug(string.Format("正在检查订单信息【AreaID={0},OrderNo={1},Date={2},总数={3},剩余数={4}】",
                order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime), _orderUpdateManager == null ? 0 : _orderUpdateManager.RecordTotal, Count));
            //从杉德支付的服务器获取杉德支付的订单数据
            try
            {
                AreaParamsModel area = AppUtil.GetAreaFromCache(order.AreaID);
                PaymentConfigModel config = AppUtil.GetPaymentConfig(area, PayType.SandPay);
                Logger.GetRoot().Info("杉德支付更新订单状态中查询的支付配置信息PayAccount=" + config.PayAccount);
                SandPayService service = ObjectFactory.GetService<SandPayService>();
                // The creation time is sent as yyyyMMddHHmmss, so a creation time of 14:05:09 ends
                // in 140509.
                queryResponse = service.SandQuery(config.PayAccount, config.PartnerID, order.OrderNo, order.CDateTime.ToString("yyyyMMddHHmmss"), config.PrivateRsaKey, config.PaySysPublicKey);

                // A code other than "200" or empty Data returns false from inside the try, before
                // any parsing.
                if (queryResponse.Code!= "200"||string.IsNullOrEmpty(queryResponse.Data))
                {
                    return false;
                }

                // A deserialization error is caught below and leaves tradeQuery null, which gives
                // a retry.
                tradeQuery = ObjectFactory.JsonDeserialize<SandPayTradeQueryResponse>(queryResponse.Data);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(
                    string.Format("从杉德支付获取最新的订单信息【AreaID={0},OrderNo={1},Date={2}】时出现错误",
                                  order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime)),
                    ex);
            }
            if (tradeQuery == null)
            {
                return false;
            }


            //已撤销、预授权或已退款的订单直接返回成功
            if (tradeQuery.IsCancel=="true"
                || tradeQuery.IsFundAuthPay == "true"
                || tradeQuery.IsRefund == "true")
            {
                return true;
            }



            //支付中
            if (string.IsNullOrEmpty(tradeQuery.BankTrxNo) || string.IsNullOrEmpty(tradeQuery.SuccessTime))
            {

                // A record missing either the bank transaction number or the success time is
                // retried.
                return false;
            }


            ResResult result = OrderUtil.GetOrder(order.AreaID, order.OrderNo);
            if (result.Data != null)
            {
                OrderModel dbOrder = result.Data as OrderModel;
                if (dbOrder != null && dbOrder.Status != OrderStatus.UnPayed)
                {
                    return true;
                }
            }
            else if (result.ErrCode != 0)
            {
                Logger.GetRoot().Error(string.Format("从数据库获取最新的订单信息时出现错误[{0}]:{1}", order.OrderNo, result.ErrMsg));
                return false;
            }
            bool updated = false;
            try
            {
                if (!string.IsNullOrEmpty(tradeQuery.SuccessTime))
                {
                    order.TradeTime =
                        DateUtil.FromLongText(tradeQuery.SuccessTime);
                }
                else
                {
                    order.TradeTime = DateTime.Now;
                }
                // The stored trade number is PlatTrxNo, not BankTrxNo.
                order.TradeNo = tradeQuery.PlatTrxNo;
                order.PayType = PayType.SandPay;
                CAToneOrderWebService orderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult ret = null;
                if (!string.IsNullOrEmpty(tradeQuery.BankTrxNo) && !string.IsNullOrEmpty(tradeQuery.SuccessTime))
                {
                    order.Status = OrderStatus.Payed;
                    Logger.GetRoot().Info(string.Format("杉德支付结果查询，正在向系统确认缴费成功【{0}】......", order.OrderNo));
                    ret = orderWebService.PayOrder2(order.AreaID, order);
                }
                else
                {
                    order.Status = OrderStatus.UnPayed;
                    Logger.GetRoot().Info(string.Format("杉德支付结果查询，正在向系统确认缴费失败【{0}】......", order.OrderNo));
                    ret = orderWebService.UpdateOrder(order);
                }

                if (ret.ErrCode == 0)
                {
                    updated = true;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(
                    string.Format("杉德支付结果查询，更新订单[{0}]时出现异常。", order.OrderNo),
                    ex);
            }
            return updated;

        }

        /// <summary>
        /// Queries Allinpay by area id joined to the order number. Only Trxstatus "0000" goes on,
        /// and such an order is always confirmed as paid.
        /// </summary>
        private bool UpdateAllinPayData(OrderModel order)
        {
            if (order == null)
            {
                return true;
            }
            string orderNo = "";
            AllinPayQueryResponse response = null;

            Logger.GetRoot().Debug(string.Format("正在检查订单信息【AreaID={0},OrderNo={1},Date={2},总数={3},剩余数={4}】",
                order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime), _orderUpdateManager == null ? 0 : _orderUpdateManager.RecordTotal, Count));
            //从通联支付的服务器获取通联支付的订单数据
            try
            {
                AreaParamsModel area = AppUtil.GetAreaFromCache(order.AreaID);
                PaymentConfigModel config = AppUtil.GetPaymentConfig(area, PayType.Allinpay);
                Logger.GetRoot().Info("通联支付更新订单状态中查询的支付配置信息PayAccount=" + config.PayAccount);
                AllinPayService service = ObjectFactory.GetService<AllinPayService>();

                // No separator is used, so area 12 and order A100 give 12A100.
                orderNo = string.Format("{0}{1}",
                    Convert.ToString(order.AreaID), order.OrderNo);
                // An empty string is passed as the fourth query argument.
                response = service.Query(config.PayAccount, config.PartnerID, orderNo, "", config.PrivateRsaKey, config.PaySysPublicKey);

                // A null response or any Trxstatus other than "0000" is retried.
                if (response == null || response.Trxstatus == null || response.Trxstatus != "0000")
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(
                    string.Format("从通联支付获取最新的订单信息【AreaID={0},OrderNo={1},Date={2}】时出现错误",
                                  order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime)),
                    ex);
            }
            

            ResResult result = OrderUtil.GetOrder(order.AreaID, order.OrderNo);
            if (result.Data != null)
            {
                OrderModel dbOrder = result.Data as OrderModel;
                if (dbOrder != null && dbOrder.Status != OrderStatus.UnPayed)
                {
                    return true;
                }
            }
            else if (result.ErrCode != 0)
            {
                Logger.GetRoot().Error(string.Format("从数据库获取最新的订单信息时出现错误[{0}]:{1}", order.OrderNo, result.ErrMsg));
                return false;
            }
            bool updated = false;
            try
            {
                // Fintime is parsed by DateUtil.FromLongText. When it is empty, the time of this
                // check is stored.
                if (!string.IsNullOrEmpty(response.Fintime))
                {
                    order.TradeTime =
                        DateUtil.FromLongText(response.Fintime);
                }
                else
                {
                    order.TradeTime = DateTime.Now;
                }
                order.TradeNo = response.Trxid;
                order.PayType = PayType.Allinpay;
                CAToneOrderWebService orderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult ret = null;
               
                    // No failure branch exists here. Every order that reaches this point is
                    // written as Payed.
                    order.Status = OrderStatus.Payed;
                    Logger.GetRoot().Info(string.Format("通联支付结果查询，正在向系统确认缴费成功【{0}】......", order.OrderNo));
                    ret = orderWebService.PayOrder2(order.AreaID, order);
                

                if (ret.ErrCode == 0)
                {
                    updated = true;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(
                    string.Format("通联支付结果查询，更新订单[{0}]时出现异常。", order.OrderNo),
                    ex);
            }
            return updated;

        }

        /// <summary>
        /// 招商银行聚合支付
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private bool UpdateCmbMchordersPayData(OrderModel order)
        {
            // A null order ends checking so the loop drops it.
            if (order == null)
            {
                return true;
            }
            CmbMchordersResponse apiResponse = null;
            CmbMchordersQueryResponse response = null;

            Logger.GetRoot().Debug(string.Format("正在检查订单信息【AreaID={0},OrderNo={1},Date={2},总数={3},剩余数={4}】",
                order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime), _orderUpdateManager == null ? 0 : _orderUpdateManager.RecordTotal, Count));
            //从招商银行聚合支付的服务器获取招商银行聚合支付的订单数据
            try
            {
                AreaParamsModel area = AppUtil.GetAreaFromCache(order.AreaID);
                PaymentConfigModel config = AppUtil.GetPaymentConfig(area, PayType.CmbMchorders);
                Logger.GetRoot().Info("招商银行聚合支付更新订单状态中查询的支付配置信息PayAccount=" + config.PayAccount);
                CmbMchordersService service = ObjectFactory.GetService<CmbMchordersService>();

                // This query uses the order's TradeNo, not OrderNo, so the provider order id must
                // already be on the order when it is queued.
                apiResponse = service.QueryPayResult(config.PayAccount, order.TradeNo, config.PartnerID,config.AppID, config.PartnerKey,config.PrivateRsaKey);

                // RespCode must equal CmbMchordersUtil.SUCCESS and BizContent must be non-blank,
                // otherwise the order is retried.
                if (apiResponse == null || apiResponse.RespCode != CmbMchordersUtil.SUCCESS||string.IsNullOrWhiteSpace(apiResponse.BizContent))
                {
                    return false;
                }
                // BizContent is itself a JSON document, deserialized with Json.NET into the query
                // result.
                response = JsonConvert.DeserializeObject<CmbMchordersQueryResponse>(apiResponse.BizContent);

                // Only TradeState "S" proceeds. Every other state is retried, so this method never
                // stops checking on a non-success state.
                if (response.TradeState != "S")
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(
                    string.Format("从招商银行聚合支付获取最新的订单信息【AreaID={0},OrderNo={1},Date={2}】时出现错误",
                                  order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime)),
                    ex);
            }
            // A null result after an exception in the query block is retried.
            if (response == null)
            {
                return false;
            }

            ResResult result = OrderUtil.GetOrder(order.AreaID, order.OrderNo);
            if (result.Data != null)
            {
                OrderModel dbOrder = result.Data as OrderModel;
                if (dbOrder != null && dbOrder.Status != OrderStatus.UnPayed)
                {
                    return true;
                }
            }
            else if (result.ErrCode != 0)
            {
                Logger.GetRoot().Error(string.Format("从数据库获取最新的订单信息时出现错误[{0}]:{1}", order.OrderNo, result.ErrMsg));
                return false;
            }
            bool updated = false;
            try
            {
                if (!string.IsNullOrEmpty(response.EndDate) && !string.IsNullOrEmpty(response.EndTime))
                {
                    // EndDate and EndTime are joined before parsing, and both must be non-empty.
                    // Otherwise the time of this check is stored.
                    order.TradeTime = DateUtil.FromLongText(response.EndDate+response.EndTime);
                }
                else
                {
                    order.TradeTime = DateTime.Now;
                }
                // The stored trade number is replaced by CmbOrderId from the query result.
                order.TradeNo = response.CmbOrderId;
                order.PayType = PayType.CmbMchorders;
                CAToneOrderWebService orderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult ret = null;

                // Only TradeState "S" reaches here, so the order is always written as Payed.
                order.Status = OrderStatus.Payed;
                Logger.GetRoot().Info(string.Format("招商银行聚合支付结果查询，正在向系统确认缴费成功【{0}】......", order.OrderNo));
                ret = orderWebService.PayOrder2(order.AreaID, order);
                

                if (ret.ErrCode == 0)
                {
                    updated = true;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(
                    string.Format("招商银行聚合支付结果查询，更新订单[{0}]时出现异常。", order.OrderNo),
                    ex);
            }
            return updated;
        }


        /// <summary>
        /// 工商银行线上POS消费
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private bool UpdateIcbcPayData(OrderModel order)
        {
            // A null order ends checking so the loop drops it.
            if (order == null)
            {
                return true;
            }
         

            ICBCPaystatusQueryResponse response = null;

            Logger.GetRoot().Debug(string.Format("正在检查订单信息【AreaID={0},OrderNo={1},Date={2},总数={3},剩余数={4}】",
                order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime), _orderUpdateManager == null ? 0 : _orderUpdateManager.RecordTotal, Count));
            //从工商银行线上POS消费的服务器获取工商银行线上POS消费的订单数据
            try
            {
                AreaParamsModel area = AppUtil.GetAreaFromCache(order.AreaID);
                PaymentConfigModel config = AppUtil.GetPaymentConfig(area, PayType.Icbc);
                ICBCTradeService service = ObjectFactory.GetService<ICBCTradeService>();

                // The query date is today's date as yyyyMMdd, not the order's creation date.
                response = service.Query(config.PayAccount,order.OrderNo,DateTime.Now.ToString("yyyyMMdd"),config.PartnerID,config.PrivateRsaKey);
                if (response == null)
                {
                    return false;
                }
                if (response.ResponseBizContent.ReturnCode != "0")
                {
                    //订单不存在则直接返回成功，不再查询
                    return true;
                }
                if (response.ResponseBizContent.ReturnCode == "0")
                {
                    // With ReturnCode "0", PayStatus 2, 3, 5 or 6 ends checking with nothing
                    // written.
                    if (response.ResponseBizContent.PayStatus == "2" || response.ResponseBizContent.PayStatus == "3" || response.ResponseBizContent.PayStatus == "5" || response.ResponseBizContent.PayStatus == "6")
                    {
                        return true;
                    }
                }

                // Any status other than "1" left at this point is retried.
                if (response.ResponseBizContent.PayStatus != "1")
                {
                    return false;
                }


            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(
                    string.Format("从工商银行线上POS消费查询的订单信息【AreaID={0},OrderNo={1},Date={2}】时出现错误",
                                  order.AreaID, order.OrderNo, DateUtil.Format(order.CDateTime)),
                    ex);
            }


            // The stored order is re-read so an order already moved out of UnPayed is not written
            // again.
            ResResult result = OrderUtil.GetOrder(order.AreaID, order.OrderNo);
            if (result.Data != null)
            {
                OrderModel dbOrder = result.Data as OrderModel;
                if (dbOrder != null && dbOrder.Status != OrderStatus.UnPayed)
                {
                    return true;
                }
            }
            else if (result.ErrCode != 0)
            {
                Logger.GetRoot().Error(string.Format("从数据库获取最新的订单信息时出现错误[{0}]:{1}", order.OrderNo, result.ErrMsg));
                return false;
            }
            bool updated = false;
            try
            {
                if (response != null && !string.IsNullOrEmpty(response.ResponseBizContent.PayTime))
                {
                    // The current clock time, as HHmmss, is appended to PayTime before parsing.
                    // The stored time of day is therefore when this check ran, not one taken from
                    // the provider.
                    order.TradeTime = DateUtil.FromLongText(response.ResponseBizContent.PayTime+DateTime.Now.ToString("HHmmss"));
                }
                else
                {
                    order.TradeTime = DateTime.Now;
                }
                // The trade number is the OrderId from the response's biz content.
                order.TradeNo = response.ResponseBizContent.OrderId;
                order.PayType = PayType.Icbc;
                CAToneOrderWebService orderWebService = ObjectFactory.GetWebService<CAToneOrderWebService>();
                ResResult ret = null;

                // Only PayStatus "1" reaches here, so the order is written as Payed through
                // PayOrder2.
                order.Status = OrderStatus.Payed;
                Logger.GetRoot().Info(string.Format("工商银行线上POS消费查询，正在向系统确认缴费成功【{0}】......", order.OrderNo));
                ret = orderWebService.PayOrder2(order.AreaID, order);


                // ErrCode 0 ends checking. Any other code, or an exception, leaves updated false
                // and the loop re-queues the order.
                if (ret.ErrCode == 0)
                {
                    updated = true;
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(
                    string.Format("工商银行线上POS消费查询，更新订单[{0}]时出现异常。", order.OrderNo),
                    ex);
            }
            return updated;
        }
    }
}
