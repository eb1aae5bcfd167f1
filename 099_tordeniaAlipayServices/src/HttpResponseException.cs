using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace tordenia.AlipayServices
{
    /// <summary>
    /// tordenia.Util's name for tordenia.os.Util.HttpResponseException
    /// </summary>
    internal class HttpResponseException : tordenia.os.Util.HttpResponseException
    {
        public HttpResponseException(string msg) : base(msg) { }

        public HttpResponseException(string msg, Exception ex) : base(msg, ex) { }
    }
}
