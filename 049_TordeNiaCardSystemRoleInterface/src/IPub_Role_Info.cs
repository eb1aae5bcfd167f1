using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for roles keyed by AutoID. Exists is given the role's own AutoID so an edit can be
    /// checked against other roles; Restore takes no arguments.
    /// </summary>
    public interface IPub_Role_Info
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string FullName, int AutoID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_Role_Info model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_Role_Info model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int AutoID);

        /// <summary>
        /// 还原
        /// </summary>
        bool Restore();

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_Role_Info GetModel(int AutoID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_Role_Info> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_Role_Info> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
