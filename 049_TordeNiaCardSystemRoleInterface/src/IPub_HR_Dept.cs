using TordeNia.CardSystem.Role.Entity;
using System.Collections.Generic;

namespace TordeNia.CardSystem.Role.Interface
{
    /// <summary>
    /// Contract for departments keyed by DeptID. Besides the general Exists there are name-only
    /// lookups and a uniqueness test used for subsidiaries.
    /// </summary>
    public interface IPub_HR_Dept
    {
        /// <summary>
        /// 是否已存在
        /// </summary>
        bool Exists(string DeptName, int DeptID, int PDeptID, int orgType);

        /// <summary>
        /// Checks a name across all departments, with no parent, type or id to narrow it.
        /// </summary>
        bool ExistsName(string deptName);

        /// <summary>
        /// Looks up a department id from its name, so callers can work from a name when the id is
        /// not known.
        /// </summary>
        int GetDeptID(string deptName);

        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(Pub_HR_Dept model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(Pub_HR_Dept model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int DeptID);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        Pub_HR_Dept GetModel(int DeptID);

        /// <summary>
        /// 获得数据列表
        /// </summary>
        IList<Pub_HR_Dept> GetList();

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        IList<Pub_HR_Dept> GetList(int PageSize, int PageIndex, string Where, string OrderBy, ref int RecordCount);

        /// <summary>
        /// 业务的子公司唯一判断
        /// </summary>
        bool IsOnly(string deptName);
    }
}
