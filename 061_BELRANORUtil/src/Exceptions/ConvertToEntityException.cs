/*
 * Defines a serializable ApplicationException subtype whose three constructors forward an optional
 * message and inner exception to the base class.
 */
using System;

namespace BELRANOR.Util.Exceptions
{
    /// <summary>
    /// 实体转换异常类型
    /// </summary>
    [Serializable]
    public class ConvertToEntityException : ApplicationException
    {
        public ConvertToEntityException() { }

        public ConvertToEntityException(string message) : base(message) { }

        public ConvertToEntityException(string message, Exception inner) : base(message, inner) { }
    }
}
