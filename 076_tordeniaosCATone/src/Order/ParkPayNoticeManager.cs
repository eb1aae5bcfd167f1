/*
 * Process-wide singleton that notifies parks of successful parking payments and retries failed
 * notices. Start queues the orders whose earlier notice failed, as loaded from OrderDao, and then
 * launches one worker thread. Add queues more orders. The worker takes one order at a time,
 * submits it through OrderService and re-queues failures up to a retry limit. Stop clears the
 * _isRunning flag that keeps the worker looping and empties the queue; the flag is shared by the
 * calling and worker threads.
 */
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Park.Order;
using tordenia.os.Util;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 管理停车缴费成功后，把此次缴费记录通知到车场的管理器。
    /// </summary>
    public class ParkPayNoticeManager : System.IDisposable
    {
        private static ParkPayNoticeManager _manager = null;
        private static object _lockManager = new object();

        /// <summary>
        /// 取停车缴费成功后，把此次缴费记录通知到车场的管理器。
        /// </summary>
        /// <returns></returns>
        public static ParkPayNoticeManager GetManager()
        {
            // The lock ensures only one instance is created even when threads call at the same
            // time. Start uses the same lock to guard its running flag.
            lock (_lockManager)
            {
                if (_manager == null)
                {
                    _manager = new ParkPayNoticeManager();
                }
                return _manager;
            }
        }

        private OrderDao _orderDao;
        private OrderDao OrderDao
        {
            get
            {
                if (null == _orderDao)
                {
                    _orderDao = ObjectFactory.GetDao<OrderDao>();
                }
                return _orderDao;
            }
        }


        /// <summary>
        /// Shared by Add, the worker thread and Stop; each enqueue, dequeue and clear locks the
        /// queue object itself.
        /// </summary>
        private Queue<OrderModel> NoticeList { get; set; }

        /// <summary>
        /// 向缴费成功后通知管理器的队列中添加缴费记录。
        /// </summary>
        /// <param name="order"></param>
        public void Add(OrderModel order)
        {
            lock (NoticeList) { NoticeList.Enqueue(order); }
        }

        private bool _isRunning = false;


        private ParkPayNoticeManager()
        {
            NoticeList = new Queue<OrderModel>();
        }

        /// <summary>
        /// 启动通知管理器。
        /// </summary>
        public void Start()
        {
            // Checking and setting the flag under the lock means a second Start returns without
            // loading orders or starting another worker.
            lock (_lockManager)
            {
                if (_isRunning)
                {
                    return;
                }
                _isRunning = true;
            }

            try
            {
                //先获取以前未通知成功的缴费记录列表。
                List<OrderModel> orders = OrderDao.GetFailedNoticeOrderList();
                if ((null != orders) && (orders.Count > 0))
                {
                    foreach (var order in orders)
                    {
                        Add(order);
                    }
                }
            }
            catch (System.Exception mex)
            {
                Logger.GetRoot().Error("取通知车场失败的停车缴费记录时出现错误，停车缴费成功通知管理器无法启动。", mex);
                // Resetting the flag lets a later Start try again.
                _isRunning = false;
                return;
            }

            // A new Thread is a foreground thread by default, so it keeps the process alive until
            // Stop clears the flag.
            Thread t = new Thread(new ThreadStart(Notice));
            t.Start();
            Logger.GetRoot().Info("停车缴费成功通知管理器已启动。");
        }

        private void Notice()
        {
            var orderService = ObjectFactory.GetService<OrderService>();
            int total = 0, current = 0;
            while (_isRunning)
            {
                // With an empty queue the worker polls once a second.
                if (NoticeList.Count == 0)
                {
                    Thread.Sleep(1000);
                    continue;
                }

                // total records the queue length at the start of a pass; once that many items are
                // processed the worker pauses 10 seconds. With 3 queued orders the third item
                // triggers the pause, and orders re-queued during the pass wait for the next one.
                if (total == 0)
                {
                    total = NoticeList.Count;
                    current = 0;
                }
                // Waits 200 ms before each submission.
                Thread.Sleep(200);
                current++;

                OrderModel order = null;
                try
                {
                    lock (NoticeList) { order = NoticeList.Dequeue(); }

                    ResResult ret = orderService.SubmitParkChargeInfo2(order.AreaID, order);
                    // An ErrCode of 0 counts as delivered, and the order is simply not re-queued.
                    if (ret.ErrCode != 0)
                    {
                        //如果通知车场失败，则把通知记录重新放到队列的后面，等待下次循环再次通知车场。
                        //但是如果通知次数达到5次，就认为车场服务有异常，记录通知结果并跳过，
                        //为了不影响后续通知，此条记录等待人工处理。
                        if (order.NoticeParkTimes >= 5)
                        {
                            // Passes 0 as the notice result and does not re-queue. Starting from a
                            // count of 0, failures at counts 0 to 4 re-queue the order and a
                            // failure at count 5 ends it, which makes six attempts.
                            orderService.UpdateNoticeResult(order.AreaID, order.OrderNo, 0);
                        }
                        else
                        {
                            // The count rises after re-queuing, but the queued item is the same
                            // object, so the next attempt sees the new count.
                            Add(order);
                            order.NoticeParkTimes++;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Logger.GetRoot().Error("把待通知的订单列表中的记录通知车场时出现错误。", ex);
                    // order is still null if Dequeue itself threw. Otherwise the count rises and
                    // the order is re-queued; this path does not check the five-attempt limit.
                    if (null != order)
                    {
                        order.NoticeParkTimes++;
                        Add(order);
                    }
                }

                if (total == current)
                {
                    Thread.Sleep(10000);
                    total = 0;
                }

            }
            Logger.GetRoot().Info("停车缴费成功通知管理器已停止。");
        }

        /// <summary>
        /// 停止通知管理器。
        /// </summary>
        public void Stop()
        {
            if (_manager == null) return;

            Logger.GetRoot().Info("停车缴费成功通知管理器正在停止中......");
            // The worker sees the cleared flag at its next loop check, after any item or sleep in
            // progress. The queued orders are then discarded from memory.
            _isRunning = false;
            lock (NoticeList) { NoticeList.Clear(); }
        }

        /// <summary>
        /// 停止通知管理器。
        /// </summary>
        public void Dispose()
        {
            // The singleton stays in place, so GetManager returns this stopped instance and Start
            // can run it again.
            Stop();
        }

    }
}
