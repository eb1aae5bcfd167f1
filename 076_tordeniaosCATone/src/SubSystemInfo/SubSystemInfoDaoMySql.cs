using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// MySQL has no ROW_NUMBER here, so only the list query differs. All other SQL is inherited.
    /// </summary>
    public partial class SubSystemInfoDaoMySql : SubSystemInfoDaoSqlServer
    {

#region 实现SubSystemInfoDao接口
        #endregion
    }
}
