/*
 * An Exception that carries an integer Code fixed at construction; the second constructor also
 * keeps the inner exception that caused it.
 */
using System;

namespace TordeNia.Common
{
    /// <summary>
    /// 带错误码的异常（tordenia.os.Util.CAException 在此之上加 ToResResult）
    /// </summary>
    public class CAException : Exception
    {
        public int Code { get; private set; }

        public CAException(int code, string message) : base(message)
        {
            Code = code;
        }

        public CAException(int code, string message, Exception ex) : base(message, ex)
        {
            Code = code;
        }
    }
}
