using System.Collections.Generic;
using tordenia.os.Util;

namespace tordenia.os.CATone.Shake
{
    public partial class ShakeDaoMySql : ShakeDaoSqlServer
    {
    }
}
