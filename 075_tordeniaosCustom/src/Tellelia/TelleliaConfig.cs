/*
 * Reads two upload settings for in/out records from Config on each access. Each one falls back to
 * its default when the key is missing or empty, or when reading or parsing it throws.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.Tellelia
{
    public class TelleliaConfig
    {

        /// <summary>
        /// Defaults to 5; a configured value is returned as parsed, with no conversion of units.
        /// </summary>
        public static int UploadInOutRecordInterval
        {
            get
            {
                int result = 5;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("tellelia.upload.inOutRecord.interval")))
                    {

                        result = int.Parse(Config.Get("tellelia.upload.inOutRecord.interval"));

                    }
                }
                catch
                {

                }
                return result;
            }
        }

        public static int UploadInOutRecordTimeout
        {
            get
            {
                int result = 10;
                try
                {
                    if (!string.IsNullOrEmpty(Config.Get("tellelia.upload.inOutRecord.timeout")))
                    {
                        result = int.Parse(Config.Get("tellelia.upload.inOutRecord.timeout"));
                    }
                }
                catch
                {

                }
                // Converts the value to milliseconds: "30" gives 30000, and a missing key or "abc"
                // (the parse throws and is swallowed) gives 10 * 1000 = 10000.
                return result * 1000;
            }
        }

    }
}
