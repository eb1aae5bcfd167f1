/*
 * Reads the "sms.debug" and "sms.version" settings through ConfigUtil and uses the version to
 * choose which SMS sender class to create. Missing or unreadable settings fall back to defaults
 * instead of throwing.
 */
using ALROREN.Center.Comm.Sms.Packets;
using Newtonsoft.Json;
using System;
using System.Web;

namespace ALROREN.Center.Comm.Sms
{
    public class SmsUtil
    {
        public static bool IsDebug
        {
            get
            {
                // A missing, empty or non-numeric setting makes int.Parse throw; the exception is
                // swallowed, so the property reports false.
                try
                {
                    var sv = int.Parse(ConfigUtil.Get("sms.debug"));
                    // Only the exact value 1 turns debug on; 0, 2 or -1 all mean off.
                    return sv == 1;
                }
                catch (Exception) { }
                return false;
            }
        }

        public static int SmsVersion
        {
            get
            {
                // Defaults to 1 when the setting is empty or cannot be parsed.
                int ret = 1;
                try
                {
                    var s = ConfigUtil.Get("sms.version");
                    if (!string.IsNullOrEmpty(s))
                    {
                        ret = int.Parse(s);
                    }
                }
                catch (Exception) { }
                return ret;
            }
        }

        public static SmsSender GetSmsSender(int version = 0)
        {
            SmsSender sd = null;
            // Passing 0, the default argument, means use the configured SmsVersion.
            if (version == 0)
            {
                version = SmsVersion;
            }
            switch (version)
            {
                case 2: //tencent
                    sd = new TencentCloudSmsSender();
                    break;

                // Every version other than 2, including 1, negatives and unknown numbers, gets the
                // Lanz sender.
                default:
                    sd = new LanzSmsSender();
                    break;
            }
            return sd;
        }
    }
}
