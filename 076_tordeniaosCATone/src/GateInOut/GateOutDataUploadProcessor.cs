/*
 * Saves gate exit records to the database on a background thread, so the caller that reports a
 * gate exit never waits on database work. AddData puts each OutInfo on a locked queue, and the
 * first call starts the worker loop. The loop takes records one at a time and passes each to
 * SaveGateOutData. SaveGateOutData resolves the user from the mobile number and then inserts the
 * exit record. A record that fails is retried with a growing delay until it succeeds, so later
 * records wait behind it and are saved in arrival order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.CATone.User;
using tordenia.os.Util;
using System.Linq;

namespace tordenia.os.CATone.GateInOut
{
    /// <summary>
    /// 通道闸出场数据上传处理器
    /// </summary>
    public class GateOutDataUploadProcessor
    {
        #region 私有字段
        /// <summary>
        /// 用于保护通道闸出场记录保存队列的锁
        /// </summary>
        private object _lockGateOutDataSaveQueue = new object();
        /// <summary>
        /// 通道闸出场记录保存队列
        /// </summary>
        private Queue<OutInfo> _gateOutDataSaveQueue = new Queue<OutInfo>();
        /// <summary>
        /// 标记通道闸出场记录保存线程是否已完成
        /// </summary>
        private bool _isFinishedSaveGateOutData = true;
        /// <summary>
        /// 通道闸出场记录保存失败时的上传间隔递增步长
        /// </summary>
        private const int FAILED_INTERVAL_INCREASE = 2;
        /// <summary>
        /// 通道闸出场记录保存失败时的最大上传间隔
        /// </summary>
        private const int MAX_FAILED_INTERVAL = 60000;
        /// <summary>
        /// Created on first use by the UserDao property below; code in this class should go through
        /// that property.
        /// </summary>
        tordenia.os.CATone.User.UserDao _userDao;

        #endregion

        #region 公共属性

        /// <summary>
        /// 获取队列中的记录数
        /// </summary>
        public int Count
        {
            get
            {
                // Logged as the remaining count while a record is saved; the record being saved
                // has already been dequeued, so it is not included.
                return _gateOutDataSaveQueue.Count;
            }
        }
        private tordenia.os.CATone.User.UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    // Lazily fetched from ObjectFactory on first access and reused after that.
                    _userDao = ObjectFactory.GetDao<tordenia.os.CATone.User.UserDao>();
                }
                return _userDao;
            }
        }
        #region [日志记录线程]
        private GateInOutDao _gateInOutDao;
        private GateInOutDao GateInOutDao
        {
            get
            {
                if (_gateInOutDao == null)
                {
                    // Lazily fetched like UserDao and reused for every insert.
                    _gateInOutDao = ObjectFactory.GetDao<GateInOutDao>();
                }
                return _gateInOutDao;
            }
        }
       
        #endregion
        #endregion

        #region 公共方法

        /// <summary>
        /// 添加一条出场数据
        /// </summary>
        /// <param name="inInfo">待添加的出场数据</param>
        public void AddData(OutInfo inInfo)
        {
            lock (_lockGateOutDataSaveQueue)
            {
                _gateOutDataSaveQueue.Enqueue(inInfo);
                // The flag is cleared before the thread starts and nothing here sets it back, so
                // only the first call starts a loop thread and later calls just enqueue.
                if (_isFinishedSaveGateOutData)
                {
                    _isFinishedSaveGateOutData = false;
                    var thread = new Thread(SaveGateOutDataLoop);
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 保存通道闸出场记录到数据库中循环
        /// </summary>
        private void SaveGateOutDataLoop()
        {
            // The retry delay in milliseconds; it is reset to 2000 after every successful save, so
            // backoff from one bad record does not slow the next one.
            int uploadInterval = 2000;
            while (true)
            {
                // When the queue is empty, it is polled every 10 ms rather than blocking.
                if (_gateOutDataSaveQueue.Count == 0)
                {
                    Thread.Sleep(10);
                    continue;
                }
                // The loop dequeues under the lock that AddData uses to enqueue.
                OutInfo outInfo;
                lock (_lockGateOutDataSaveQueue)
                {
                    outInfo = _gateOutDataSaveQueue.Dequeue();
                }
                // A null entry is logged and dropped without a retry.
                if (outInfo == null)
                {
                    tordenia.os.Util.Logger.GetRoot().Warn(string.Format("从队列中取出的通道闸出场记录为空[剩余数={0}]", _gateOutDataSaveQueue != null ? _gateOutDataSaveQueue.Count : 0));
                    continue;
                }
                // Retries the same record until it saves, so the queue does not advance past a
                // failing record.
                while (true)
                {
                    try
                    {
                        //返回结果
                        tordenia.os.Util.ResResult res = SaveGateOutData(outInfo);
                        // Success means ErrCode is 0; a null result counts as a failure and is
                        // retried.
                        if (res != null && res.ErrCode == 0)
                        {
                            uploadInterval = 2000;
                            break;
                        }
                        else
                        {
                            //保存失败，输出失败日志
                            Logger.GetRoot().Error(string.Format("无法保存通道闸出场记录【AreaID={0},CardNo={1},Date={2}】，下次重试时间为{3}。", outInfo.AreaId, outInfo.CardNo, tordenia.os.Util.DateUtil.Format(outInfo.OutDate), tordenia.os.Util.DateUtil.Format(DateTime.Now.AddMilliseconds(uploadInterval))));

                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("保存通道闸出场记录【AreaID={0},CardNo={1},Date={2}】时出现错误，下次重试时间为{3}。", outInfo.AreaId, outInfo.CardNo, tordenia.os.Util.DateUtil.Format(outInfo.OutDate), tordenia.os.Util.DateUtil.Format(DateTime.Now.AddMilliseconds(uploadInterval))), ex);
                    }
                    // The log above already printed the retry time using the current delay, and
                    // only then is the delay grown. For example, the delays run 2000, 4000, 8000,
                    // 16000, 32000, then 64000, which is capped to 60000 and held there.
                    Thread.Sleep(uploadInterval);
                    uploadInterval *= FAILED_INTERVAL_INCREASE;
                    if (uploadInterval > MAX_FAILED_INTERVAL)
                    {
                        uploadInterval = MAX_FAILED_INTERVAL;
                    }
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// 保存出场通道闸数据
        /// </summary>
        /// <param name="outInfo"></param>
        private tordenia.os.Util.ResResult SaveGateOutData(OutInfo outInfo)
        {
            tordenia.os.Util.ResResult res = new tordenia.os.Util.ResResult();
            int id = 0;//进出场记录ID
            int userID = 0;//用户ID
            // RecordTotal comes from GateOutDataUploadManager, and Count is this processor's queue
            // size after the dequeue.
            tordenia.os.Util.Logger.GetRoot().Info(string.Format("正在保存通道闸出场记录【AreaID={0},CardNo={1},Date={2},总数={3},剩余数={4}】", outInfo.AreaId, outInfo.CardNo, tordenia.os.Util.DateUtil.Format(outInfo.OutDate), GateOutDataUploadManager.RecordTotal, Count));

            //获取所属用户
            try
            {
                // A blank mobile number skips the lookup and leaves userID at 0. If no user
                // matches the number, userID also stays 0 and the record is still saved.
                if (!string.IsNullOrWhiteSpace(outInfo.Mobile))
                {
                    var userList = UserDao.GetUserList(new UserConditionModel { Mobile = outInfo.Mobile });
                    var model = userList.FirstOrDefault();
                    if (model != null)
                    {
                        userID = model.UserID;
                    }
                }

            }
            catch (Exception ex)
            {
                // A lookup failure returns before the insert, so the caller retries the whole
                // record later.
                res.ErrCode = 1;
                res.ErrMsg = "获取手机号所属用户时出现错误";
                tordenia.os.Util.Logger.GetRoot().Error(string.Format("获取手机号【{0}】所属用户时出现错误", outInfo.Mobile), ex);
                return res;
            }

            try
            {
                tordenia.os.CATone.GateInOut.GateInOutModel model = new GateInOutModel();
                model.AreaID = outInfo.AreaId;
                model.CardInId = outInfo.CardInId;
                model.CardNo = outInfo.CardNo;
                model.IODate = outInfo.OutDate;
                // IOFlag 0 marks the saved row as an exit record.
                model.IOFlag = 0;
                model.UserID = userID;
                model.UserName = outInfo.Username;
                model.Mobile = outInfo.Mobile;
                model.GateName = outInfo.Gatename;
                model.UserNo = outInfo.UserNo;
                model.GateNo = outInfo.GateNo;
                model.OpenMode = outInfo.OpenMode;
                model.OpenModeName = outInfo.OpenModeName;
                id = GateInOutDao.Add(model);
            }
            catch (Exception ex)
            {
                // Only these two catch blocks set ErrCode to 1; in every other case res is
                // returned as it was constructed.
                res.ErrCode = 1;
                res.ErrMsg = "无法保存通道闸出场记录";
                tordenia.os.Util.Logger.GetRoot().Error(string.Format("保存通道闸出场记录【AreaID={0},CardNo={1},Date={2}】时出现错误", outInfo.AreaId, outInfo.CardNo, tordenia.os.Util.DateUtil.Format(outInfo.OutDate)), ex);
            }

            if (string.IsNullOrWhiteSpace(outInfo.Mobile))
            {
                return res;
            }
            return res;
        }
        #endregion
    }
}
