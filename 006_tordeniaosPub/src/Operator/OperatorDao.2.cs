using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Operator
{
    /// <summary>
    /// Data-access contract for operators. IsExist checks whether a name is already taken before
    /// AddOperator is called.
    /// </summary>
    public interface OperatorDao
    {
        /// <summary>
        /// 查询名字是否存在
        /// </summary>
        /// <returns></returns>
        bool IsExist(string name);
        
        /// <summary>
        /// 增加操作员
        /// </summary>
        /// <returns></returns>
        bool AddOperator(OperatorModel model);

        /// <summary>
        /// Looks up an operator by numeric ID.
        /// </summary>
        OperatorModel GetOperatorByID(int operID);

        /// <summary>
        /// Looks up an operator by operator number.
        /// </summary>
        OperatorModel GetOperatorByNo(string operNo);

        /// <summary>
        /// Looks up an operator by user number.
        /// </summary>
        OperatorModel GetOperatorByUserNo(string userNo);

        /// <summary>
        /// Looks up an operator by card ID.
        /// </summary>
        OperatorModel GetOperatorByCardID(string cardID);

        /// <summary>
        /// Lists the operators that match the condition.
        /// </summary>
        List<OperatorModel> GetOperatorList(OperatorConditionModel condition);
    }
}
