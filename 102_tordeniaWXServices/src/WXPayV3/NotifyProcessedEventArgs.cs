/*
 * Carries the raw notification body, fixed at construction, while Error is left for handlers to
 * set.
 */
using System;

namespace tordenia.WXServices.WXPayV3
{
    public class NotifyProcessedEventArgs : EventArgs
    {
        /// <summary>
        /// 处理失败时将异常消息返回给微信
        /// </summary>
        public string Error { set; get; }
        /// <summary>
        /// 支付结果通知的Body数据
        /// </summary>
        public string NotifyData { get; private set; }

        public NotifyProcessedEventArgs(string notifyData)
        {
            NotifyData = notifyData;
        }
    }
}
