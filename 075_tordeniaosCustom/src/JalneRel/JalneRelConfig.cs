/*
 * Reads four integer settings from Config for car in/out notices and gate-state uploads, reading
 * them again on every property access. Each getter keeps its default when the key's value is empty
 * or cannot be parsed. Intervals default to 5 and are returned as stored; timeouts default to 10
 * and are returned multiplied by 1000.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.JalneRel
{
    public class JalneRelConfig
    {
        public static int NoticeCarInOutInterval
        {
            get
            {
                int interval = 5;
                try
                {
                    // Config.Get is called twice, once to test for text and once to parse it; a
                    // parse failure such as "abc" or a number beyond Int32 range is swallowed, so
                    // the default of 5 is kept.
                    if (!String.IsNullOrEmpty(Config.Get("jalnerel.notice.carInOut.interval")))
                    {
                        interval = Int32.Parse(Config.Get("jalnerel.notice.carInOut.interval"));
                    }
                }
                catch
                { }
                return interval;
            }
        }

        public static int UploadGateStateInterval
        {
            get
            {
                int interval = 5;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("jalnerel.notice.gateState.interval")))
                    {
                        // Returned without any unit conversion, unlike the two timeout getters
                        // below.
                        interval = Int32.Parse(Config.Get("jalnerel.notice.gateState.interval"));
                    }
                }
                catch
                { }
                return interval;
            }
        }

        public static int NoticeCarInOutTimeout
        {
            get
            {
                int timeout = 10;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("jalnerel.notice.carInOut.timeout")))
                    {
                        timeout = Int32.Parse(Config.Get("jalnerel.notice.carInOut.timeout"));
                    }
                }
                catch
                { }
                // Converts seconds to milliseconds: a configured "30" gives 30000, and an empty or
                // unparsable value gives 10000.
                return timeout * 1000;
            }
        }

        public static int UploadGateStateTimeout
        {
            get
            {
                int timeout = 10;
                try
                {
                    if (!String.IsNullOrEmpty(Config.Get("jalnerel.notice.gateState.timeout")))
                    {
                        timeout = Int32.Parse(Config.Get("jalnerel.notice.gateState.timeout"));
                    }
                }
                catch
                { }
                // Same seconds-to-milliseconds conversion and fallback as NoticeCarInOutTimeout,
                // read from the gate-state key.
                return timeout * 1000;
            }
        }
    }
}
