using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for rooms keyed by RoomID, which sit under a cell. Exists is scoped by CellID and
    /// checks name and number, with RoomID passed for edits.
    /// </summary>
    public interface IPub_Hr_Room
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(int CellID, string Room, int RoomNo, int RoomID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_Hr_Room model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_Hr_Room model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int RoomID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_Hr_Room GetModel(int RoomID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_Hr_Room> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_Hr_Room> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);

        /// <summary>
        /// Paged query that returns room view rows, with the total match count.
        /// </summary>
        IList<VW_HR_Room> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
