// Written for the build: settings the centre's services read from appSettings.
using System.Configuration;

namespace ALROREN.Center.Comm
{
    public static class ConfigUtil
    {
        /// <summary>Most months a monthly card may be extended by (appSetting MaxMCardChargeMonths); 0 when unset.</summary>
        public static int MaxMCardChargeMonths
        {
            get
            {
                int months;
                return int.TryParse(ConfigurationManager.AppSettings["MaxMCardChargeMonths"], out months) ? months : 0;
            }
        }
    }
}
