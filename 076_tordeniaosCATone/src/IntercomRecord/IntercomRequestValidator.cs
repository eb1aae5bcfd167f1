/*
 * A single shared instance keeps pending intercom requests and heartbeat records in two hashtables
 * keyed by RequestID. AddRequest and AddHeartCheck call Start and then insert into their table,
 * each under a lock on that table. DeleteIntercomSubscribe loops while _isRunning is true and
 * purges old subscription rows. Stop clears the flag and both tables, and Dispose calls Stop. The
 * DAOs and the two timeout settings are loaded lazily on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using tordenia.os.Util;
namespace tordenia.os.CATone.IntercomRecord
{
    /// <summary>
    /// 对讲请求检测器
    /// </summary>
    public partial class IntercomRequestValidator : IDisposable
    {
        #region 变量定义
        /// <summary>
        /// The DeleteIntercomSubscribe loop checks this flag on each pass. Once Stop sets it to
        /// false, the loop ends after its current sleep of at most 2 seconds.
        /// </summary>
        private bool _isRunning = false;
        private bool _initDB = false;
        /// <summary>
        /// Zero means "not loaded yet", so the getters re-read the configuration while the value is
        /// still zero.
        /// </summary>
        private int _intercomValidTime = 0;
        private int _intercomHeartTime = 0;
        
        private IntercomRequestDao _intercomRequestDao;
        private IntercomRecordDao _intercomRecordDao;
        private IntercomSubscribeDao _intercomSubscribeDao;
        #endregion

        #region 属性
        /// <summary>
        /// Maps RequestID to IntercomRequestModel. Each access locks this table object.
        /// </summary>
        private Hashtable NoticeList { get; set; }
        private Hashtable HeartCheckList { get; set; }
        /// <summary>
        /// On first access the DAO is fetched from ObjectFactory and cached in the backing field.
        /// </summary>
        private IntercomRequestDao IntercomRequestDao
        {
            get
            {
                if (_intercomRequestDao == null)
                {
                    _intercomRequestDao = ObjectFactory.GetDao<IntercomRequestDao>();
                }
                return _intercomRequestDao;
            }
        }
        private IntercomRecordDao IntercomRecordDao
        {
            get
            {
                if (_intercomRecordDao == null)
                {
                    _intercomRecordDao = ObjectFactory.GetDao<IntercomRecordDao>();
                }
                return _intercomRecordDao;
            }
        }

        private IntercomSubscribeDao IntercomSubscribeDao
        {
            get
            {
                if (_intercomSubscribeDao == null)
                {
                    _intercomSubscribeDao = ObjectFactory.GetDao<IntercomSubscribeDao>();
                }
                return _intercomSubscribeDao;
            }
        }
        /// <summary>
        /// 对讲请求的超时时间=应该为应答时间-4秒后
        /// </summary>
        private int IntercomValidTime
        {
            get
            {
                // The setting is read once and any parse error is swallowed. For example, "abc"
                // makes int.Parse throw and the value stays 0, while "-5" parses to -5. Both end
                // up at the fallback of 300.
                if (_intercomValidTime == 0)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(Config.Get("IntercomValidTime")))
                        {
                            _intercomValidTime = int.Parse(Config.Get("IntercomValidTime"));
                        }
                    }
                    catch
                    {
                    }
                    if (_intercomValidTime <= 0)
                    {
                        _intercomValidTime = 300;
                    }
                }
                return _intercomValidTime;
            }
        }

        /// <summary>
        /// 对讲请求心跳检测时长
        /// </summary>
        private int IntercomHeartTime
        {
            get
            {
                // Same pattern as IntercomValidTime, with a fallback of 10 seconds when the
                // setting is missing, unparsable, zero or negative.
                if (_intercomHeartTime == 0)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(Config.Get("IntercomHeartTime")))
                        {
                            _intercomHeartTime = int.Parse(Config.Get("IntercomHeartTime"));
                        }
                    }
                    catch
                    {
                    }
                    if (_intercomHeartTime <= 0)
                    {
                        _intercomHeartTime = 10;
                    }
                }
                return _intercomHeartTime;
            }
        }
        #endregion

        #region 构造
        private static IntercomRequestValidator _manager = null;
        private static object _lockManager = new object();
        /// <summary>
        /// The lock makes sure concurrent first calls still create only one instance.
        /// </summary>
        public static IntercomRequestValidator GetManager()
        {
            lock (_lockManager)
            {
                if (_manager == null)
                {
                    _manager = new IntercomRequestValidator();
                }
                return _manager;
            }
        }
        /// <summary>
        /// The private constructor means instances come only from GetManager.
        /// </summary>
        private IntercomRequestValidator()
        {
            NoticeList = new Hashtable();
            HeartCheckList = new Hashtable();
        }

#endregion
#region 检测器相关操作
#region 查询现存的Request
#endregion
        /// <summary>
        /// 定时删除对讲订阅
        /// </summary>
        private void DeleteIntercomSubscribe()
        {
            Logger.GetRoot().Info("自动删除对讲订阅记录的功能已启动");

            // Waits 10 seconds before the first purge. The wait is slept in 2-second steps so a
            // Stop is noticed quickly.
            int waitMilliseconds = 10 * 1000;
            while (_isRunning)
            {
                if (waitMilliseconds > 0)
                {
                    System.Threading.Thread.Sleep(2000);
                    waitMilliseconds -= 2000;
                    continue;
                }
                try
                {
                    // Deletes subscriptions older than 10 seconds; for example, a run at 12:00:20
                    // removes those before 12:00:10. Errors are logged and the loop keeps going.
                    IntercomSubscribeDao.DeleteIntercomSubscribesBefore(DateTime.Now.AddSeconds(-10));
                }
                catch (Exception exp)
                {
                    Logger.GetRoot().Error("自动删除对讲订阅记录时出现错误。", exp);
                }

                //10秒执行一次
                waitMilliseconds = 10 * 1000;
            }

            Logger.GetRoot().Info("自动删除对讲订阅记录的功能已停止。");
        }
        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // A second Stop returns here without logging or clearing anything.
            if (!_isRunning)
            {
                return;
            }
            Logger.GetRoot().Info("对讲请求检测器正在停止中......");
            _isRunning = false;
            // Clearing both tables means a later restart begins with no pending entries.
            NoticeList.Clear();
            HeartCheckList.Clear();
        }
        #endregion

        #region 外部调用
        /// <summary>
        /// 添加检测请求
        /// </summary>
        /// <param name="request"></param>
        public void AddRequest(IntercomRequestModel request)
        {
            // Start runs inside the lock, so the restart and the insert happen as one step for
            // this table.
            lock (NoticeList)
            {
                Start();//如果在运行状态，不会产生作用，如果是在停止状态，则会重新启动
                // A duplicate RequestID is ignored and the first model added stays in the table.
                if (!NoticeList.ContainsKey(request.RequestID))
                {
                    NoticeList.Add(request.RequestID, request);
                }
            }
        }

        /// <summary>
        /// 添加心跳请求
        /// </summary>
        /// <param name="record"></param>
        public void AddHeartCheck(IntercomRecordModel record)
        {
            lock (HeartCheckList)
            {
                Start();//如果在运行状态，不会产生作用，如果是在停止状态，则会重新启动
                if (!HeartCheckList.ContainsKey(record.RequestID))
                {
                    // Sets the heartbeat deadline on the record it is given: now plus
                    // IntercomHeartTime seconds, so 10 seconds by default. It is set only when the
                    // record is first added, so adding it again does not push the deadline later.
                    record.HeartTime = DateTime.Now.AddSeconds(IntercomHeartTime);
                    HeartCheckList.Add(record.RequestID, record);
                }
            }
        }

        /// <summary>
        /// 删除请求
        /// </summary>
        /// <param name="requestId"></param>
        public void RemoveRequest(long requestId)
        {
            lock (NoticeList)
            {
                // Removing a key that is not present leaves the table unchanged.
                NoticeList.Remove(requestId);
            }
        }

        /// <summary>
        /// 删除心跳请求
        /// </summary>
        /// <param name="requestId">请求编号</param>
        public void RemoveHeartCheck(long requestId)
        {
            lock (HeartCheckList)
            {
                HeartCheckList.Remove(requestId);
            }
        }

        #endregion

        #region 析构
        /// <summary>
        /// Only stops the validator. The shared instance stays, so GetManager returns it again and
        /// the next Add call runs Start on it.
        /// </summary>
        public void Dispose()
        {
            Stop();
        }
        #endregion
    }
}
