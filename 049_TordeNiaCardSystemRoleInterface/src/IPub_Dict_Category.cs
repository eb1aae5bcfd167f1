using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for dictionary categories keyed by AutoID. Exists scopes the name to a parent PID;
    /// AutoID defaults to 0 for checks made before insert, when no row exists yet.
    /// </summary>
    public interface IPub_Dict_Category
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string FullName, int PID, int AutoID = 0);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_Dict_Category model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_Dict_Category model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int AutoID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_Dict_Category GetModel(int AutoID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_Dict_Category> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_Dict_Category> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
