/*
 * Reads application switches from appSettings and falls back when a value is missing or
 * unparsable: false for the two flags and 1 for SnapFaceOverall. EnableSafeCmd is parsed once and
 * kept for the life of the process. The other two properties read their setting again on every
 * access.
 */
using System.Configuration;

namespace ALROREN.AM.Unity.Common
{
    public class ConfigHelper
    {
        /// <summary>
        /// Null until EnableSafeCmd is first read. After that it holds the parsed value, so a later
        /// change to the setting is not seen.
        /// </summary>
        static bool? enableSafeCmd;
        public static  bool EnableSafeCmd
        {
            get
            {
                  if (!enableSafeCmd .HasValue)
                  {
                     string value=  ConfigurationManager.AppSettings["EnableSafeCmd"];
                     bool bl = false;
                      // TryParse leaves bl false for a missing key or for any text other than true
                      // or false, case ignored.
                      bool.TryParse(value,out bl);
                      enableSafeCmd = bl;
                  }
                
                return enableSafeCmd.Value;
            }
        }
        /// <summary>
    /// 手动开闸是否忽略自身状态改变
    /// </summary>
        public static bool IgnoreManualOpenGate
        {
            get
            {
                bool ignore = false;
                if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings["IgnoreManualOpenGate"]))
                {
                    try
                    {
                        ignore = bool.Parse(ConfigurationManager.AppSettings["IgnoreManualOpenGate"]);
                    }
                    catch
                    {
                    }
                }
                return ignore;
            }
        }

        public static int SnapFaceOverall
        {
            get
            {
                // The default of 1 stays when the key is missing or int.Parse throws on
                // non-numeric or out-of-range text.
                var result = 1;
                var resultStr = ConfigurationManager.AppSettings["SnapFaceOverall"];
                if (!string.IsNullOrEmpty(resultStr))
                {
                    try
                    {
                        result = int.Parse(resultStr);
                    }
                    catch
                    {
                    }
                }
                return result;
            }
        }


    }
}
