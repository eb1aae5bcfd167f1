using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace tordenia.os.Park.BusinessSet
{
    /// <summary>
    /// 功能描述：商家DAO实现
    /// </summary>
    public partial class BusinessSetDaoSqlServer : DaoBase, BusinessSetDao, DBResultSetProcessor
    {
    }
}
