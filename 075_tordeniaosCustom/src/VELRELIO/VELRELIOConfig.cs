/*
 * Reads the VELRELIO settings through Config.Get, and every property falls back to a built-in
 * default when its key is missing or unusable. String settings fall back when the value is null or
 * empty. Most integer settings fall back when int.TryParse fails, while the free-space settings
 * use their own try/catch handling. Each getter looks the key up again every time it is read, and
 * nothing is cached.
 */
using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.VELRELIO
{
    public class VELRELIOConfig
    {
        public static string ParkId
        {
            get
            {
                // Config.Get is called twice for the same key, once for the test and once for the
                // value. A null or empty value yields "CA".
                return string.IsNullOrEmpty(Config.Get("VELRELIO.config.ParkId")) ? "CA" : Config.Get("VELRELIO.config.ParkId");
            }
        }

        public static string UrlParkingEnterLeave
        {
            get
            {
                // The three upload URLs and the health-check URL below all default to local
                // addresses on port 8000.
                return string.IsNullOrEmpty(Config.Get("VELRELIO.upload.url.parkingEnterLeave")) ? "http://127.0.0.1:8000/sync/HttpServer/UploadInOutRecord" : Config.Get("VELRELIO.upload.url.parkingEnterLeave");
            }
        }
        public static string UrlParkingImage
        {
            get
            {
                return string.IsNullOrEmpty(Config.Get("VELRELIO.upload.url.parkingImage")) ? "http://127.0.0.1:8000/sync/HttpServer/UploadInOutImage" : Config.Get("VELRELIO.upload.url.parkingImage");
            }
        }


        public static string UrlChargeRecord
        {
            get
            {
                return string.IsNullOrEmpty(Config.Get("VELRELIO.upload.url.chargeRecord")) ? "http://127.0.0.1:8000/sync/HttpServer/UploadChargeHistory" : Config.Get("VELRELIO.upload.url.chargeRecord");
            }
        }

        public static string UrlCheckHealthy
        {
            get
            {
                return string.IsNullOrEmpty(Config.Get("VELRELIO.upload.url.checkHealthy")) ? "http://127.0.0.1:8000/sync/HttpServer/CheckHealthy" : Config.Get("VELRELIO.upload.url.checkHealthy");
            }
        }


        public static int AllownDifferentTime
        {
            get
            {
                int time;
                // Any text that is not a whole int, including blank text or a value past the int
                // range, gives the fallback 60 * 1000 = 60000. A negative or zero number parses
                // and is returned unchanged.
                if (!int.TryParse(Config.Get("VELRELIO.upload.checkHealthy.AllownDifferentTime"), out time))
                {
                    return 60 * 1000;
                }
                return time;
            }
        }



        public static string ActiveMQServerUri
        {
            get
            {
                // The broker address, user name and password are separate keys, and each one falls
                // back to its own default on its own.
                return string.IsNullOrEmpty(Config.Get("VELRELIO.ActiveMQ.host.serverUri")) ? "tcp://127.0.0.1:61616" : Config.Get("VELRELIO.ActiveMQ.host.serverUri");
            }
        }
        public static string ActiveMQUserName
        {
            get
            {
                return string.IsNullOrEmpty(Config.Get("VELRELIO.ActiveMQ.host.username")) ? "admin" : Config.Get("VELRELIO.ActiveMQ.host.username");
            }
        }
        public static string ActiveMQPassword
        {
            get
            {
                return string.IsNullOrEmpty(Config.Get("VELRELIO.ActiveMQ.host.password")) ? "admin" : Config.Get("VELRELIO.ActiveMQ.host.password");
            }
        }

        public static int CheckHealthyInterval
        {
            get
            {
                int res;
                // Falls back to 240 when the value is missing or not an integer.
                if (!int.TryParse(tordenia.os.Util.Config.Get("VELRELIO.upload.checkHealthy.Interval"), out res))
                {
                    return 240;
                }
                return res;
            }
        }

        public static int UploadParkingEnterDataInterval
        {
            get
            {
                int res;
                // The enter, leave and charge-record intervals each fall back to 5 when
                // unparsable.
                if (!int.TryParse(tordenia.os.Util.Config.Get("VELRELIO.upload.parkingEnter.interval"), out res))
                {
                    return 5;
                }
                return res;
            }
        }


        public static int UploadParkingLeaveDataInterval
        {
            get
            {
                int res;
                if (!int.TryParse(tordenia.os.Util.Config.Get("VELRELIO.upload.parkingLeave.interval"), out res))
                {
                    return 5;
                }
                return res;
            }
        }

        public static int UploadChargeRecordInterval
        {
            get
            {
                int res;
                if (!int.TryParse(tordenia.os.Util.Config.Get("VELRELIO.upload.chargeRecord.interval"), out res))
                {
                    return 5;
                }
                return res;
            }
        }

        public static int CheckHealthyTimeout
        {
            get
            {
                int res;
                // The health-check timeout falls back to 10, while the three upload timeouts below
                // fall back to 30.
                if (!int.TryParse(tordenia.os.Util.Config.Get("VELRELIO.upload.checkHealthy.timeout"), out res))
                {
                    return 10;
                }
                return res;
            }
        }

        public static int UploadParkingEnterDataTimeout
        {
            get
            {
                int res;
                if (!int.TryParse(tordenia.os.Util.Config.Get("VELRELIO.upload.parkingEnter.timeout"), out res))
                {
                    return 30;
                }
                return res;
            }
        }


        public static int UploadParkingLeaveDataTimeout
        {
            get
            {
                int res;
                if (!int.TryParse(tordenia.os.Util.Config.Get("VELRELIO.upload.parkingLeave.timeout"), out res))
                {
                    return 30;
                }
                return res;
            }
        }

        public static int UploadChargeRecordTimeout
        {
            get
            {
                int res;
                if (!int.TryParse(tordenia.os.Util.Config.Get("VELRELIO.upload.chargeRecord.timeout"), out res))
                {
                    return 30;
                }
                return res;
            }
        }

        public static string UrlFreeParkSpace
        {
            get
            {
                try
                {
                    string str = Config.Get("VELRELIO.upload.url.freeParkSpace");

                    // Blank or whitespace-only text returns null, so callers must handle null
                    // instead of receiving a default URL.
                    if (string.IsNullOrWhiteSpace(str))
                    {
                        return null;
                    }

                    if (!str.EndsWith("?"))
                        str += "?";

                    return str;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public static int FreeParkSpaceInterval
        {
            get
            {
                try
                {
                    string str = Config.Get("VELRELIO.upload.freeParkSpace.interval");

                    if (string.IsNullOrWhiteSpace(str))
                    {
                        return 60;
                    }

                    // Convert.ToInt32 throws on text such as "abc" or "9999999999". The catch
                    // below turns that into 60, the same value as for blank text.
                    return Convert.ToInt32(str);
                }
                catch (Exception)
                {
                    return 60;
                }
            }
        }
    }
}
