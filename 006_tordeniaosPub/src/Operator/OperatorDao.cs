/*
 * Data-access contract for operator records. An operator can be fetched by an int ID or by one of
 * three string keys, checked by name, added, or listed through a condition model.
 */
using System.Collections.Generic;

namespace tordenia.os.Pub.Operator
{
    public interface OperatorDao
    {
        bool IsExist(string name);
        bool AddOperator(OperatorModel model);
        OperatorModel GetOperatorByID(int operID);
        OperatorModel GetOperatorByNo(string operNo);
        OperatorModel GetOperatorByUserNo(string userNo);
        OperatorModel GetOperatorByCardID(string cardID);
        List<OperatorModel> GetOperatorList(OperatorConditionModel condition);
    }
}
