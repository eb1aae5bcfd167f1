using System.Collections.Generic;

namespace ALROREN.Elev.TimeSect
{
    /// <summary>
    /// Data access for the per-day time sections of one time group.
    /// </summary>
    public interface TimeSectDao
    {
        /// <summary>
        /// 查询明细列表
        /// </summary>
        /// <param name="groupId">作息组ID</param>
        /// <returns>明细列表</returns>
        List<TimeSectDModel> GetTimeSectDList(int groupId);
    }
}
