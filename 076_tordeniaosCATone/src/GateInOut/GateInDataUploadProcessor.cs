/*
 * Queues gate entry records and saves them on a background thread, retrying each record until it
 * is stored. AddData enqueues under a static lock and starts a background thread running
 * SaveGateInDataLoop when the flag shows no saver has started. The loop takes one record at a time
 * and calls SaveGateInData, which finds a user ID by mobile number and inserts a GateInOut row
 * with IOFlag 1. The queue, lock and flag are static, so every instance shares them, while each
 * instance keeps its own DAOs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using tordenia.os.Util;
using tordenia.os.CATone.User;



namespace tordenia.os.CATone.GateInOut
{
    /// <summary>
    /// 开闸入场记录上传处理器
    /// </summary>
    public class GateInDataUploadProcessor
    {
        //保存闸机记录失败后的时间间隔增长系数
        private const int FAILED_INTERVAL_INCREASE = 2;

        //保存入闸数据队列时失败后，下次处理的时间最大间隔
        private const int MAX_FAILED_INTERVAL = 1000 * 60; //1分钟

        #region 入场记录队列及保存

        //入场记录队列
        static object _lockGateInDataSaveQueue = new object();
        /// <summary>
        /// Static, so every processor instance feeds the same queue. Enqueue and Dequeue both run
        /// under _lockGateInDataSaveQueue.
        /// </summary>
        static Queue<InInfo> _gateInDataSaveQueue = new Queue<InInfo>();
        /// <summary>
        /// 队列中待保存数据的数量
        /// </summary>
        public int Count
        {
            get
            {
                // Read without the lock, so the count is only a snapshot and may already be out of
                // date.
                return _gateInDataSaveQueue.Count;
            }
        }

        //标识"入闸数据保存"未启动或已经完成
        static bool _isFinishedSaveGateInData = true;

        /// <summary>
        /// 添加数据到开闸入场记录队列
        /// </summary>
        /// <param name="inInfo"></param>
        public void AddData(InInfo inInfo)
        {
            lock (_lockGateInDataSaveQueue)
            {
                _gateInDataSaveQueue.Enqueue(inInfo);
                // The flag is checked and cleared inside the same lock as the enqueue, so two
                // concurrent callers cannot both start a saver thread. Nothing in this class sets
                // the flag back to true, so only the first call starts a thread.
                if (_isFinishedSaveGateInData)
                {
                    _isFinishedSaveGateInData = false;
                    Thread th = new Thread(SaveGateInDataLoop);
                    // A background thread does not keep the process alive at shutdown.
                    th.IsBackground = true;
                    th.Start();
                }
            }
        }

        /// <summary>
        /// 循环保存开闸入场记录队列中的数据，直到队列中没有数据为止
        /// </summary>
        private void SaveGateInDataLoop()
        {
            //开闸入场记录失败后，下个循环时间隔加倍，最大不超过常量MAX_FAILED_INTERVAL
            int failedInterval = 2000;

            while (true)
            {
                // The count is read outside the lock, but only the saver thread dequeues, so a
                // nonzero count means Dequeue will find an item. An empty queue is polled every 10
                // ms instead of ending the thread.
                if (_gateInDataSaveQueue.Count == 0)
                {
                    Thread.Sleep(10);
                    continue;
                }

                InInfo gateInInfo;
                lock (_lockGateInDataSaveQueue)
                {
                    gateInInfo = _gateInDataSaveQueue.Dequeue(); //从队列中移除
                }

                // A null entry can only come from AddData being passed null. It is logged and
                // skipped without any save attempt.
                if (gateInInfo == null)
                {
                    //不应有这样的情况
                    Logger.GetRoot().Warn(string.Format("从队列中取出的通道闸入场记录为空[剩余数={0}]", _gateInDataSaveQueue == null ? 0 : _gateInDataSaveQueue.Count));
                    continue;
                }

                while (true)
                {
                    try
                    {
                        ResResult rr = this.SaveGateInData(gateInInfo);
                        // Success needs a non-null result with ErrCode 0. Any other result, or an
                        // exception, falls through to the wait and the retry of the same record.
                        if (rr != null && rr.ErrCode == 0)
                        {
                            failedInterval = 2000; //恢复为初始时间间隔
                            break;
                        }

                        Logger.GetRoot().Error(string.Format("无法保存通道闸入场记录【AreaID={0},CardNo={1},Date={2}】，下次重试时间为{3}。", gateInInfo.AreaId, gateInInfo.CardNo, DateUtil.Format(gateInInfo.InDate), DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))));
                    }
                    catch (Exception ex)
                    {
                        Logger.GetRoot().Error(string.Format("保存通道闸入场记录【AreaID={0},CardNo={1},Date={2}】时出现错误，下次重试时间为{3}。", gateInInfo.AreaId, gateInInfo.CardNo, DateUtil.Format(gateInInfo.InDate), DateUtil.Format(DateTime.Now.AddMilliseconds(failedInterval))), ex);
                    }

                    // The wait doubles after each failure and is capped at MAX_FAILED_INTERVAL: 2,
                    // 4, 8, 16 and 32 seconds, then 60 seconds for every later attempt. It goes
                    // back to 2 seconds after a success. Records behind a failing one wait until
                    // it saves.
                    Thread.Sleep(failedInterval);
                    //失败间隔时间加倍
                    failedInterval = failedInterval * 2;
                    if (failedInterval > MAX_FAILED_INTERVAL)
                    {
                        failedInterval = MAX_FAILED_INTERVAL;
                    }
                }
                // Short pause between saved records.
                Thread.Sleep(10);
            }
        }

        //用户Dao
        UserDao _userDao = null;
        /// <summary>
        /// Fetched from ObjectFactory on first access and then reused from the instance field.
        /// </summary>
        private UserDao UserDao
        {
            get
            {
                if (_userDao == null)
                {
                    _userDao = ObjectFactory.GetDao<UserDao>();
                }
                return _userDao;
            }
        }

        GateInOutDao _gateInOutDao;
        private GateInOutDao GateInOutDao
        {
            get
            {
                if (_gateInOutDao == null)
                {
                    _gateInOutDao = ObjectFactory.GetDao<GateInOutDao>();
                }
                return _gateInOutDao;
            }
        }

        /// <summary>
        /// 保存开闸入场记录
        /// </summary>
        /// <param name="inInfo"></param>
        /// <returns></returns>
        private ResResult SaveGateInData(InInfo inInfo)
        {
            // Only the two failure paths set ErrCode to 1. On success, rr is returned as it was
            // built.
            ResResult rr = new ResResult();
            int gateInOutID = 0;
            int userID = 0;

            Logger.GetRoot().Info(string.Format("正在保存通道闸入场记录【AreaID={0},CardNo={1},Date={2},总数={3},剩余数={4}】", inInfo.AreaId, inInfo.CardNo, DateUtil.Format(inInfo.InDate), GateInDataUploadManager.RecordTotal, this.Count));

            //查询指定手机号的用户信息，根据查出的用户id添加通道闸入场记录
            //因为出通道闸记录有此字段，所以入的时候获取相同逻辑数据，保存在GateInOut表中
            try
            {
                // A blank mobile, or no matching user, leaves userID at 0 and the record is still
                // saved. If several users match, the first one in the list is used.
                if (!String.IsNullOrWhiteSpace(inInfo.Mobile))
                {
                    List<UserModel> lstUser = this.UserDao.GetUserList(new UserConditionModel() { Mobile = inInfo.Mobile });
                    UserModel user = lstUser.FirstOrDefault();
                    if (null != user)
                    {
                        userID = user.UserID;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed lookup returns before any insert, so the loop retries the whole record,
                // lookup included.
                rr.ErrCode = 1;
                rr.ErrMsg = "获取手机号所属用户时出现错误";
                Logger.GetRoot().Error(string.Format("获取手机号【{0}】所属用户时出现错误", inInfo.Mobile), ex);
                return rr;
            }

            try
            {
                GateInOutModel model = new GateInOutModel();
                model.AreaID = inInfo.AreaId;
                model.CardInId = inInfo.CardInId;
                model.CardNo = inInfo.CardNo;
                model.IODate = inInfo.InDate;
                // IOFlag 1 is the value this processor writes for entry rows in the GateInOut
                // table.
                model.IOFlag = 1;
                model.UserID = userID;
                model.UserName = inInfo.UserName;
                model.UserNo = inInfo.UserNo;
                model.Mobile = inInfo.Mobile;
                model.GateName = inInfo.GateName;
                model.GateNo = inInfo.GateNo;
                model.OpenMode = inInfo.OpenMode;
                model.OpenModeName = inInfo.OpenModeName;
                gateInOutID = GateInOutDao.Add(model);
            }
            catch (Exception ex)
            {
                // If Add throws, ErrCode 1 makes the loop retry this record after the backoff
                // wait.
                rr.ErrCode = 1;
                rr.ErrMsg = "无法保存通道闸入场记录";
                Logger.GetRoot().Error(string.Format("保存通道闸入场记录【AreaID={0},CardNo={1},Date={2}】时出现错误", inInfo.AreaId, inInfo.CardNo, DateUtil.Format(inInfo.InDate)), ex);
                return rr;
            }

            return rr;
        }

        #endregion
    }
}
