/*
 * Reads BRADERA settings through Config on every property access. When the lookup or parse throws,
 * it falls back to an empty string or to a 300-second interval.
 */
using System;
using tordenia.os.Util;

namespace tordenia.os.Custom.BRADERA
{
    public class BRADERAConfig
    {
        public static string OracleConnectionString
        {
            get
            {
                try
                {
                    return Config.Get("db.connection.string.oracle");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public static string BusinessID
        {
            get
            {
                try
                {
                    return Config.Get("BRADERA.businessID");
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        public static int Interval
        {
            get
            {
                try
                {
                    // The setting is read as seconds and returned as milliseconds, so a value of
                    // 60 yields 60000. A non-numeric or missing value throws and lands in the
                    // catch below.
                    return int.Parse(Config.Get("BRADERA.interval")) * 1000;
                }
                catch (Exception)
                {
                    return 300*1000;
                }
            }
        }
    }


}
