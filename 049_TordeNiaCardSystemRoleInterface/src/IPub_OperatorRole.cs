using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for operator-role links keyed by OperID. Add returns nothing, so callers get no new
    /// id or success flag from it.
    /// </summary>
    public interface IPub_OperatorRole
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(int OperID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        void Add(Pub_OperatorRole model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_OperatorRole model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int OperID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_OperatorRole GetModel(int OperID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_OperatorRole> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_OperatorRole> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
