/*
 * Holds one cached object under its key with an absolute expiry time, which SessionManager extends
 * on save or refresh and checks when scanning.
 */
using System;

namespace tordenia.CATone.Common.Session
{
    /// <summary>
    /// 支持超时对象
    /// </summary>
    public class SessionCountObject
    {
        /// <summary>
        /// 缓存的键
        /// </summary>
        public string Key { get; private set; }
        /// <summary>
        /// 缓存的对象
        /// </summary>
        public object Session { get; private set; }
        /// <summary>
        /// 项的缓存到期时间
        /// </summary>
        public DateTime Timeout { get; set; }

        public SessionCountObject(string key, object session, DateTime timeout)
        {
            this.Key = key;
            this.Session = session;
            this.Timeout = timeout;
        }

        /// <summary>
        /// 是否超时
        /// </summary>
        /// <returns>如果超时，则返回true，否则返回false</returns>
        public bool HasTimeout()
        {
            // Compared against local time and inclusive: an entry whose Timeout equals now counts
            // as expired.
            return DateTime.Now >= this.Timeout;
        }
    }
}
