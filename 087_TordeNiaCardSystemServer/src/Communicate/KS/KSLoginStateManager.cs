/*
 * Keeps one device session per IP, so repeated KSService calls can reuse a login instead of
 * running the challenge and login round trips each time. GetSessionID reads the table and falls
 * back to Login. Login asks KSService and stores an entry only when the device answers status 200;
 * any failure is logged and comes back as null. Logout drops the entry before telling the device,
 * Relogin logs out and logs in again with the stored password, and Dispose logs out every cached
 * session. All callers share the instance handed out by GetManager.
 */
using System;
using System.Collections;

namespace TordeNia.CardSystem.Server.Communicate.KS
{
    public class KSLoginStateManager : IKSLoginStateManager, IDisposable
    {
        private static IKSLoginStateManager _manager = null;
        /// <summary>
        /// Keyed by device IP with KSLoginInfo values; a later successful login for the same IP
        /// overwrites the earlier entry.
        /// </summary>
        private Hashtable _loginInfos = new Hashtable();//维护的登录信息

        /// <summary>
        /// Private, so instances come only from GetManager.
        /// </summary>
        private KSLoginStateManager()
        {
        }

        public static IKSLoginStateManager GetManager()
        {
            // The instance is created on the first call and returned on every later one.
            if (_manager == null)
            {
                _manager = new KSLoginStateManager();
            }
            return _manager;
        }

        public void Dispose()
        {
            lock (_loginInfos)
            {
                if (_loginInfos.Count > 0)
                {
                    foreach (var info in _loginInfos.Values)
                    {
                        // Goes through the KSLoginInfo overload, which only talks to the device
                        // and never edits the table, so the enumeration stays valid; the table is
                        // emptied after the loop.
                        this.Logout((KSLoginInfo)info);
                    }
                    _loginInfos.Clear();
                }
            }
        }

        public virtual string GetSessionID(string ip, string pwd)
        {
            // Any cached entry is returned as is; only an IP with no entry leads to Login.
            var info = _loginInfos[ip] as KSLoginInfo;
            if (info == null)//未登录,需登录处理
            {
                info = Login(ip, pwd);
            }
            // Null means Login failed; the KSService callers turn that into 登录设备失败.
            return info == null ? null : info.SessionID;
        }

        public virtual KSLoginInfo Login(string ip, string pwd)
        {
            KSLoginInfo info = null;
            try
            {
                IKSService ss = new KSService();
                var result = ss.Login(ip, pwd);
                // Only status 200 counts as success, and the session stored is the one from the
                // login result, not from the challenge.
                if (result.Status == 200)
                {
                    info = new KSLoginInfo();
                    info.IP = ip;
                    info.Password = pwd;
                    info.SessionID = result.SessionID;
                    lock (_loginInfos)
                    {
                        if (_loginInfos.ContainsKey(ip))
                        {
                            _loginInfos[ip] = info;
                        }
                        else
                        {
                            _loginInfos.Add(ip, info);
                        }
                    }
                }
                else
                {
                    // LockInfo decides the message: a locked account logs the seconds left until
                    // unlock, otherwise the remaining retry count is logged.
                    Common.Log.Logger.Error("登录设备失败：" + (result.LockInfo.Locked ? "账号已锁定，剩余解锁时间（秒）：" + result.LockInfo.UnlockTime : "剩余重试次数：" + result.LockInfo.RetryTime));
                }
            }
            catch (Exception ex)
            {
                // Exceptions from KSService, such as an empty IP, no answer or an unreadable
                // result, end here, so Login reports every failure as null.
                Common.Log.Logger.Error("无法登录设备：", ex);
            }
            return info;
        }

        public virtual void Logout(string ip)
        {
            var info = _loginInfos[ip] as KSLoginInfo;
            // The entry is removed before the device is contacted, so even a failed device logout
            // leaves the IP uncached; an IP with no entry gives null, which the next overload
            // ignores.
            lock (_loginInfos) { _loginInfos.Remove(ip); }
            this.Logout(info);
        }

        public virtual void Logout(KSLoginInfo loginInfo)
        {
            if (loginInfo == null) return;
            try
            {
                IKSService ss = new KSService();
                ss.Logout(loginInfo.IP, loginInfo.SessionID);
            }
            catch (Exception ex)
            {
                Common.Log.Logger.Error(string.Format("设备登出时出现错误：{0}", loginInfo.IP),ex);
            }
            // Status becomes 1 whether or not the device accepted the logout.
            loginInfo.Status = 1;
        }

        public virtual KSLoginInfo Relogin(string ip)
        {
            var info = _loginInfos[ip] as KSLoginInfo;
            if (info == null)
            {
                // Relogin needs a cached entry because the password is taken from it.
                throw new Exception("请先登录");
            }
            this.Logout(info);
            // On success Login replaces the cached entry with the new session.
            return this.Login(info.IP, info.Password);
        }
    }

    /// <summary>
    /// 登录者的信息
    /// </summary>
    public class KSLoginInfo
    {
        #region IKSLoginInfo Members

        /// <summary>
        /// ip
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// 会话码
        /// </summary>
        public string SessionID { get; set; }
        /// <summary>
        /// 当前状态
        /// </summary>
        public int Status { get; set; }

        #endregion
    }
}
