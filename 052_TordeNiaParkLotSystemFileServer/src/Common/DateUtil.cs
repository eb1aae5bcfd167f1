// TordeNia.ParkLotSystem.Common.DateUtil: the 14-digit date text (yyyyMMddHHmmss) the file server keeps its reboot time in (written for this build).
using System;
using System.Globalization;

namespace TordeNia.ParkLotSystem.Common
{
    public class DateUtil
    {
        const string LONG_DATETIME_TEXT_FORMAT = "yyyyMMddHHmmss";

        public static string ToLongText(DateTime dt)
        {
            return dt.ToString(LONG_DATETIME_TEXT_FORMAT);
        }

        public static DateTime FromLongText(string text)
        {
            return DateTime.ParseExact(text, LONG_DATETIME_TEXT_FORMAT, CultureInfo.InvariantCulture);
        }
    }
}
