using tordenia.os.Common;
using tordenia.os.Util;

namespace tordenia.os.CATone.Log
{
    /// <summary>
    /// 升级日志数据访问对象MySql实现
    /// </summary>
    public class UpgradeLogDaoMySql : UpgradeLogDaoSqlServer
    {
    }
}
