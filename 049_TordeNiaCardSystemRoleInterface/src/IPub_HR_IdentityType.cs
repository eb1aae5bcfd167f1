using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;
using System.Data;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for identity types keyed by ITID. There are two Exists overloads, and Delete
    /// accepts either the id or the name.
    /// </summary>
    public interface IPub_HR_IdentityType
    {
        /// <summary>
        /// 获取最大ID
        /// </summary>
        DataSet GetMaxItid();
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string itName);

        /// <summary>
        /// Adds the id so an edit can test its name against other rows.
        /// </summary>
        bool Exists(string itName,int ITID);
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_HR_IdentityType model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_HR_IdentityType model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int ITID);

        /// <summary>
        /// Deletes by name instead of ITID, for callers that only hold the name.
        /// </summary>
        bool Delete(string itName);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_HR_IdentityType GetModel(int ITID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_HR_IdentityType> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_HR_IdentityType> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);
    }
}
