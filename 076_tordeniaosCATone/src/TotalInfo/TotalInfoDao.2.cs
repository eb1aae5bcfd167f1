using System;
using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.TotalInfo
{
    /// <summary>
    /// Daily statistics counters keyed by area, TotalInfoType and date.
    /// </summary>
    public interface TotalInfoDao
    {
        /// <summary>
        /// Counts not-yet-viewed entries for the given areas only; the other overloads span all
        /// areas.
        /// </summary>
        int GetNewTotalCount(int[] areaIds, TotalInfoType infoType);
        int GetNewTotalCount(TotalInfoType infoType);
        /// <summary>
        /// Same as the single-type count, but limited to entries up to endDate.
        /// </summary>
        int GetNewTotalCount(TotalInfoType infoType, DateTime endDate);
        /// <summary>
        /// Records a single occurrence on occurDate.
        /// </summary>
        int AddTotalInfo(int areaId, TotalInfoType infoType, DateTime occurDate);
        /// <summary>
        /// Day-bucketed variant, so several occurrences on one date fall into the same daily entry.
        /// </summary>
        int AddTotalInfoByDay(int areaId, TotalInfoType infoType, DateTime occurDate);

        /// <summary>
        /// Marks the entries for these areas as viewed, so later GetNewTotalCount calls stop
        /// counting them.
        /// </summary>
        int MarkViewedTotalInfo(int[] areaIds, TotalInfoType infoType);
    }
}
