/*
 * Turns tokens like "#now", "#now+1d" or "#now-2m" into yyyy-MM-dd date strings based on today's
 * local date, and returns other strings trimmed.
 */
using System;
using System.Text.RegularExpressions;

namespace TordeNia.CardSystem.Report
{
    public static class StringExtensions
    {
        private const string _expDateTime = "^#(?<name>now)((?<num>[+-]\\d+)(?<format>[mdy]))*$";

        public static string Parse(this string str)
        {
            if (String.IsNullOrWhiteSpace(str)) return str;

            str = str.Trim();
            // Blank input is returned unchanged and non-# input is returned trimmed, so only
            // #-prefixed values become dates.
            if (str[0] != '#') return str;
            
            Match match = Regex.Match(str, _expDateTime, RegexOptions.IgnoreCase);
            string name = match.Groups["name"].Value;
            string number = match.Groups["num"].Value;
            // A repeated group keeps only its last capture, so "#now+1d-2m" yields num -2 and
            // format m. A failed match leaves all groups empty.
            string format = match.Groups["format"].Value;

            DateTime result = DateTime.Now.Date;

            int offset = 0;
            // Without an offset the result is today; this covers "#now" and any #-text that does
            // not match. The regex ignores case but these comparisons do not, so "#now+3D" also
            // gives today.
            if (!string.IsNullOrEmpty(number) && !string.IsNullOrEmpty(format))
            {
                offset = int.Parse(number);
                if (format == "d") result = result.AddDays(offset); else if (format == "m") result = result.AddMonths(offset); else if (format == "y") result = result.AddYears(offset);
            }

            return result.ToString("yyyy-MM-dd");
        }
    }
}
