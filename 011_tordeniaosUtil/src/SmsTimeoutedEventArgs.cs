/*
 * Event data carrying the SmsModel that timed out, set once in the constructor and read-only
 * afterwards.
 */
using System;


namespace tordenia.os.Util
{
    public class SmsTimeoutedEventArgs:EventArgs
    {
        private SmsModel _sms;

        public SmsModel Sms
        {
            get { return _sms; }
            private set { _sms = value; }
        }

        public SmsTimeoutedEventArgs(SmsModel sms)
        {
            Sms = sms; 
        }
    }
}
