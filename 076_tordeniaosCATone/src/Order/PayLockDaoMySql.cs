using tordenia.os.Util;
using tordenia.os.Common;

namespace tordenia.os.CATone.Order
{
    /// <summary>
    /// 收费表锁定信息数据操作类
    /// </summary>
    public class PayLockDaoMySql : PayLockDaoSqlServer
    {
    }
}
