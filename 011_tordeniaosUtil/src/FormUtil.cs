/*
 * Builds a form title from configuration. The system-name key gives the system name alone, and any
 * other key gives "value - system name".
 */
using System;

namespace tordenia.os.Util
{
    public class FormUtil
    {
        public static string GetFormCaption(string key)
        {
            if(("lb.system.name").Equals(key))
            {
                return Config.Get("lb.system.name");
            }
            else
            {
                return string.Format("{0} - {1}", Config.Get(key), Config.Get("lb.system.name"));
            }
        }
    }
}
