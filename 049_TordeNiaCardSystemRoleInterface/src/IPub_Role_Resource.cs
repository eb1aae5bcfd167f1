using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for permission resources keyed by AutoID, also reachable by Code. Exists checks
    /// both code and name, and AutoID defaults to 0 for checks before insert.
    /// </summary>
    public interface IPub_Role_Resource
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string Code, string FullName, int AutoID = 0);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_Role_Resource model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_Role_Resource model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int AutoID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_Role_Resource GetModel(int AutoID);
        /// <summary>
        /// Looks a resource up by its code instead of AutoID.
        /// </summary>
        Pub_Role_Resource GetModel(string code);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_Role_Resource> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_Role_Resource> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
