using System.Configuration;

namespace TordeNia.Common.Configuration
{
    /// <summary>
    /// appSettings reader; a missing key gives null.
    /// </summary>
    public class Config
    {
        public static string Get(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
