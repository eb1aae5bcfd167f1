using System.Collections.Generic;

namespace ALROREN.Elev.TimeSect
{
    /// <summary>
    /// Service entry point for reading the per-day sections of one time group.
    /// </summary>
    public interface ITimeSectService
    {
        /// <summary>
        /// 查询作息组件明细
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        List<TimeSectDModel> GetTimeSectDList(int groupId);
    }
}
