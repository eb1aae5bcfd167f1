using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Park.Operator {
    /// <summary>
    /// 操作员DAO接口
    /// </summary>
    public partial interface OperatorDao {
    }
}
