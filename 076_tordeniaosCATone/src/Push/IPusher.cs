using System.Collections.Generic;
using tordenia.os.Util;
namespace tordenia.os.CATone.Push
{
    /// <summary>
    /// 消息推送接口
    /// </summary>
    public interface IPusher
    {
        /// <summary>
        /// 推送消息
        /// </summary>
        /// <param name="receiverAddres">接受消息的地址（即唯一标识）</param>
        /// <returns>推送是否成功</returns>
        bool Push(List<string> receiverAddres);

    }
}
