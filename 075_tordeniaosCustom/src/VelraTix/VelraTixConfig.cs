/*
 * Reads upload settings from the shared configuration, with fixed fallbacks when a key is missing
 * or not an integer.
 */
namespace tordenia.os.Custom.VelraTix
{
    public class VelraTixConfig
    {
        /// <summary>
        /// Seconds between vehicle data uploads, read from "velratix.upload.carInfo.interval"; a
        /// missing or non-numeric value falls back to 60.
        /// </summary>
        public static int UploadCarInfoInterval
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("velratix.upload.carInfo.interval"));
                }
                catch
                {
                    return 60;
                }
            }
        }

        /// <summary>
        /// The configured value is in seconds and is turned into milliseconds: "15" gives 15000,
        /// and a missing or non-numeric value gives 10000.
        /// </summary>
        public static int UploadCarInfoTimeout
        {
            get
            {
                try
                {
                    return int.Parse(Util.Config.Get("velratix.upload.carinfo.timeout")) * 1000;
                }
                catch
                {
                    return 10 * 1000;
                }
            }
        }
        
    }
}
