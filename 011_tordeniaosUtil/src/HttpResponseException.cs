/*
 * Adds nothing to Exception but its own type, so callers can catch response failures separately,
 * with or without an inner cause.
 */
using System;

namespace tordenia.os.Util
{
    /// <summary>
    /// 描述消息返回时的异常
    /// </summary>
    public class HttpResponseException : Exception
    {
        public HttpResponseException(string msg)
            : base(msg)
        {
        }

        public HttpResponseException(string msg, Exception ex)
            : base(msg, ex)
        {
        }
    }
}
