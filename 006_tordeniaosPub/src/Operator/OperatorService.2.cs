using System.Collections.Generic;
using System.ServiceModel;
using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.Pub.Operator
{
    /// <summary>
    /// WCF contract for operators. IsExist has no [OperationContract], so WCF clients cannot call
    /// it.
    /// </summary>
    [ServiceContract]
    public interface OperatorService
    {
        /// <summary>
        /// 检查是否存在
        /// </summary>
        /// <returns></returns>
        bool IsExist(string name);

        /// <summary>
        /// 增加操作员
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool AddOperator(OperatorModel model);

        /// <summary>
        /// Looks up an operator by numeric ID.
        /// </summary>
        [OperationContract]
        OperatorModel GetOperatorByID(int operID);

        /// <summary>
        /// Looks up an operator by operator number.
        /// </summary>
        [OperationContract]
        OperatorModel GetOperatorByNo(string operNo);

        /// <summary>
        /// Looks up an operator by user number.
        /// </summary>
        [OperationContract]
        OperatorModel GetOperatorByUserNo(string userNo);

        /// <summary>
        /// Looks up an operator by card ID.
        /// </summary>
        [OperationContract]
        OperatorModel GetOperatorByCardID(string cardID);

        /// <summary>
        /// Lists the operators that match the condition.
        /// </summary>
        [OperationContract]
        List<OperatorModel> GetOperatorList(OperatorConditionModel condition);
    }
}
