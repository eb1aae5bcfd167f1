using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for dictionary items keyed by AutoID. Exists scopes the name to a CategoryID;
    /// AutoID defaults to 0 so a check before insert passes no row of its own.
    /// </summary>
    public interface IPub_Dict_Info
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string FullName, int CategoryID, int AutoID = 0);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_Dict_Info model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_Dict_Info model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int AutoID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_Dict_Info GetModel(int AutoID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_Dict_Info> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_Dict_Info> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
