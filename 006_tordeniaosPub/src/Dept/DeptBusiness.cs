/*
 * Business-layer facade over department data. Each public method forwards its arguments unchanged
 * to a DeptDao and returns that DAO's result, so filtering, tree building and SQL all live in the
 * DAO implementation. The DAO is obtained lazily through ObjectFactory on first use and cached in
 * a field for the lifetime of the instance.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace tordenia.os.Pub.Dept
{
    public class DeptBusiness : DeptService
    {
        /// <summary>
        /// Cached DAO; it stays null until the DeptDao property is first read.
        /// </summary>
        private DeptDao _deptDao;

        /// <summary>
        /// Every method goes through this getter, so in single-threaded use the factory lookup runs
        /// once per instance and later calls reuse the same DAO.
        /// </summary>
        private DeptDao DeptDao
        {
            get
            {
                if (_deptDao == null)
                {
                    _deptDao = ObjectFactory.GetDao<DeptDao>();
                }
                return _deptDao;
            }
        }

        /// <summary>
        /// 根据部门名称获取部门对象
        /// </summary>
        /// <param name="deptNmae"> 部门名称</param>
        /// <returns>部门对象</returns>
        public DeptModel GetDeptFromDeptName(string deptNmae)
        {
            return DeptDao.GetDeptFromDeptName(deptNmae);
        }

        /// <summary>
        /// 获取部门的最大版本号
        /// </summary>
        /// <returns></returns>
        public int GetVersion()
        {
            return DeptDao.GetVersion();
        }

        /// <summary>
        /// 根据部门ID获取部门
        /// </summary>
        /// <param name="deptID"></param>
        /// <returns></returns>
        public DeptModel GetDept(int deptID)
        {
            return DeptDao.GetDept(deptID);
        }

        /// <summary>
        /// 获取部门列表
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <returns></returns>
        public List<DeptModel> GetDeptList(DeptConditionModel condition)
        {
            return DeptDao.GetDeptList(condition);
        }

        /// <summary>
        /// 添加部门
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddDept(DeptModel model)
        {
            return DeptDao.AddDept(model);
        }

        /// <summary>
        /// 修改部门
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int UpdateDept(DeptModel model)
        {
            return DeptDao.UpdateDept(model);
        }

        /// <summary>
        /// 根据第三方ID分配客户端的父ID
        /// </summary>
        /// <returns></returns>
        public int UpdatePDeptIdByThirdPartyId()
        {
            // Returns the DAO's count as-is; no model or tree is built here.
            return DeptDao.UpdatePDeptIdByThirdPartyId();
        }
    }
}
