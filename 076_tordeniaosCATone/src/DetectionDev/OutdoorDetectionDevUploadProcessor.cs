/*
 * Queues outdoor parking-space detector records and saves them one at a time on a single
 * background worker thread. AddData enqueues under a lock and starts SaveOutdoorDetectionDevLoop
 * on its first call. The started flag is only ever cleared, so one worker serves the processor for
 * its whole life. The worker takes items in arrival order and retries the current item with a
 * growing delay until SaveOutdoorDetectionDev returns ErrCode 0, so later items wait behind a
 * failing one. The save step deletes or updates through a DAO that is fetched lazily from
 * ObjectFactory.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using tordenia.os.Common;
using tordenia.os.Park;
using tordenia.os.Util;
using tordenia.os.Acss;

namespace tordenia.os.CATone.DetectionDev
{
    /// <summary>
    /// 室外车位检测器信息上传处理器
    /// </summary>
    public class OutdoorDetectionDevUploadProcessor
    {
        /// <summary>
        /// The retry delay doubles after each failure and is capped at 60000 ms, so from the 2000
        /// ms start the waits run 2000, 4000, 8000, 16000, 32000 and then 60000 for every later
        /// attempt.
        /// </summary>
        private const int FAILED_INTERVAL_INCREASE = 2;
        private const int MAX_FAILED_INTERVAL = 60000;
        /// <summary>
        /// Guards the queue and the started flag; enqueue, dequeue and the start check all take
        /// this lock.
        /// </summary>
        private object _lockDevSaveQueue = new object();
        private Queue<OutdoorDetectionDevModel> _devSaveQueue = new Queue<OutdoorDetectionDevModel>();
        /// <summary>
        /// True until the first AddData starts the worker; nothing sets it back, so no second
        /// thread is started.
        /// </summary>
        private bool _isFinishedSaveDev = true;

        private OutdoorDetectionDevDao _outdoorDetectionDevDao;

        /// <summary>
        /// 获取队列大小
        /// </summary>
        public int Count
        {
            get
            {
                return _devSaveQueue.Count;
            }
        }

        /// <summary>
        /// 获取室外车位检测器Dao实例
        /// </summary>
        private OutdoorDetectionDevDao OutdoorDetectionDevDao
        {
            get
            {
                if (_outdoorDetectionDevDao == null)
                {
                    // Resolved on first use, which in practice is on the worker thread, the only
                    // caller.
                    _outdoorDetectionDevDao = ObjectFactory.GetDao<OutdoorDetectionDevDao>();
                }
                return _outdoorDetectionDevDao;
            }
        }

        /// <summary>
        /// 添加数据
        /// </summary>
        public void AddData(OutdoorDetectionDevModel inInfo)
        {
            lock (_lockDevSaveQueue)
            {
                _devSaveQueue.Enqueue(inInfo);
                // The flag is checked and cleared inside the lock, so two concurrent first calls
                // cannot start two workers.
                if (_isFinishedSaveDev)
                {
                    _isFinishedSaveDev = false;
                    Thread runThread = new Thread(new ThreadStart(SaveOutdoorDetectionDevLoop));
                    // A background thread, so the endless loop does not keep the process alive at
                    // shutdown.
                    runThread.IsBackground = true;
                    runThread.Start();
                }
            }
        }

        /// <summary>
        /// 保存室外车位检测器信息
        /// </summary>
        private void SaveOutdoorDetectionDevLoop()
        {
            int failedInterval = 2000;
            while (true)
            {
                // While the queue is empty it polls every 10 ms rather than waiting on a signal.
                if (_devSaveQueue.Count == 0)
                {
                    Thread.Sleep(10);
                    continue;
                }
                OutdoorDetectionDevModel p;
                lock (_lockDevSaveQueue)
                {
                    p = _devSaveQueue.Dequeue();
                }
                // A null item is logged with the remaining count and dropped, not retried.
                if (p == null)
                {
                    Logger.GetRoot().Warn(
                        String.Format("从队列中取出的室外车位检测器信息为空[剩余数={0}]",
                            _devSaveQueue.Count));
                    continue;
                }
                // Retries the same item until it saves, so queue order is kept and no item is
                // skipped after a failure.
                while (true)
                {
                    try
                    {
                        ResResult res = SaveOutdoorDetectionDev(p);
                        if (res != null && res.ErrCode == 0)
                        {
                            // Success resets the backoff, so the next item's first failure waits
                            // 2000 ms again.
                            failedInterval = 2000;
                            break;
                        }
                        Logger.GetRoot().Error(
                            String.Format("无法保存室外车位检测器信息【AreaID={0},No={1},Name={2}】，下次重试时间为{3}。",
                                p.AreaID,
                                p.DevNo,
                                p.FullName,
                                DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(
                            String.Format("保存室外车位检测器信息【AreaID={0},No={1},Name={2}】时出现错误，下次重试时间为{3}。",
                                p.AreaID,
                                p.DevNo,
                                p.FullName,
                                DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))), ex);
                    }
                    // Sleeps the current delay before growing it, so the next-retry time in the
                    // log matches the actual wait.
                    Thread.Sleep(failedInterval);
                    failedInterval *= FAILED_INTERVAL_INCREASE;
                    if (failedInterval > MAX_FAILED_INTERVAL)
                    {
                        failedInterval = MAX_FAILED_INTERVAL;
                    }
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// 保存室外车位检测器信息
        /// </summary>
        /// <param name="parkLot">室外车位检测器对象</param>
        private ResResult SaveOutdoorDetectionDev(OutdoorDetectionDevModel parkLot)
        {
            ResResult result = new ResResult();
            // With SyncType 3 the record is deleted by AreaID and DevNo; any other value updates
            // the full record.
            if (parkLot.SyncType == 3)
            {
                try
                {
                    Logger.GetRoot().Info(
                        String.Format("正在删除室外车位检测器信息【AreaID={0},No={1},Name={2},总数={3},剩余数={4}】",
                            parkLot.AreaID,
                            parkLot.DevNo,
                            parkLot.FullName,
                            OutdoorDetectionDevUploadManager.RecordTotal,
                            this.Count));
                    OutdoorDetectionDevDao.DeleteOutdoorDetectionDev(parkLot.AreaID, parkLot.DevNo);
                }
                catch (Exception ex)
                {
                    // Failures become ErrCode 1 instead of an exception, which makes the worker
                    // log the item and retry it.
                    result.ErrCode = 1;
                    result.ErrMsg = "无法删除室外车位检测器信息";
                    Logger.GetRoot().Error(String.Format("删除室外车位检测器信息时出现错误"), ex);
                }
            }
            else
            {
                try
                {
                    Logger.GetRoot().Info(
                        String.Format("正在保存室外车位检测器信息【AreaID={0},No={1},Name={2},总数={3},剩余数={4}】",
                            parkLot.AreaID,
                            parkLot.DevNo,
                            parkLot.FullName,
                            OutdoorDetectionDevUploadManager.RecordTotal,
                            this.Count));
                    OutdoorDetectionDevDao.UpdateOutdoorDetectionDev(parkLot);
                }
                catch (Exception ex)
                {
                    result.ErrCode = 1;
                    result.ErrMsg = "无法保存室外车位检测器信息";
                    Logger.GetRoot().Error(String.Format("保存室外车位检测器信息时出现错误"), ex);
                }
            }
            // Returned unchanged when the DAO call does not throw; the worker treats ErrCode 0 as
            // done.
            return result;
        }
    }
}
