using tordenia.os.Util;
using System;
using System.IO;

namespace tordenia.os.CATone.SubSystemInfo
{
    public partial class SubSystemInfoUtil
    {

#region 复制TcpServer
#endregion
    }
}
