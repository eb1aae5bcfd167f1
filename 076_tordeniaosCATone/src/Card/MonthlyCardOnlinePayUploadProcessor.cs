/*
 * Saves batches of monthly-card online payment approval records to the database on a background
 * thread and retries failed batches with growing delays. AddData enqueues a batch under a lock,
 * and only its first call starts the worker: the loop never returns, and
 * _isFinishedSaveMonthlyCardOnlinePay is never set back to true. The worker takes one batch at a
 * time, copies it and hands it to SaveMonthlyCardOnlinePay, which writes the records one by one
 * through a DAO that is created on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using tordenia.os.Util;
using tordenia.os.Park;
using tordenia.os.CATone.LicensePlate;
using tordenia.os.CATone.Msg;
using tordenia.os.Common;
using tordenia.os.WSProxy;
using tordenia.os.Park.Invoice;
using tordenia.os.CATone.User;
using tordenia.os.Park.Car;
using Newtonsoft.Json;
using tordenia.os.CATone.Invoice;
using tordenia.os.Park.BlackList;

namespace tordenia.os.CATone.Card
{
    /// <summary>
    /// 保存月卡在线缴费生成审批记录的处理器
    /// </summary>
    public class MonthlyCardOnlinePayUploadProcessor
    {
        /// <summary>
        /// AddData and the worker both lock on this object around every enqueue and dequeue. It
        /// also guards the flag that decides whether a worker must be started.
        /// </summary>
        private object _lockMonthlyCardOnlinePaySaveQueue = new object();

        /// <summary>
        /// 月卡在线缴费生成审批记录保存队列
        /// </summary>
        private Queue<List<MonthlyCardOnlinePayModel>> _MonthlyCardOnlinePaySaveQueue = new Queue<List<MonthlyCardOnlinePayModel>>();

        /// <summary>
        /// This flag is true until the first AddData call starts the worker. It then stays false,
        /// so every later call only enqueues.
        /// </summary>
        private bool _isFinishedSaveMonthlyCardOnlinePay = true;

        private object _lockMonthlyCardOnlinePayNoticeQueue = new object();

        /// <summary>
        /// 月卡在线缴费生成审批记录推送队列
        /// </summary>
        private Queue<InInfo> _MonthlyCardOnlinePayNoticeQueue = new Queue<InInfo>();

        private bool _isFinishedNoticeMonthlyCardOnlinePay = true;

        private object _lockNoPswPayCarSaveQueue = new object();

        /// <summary>
        /// 无密码出场缴费出场队列
        /// </summary>
        private Queue<NopswPayCarModel> _noPswPayCarSaveQueue = new Queue<NopswPayCarModel>();

        private bool _isFinishedSaveNoPswPayCar = true;

        /// <summary>
        /// Each failed attempt doubles the retry delay, up to the cap. Starting from 2000 ms, the
        /// waits are 2000, 4000, 8000, 16000 and 32000 ms, then 60000 ms instead of 64000.
        /// </summary>
        private const int FAILED_INTERVAL_INCREASE = 2;
        private const int MAX_FAILED_INTERVAL = 60 * 1000;//最大时间间隔

        private MonthlyCardOnlinePayDao _monthlyCardOnlinePayDao;

        private UserDao _userDao;

        private MsgDao _msgDao;

        private LicensePlateDao _licensePlateDao;

        /// <summary>
        /// 月卡在线缴费生成审批记录保存队列
        /// </summary>
        public int Count
        {
            // This counts batches, not records. A batch that the worker is retrying in place is
            // not counted.
            get { return _MonthlyCardOnlinePaySaveQueue.Count; }
        }

        private LicensePlateDao LicensePlateDao
        {
            get
            {
                if (this._licensePlateDao == null)
                {
                    this._licensePlateDao = ObjectFactory.GetDao<LicensePlateDao>();
                }
                return this._licensePlateDao;
            }
        }

        private UserDao UserDao
        {
            get
            {
                if (this._userDao == null)
                {
                    this._userDao = ObjectFactory.GetDao<UserDao>();
                }
                return this._userDao;
            }
        }
        private MsgDao MsgDao
        {
            get
            {
                if (this._msgDao == null)
                {
                    this._msgDao = ObjectFactory.GetDao<MsgDao>();
                }
                return this._msgDao;
            }
        }

        /// <summary>
        /// The DAO is fetched from ObjectFactory on first access and reused after that.
        /// </summary>
        private MonthlyCardOnlinePayDao MonthlyCardOnlinePayDao
        {
            get
            {
                if (this._monthlyCardOnlinePayDao == null)
                {
                    this._monthlyCardOnlinePayDao = ObjectFactory.GetDao<MonthlyCardOnlinePayDao>();
                }
                return this._monthlyCardOnlinePayDao;
            }
        }

        /// <summary>
        /// 添加需要保存的月卡在线办理审批记录
        /// </summary>
        /// <param name="order"></param>
        public void AddData(List<MonthlyCardOnlinePayModel> order)
        {
            // The enqueue and the flag check share one lock, so two concurrent first calls cannot
            // both start a worker.
            lock (_lockMonthlyCardOnlinePaySaveQueue)
            {
                this._MonthlyCardOnlinePaySaveQueue.Enqueue(order);
                if (this._isFinishedSaveMonthlyCardOnlinePay)
                {
                    this._isFinishedSaveMonthlyCardOnlinePay = false;
                    // As a background thread, it does not keep the process alive at shutdown.
                    Thread subThread = new Thread(new ThreadStart(this.SaveMonthlyCardOnlinePayLoop)) { IsBackground = true };
                    subThread.Start();
                }
            }
        }

        /// <summary>
        /// Drains the save queue forever on one background thread. A batch is never dropped once
        /// taken: it is retried until a save returns ErrCode 0; when other batches are waiting it
        /// goes back to the end of the queue so they are not held behind it.
        /// </summary>
        private void SaveMonthlyCardOnlinePayLoop()
        {
            // One delay is shared across batches and reset to 2000 ms only after a successful
            // save. A batch put back after failures therefore leaves the next batch starting at
            // the grown delay.
            int fireInterval = 2000;           
            while (true)
            {
                // An empty queue is polled every 10 ms instead of being waited on.
                if (this._MonthlyCardOnlinePaySaveQueue.Count == 0)
                {
                    Thread.Sleep(10);
                }
                else
                {
                    List<MonthlyCardOnlinePayModel> order;
                    lock (_lockMonthlyCardOnlinePaySaveQueue)
                    {
                        order = this._MonthlyCardOnlinePaySaveQueue.Dequeue();
                    }

                    // A null batch is logged and dropped, never retried.
                    if (order == null)
                    {
                        Logger.GetRoot().Warn(string.Format("从队列中取出的月卡在线办理审批记录为空[剩余数={0}]", this._MonthlyCardOnlinePaySaveQueue.Count));
                    }
                    else
                    {
                        // The copy keeps the caller's list intact while stored records are removed
                        // from it. The copy is what gets retried or put back, so it holds only
                        // unsaved records.
                        order = new List<MonthlyCardOnlinePayModel>(order);
                        while (true)
                        {
                            try
                            {
                                ResResult resResult = this.SaveMonthlyCardOnlinePay(order);
                                // A null result or a non-zero ErrCode counts as a failure, just as
                                // an exception does, and leads to the sleep below.
                                if (resResult != null && resResult.ErrCode == 0)
                                {
                                    fireInterval = 2000;
                                    break;
                                }
                                else
                                {
                                    Logger.GetRoot().Error(string.Format("无法保存月卡在线办理审批记录【逃费记录数={0}】，下次重试时间为{1}。", order.Count, DateUtil.Format(DateTime.Now.AddMilliseconds(fireInterval))));
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.GetRoot().Error(string.Format("保存月卡在线办理审批记录【逃费记录数={0}】时出现错误，下次重试时间为{1}。", order.Count, DateUtil.Format(DateTime.Now.AddMilliseconds(fireInterval))), ex);
                            }

                            // The sleep uses the delay before it grows, so the retry time in the
                            // log matches the wait that is starting.
                            Thread.Sleep(fireInterval);
                            fireInterval = fireInterval * FAILED_INTERVAL_INCREASE;
                            if (fireInterval > MAX_FAILED_INTERVAL)
                            {
                                fireInterval = MAX_FAILED_INTERVAL;
                            }

                            // The queue is checked only after the wait. If it is still empty, the
                            // inner loop tries the same batch again with the larger delay.
                            lock (_lockMonthlyCardOnlinePaySaveQueue)
                            {
                                if (this._MonthlyCardOnlinePaySaveQueue.Count > 0)
                                {
                                    this._MonthlyCardOnlinePaySaveQueue.Enqueue(order);
                                    break;
                                }
                            }
                        }
                        // There is a short pause after each batch, whether it was saved or put
                        // back.
                        Thread.Sleep(10);
                    }
                }                
            }
        }

        /// <summary>
        /// Returns ErrCode 0 when every record was stored or the batch was empty. Returns ErrCode 1
        /// with the exception message when an add throws; records stored before the failure have
        /// already been removed from the list.
        /// </summary>
        private ResResult SaveMonthlyCardOnlinePay(List<MonthlyCardOnlinePayModel> orders)
        {
            ResResult result = new ResResult();
            try
            {
                if (orders.Any())
                {                   
                    // Records are added one by one with no transaction, and each stored record is
                    // removed from the batch, so a retry adds only the ones not yet stored.
                    while (orders.Count > 0)
                    {
                        this.MonthlyCardOnlinePayDao.AddMonthlyCardOnlinePay(orders[0]);
                        // Removing a record only after its add returns keeps the record that threw
                        // in the list for the next attempt.
                        orders.RemoveAt(0);
                    }
                    result = new ResResult(0, "上传成功");                    
                }
                else
                {
                    // An empty batch has nothing to save, so it is logged and reported as done
                    // rather than retried.
                    Logger.GetRoot().Warn("逃费记录为空");
                    result = new ResResult(0, "逃费记录为空");
                }

            }
            catch (Exception ex)
            {
                // Here result is still the default instance, so only ErrCode and ErrMsg are set
                // before it is returned.
                result.ErrCode = 1;
                result.ErrMsg = "保存月卡在线办理审批记录时出现错误" + ex.Message;
                Logger.GetRoot().Error(result.ErrMsg, ex);
            }
            return result;
        }
        
    }
}
