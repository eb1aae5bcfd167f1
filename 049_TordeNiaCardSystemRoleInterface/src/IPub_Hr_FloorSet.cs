using System.Collections.Generic;
using TordeNia.CardSystem.Role.Entity;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for floor settings keyed by FloorID. Exists is scoped by CellID; FloorName is
    /// checked against the other floors.
    /// </summary>
    public interface IPub_Hr_FloorSet
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(int FloorID, int CellID, string FloorName);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_Hr_FloorSet model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_Hr_FloorSet model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int FloorID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_Hr_FloorSet GetModel(int FloorID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_Hr_FloorSet> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_Hr_FloorSet> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
