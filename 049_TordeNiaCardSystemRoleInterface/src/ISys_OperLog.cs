using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for operation log entries keyed by AutoID. Add returns the new id.
    /// </summary>
    public interface ISys_OperLog
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Sys_OperLog model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Sys_OperLog model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int AutoID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Sys_OperLog GetModel(int AutoID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Sys_OperLog> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Sys_OperLog> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
