// Written for the build: settings the centre's services read from appSettings.
using System;
using System.Configuration;

namespace ALROREN.Center.Comm
{
    public static class ConfigUtil
    {
        /// <summary>Raised to have the program restart after running out of memory (the client subscribes; nothing in the
        /// tree raises it yet).</summary>
        public static event EventHandler OutOfMemoryExceptionHandler;

        /// <summary>The appSetting of the key (the Baidu gateway's BaiduMap.partnerid and BaiduMap.sk); null when unset.</summary>
        public static string Get(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        /// <summary>Most months a monthly card may be extended by (appSetting MaxMCardChargeMonths); 0 when unset.</summary>
        public static int MaxMCardChargeMonths
        {
            get
            {
                int months;
                return int.TryParse(ConfigurationManager.AppSettings["MaxMCardChargeMonths"], out months) ? months : 0;
            }
        }

        /// <summary>Whether the car park's details are pushed to the Baidu map (appSetting EnableBaiduMap); false when unset.</summary>
        public static bool EnableBaiduMap
        {
            get
            {
                bool enabled;
                return bool.TryParse(ConfigurationManager.AppSettings["EnableBaiduMap"], out enabled) && enabled;
            }
        }
    }
}
