using System;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 车机总队TordeNiaOs的报文解析器
    /// </summary>
    public partial class CatPackageParser : PackageParser
    {
    }
}
