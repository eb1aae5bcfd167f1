using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for registered vehicles, keyed by an integer car id, with plate lookups and a
    /// separate history log of registration changes. Add and AddHistory return the new record id.
    /// </summary>
    public interface IPark_CarRegistration
    {
        /// <summary>
        /// Resolves a plate to its record id, so callers holding only a plate can reach GetModel or
        /// Delete.
        /// </summary>
        int GetAutoId(string plate);

        /// <summary>
        /// 是否已存在于备案表中
        /// </summary>
        bool Exists(string plate);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Park_CarRegistration model);

        /// <summary>
        /// 增加一条备案更新记录历史 添加成功返回该记录ID  
        /// </summary>
        int AddHistory(Park_CarRegistration model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(string plateNo);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Park_CarRegistration model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int carId);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Park_CarRegistration GetModel(int carId);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Park_CarRegistration> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Park_CarRegistration> GetList(int pageSize, int pageIndex, string where, string orderBy, ref int recordCount);
    }
}
