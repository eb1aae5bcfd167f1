using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for type list entries whose ids are long. Exists takes an int AutoID defaulting to
    /// 0, while Add, Delete and GetModel use long.
    /// </summary>
    public interface ISys_TypeList
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string ItemName, int CategoryID, int AutoID = 0);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        long Add(Sys_TypeList model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Sys_TypeList model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(long AutoID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Sys_TypeList GetModel(long AutoID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Sys_TypeList> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Sys_TypeList> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
