/*
 * Declares checks and reads over Sys_InfoSet entries: a duplicate test on type, item name and
 * value, a paged list with total count, and customer codes as a DataSet.
 */
using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.CardSystem.Role.Interface
{
    public interface ISys_InfoSet
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string SysType, string ItemName, string ItemValue, int AutoID = 0);

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Sys_InfoSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);

        /// <summary>
        /// 加载客户编号
        /// </summary>
        DataSet GetCustomerCode();
    }
}
