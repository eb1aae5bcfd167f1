using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.Dept
{
    /// <summary>
    /// WCF contract for departments. AddDept and UpdateDept return 0 for failure, 1 for success and
    /// 2 when the department already exists.
    /// </summary>
    [ServiceContract]
    public interface DeptService
    {       
        /// <summary>
        /// 根据部门名称获取部门信息
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DeptModel GetDeptFromDeptName(string deptNmae);

        /// <summary>
        /// Returns the department data version number.
        /// </summary>
        [OperationContract]
        int GetVersion();

        /// <summary>
        /// 得到指定ID的部门信息
        /// </summary>
        /// <param name="deptID">部门ID</param>
        /// <returns>返回部门信息，无则null。</returns>
        [OperationContract]
        DeptModel GetDept(int deptID);

        /// <summary>
        /// 根据条件筛选获取部门
        /// </summary>
        /// <param name="condition">筛选条件</param>
        /// <returns>符合条件的部门集合</returns>
        [OperationContract]
        List<DeptModel> GetDeptList(DeptConditionModel condition);

        /// <summary>
        /// 新增部门信息
        /// </summary>
        /// <param name="model">部门信息</param>
        /// <returns>0:失败，1：成功，2：部门已存在。</returns>
        [OperationContract]
        int AddDept(DeptModel model);

        /// <summary>
        /// 更新部门信息
        /// </summary>
        /// <param name="model">部门信息</param>
        /// <returns>0:失败，1：成功，2：部门已存在。</returns>
        [OperationContract]
        int UpdateDept(DeptModel model);

        /// <summary>
        /// Re-points each parent department ID to the department that matches the third-party
        /// parent ID, as described on the DAO method.
        /// </summary>
        [OperationContract]
        int UpdatePDeptIdByThirdPartyId();
    }
}
