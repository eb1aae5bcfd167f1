/*
 * WCF contract that mirrors OperatorDao member for member.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace tordenia.os.Pub.Operator
{
    [ServiceContract]
    public interface OperatorService
    {
        /// <summary>
        /// IsExist has no [OperationContract], so WCF does not expose it as an operation, and only
        /// in-process callers of the interface can use it.
        /// </summary>
        bool IsExist(string name);
        [OperationContract]
        bool AddOperator(OperatorModel model);
        [OperationContract]
        OperatorModel GetOperatorByID(int operID);
        [OperationContract]
        OperatorModel GetOperatorByNo(string operNo);
        [OperationContract]
        OperatorModel GetOperatorByUserNo(string userNo);
        [OperationContract]
        OperatorModel GetOperatorByCardID(string cardID);
        [OperationContract]
        List<OperatorModel> GetOperatorList(OperatorConditionModel condition);
    }
}
