using System.Collections.Generic;

namespace ALROREN.Elev.Grant
{
    /// <summary>
    /// Service entry point for reading all detail rows of one grant.
    /// </summary>
    public interface IGrantService
    {
        /// <summary>
        /// 查询授权明细
        /// </summary>
        /// <param name="grantId"></param>
        /// <returns></returns>
        List<GrantDModel> GetGrantDList(int grantId);
    }
}
