using System;

namespace ALROREN.Monitor.CaCenter
{
    /// <summary>
    /// CaCenter数据请求异常
    /// </summary>
    public class HttpResponseException : Exception
    {
        /// <summary>
        /// CaCenter数据请求异常
        /// </summary>
        /// <param name="msg"></param>
        public HttpResponseException(string msg)
            : base(msg)
        {

        }
        /// <summary>
        /// CaCenter数据请求异常
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="ex"></param>
        public HttpResponseException(string msg, Exception ex)
            : base(msg, ex)
        {

        }
    }
}
