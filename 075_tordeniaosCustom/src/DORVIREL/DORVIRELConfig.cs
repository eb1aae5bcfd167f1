/*
 * Exposes the DORVIREL upload settings as static read-only properties. Each property reads its key
 * from Util.Config on every access, and nothing is cached in this class. Strings fall back to an
 * empty string or a fixed id when the key is missing or empty, and integers fall back to fixed
 * defaults. Integer values are parsed with Convert.ToInt32, which throws on text that is not a
 * whole number within int range. The park id, park name and lock flag come from shared system keys
 * rather than DORVIREL ones.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.DORVIREL
{
    public class DORVIRELConfig
    {
        /// <summary>
        /// 对应根目录如： tordenia-result/
        /// </summary>
        public static string Api
        {
            get
            {
                // The key is read twice, once to test it and once to use it. A trailing slash is
                // appended when missing, so 'tordenia-result' becomes 'tordenia-result/' and
                // callers can append relative paths directly.
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.aip.address")))
                {
                    var path = Util.Config.Get("DORVIREL.aip.address");
                    if (!path.EndsWith("/"))
                    {
                        path += "/";
                    }
                    return path;
                }
                return "";
            }
        }

        public static int Interval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.upload.interval")))
                {
                    // Parsed with Convert.ToInt32, so a value such as '5s' throws FormatException
                    // to the caller instead of falling back to 5000.
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.upload.interval"));
                }
                return 5000;
            }
        }

        public static int Count
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.upload.count")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.upload.count"));
                }
                // Default batch size of 100 when the key is absent or empty; a set value is parsed
                // the same way as Interval.
                return 100;
            }
        }
        /// <summary>
        /// 单位编码
        /// </summary>
        public static string cno
        {
            get
            {
                // A missing or empty key gives an empty string, never null, so parkNo, which
                // returns this value, is empty too.
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.cno")))
                {
                    var path = Util.Config.Get("DORVIREL.cno");
                    return path;
                }
                return "";
            }
        }
        /// <summary>
        /// 用户名
        /// </summary>
        public static string usr
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.usr")))
                {
                    return Util.Config.Get("DORVIREL.usr");
                }
                return "";
            }
        }
        /// <summary>
        /// 密码
        /// </summary>
        public static string psw
        {
            get
            {
                // Like usr and passkey, the value is returned verbatim, without trimming or
                // decoding.
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.psw")))
                {
                    return Util.Config.Get("DORVIREL.psw");
                }
                return "";
            }
        }
        /// <summary>
        /// key
        /// </summary>
        public static string passkey
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.passkey")))
                {
                    return Util.Config.Get("DORVIREL.passkey");
                }
                return "";
            }
        }

        public static string parkId
        {
            get
            {
                // Appending the 32-character constant and cutting the result to 32 characters pads
                // short ids and truncates long ones. For example, 'abc' becomes 'abc' followed by
                // the constant's first 29 characters, and a 40-character id keeps only its first
                // 32. A null setting concatenates as empty, so the constant alone is returned.
                var ParkIdTmp = Util.Config.Get("system.parkID");
                var ParkIdTmp2 = "315caf150cfe4d1e996f86facc3170b6";
                ParkIdTmp = ParkIdTmp + ParkIdTmp2;
                return ParkIdTmp.Substring(0, 32);
            }
        }

        public static string parkName
        {
            get
            {
                // Also read from a shared system key; an empty or missing value yields an empty
                // string.
                var ParkNameTmp = Util.Config.Get("system.parkName");
                if (!String.IsNullOrEmpty(ParkNameTmp))
                {
                    return ParkNameTmp;
                }
                return "";
            }
        }

        /// <summary>
        /// 这是停车场内码
        /// </summary>
        public static string parkNo
        {
            // Returns the same value as cno, including its empty fallback; there is no separate
            // key for it.
            get
            {
                return cno;
            }
        }

        /// <summary>
        /// 加锁端接口
        /// </summary>
        public static string parkSupportLockFlag
        {
            get
            {
                // Read from the shared system key, not a DORVIREL one; any non-empty value is
                // returned as is, without checking that it is '0' or '1'.
                var flag = Util.Config.Get("system.supportLock");
                if (!String.IsNullOrEmpty(flag))
                {
                    return flag;
                }
                return "1"; //默认支持加锁
            }
        }

        public static string areaId
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.areaId")))
                {
                    return Util.Config.Get("DORVIREL.areaId");
                }
                // A fixed area id is returned when DORVIREL.areaId is absent or empty.
                return "7466b2f868b44f8786fef16b0da0c80c";
            }
        }

        #region 各种graph 的upload间隔
        /// <summary>
        /// Each interval in this region parses its own key, and most default to 720.
        /// SeatStatInterval and ParkServiceInterval default to 60, ParkCardInterval to 700, and the
        /// summary intervals use a type mapping, so check the default when copying one property as
        /// a template.
        /// </summary>
        public static int FixedcarInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.FixedcarInterval")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.FixedcarInterval"));
                }
                return 720;
            }
        }
        public static int BasePersonInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.BasePersonInterval")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.BasePersonInterval"));
                }
                return 720;
            }
        }
        public static int CarInfoInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.CarInfoInterval")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.CarInfoInterval"));
                }
                return 720;
            }
        }
        public static int ParkBlackInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.ParkBlackInterval")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.ParkBlackInterval"));
                }
                return 720;
            }
        }
        public static int SfgzInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.SfgzInterval")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.SfgzInterval"));
                }
                return 720;
            }
        }
        public static int YzktInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.YzktInterval")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.YzktInterval"));
                }
                return 720;
            }
        }
        public static int CarRelaionInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.CarRelaionInterval")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.CarRelaionInterval"));
                }
                return 720;
            }
        }
        public static int PersonAreaInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.PersonAreaInterval")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.PersonAreaInterval"));
                }
                return 720;
            }
        }
        public static int CardServiceInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.CardServiceInterval")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.CardServiceInterval"));
                }
                return 720;
            }
        }
        public static int SeatStatInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.SeatStatInterval")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.SeatStatInterval"));
                }
                // Shorter default than the 720 used by the interval properties above.
                return 60;
            }
        }
        public static int TempSummaryInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.TempSummary.Upload.Type")))
                {
                    var TempSummaryIntervalType = Util.Config.Get("DORVIREL.TempSummary.Upload.Type");
                    // Type '0' yields 1*60*1000*60 = 3,600,000 (one hour in milliseconds), '1'
                    // yields 21,600,000 (six hours) and '2' yields 86,400,000 (24 hours). Any
                    // other text falls through to the 24-hour value, as does a missing key below.
                    switch (TempSummaryIntervalType)
                    {
                        case "0":
                            return 1 * 60 * 1000 * 60;
                        case "1":
                            return 6 * 60 * 1000 * 60;
                        case "2":
                            return 24 * 60 * 1000 * 60;
                    }
                    // Unrecognised type strings, such as '3' or 'daily', land here and get the
                    // same 24-hour value as type '2'.
                    return 24 * 60 * 1000 * 60;
                }
                return 24 * 60 * 1000 * 60;
            }
        }
        public static int McardSummaryInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.McardSummary.Upload.Type")))
                {
                    var TempSummaryIntervalType = Util.Config.Get("DORVIREL.McardSummary.Upload.Type");
                    // Same mapping as TempSummaryInterval but driven by the McardSummary key; the
                    // local variable name is reused from that property.
                    switch (TempSummaryIntervalType)
                    {
                        case "0":
                            return 1 * 60 * 1000 * 60;
                        case "1":
                            return 6 * 60 * 1000 * 60;
                        case "2":
                            return 24 * 60 * 1000 * 60;
                    }
                    return 24 * 60 * 1000 * 60;
                }
                return 24 * 60 * 1000 * 60;
            }
        }
        public static int BasicSummaryInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.BasicSummary.Upload.Type")))
                {
                    var TempSummaryIntervalType = Util.Config.Get("DORVIREL.BasicSummary.Upload.Type");
                    // Same three-way mapping, read from the BasicSummary key; each of the three
                    // summary intervals is read and defaulted independently of the others.
                    switch (TempSummaryIntervalType)
                    {
                        case "0":
                            return 1 * 60 * 1000 * 60;
                        case "1":
                            return 6 * 60 * 1000 * 60;
                        case "2":
                            return 24 * 60 * 1000 * 60;
                    }
                    return 24 * 60 * 1000 * 60;
                }
                return 24 * 60 * 1000 * 60;
            }
        }
        /// <summary>
        /// 停车场使用情况
        /// </summary>
        public static int ParkCardInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.ParkCardInterval")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.ParkCardInterval"));
                }
                // Default of 700 rather than the 720 used by most other intervals.
                return 700;
            }
        }
        public static int ParkServiceInterval
        {
            get
            {
                if (!String.IsNullOrEmpty(Util.Config.Get("DORVIREL.ParkServiceInterval")))
                {
                    return Convert.ToInt32(Util.Config.Get("DORVIREL.ParkServiceInterval"));
                }
                // Same 60 default as SeatStatInterval.
                return 60;
            }
        }
        #endregion
    }
}
