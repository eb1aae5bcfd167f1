using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using tordenia.os.Pub;
using System.Data;
using System.Data.SqlClient;

namespace tordenia.os.CATone.SubSystemInfo
{
    /// <summary>
    /// Data access for Cat_SubSystemInfo rows; this class also maps each result row to a
    /// SubSystemInfoModel through ProcessResultSet.
    /// </summary>
    public partial class SubSystemInfoDaoSqlServer : DaoBase, SubSystemInfoDao, DBResultSetProcessor
    {

#region SQL定义
#endregion
#region DBResultSetProcessor 成员
#endregion
#region 自定义方法

        #endregion
    }
}
