/*
 * Folds a TimeSpan into a time of day, dropping whole days, so 26h becomes 02:00.
 */
using System;

namespace PELVOTO.Business.Models.Tariff
{
    public static class TimeSpanExtension
    {
        public static TimeSpan In24Hour(this TimeSpan span)
        {
            TimeSpan now = span;
            if (span < TimeSpan.Zero)
            {
                // Adds enough whole days to make the value non-negative: -2h has Days 0, so one
                // day gives 22:00, and -26h has Days -1, so two days give 22:00.
                now = span + TimeSpan.FromDays(Math.Abs(span.Days) + 1);
            }

            return new TimeSpan(0, now.Hours, now.Minutes, now.Seconds, now.Milliseconds);
        }
    }
}
