/*
 * Queues vehicle plate-entry events and saves them one at a time through the DAO on a background
 * thread, retrying each failed event until it is stored. AddData enqueues under
 * _lockParkInEventSaveQueue, and the first call clears _isFinishedSaveParkInEvent and starts the
 * worker, so later calls only enqueue. The worker polls every 10 ms, dequeues under the same lock
 * and calls SaveParkInEvent. On failure it waits with a delay that doubles from 2000 ms up to
 * MAX_FAILED_INTERVAL. Events are saved strictly in queue order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Util;

namespace tordenia.os.CATone.Car
{
    /// <summary>
    /// 车牌进场事件上传处理器
    /// </summary>
    public class ParkInEventUploadProcessor
    {
        /// <summary>
        /// 数量
        /// </summary>
        public int Count
        {
            // The queue length is read without taking the lock.
            get { return _parkInEventSaveQueue.Count; }
        }

        private const int FAILED_INTERVAL_INCREASE = 2;
        /// <summary>
        /// Upper bound in milliseconds for the retry wait in SaveParkInEventLoop.
        /// </summary>
        private const int MAX_FAILED_INTERVAL = 60000;

        private ParkInEventDao _parkInEventDao = null;
        /// <summary>
        /// 车牌进场事件数据存取对象
        /// </summary>
        private ParkInEventDao ParkInEventDao
        {
            get
            {
                // The DAO is created lazily on first use and then reused for every save.
                if (_parkInEventDao == null)
                {
                    _parkInEventDao = ObjectFactory.GetDao <ParkInEventDao>();
                }
                return _parkInEventDao;
            }
        }

        /// <summary>
        /// 添加车牌进场事件
        /// </summary>
        /// <param name="inInfo"></param>
        public void AddData(ParkInEventModel inInfo)
        {
            lock (_lockParkInEventSaveQueue)
            {
                _parkInEventSaveQueue.Enqueue(inInfo);
                // The flag starts true, so only the first AddData starts the worker. It is set to
                // false here, and later adds rely on the loop that is already running.
                if (_isFinishedSaveParkInEvent)
                {
                    _isFinishedSaveParkInEvent = false;
                    // A background thread does not keep the process alive, so events still queued
                    // at shutdown are not saved.
                    Thread thread = new Thread(new ThreadStart(SaveParkInEventLoop));
                    thread.IsBackground = true;
                    thread.Start(); ;
                }
            }
        }

        /// <summary>
        /// 进行保存车牌进场事件的循环
        /// </summary>
        private void SaveParkInEventLoop()
        {
            // Retry delay in milliseconds. Successive failures wait 2000, 4000, 8000, 16000,
            // 32000, then 64000 capped to 60000, and 60000 after that.
            int failedInterval = 2000;
            while (true)
            {
                // An empty queue is polled every 10 ms rather than waited on.
                if (_parkInEventSaveQueue.Count == 0)
                {
                    Thread.Sleep(10);
                    continue;
                }

                ParkInEventModel inInfo;
                lock (_lockParkInEventSaveQueue)
                {
                    inInfo = _parkInEventSaveQueue.Dequeue();
                }
                // A null item that was enqueued is logged with the remaining count and dropped.
                if (inInfo == null)
                {
                    Logger.GetRoot().Warn(
                    string.Format("从队列中取出的车牌进场事件为空[剩余数={0}]", _parkInEventSaveQueue.Count));
                    continue;
                }

                // The same event is retried until it succeeds, so every later event waits behind
                // it.
                while (true)
                {
                    try
                    {
                        ResResult rr = SaveParkInEvent(inInfo);
                        // Only a non-null result with ErrCode 0 counts as saved. Success also
                        // resets the delay, so the next failure starts again at 2000 ms.
                        if (rr != null && rr.ErrCode == 0)
                        {
                            failedInterval = 2000;
                            break;
                        }
                        Logger.GetRoot().Error(string.Format("无法保存车牌进场事件【AreaID={0},车牌={1},事件={2}/{3},时间={4}】，下次重试时间为{5}。",
                        inInfo.AreaID, inInfo.LicensePlate, inInfo.EventType, inInfo.EventValue, DateUtil.Format(inInfo.EventTime), DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(
                        string.Format("保存车牌进场事件【AreaID={0},车牌={1},事件={2}/{3},时间={4}】时出现错误，下次重试时间为{5}。",
                        inInfo.AreaID, inInfo.LicensePlate, inInfo.EventType, inInfo.EventValue, DateUtil.Format(inInfo.EventTime), DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))), ex);
                    }
                    // The logged retry time was computed from this same interval before sleeping.
                    Thread.Sleep(failedInterval);
                    failedInterval *= 2;
                    if (failedInterval > MAX_FAILED_INTERVAL)
                    {
                        failedInterval = MAX_FAILED_INTERVAL;
                    }
                }

                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// 保存车牌进场事件
        /// </summary>
        /// <param name="inInfo">车牌进场事件</param>
        /// <returns></returns>
        private ResResult SaveParkInEvent(ParkInEventModel inInfo)
        {
            // DAO exceptions are caught below and returned as ErrCode 1. The loop's own catch
            // therefore sees only failures raised outside the DAO call, such as in logging.
            ResResult rr = new ResResult();
            Logger.GetRoot().Info(
                string.Format("正在保存车牌进场事件【AreaID={0},车牌={1},事件={2}/{3},时间={4},总数={5},剩余数={6}】",
                inInfo.AreaID, inInfo.LicensePlate, inInfo.EventType, inInfo.EventValue, DateUtil.Format(inInfo.EventTime),
                ParkInEventUploadManager.RecordTotal, this.Count)
                );
            try
            {
                this.ParkInEventDao.AddParkInEvent(inInfo);
            }
            catch (Exception ex)
            {
                rr.ErrCode = 1;
                rr.ErrMsg = "无法保存车牌进场事件";
                Logger.GetRoot().Error("保存车牌进场事件时出现错误", ex);
            }
            return rr;
        }

        private object _lockParkInEventSaveQueue = new object();

        private Queue<ParkInEventModel> _parkInEventSaveQueue = new Queue<ParkInEventModel>();

        private bool _isFinishedSaveParkInEvent = true;
    }
}
