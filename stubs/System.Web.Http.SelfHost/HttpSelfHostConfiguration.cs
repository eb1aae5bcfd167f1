// Replacement for Microsoft.AspNet.WebApi.SelfHost's HttpSelfHostConfiguration (package not served): the settings the callers set.
using System;

namespace System.Web.Http.SelfHost
{
    public class HttpSelfHostConfiguration : HttpConfiguration
    {
        public HttpSelfHostConfiguration(string baseAddress)
            : this(new Uri(baseAddress, UriKind.Absolute))
        {
        }

        public HttpSelfHostConfiguration(Uri baseAddress)
        {
            if (baseAddress == null) throw new ArgumentNullException("baseAddress");
            BaseAddress = baseAddress;
            MaxReceivedMessageSize = 65536;
            MaxConcurrentRequests = 100;
        }

        public Uri BaseAddress { get; private set; }

        /// <summary>Largest request body accepted; a larger one is answered 413.</summary>
        public long MaxReceivedMessageSize { get; set; }

        public int MaxConcurrentRequests { get; set; }
    }
}
