/*
 * Supplies three Welvavel timeouts read from configuration. Each getter starts at 10, replaces it
 * with the parsed setting when one is present, and returns the result times 1000, so '30' gives
 * 30000 and a missing key gives 10000.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Welvavel
{
    public class WelvavelConfig
    {
        public static int UploadParkInOutTimeout
        {
            get
            {
                var outTime = 10;
                // Any parse failure, such as '10s' or a number too large for an int, is swallowed
                // by the empty catch, and the default 10 is kept.
                try
                {
                    if (!string.IsNullOrEmpty(Util.Config.Get("welvavel.upload.parkInOut.timeout")))
                    {
                        outTime = int.Parse(Util.Config.Get("welvavel.upload.parkInOut.timeout"));
                    }
                }
                catch { }
                return outTime * 1000;
            }
        }

        public static int UploadParkLotStatusTimeout
        {
            get
            {
                var outTime = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Util.Config.Get("welvavel.upload.parklotstatus.timeout")))
                    {
                        outTime = int.Parse(Util.Config.Get("welvavel.upload.parklotstatus.timeout"));
                    }

                }
                catch { }
                return outTime * 1000;
            }
        }

        public static int NoticeQrcodeScanTimeout
        {
            get
            {
                var outTime = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Util.Config.Get("welvavel.notice.qrcodeScan.timeout")))
                    {
                        outTime = int.Parse(Util.Config.Get("welvavel.notice.qrcodeScan.timeout"));
                    }
                }
                catch { }
                // A setting of '0' gives 0 and a negative setting gives a negative result; neither
                // is rejected here.
                return outTime * 1000;
            }
        }
    }
}
