/*
 * Holds a mobile number, an authorization code and a timeout in milliseconds. It reports expiry by
 * comparing the time elapsed since construction with that timeout.
 */
using System;

namespace tordenia.os.Util
{
    public class SmsModel
    {
        private DateTime _BeginDate;

        public string Mobile
        {
            get;
            private set;
        }

        public string AuthNo
        {
            get;
            private set;
        }

        public int Timeout
        {
            get;
            private set;
        }

        /// <summary>
        /// Here Timeout stays 0 and _BeginDate stays at its default, so HasTimeout returns true.
        /// </summary>
        public SmsModel() { }

        public SmsModel(string mobile, string authNo, int timeout)
        {
            this.Mobile = mobile;
            this.AuthNo = authNo;
            this.Timeout = timeout;
            _BeginDate = DateTime.Now;
        }

        public bool HasTimeout()
        {
            long time = DateTime.Now.Ticks - _BeginDate.Ticks;
            TimeSpan current = new TimeSpan(time);
            // For example, a Timeout of 60000 with 61 seconds elapsed gives 61000 >= 60000, which
            // is true.
            return current.TotalMilliseconds >= Timeout;
        }
    }
}
