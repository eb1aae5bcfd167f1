/*
 * Reads two sync settings through Config, each falling back to a fixed default when the read or
 * parse throws.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.FENDEVIK
{
    public class FENDEVIKConfig
    {

        public static int SyncDataInterval
        {
            get
            {
                try
                {
                    // The setting is read in seconds and returned in milliseconds: "30" gives
                    // 30000, and any exception gives 60000.
                    int value = int.Parse(Config.Get("fendevik.sync.parks.interval"));
                    return value * 1000;
                }
                catch
                {
                    return 60 * 1000;
                }
            }
        }

        public static int SyncMaxData
        {
            get
            {
                try
                {
                    // Returned as parsed with no range check, so zero or negative values pass
                    // through; the fallback is 10.
                    return int.Parse(Config.Get("fendevik.sync.parks.maxData"));
                    
                }
                catch
                {
                    return 10;
                }
            }
        }
    }
}
