using System.Collections.Generic;

namespace ALROREN.Elev.Grant
{
    /// <summary>
    /// Data access for grant details, returning one model per stored row.
    /// </summary>
    public interface GrantDao
    {
        /// <summary>
        /// 查询明细列表
        /// </summary>
        /// <param name="grantId">授权定义ID</param>
        /// <returns>明细列表</returns>
        List<GrantDModel> GetGrantDList(int grantId);
    }
}
