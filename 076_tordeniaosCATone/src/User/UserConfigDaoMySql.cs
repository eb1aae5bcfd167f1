using System;
using tordenia.os.Util;
using tordenia.os.Common;
using String = System.String;

namespace tordenia.os.CATone.User
{
    /// <summary>
    /// 用户配置的访问接口MYSQL实现
    /// </summary>
    public class UserConfigDaoMySql : UserConfigDaoSqlServer
    {
    }
}
