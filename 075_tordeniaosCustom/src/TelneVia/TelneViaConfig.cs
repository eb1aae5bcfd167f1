/*
 * Reads the card park-time request timeout, which is configured in seconds, and returns it in
 * milliseconds.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.TelneVia
{
    public class TelneViaConfig
    {
        public static int GetCardParktimeDataTimeout
        {
            get
            {
                try
                {
                    // "5" becomes 5000; a missing or non-numeric value falls to the catch and
                    // yields 10000.
                    return Int32.Parse(Config.Get("telneVia.getCardParktime.timeout"))*1000;
                }
                catch
                {
                    return 10000;
                }

            }
        }
    }
}
