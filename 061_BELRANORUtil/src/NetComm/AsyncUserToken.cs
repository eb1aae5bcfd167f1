using System;
using System.Net.Sockets;

namespace BELRANOR.Util.NetComm
{
    /// <summary>
    /// 保存异步操作需要的数据信息
    /// </summary>
    public class AsyncUserToken
    {
        /// <summary>
        /// 与客户端相连的Socket
        /// </summary>
        public Socket ConnectInstance { get; set; }

        /// <summary>
        /// 数据最后更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 已接收的或已发送的数据的实际长度
        /// </summary>
        public int DataLength { get; set; }
    }
}
