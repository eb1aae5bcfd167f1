using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Duty
{
    /// <summary>
    /// Data-access contract for duties. Lookups return null when nothing matches.
    /// </summary>
    public interface DutyDao
    {
        /// <summary>
        /// 得到指定ID的职务信息
        /// </summary>
        /// <param name="dutyID">职务ID</param>
        /// <returns>职务信息,无则null。</returns>
        DutyModel GetDuty(int dutyID);

        /// <summary>
        /// 新增职务信息
        /// </summary>
        /// <param name="model">职务信息</param>
        /// <returns></returns>
        int AddDuty(DutyModel model);
        /// <summary>
        /// 修改职务信息
        /// </summary>
        /// <param name="model">职务信息</param>
        /// <returns></returns>
        int UpdateDuty(DutyModel model);

        /// <summary>
        /// 获取指定三方获取指定三方ID的职务信息
        /// </summary>
        /// <param name="thirdPartyId"></param>
        /// <returns>职务信息,无则null。</returns>
        DutyModel GetDutyBy(string thirdPartyId);

        /// <summary>
        /// 获取指定名称的职务信息
        /// </summary>
        /// <param name="dutyName"></param>
        /// <returns></returns>
        DutyModel GetDutyByName(string dutyName);

        /// <summary>
        /// Returns every duty, with no filtering.
        /// </summary>
        List<DutyModel> GetAllDuty();
    }
}
