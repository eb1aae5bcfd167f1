/*
 * Extends the common exception with a numeric error code and message, and turns them into a result
 * object with the same code and message.
 */
using System;

namespace tordenia.os.Util
{
    public class CAException : TordeNia.Common.CAException
    {
        public CAException(int code, string message) : base(code, message)
        {
        }

        public CAException(int code, string message, Exception ex) : base(code, message, ex)
        {
        }

        public os.Util.ResResult ToResResult()
        {
            // Code and Message are inherited from the base exception, so each constructor's
            // arguments pass straight through.
            return new os.Util.ResResult(Code, Message);
        }

        /// <summary>
        /// 只带消息的异常，错误码为 1
        /// </summary>
        public CAException(string message) : base(1, message)
        {
        }
    }
}
