using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Dept
{
    /// <summary>
    /// Data-access contract for departments.
    /// </summary>
    public interface DeptDao
    {
        /// <summary>
        /// Looks up a department by its name. The parameter name is kept as declared.
        /// </summary>
        DeptModel GetDeptFromDeptName(string deptNmae);

        /// <summary>
        /// Returns the department data version number.
        /// </summary>
        int GetVersion();

        /// <summary>
        /// 得到指定ID的部门信息
        /// </summary>
        /// <param name="deptID">部门ID</param>
        /// <returns>部门信息，无则null。</returns>
        DeptModel GetDept(int deptID);
        /// <summary>
        /// 根据条件得到部门集合
        /// </summary>
        /// <param name="condition">筛选条件</param>
        /// <returns>部门集合</returns>
        List<DeptModel> GetDeptList(DeptConditionModel condition);

        /// <summary>
        /// 新增部门信息
        /// </summary>
        /// <param name="model">部门信息</param>
        /// <returns></returns>
        int AddDept(DeptModel model);
        /// <summary>
        /// 修改部门信息
        /// </summary>
        /// <param name="model">部门信息</param>
        /// <returns></returns>
        int UpdateDept(DeptModel model);

        /// <summary>
        /// 做组织架构数据更新（上级部门id对应三方上级部门）
        /// </summary>
        /// <returns></returns>
        int UpdatePDeptIdByThirdPartyId();
    }
}
