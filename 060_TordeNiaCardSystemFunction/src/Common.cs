/*
 * Static helpers. Two of them move a DateTime's time of day onto a fixed date, one wraps text in a
 * red font tag, and GetAutoNo raises the last run of digits in a number string by one.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;

namespace TordeNia.CardSystem.Function
{
    public class Common
    {
        /// <summary>
        /// 转成默认日期
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime ToDefaultDate(DateTime dt)
        {
            // For 14:05:09.750 this parses 2008-09-03 14:05:09, so the milliseconds are dropped.
            // The string is read with the current culture's rules.
            return Convert.ToDateTime(string.Format("2008-09-03 {0}:{1}:{2}", dt.Hour, dt.Minute, dt.Second));
        }

        public static DateTime ToDefault1970(DateTime dt)
        {
            return Convert.ToDateTime(string.Format("1970-1-1 {0}:{1}:{2}", dt.Hour, dt.Minute, dt.Second));
        }

        public static string AddRed(string msg)
        {
            return "<font color='red'>" + msg + "</font>";
        }

        /// <summary>
        /// 自动变化单号
        /// </summary>
        /// <param name="No"></param>
        /// <returns></returns>
        public static string GetAutoNo(string No)
        {
            // Null, empty or whitespace input is returned unchanged.
            if (!string.IsNullOrWhiteSpace(No))
            {
                int NoCount = 0, rCount = 0;
                // A run of digits too large for Int32 makes Convert throw. The catch then leaves
                // NoCount at 0, which ends in an empty result.
                try
                {
                    #region  字母数字组合
                    string regexstr = @"\d+";
                    Regex r = new Regex(regexstr);
                    MatchCollection mc = r.Matches(No);
                    if (mc.Count > 0)
                    {
                        // Both branches take the last run of digits. For AB0099CD12 the runs are
                        // 0099 and 12, so NoCount is 12.
                        if (mc.Count > 1)
                        {
                            NoCount = Convert.ToInt32(mc[mc.Count - 1].Value);
                        }
                        else
                        {
                            NoCount = Convert.ToInt32(mc[0].Value);
                        }
                    }
                    #endregion
                }
                catch
                {
                }
                if (NoCount > 0)
                {
                    rCount = NoCount + 1;
                }
                if (rCount > 0)
                {
                    // LastIndexOf finds the last place the number's text appears. For AB0099CD12
                    // that is index 8, which gives AB0099CD13. Leading zeros are not part of that
                    // text, so A009 becomes A0010.
                    int idx = No.LastIndexOf(NoCount.ToString(), StringComparison.Ordinal);
                    No = No.Remove(idx, NoCount.ToString().Length).Insert(idx, rCount.ToString());
                }
                else
                {
                    // Input with no digits, or whose last run of digits is all zeros, ends here as
                    // an empty string.
                    No = "";
                }

            }
            return No;
        }
    }
}
