/*
 * Copies a list of timelines by calling each element's own Clone and returning the results in a
 * new list, in the same order.
 */
using System.Collections.Generic;

namespace PELVOTO.Business.Models.Tariff
{
    public static class TimelineExtensions
    {
        public static List<Timeline> Clone(this List<Timeline> timelines)
        {
            List<Timeline> ret = new List<Timeline>();

            foreach (Timeline t in timelines)
            {
                ret.Add(t.Clone() as Timeline);
            }

            return ret;
        }
    }
}
