using System.Collections.Generic;

namespace tordenia.os.CATone.Push
{
    /// <summary>
    /// Push returns only a bool, so the caller cannot tell which receivers failed.
    /// </summary>
    public interface IPusher
    {
        /// <summary>
        /// 消息数量增加时，推送消息
        /// </summary>
        /// <param name="receiverAddres">消息接收者地址列表</param>
        bool Push(List<string> receiverAddres);
    }
}
