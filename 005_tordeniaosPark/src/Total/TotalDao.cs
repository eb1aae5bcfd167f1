using System;

namespace tordenia.os.Park.Total
{
    /// <summary>
    /// Total接口
    /// </summary>
    public interface TotalDao
    {
        /// <summary>
        /// 简报报表
        /// </summary>
        Park_Day_Brief_Model DayBriefQuery(DateTime begin, DateTime end );
        /// <summary>
        /// 简报报表(增加分页查询)
        /// </summary>
        Park_Day_Brief_Model DayBriefExt(DateTime begin, DateTime end);
    }
}
