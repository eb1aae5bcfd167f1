using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for cells keyed by CellID, which sit under a building. Exists is scoped by BuildID
    /// and checks name and number, with CellID passed for edits.
    /// </summary>
    public interface IPub_Hr_Cell
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(int BuildID, string Cells, int CellNo, int CellID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_Hr_Cell model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_Hr_Cell model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int CellID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_Hr_Cell GetModel(int CellID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_Hr_Cell> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_Hr_Cell> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);

        /// <summary>
        /// Paged query that returns cell view rows, with the total match count.
        /// </summary>
        IList<VW_HR_Cell> GetListVW(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
