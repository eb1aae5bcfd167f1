/*
 * Reads appSettings values for the CaCenter code, either raw or formatted with arguments, plus two
 * boolean switches.
 */
using System.Configuration;

namespace NORLALIX.Business.SDK.CaCenter
{
    public class Config
    {
        public static string Get(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>
        /// A null parameters array returns the raw setting; otherwise the setting is used as a
        /// format string, so "{0}/{1}" with "a" and "b" gives "a/b". A missing key yields a null
        /// format, which string.Format rejects with an exception.
        /// </summary>
        public static string Get(string key, params object[] parameters)
        {
            if (parameters == null)
                return ConfigurationManager.AppSettings[key];

            return string.Format(ConfigurationManager.AppSettings[key], parameters);
        }

        /// <summary>
        /// Returns false when the setting is missing or empty, or when bool.Parse rejects it, since
        /// only "true" or "false" in any letter case parse. IgnoreManualOpenGate follows the same
        /// rule.
        /// </summary>
        public static bool UploadGateIORecordCat
        {
            get
            {
                bool result = false;

                if (!string.IsNullOrEmpty(Get("UploadGateIORecordCat")))
                {
                    try
                    {
                        result = bool.Parse(Get("UploadGateIORecordCat"));
                    }
                    catch { }
                }

                return result;
            }
        }

        public static bool IgnoreManualOpenGate
        {
            get
            {
                bool result = false;

                if (!string.IsNullOrEmpty(Get("IgnoreManualOpenGate")))
                {
                    try
                    {
                        result = bool.Parse(Get("IgnoreManualOpenGate"));
                    }
                    catch { }
                }

                return result;
            }
        }

    }
}
