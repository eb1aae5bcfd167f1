using System;
using tordenia.os.Communicator;
using tordenia.os.Communicator.WebSockets;
using tordenia.os.CATone.IntercomRecord;
using tordenia.os.Util;
using tordenia.os.CATone.SysInfoSet;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 车安通websocket服务工具类
    /// </summary>
    public partial class CatWebSocketUtil
    {

#region 读取并判断是否启动服务
#endregion
    }
}
