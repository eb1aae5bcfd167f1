/*
 * Saves batches of order records from a background thread. AddData enqueues a batch under a lock
 * and starts one worker thread the first time. The worker polls the queue, copies each batch and
 * passes it to SavePaymentRecord, which marks and inserts the records one at a time through a
 * lazily created OrderDao. Failed batches are retried with a delay that doubles up to a cap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Util;
using tordenia.os.Common;
using tordenia.os.Park.Order;

namespace tordenia.os.CATone.Order
{
    public class PaymentRecordUploadProcessor
    {
        /// <summary>
        /// The delay starts at 2000 ms and doubles after each failed attempt, so successive waits
        /// are 2000, 4000, 8000, 16000, 32000 and then 60000 ms at most.
        /// </summary>
        private const int FAILED_INTERVAL_INCREASE = 2;
        private const int MAX_FAILED_INTERVAL = 60000;
        private OrderDao _orderDao = null;
        private object _lockPaymentRecordSaveQueue = new object();
        private Queue<List<OrderModel>> _PaymentRecordSaveQueue = new Queue<List<OrderModel>>();
        private bool _isFinishedSavePaymentRecord = true;

        private object _lockPaymentRecordNoticeQueue = new object();
        private Queue<InInfo> _PaymentRecordNoticeQueue = new Queue<InInfo>();
        private bool _isFinishedNoticePaymentRecord = true;

        private object _lockNoPswPayCarSaveQueue = new object();
        private Queue<tordenia.os.Park.Car.NopswPayCarModel> _noPswPayCarSaveQueue = new Queue<tordenia.os.Park.Car.NopswPayCarModel>();
        private bool _isFinishedSaveNoPswPayCar = true;

        /// <summary>
        /// Reads the queue without taking the lock, so the value is only a snapshot, and it does
        /// not include a batch the worker is currently saving.
        /// </summary>
        public int Count
        {
            get { return _PaymentRecordSaveQueue.Count; }
        }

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

        /// <summary>
        /// A null or empty batch is still enqueued; the worker later skips it with a warning.
        /// </summary>
        public void AddData(List<OrderModel> order)
        {
            lock (_lockPaymentRecordSaveQueue)
            {
                _PaymentRecordSaveQueue.Enqueue(order);

                // The flag is checked and cleared inside the same lock, so concurrent calls cannot
                // both start a worker; the loop never returns and nothing sets the flag back, so
                // later calls only enqueue.
                if (_isFinishedSavePaymentRecord)
                {
                    _isFinishedSavePaymentRecord = false;

                    System.Threading.Thread thread = new System.Threading.Thread(SavePaymentRecordLoop);
                    // As a background thread it does not keep the process alive, so batches still
                    // queued are not saved when the process exits.
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        private void SavePaymentRecordLoop()
        {
            int failedInterval = 2000;

            while (true)
            {
                // This unlocked check is only a cheap test; this loop is the only place that
                // dequeues, so a non-empty queue is still non-empty once the lock is taken.
                if (_PaymentRecordSaveQueue.Count == 0) //当队列中的支付记录条数为零时
                {
                    System.Threading.Thread.Sleep(10); //延时暂停10毫秒
                    continue;
                }

                List<OrderModel> saveOrders;
                lock (_lockPaymentRecordSaveQueue)
                {
                    saveOrders = _PaymentRecordSaveQueue.Dequeue();
                }

                if (saveOrders == null || saveOrders.Count == 0)
                {
                    Logger.GetRoot().Warn(string.Format("从队列中取出的车场支付记录为空[剩余数={0}]", _PaymentRecordSaveQueue.Count));
                    continue;
                }
                // SavePaymentRecord removes records from the list as it stores them, so it works
                // on a copy and the list passed to AddData is left unchanged.
                saveOrders = new List<OrderModel>(saveOrders);

                // A failed batch is retried until it saves; when other batches are waiting it goes
                // back to the end of the queue so they are not held behind it.
                while (true)
                {
                    try
                    {
                        ResResult result = SavePaymentRecord(saveOrders);

                        // After a success the delay goes back to 2000 ms, so the next failure
                        // starts the back-off over again.
                        if (result != null && result.ErrCode == 0)
                        {
                            failedInterval = 2000;
                            break;
                        }

                        Logger.GetRoot().Error(string.Format("无法保存车场支付记录【支付记录数={0}】，下次重试时间为{1}。",
                            saveOrders.Count, DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("保存车场支付记录【支付记录数={0}】时出现错误，下次重试时间为{1}。",
                            saveOrders.Count, DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))), ex);
                    }

                    System.Threading.Thread.Sleep(failedInterval);

                    failedInterval *= PaymentRecordUploadProcessor.FAILED_INTERVAL_INCREASE;
                    if (failedInterval > PaymentRecordUploadProcessor.MAX_FAILED_INTERVAL)
                    {
                        failedInterval = PaymentRecordUploadProcessor.MAX_FAILED_INTERVAL;
                    }

                    // The list that goes back on the queue holds only the records not yet
                    // inserted, and failedInterval keeps its grown value for the next failure.
                    lock (_lockPaymentRecordSaveQueue)
                    {
                        if (_PaymentRecordSaveQueue.Count > 0)
                        {
                            _PaymentRecordSaveQueue.Enqueue(saveOrders);
                            break;
                        }
                    }
                }
                System.Threading.Thread.Sleep(10);
            }
        }


        /// <summary>
        /// A non-zero ErrCode means the batch failed; an empty batch counts as saved.
        /// </summary>
        private ResResult SavePaymentRecord(List<OrderModel> orders)
        {
            ResResult result = new ResResult();

            try
            {
                if (orders.Any())
                {
                    while (orders.Count > 0)
                    {
                        var item = orders[0];
                        // Before insertion each record is marked as paid, its trade time is taken
                        // from OutDate, and it is flagged as already notified to the car park.
                        item.Status = OrderStatus.PAYMENT;
                        item.TradeTime = item.OutDate;
                        item.NoticeParkResult = 1;
                        item.NoticeParkTime = DateTime.Now;
                        // Records are inserted one at a time, and each stored record is removed
                        // from the batch, so a retry inserts only the ones not yet stored.
                        OrderDao.InsertOrder(item);
                        orders.RemoveAt(0);
                    }
                    result = new ResResult(0, "上传成功");
                }
                else
                {
                    // An empty batch has nothing to save, so it is logged and reported as done
                    // rather than retried.
                    Logger.GetRoot().Warn("支付记录为空");
                    result = new ResResult(0, "支付记录为空");
                }    
            }
            catch (Exception ex)
            {
                // An exception stops the loop at the failing record, and the records before it
                // have already been removed; for example, if the third of five inserts throws, two
                // are stored and ErrCode 1 makes the worker retry the remaining three.
                result.ErrCode = 1;
                result.ErrMsg = "保存车场支付记录时出现错误";
                Logger.GetRoot().Error(result.ErrMsg, ex);
            }
            return result;
        }

    }
}
