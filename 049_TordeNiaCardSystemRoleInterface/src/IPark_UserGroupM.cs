/*
 * Declares reads of Park_UserGroupM records: one by group id, or one page with the total count
 * returned through RecordCount.
 */
using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    public interface IPark_UserGroupM
    {
        Park_UserGroupM GetModelByCache(int groupId);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Park_UserGroupM> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
