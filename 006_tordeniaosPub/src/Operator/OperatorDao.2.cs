using System.Collections.Generic;
using System.Data.Common;

namespace tordenia.os.Pub.Operator
{
    /// <summary>
    /// Data-access contract for operators. IsExist checks whether a name is already taken before
    /// AddOperator is called.
    /// </summary>
    public partial interface OperatorDao
    {
    }
}
