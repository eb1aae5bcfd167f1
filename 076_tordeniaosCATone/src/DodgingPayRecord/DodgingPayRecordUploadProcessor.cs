/*
 * Saves batches of payment orders in the background. AddData queues each batch under a lock and
 * starts a background worker thread on the first call. The worker takes batches in arrival order
 * and inserts every order through OrderDao. A batch that fails is retried with a doubling delay,
 * starting at 2 s and capped at 60 s, until it saves, so later batches wait behind it. Once
 * started, the worker loops forever and polls every 10 ms while the queue is empty.
 */
using log4net;
using tordenia.os.Util;
using tordenia.os.Park.Car;
using tordenia.os.Park.Order;
using tordenia.os.Park.Area;
using tordenia.os.Communicator;
using System;
using System.Collections.Generic;
using System.Dynamic;
using tordenia.os.Common;
using System.Linq;

namespace tordenia.os.CATone.DodgingPayRecord
{
    public class DodgingPayRecordUploadProcessor
    {
        #region 回传缴费队列

        /// <summary>
        /// Lock that guards the queue and the started flag in AddData, and the Dequeue in the
        /// worker.
        /// </summary>
        private object _lockDodgingRecordSaveQueue = new object();
        private Queue<List<OrderModel>> _DodgingRecordSaveQueue = new Queue<List<OrderModel>>();
        /// <summary>
        /// Stays true until the first AddData. AddData never sets it back, so each instance starts
        /// at most one worker thread.
        /// </summary>
        private bool _isFinishedSaveDodgingRecord = true;

        /// <summary>
        /// A null batch is accepted here, and the worker skips it with a warning.
        /// </summary>
        public void AddData(List<OrderModel> order)
        {
            var isSuccess = false;
            try
            {
                // Passing the ref flag lets the finally block call Monitor.Exit only if the lock
                // was actually taken.
                System.Threading.Monitor.Enter(_lockDodgingRecordSaveQueue, ref isSuccess);
                _DodgingRecordSaveQueue.Enqueue(order);

                if (_isFinishedSaveDodgingRecord)
                {
                    _isFinishedSaveDodgingRecord = false;
                    var objThread = new System.Threading.Thread(SaveDodgingRecordLoop) { IsBackground = true };
                    objThread.Start();
                }
            }
            finally
            {
                if (isSuccess)
                {
                    System.Threading.Monitor.Exit(_lockDodgingRecordSaveQueue);
                }
            }
        }

        public int Count
        {
            get
            {
                // Read without the lock, so the count is a snapshot that may already be out of
                // date.
                return _DodgingRecordSaveQueue.Count;
            }
        }

        #endregion

        #region 缴费回传

        private const int FAILED_INTERVAL_INCREASE = 2;
        private const int MAX_FAILED_INTERVAL = 60000;

        private void SaveDodgingRecordLoop()
        {

            // Retry delay in milliseconds, reset to 2000 after each successful save.
            int FAILED_INTERVAL = 2000;

            while (true)
            {
                // The count is checked without the lock. Only this worker dequeues, so a non-zero
                // count means Dequeue will find an item.
                if (_DodgingRecordSaveQueue.Count == 0)
                {
                    System.Threading.Thread.Sleep(10);
                    continue;
                }
                List<OrderModel> order;
                lock (_lockDodgingRecordSaveQueue)
                {
                    order = _DodgingRecordSaveQueue.Dequeue();
                }

                if (order == null)
                {
                    Logger.GetRoot().Warn(string.Format("从队列中取出的车场缴费记录为空[剩余数={0}]", _DodgingRecordSaveQueue.Count));
                    continue;
                }
                // Retries the same batch until it saves, and a failed ResResult and a thrown
                // exception are handled the same way.
                while (true)
                {
                    try
                    {
                        ResResult result = SaveDodgingRecord(order);
                        if (result != null && result.ErrCode == 0)
                        {
                            //保存成功
                            FAILED_INTERVAL = 2000;
                            break;
                        }
                        Logger.GetRoot().Error(string.Format("无法保存车场缴费记录【缴费记录数={0}】，下次重试时间为{1}。", order.Count, DateUtil.Format(DateTime.Now.AddMilliseconds(FAILED_INTERVAL))));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("保存车场缴费记录【缴费记录数={0}】时出现错误，下次重试时间为{1}。",
                            order.Count, DateUtil.Format(DateTime.Now.AddMilliseconds(FAILED_INTERVAL))), ex);
                    }

                    // After repeated failures the waits are 2000, 4000, 8000, 16000 and 32000 ms,
                    // then 60000 ms for every later retry.
                    System.Threading.Thread.Sleep(FAILED_INTERVAL);
                    //按2进行增加
                    FAILED_INTERVAL = FAILED_INTERVAL * FAILED_INTERVAL_INCREASE;
                    //大于60秒使用60秒
                    if (FAILED_INTERVAL > MAX_FAILED_INTERVAL)
                    {
                        FAILED_INTERVAL = MAX_FAILED_INTERVAL;
                    }
                }
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Inserts the orders one at a time. If an insert throws, the whole batch is reported as
        /// failed and the loop retries all of it, including orders already inserted.
        /// </summary>
        private ResResult SaveDodgingRecord(List<OrderModel> orders)
        {
            ResResult result = new ResResult();
            try
            {

                // An empty batch has nothing to save, so it is logged and reported as done rather
                // than retried.
                if (orders.Any())
                {
                    foreach (var order in orders)
                    {
                        OrderDao.InsertOrder(order);
                    }

                    result = new ResResult(0, "上传成功");
                }
                else
                {
                    Logger.GetRoot().Warn("缴费记录为空");
                    result = new ResResult(0, "缴费记录为空");
                }
            }
            catch (Exception ex)
            {
                result.ErrCode = (int)ResultCode.Fail;
                // The exception text is appended to the message, which is logged before the failed
                // result returns to the retry loop.
                result.ErrMsg = "保存车场缴费记录时出现错误" + ex.Message;
                Logger.GetRoot().Error(result.ErrMsg, ex);
            }

            return result;
        }
        #endregion

        #region 回传播报状态
        private object _lockDodgingRecordNoticeQueue = new object();
        private Queue<InInfo> _DodgingRecordNoticeQueue = new Queue<InInfo>();
        private bool _isFinishedNoticeDodgingRecord = true;


        #endregion

        private object _lockNoPswPayCarSaveQueue = new object();
        private Queue<NopswPayCarModel> _noPswPayCarSaveQueue = new Queue<NopswPayCarModel>();
        private bool _isFinishedSaveNoPswPayCar = true;
        private OrderDao _dodgingTollDao;
        /// <summary>
        /// Creates the DAO through ObjectFactory on first use and then reuses it. In this class it
        /// is reached only from SaveDodgingRecord on the worker thread.
        /// </summary>
        private OrderDao OrderDao
        {
            get
            {
                if (_dodgingTollDao == null)
                {
                    _dodgingTollDao = ObjectFactory.GetDao<OrderDao>();
                }
                return _dodgingTollDao;
            }
        }
    }
}
