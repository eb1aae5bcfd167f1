using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for staff change records keyed by AutoID. Exists takes no arguments, so it cannot
    /// check a particular record.
    /// </summary>
    public interface IPub_HR_Change
    {


        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists();

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_HR_Change model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_HR_Change model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int AutoID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_HR_Change GetModel(int AutoID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_HR_Change> GetList();
        /// <summary>
        /// Returns one page of change records and the total match count through RecordCount.
        /// </summary>
        IList<Pub_HR_Change> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
