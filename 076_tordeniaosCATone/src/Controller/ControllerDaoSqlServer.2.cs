using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using tordenia.os.Util;

namespace tordenia.os.CATone.Controller
{
    public partial class ControllerDaoSqlServer : DaoBase, ControllerDao, DBResultSetProcessor
    {
    }
}
