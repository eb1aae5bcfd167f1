/*
 * Formats a DateTime with dashes and 24-hour time, matching JsonUtil's date pattern.
 */
using System;

namespace MELTERIA.Unity.Extension
{
    public static class MudDateTimeExtension
    {
        public static string ToDashedString(this DateTime datetime)
        {
            return datetime.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
