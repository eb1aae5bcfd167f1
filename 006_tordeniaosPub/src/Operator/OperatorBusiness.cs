/*
 * Exposes operator lookups and creation as a service by handing each call straight to an operator
 * data access object, which is fetched once from ObjectFactory and cached in a field for the life
 * of this instance. No method adds checks or changes results, so null inputs, missing rows and
 * failures behave exactly as the data access object makes them.
 */
using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.Pub.Operator
{
    /// <summary>
    /// 操作员业务服务
    /// </summary>
    public class OperatorBusiness : OperatorService
    {
        #region - Internal Properties -
        /// <summary>
        /// Stays null until the OperatorDao property is first read; every service method goes
        /// through that property, never this field.
        /// </summary>
        private OperatorDao _operatorDao = null;
        /// <summary>
        /// 操作员数据访问对象
        /// </summary>
        private OperatorDao OperatorDao
        {
            get
            {
                // First access creates the object through ObjectFactory; later accesses return the
                // same instance, so all calls on one business object share it.
                if (_operatorDao == null)
                {
                    _operatorDao = ObjectFactory.GetDao<OperatorDao>();
                }
                return _operatorDao;
            }
        }
        #endregion
        #region - Service -
        /// <summary>
        /// 判断指定操作员名称是否存在。
        /// </summary>
        public bool IsExist(string name)
        {
            return OperatorDao.IsExist(name);
        }
        /// <summary>
        /// 新增操作员信息
        /// </summary>
        /// <param name="model">操作员模型</param>
        /// <returns>是否新增成功。</returns>
        public bool AddOperator(OperatorModel model)
        {
            return OperatorDao.AddOperator(model);
        }
        /// <summary>
        /// 根据操作员ID获取操作员详细信息。
        /// </summary>
        /// <param name="operID">操作员ID</param>
        /// <returns>操作员模型</returns>
        public OperatorModel GetOperatorByID(int operID)
        {
            return OperatorDao.GetOperatorByID(operID);
        }
        /// <summary>
        /// 根据操作员编号获取操作员详细信息
        /// </summary>
        /// <param name="operNo">操作员编号</param>
        /// <returns>操作员模型</returns>
        public OperatorModel GetOperatorByNo(string operNo)
        {
            return OperatorDao.GetOperatorByNo(operNo);
        }
        /// <summary>
        /// 根据用户编号获取操作员信息
        /// </summary>
        /// <param name="userNo">用户编号</param>
        /// <returns>操作员模型，未获取到或出现异常时返回null</returns>
        public OperatorModel GetOperatorByUserNo(string userNo)
        {
            // Hands back whatever the data access object returns, with no null check or error
            // handling added here.
            return OperatorDao.GetOperatorByUserNo(userNo);
        }
        /// <summary>
        /// 根据卡ID获取操作员详细信息
        /// </summary>
        /// <param name="cardID">卡ID</param>
        /// <returns>操作员模型</returns>
        public OperatorModel GetOperatorByCardID(string cardID)
        {
            return OperatorDao.GetOperatorByCardID(cardID);
        }
        /// <summary>
        /// 获取用户列表。
        /// </summary>
        /// <param name="condition">列表查询条件</param>
        /// <returns>按条件满足用户详细信息列表</returns>
        public List<OperatorModel> GetOperatorList(OperatorConditionModel condition)
        {
            return OperatorDao.GetOperatorList(condition);
        }
        #endregion
    }
}
