/*
 * Runs a single background worker that automatically refunds queued orders. Start loads pending
 * orders from OrderDao into an in-memory queue and launches one thread running AutoRefund. That
 * thread takes one order per pass and puts it back if its AutoRefundTime is still in the future.
 * Otherwise it calls the remote UnifiedRefund web service and records the outcome through
 * OrderService.UpdateNoticeResult: 4 on success, or 5 once the retry counter has reached 5. Other
 * threads can feed the same queue through Add while the worker runs, and Stop clears both the
 * running flag and the queue.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Timers;
using tordenia.os.Park.Order;
using tordenia.os.Util;
using tordenia.os.WSProxy.CatClientWebService;
using System;
using System.Collections.Generic;
using tordenia.os.CATone.Car;
using ResResult = tordenia.os.Util.ResResult;
namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 需要自动退款订单管理器
    /// </summary>
    public class AutoRefundManager : IDisposable
    {
        /// <summary>
        /// Backing field for the OrderDao property; it stays null until that property is first
        /// read.
        /// </summary>
        private OrderDao _orderDao;
        /// <summary>
        /// A plain Queue, locked on itself: Add can run on callers' threads while the worker thread
        /// dequeues.
        /// </summary>
        private Queue<OrderModel> NoticeList { get; set; }
        /// <summary>
        /// Fetches the DAO from ObjectFactory on first access and reuses it afterwards.
        /// </summary>
        private OrderDao OrderDao
        {
            get
            {
                if (_orderDao == null)
                {
                    _orderDao = ObjectFactory.GetDao<OrderDao>();
                }

                return _orderDao;
            }
        }

        private static AutoRefundManager _manager = null;
        /// <summary>
        /// Guards creation of the singleton, and also the running check in Start so that only one
        /// worker thread is started.
        /// </summary>
        private static object _lockManager = new object();

        public static AutoRefundManager GetManager()
        {
            lock (_lockManager)
            {
                if (_manager == null)
                {
                    _manager = new AutoRefundManager();
                }

                return _manager;
            }
        }

        /// <summary>
        /// No duplicate check is made, so the same order can sit in the queue more than once.
        /// </summary>
        public void Add(OrderModel order)
        {
            lock (NoticeList) { NoticeList.Enqueue(order); }
        }

        /// <summary>
        /// Set by Start and Stop and polled by the worker loop, which ends once it reads false.
        /// </summary>
        bool _isRunning = false;

        private AutoRefundManager()
        {
            NoticeList = new Queue<OrderModel>();
        }

        /// <summary>
        /// A second call while a worker is running returns at once; if loading pending orders
        /// fails, the flag is reset so Start can be called again, and no thread is created.
        /// </summary>
        public void Start()
        {
            lock (_lockManager)
            {
                if (_isRunning)
                {
                    ///已经启动。
                    return;
                }
                _isRunning = true;
            }
            try
            {
                // The queue is seeded before the thread starts, so its first pass already sees the
                // stored backlog.
                var list = OrderDao.GetNeedAutoRefundList();
                if (list != null && list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取需要自动退款的停车缴费记录时出现错误，自动退款管理器无法启动。", ex);
                _isRunning = false;
                return;
            }

            // A Thread created this way is a foreground thread by default, so it keeps the process
            // alive until Stop ends its loop.
            Thread thread = new Thread(this.AutoRefund);
            thread.Start();
            Logger.GetRoot().Info("自动退款管理器已启动。");

        }

        /// <summary>
        /// Paces work in batches: with 3 queued orders, total becomes 3, and after 3 dequeues
        /// (requeued ones included) count equals total, so the loop waits 2 s and re-reads the
        /// queue size; an empty queue is polled once a second.
        /// </summary>
        private void AutoRefund()
        {
            OrderService pre = ObjectFactory.GetService<OrderService>();
            int total = 0;
            int count = 0;
            while (_isRunning)
            {
                if (NoticeList.Count == 0)
                {
                    Thread.Sleep(1000);
                    continue;
                }
                if (total == 0)
                {
                    total = NoticeList.Count;
                    count = 0;
                }
                Thread.Sleep(200);
                count++;
                try
                {
                    OrderModel order;
                    lock (NoticeList) { order = NoticeList.Dequeue(); }
                    // A deferred order goes to the back of the queue and still counts toward the
                    // current batch.
                    if (order.AutoRefundTime > DateTime.Now)
                    {
                        ///延迟退款
                        Add(order);
                        continue;
                    }
                    //退款
                    var resResult = UnifiedRefund(order);

                    if (resResult.ErrCode == 0)
                    {
                        // ErrCode 0 is the only result treated as success; status 4 is recorded
                        // and the order leaves the queue.
                        pre.UpdateNoticeResult(order.AreaID, order.OrderNo, 4);
                    }
                    else if (order.AutoRefundTimes >= 5)
                    {
                        // Once the counter has reached 5, the order is marked with status 5 and is
                        // not requeued.
                        pre.UpdateNoticeResult(order.AreaID, order.OrderNo, 5);
                    }
                    else
                    {
                        Add(order);
                        // The queued item is this same object, so the incremented counter is
                        // visible when it is dequeued again.
                        order.AutoRefundTimes++;
                    }
                }
                catch (Exception ex)
                {
                    Logger.GetRoot().Error("自动退款时出现错误。", ex);
                }

                if (total == count)
                {
                    Thread.Sleep(2000);
                    total = 0;
                }
            }
            Logger.GetRoot().Info("自动退款管理器已停止。");
        }

        /// <summary>
        /// Maps the web service result onto the Util ResResult; any exception becomes ErrCode 1,
        /// which the worker handles like a failed refund.
        /// </summary>
        private ResResult UnifiedRefund(OrderModel order)
        {
            ResResult result = new ResResult();
            try
            {
                var areaParam = WSProxyFactory.GetAreaParams(0);

                CatClientWebServiceSoapClient client = new CatClientWebServiceSoapClient();
                tordenia.os.WSProxy.CatClientWebService.ResResult auributedresult = client.UnifiedRefund(areaParam.AppKey, areaParam.AppSecret, order.AreaID, order.OrderNo, order.Amount, "重复缴费，自动退款", 0, true);
                result.ErrCode = auributedresult.ErrCode;
                result.ErrMsg = auributedresult.ErrMsg;
            }
            catch (Exception ex)
            {
                result.ErrCode = 1;
                result.ErrMsg = ex.Message;
                Logger.GetRoot().Error(string.Format("对订单进行统一退款【{0},{1}】时出现错误。", order.AreaID, order.OrderNo), ex);
            }
            return result;
        }

        /// <summary>
        /// Queued orders are discarded, not saved; the worker thread exits after finishing its
        /// current pass.
        /// </summary>
        public void Stop()
        {
            if (_manager == null) return;
            Logger.GetRoot().Info("自动退款管理器正在停止中......");
            _isRunning = false;
            lock (NoticeList) { NoticeList.Clear(); }
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
