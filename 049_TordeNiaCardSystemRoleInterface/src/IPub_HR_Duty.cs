using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for duties keyed by DutyID. Exists takes both name and id, so an edit can check its
    /// name against other rows; the paged list returns a total count.
    /// </summary>
    public interface IPub_HR_Duty
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string DutyName, int DutyID);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_HR_Duty model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_HR_Duty model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int DutyID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_HR_Duty GetModel(int DutyID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_HR_Duty> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_HR_Duty> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
