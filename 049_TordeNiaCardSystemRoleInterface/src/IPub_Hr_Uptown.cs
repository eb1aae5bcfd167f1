using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for uptowns keyed by UptownID. Exists checks name and number, with UptownID passed
    /// for edits; the paged list returns the total count.
    /// </summary>
    public interface IPub_Hr_Uptown
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string UpTown, int UptownNo, int UptownID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_Hr_Uptown model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_Hr_Uptown model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int UptownID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_Hr_Uptown GetModel(int UptownID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_Hr_Uptown> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_Hr_Uptown> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
