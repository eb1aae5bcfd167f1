/*
 * Keeps string-keyed objects in memory for one process, each expiring Timeout minutes after its
 * last save or refresh. The first Save sets Status to Busy and starts a background thread. That
 * thread wakes every 200 ms, copies the entries and removes expired ones. When the list is empty,
 * the thread sets Status back to Free and ends, and the next Save starts a new one. Dispose sets
 * Status to Closed and clears the list, which ends the scan and stops Save from restarting it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace tordenia.CATone.Common.Session
{
    /// <summary>
    /// Session 管理对象
    /// </summary>
    public class SessionManager : IDisposable
    {
        #region Session 管理对象的属性定义
        /// <summary>
        /// Session 管理对象
        /// </summary>
        private static SessionManager _sessionManager = null;

        /// <summary>
        /// 状态
        /// </summary>
        public SessionCountStatus Status { get; private set; }
        /// <summary>
        /// Session 的超时时间
        /// </summary>
        public int Timeout { get; set; }

        /// <summary>
        /// 会话列表
        /// </summary>
        private Hashtable _sessionList = new Hashtable();

        /// <summary>
        /// 线程锁
        /// </summary>
        private Object _lockObject = new Object();
        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        private SessionManager()
        {
            // Timeout is in minutes because it feeds AddMinutes, so by default an entry lives 20
            // minutes after its last save or refresh.
            this.Timeout = 20;
            this.Status = SessionCountStatus.Free;
        }
        #endregion
        #region 静态方法
        /// <summary>
        /// 创建 Session 管理对象
        /// </summary>
        /// <returns>返回 Session 管理对象，如果没有创建则新建一个</returns>
        public static SessionManager GetManager()
        {
            // Created on first call and then shared by every caller in the process.
            if (SessionManager._sessionManager == null)
            {
                SessionManager._sessionManager = new SessionManager();
            }
            return _sessionManager;
        }

        #endregion

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // Setting Closed first makes a running scan return at its next check. Because Status
            // is no longer Free, later Saves still store entries but start no scan.
            this.Status = SessionCountStatus.Closed;
            lock (this._lockObject)
            {
                this._sessionList.Clear();
            }
        }

        /// <summary>
        /// 保存 Session 到服务器
        /// </summary>
        /// <param name="key">通过此键查找</param>
        /// <param name="value">session</param>
        public void Save(string key, object value)
        {
            if (string.IsNullOrEmpty(key))
                return;

            lock (this._lockObject)
            {
                // An existing key only gets a new expiry and the passed value is ignored. With
                // Timeout 20, Save(k, a) at 10:00 expires at 10:20. Save(k, b) at 10:15 then keeps
                // a and moves the expiry to 10:35.
                SessionCountObject sco = this._sessionList[key] as SessionCountObject;
                if (sco != null)
                {
                    sco.Timeout = DateTime.Now.AddMinutes(this.Timeout);
                }
                else
                {
                    this._sessionList.Add(key, new SessionCountObject(key, value, DateTime.Now.AddMinutes(this.Timeout)));
                }
            }

            //开始计数
            if (this.Status == SessionCountStatus.Free)
            {
                // Only a Free manager starts the scanning thread; StartCount marks it Busy at
                // once, so later Saves do not start another.
                StartCount();
            }
        }

        /// <summary>
        /// 通过 key 属性刷新保存的 Session 保存时间
        /// </summary>
        /// <param name="key">通过此属性查找</param>
        public void Refresh(string key)
        {
            if (string.IsNullOrEmpty(key))
                return;

            // Reads without taking the lock. A missing key is ignored, so Refresh cannot bring
            // back an entry that was already removed.
            SessionCountObject sco = this._sessionList[key] as SessionCountObject;
            if (sco != null)
            {
                sco.Timeout = DateTime.Now.AddMinutes(this.Timeout);
            }
        }

        /// <summary>
        /// 从 session 服务器中移除 session
        /// </summary>
        /// <param name="key"></param>
        public void Remove(string key)
        {
            if (string.IsNullOrEmpty(key))
                return;

            lock (this._lockObject)
            {
                this._sessionList.Remove(key);
            }
        }

        /// <summary>
        /// 获取 Session
        /// </summary>
        /// <param name="key">session 的键</param>
        /// <returns>返回 session 对象</returns>
        public object GetSession(string key)
        {
            // Save and Refresh check for a null key, but here a null key makes the Hashtable
            // indexer throw. A missing or already-removed key returns null.
            SessionCountObject sco = this._sessionList[key] as SessionCountObject;
            return sco != null ? sco.Session : null;
        }

        /// <summary>
        /// 开始计数
        /// </summary>
        private void StartCount()
        {
            this.Status = SessionCountStatus.Busy;

            //处理超时的项
            Thread t = new Thread(new ThreadStart(this.Count))
            {
                IsBackground = true
            };
            t.Start();
        }

        /// <summary>
        /// 计数
        /// </summary>
        private void Count()
        {
            this.Status = SessionCountStatus.Busy;
            //处理超时的项
            while (this.Status == SessionCountStatus.Busy)
            {
                // The sleep runs before each pass, so an entry can outlive its Timeout by up to
                // about 200 ms plus the time of the pass.
                Thread.Sleep(200); //间隔指定时间扫描

                // An empty list ends the thread. The Busy check keeps a Closed status from being
                // overwritten with Free after Dispose.
                if (this._sessionList.Count == 0 && this.Status == SessionCountStatus.Busy)
                {
                    this.Status = SessionCountStatus.Free;
                    return;
                }

                SessionCountObject[] scos;
                // The entries are copied under the lock. The loop can then call Remove, which
                // takes the same lock, without changing the collection it iterates.
                lock (this._lockObject)
                {
                    scos = new SessionCountObject[this._sessionList.Count];
                    this._sessionList.Values.CopyTo(scos, 0);
                }
                foreach (SessionCountObject sco in scos)
                {
                    // Checked for each entry, so Dispose stops a long pass part way.
                    if (this.Status == SessionCountStatus.Closed) return;

                    try
                    {
                        if (sco.HasTimeout())
                        {
                            //程序超时
                            this.Remove(sco.Key);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one entry is logged and the pass continues with the next.
                        os.Util.Logger.GetRoot().Error("处理超时会话时出现错误：", ex);
                    }
                }
            }
        }
    }
}
