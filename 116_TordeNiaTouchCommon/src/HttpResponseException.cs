/*
 * Declares an exception that only forwards a message, and optionally an inner exception, to
 * Exception.
 */
namespace TordeNia.Touch.Common
{
    using System;
    public class HttpResponseException:Exception
    {
        public HttpResponseException(string msg) : base(msg)
        {
        }
        public HttpResponseException(string msg, Exception ex) : base(msg,ex)
        {
        }
    }
}
