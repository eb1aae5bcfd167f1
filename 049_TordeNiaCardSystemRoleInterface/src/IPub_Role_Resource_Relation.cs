/*
 * Declares storage of role-to-resource links, each addressed by the pair RoleID and ResourceID
 * rather than by a single id, so existence checks and deletes take both values; Add reports
 * success as a bool instead of returning a new id, and lists come whole or paged.
 */
using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    public interface IPub_Role_Resource_Relation
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(int RoleID, int ResourceID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Add(Pub_Role_Resource_Relation model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int RoleID, int ResourceID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_Role_Resource_Relation> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_Role_Resource_Relation> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
