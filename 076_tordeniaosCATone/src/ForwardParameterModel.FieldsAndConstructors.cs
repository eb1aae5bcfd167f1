/*
 * Holds the settings for one forwarded request: address, body, timeout, content type, headers and
 * packet numbering. The constructors fill in defaults, and a static counter shared by all
 * instances hands out sequence numbers under a lock.
 */
namespace tordenia.os.CATone
{
    using System;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Threading;
    public partial class ForwardParameterModel
    {
        /// <summary>
        /// NewSeqNo returns the current value and then increments it, so the first call returns 0.
        /// </summary>
        private static long _currSeqNo = 0L;
        private string _address;
        private string _data;
        private int _requestType;
        private int _requestMethod;
        private int _timeout;
        private string _contentType;
        private System.Net.WebHeaderCollection _headers;
        private long _forwardSeqNo;
        private long _packNo;
        private int _currPackNo;
        private int _packTotal;

        public ForwardParameterModel()
        {
            // Defaults are a timeout of 0x2710 (10000) and a form-urlencoded content type.
            this.Timeout = 0x2710;
            this.ContentType = "application/x-www-form-urlencoded";
        }

        public ForwardParameterModel(string address, string data) : this()
        {
            this.Address = address;
            this.Data = data;
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so Timeout and ContentType
        /// come only from the arguments.
        /// </summary>
        public ForwardParameterModel(string address, string data, int timeout, string contentType)
        {
            this.Address = address;
            this.Data = data;
            this.Timeout = timeout;
            this.ContentType = contentType;
        }

        public static long NewSeqNo()
        {
            // The lock turns the read and the increment into one step across threads. If the
            // increment throws, the counter restarts and 1 is returned.
            lock (_currSeqNoLock)
            {
                try
                {
                    return _currSeqNo++;
                }
                catch (Exception)
                {
                    _currSeqNo = 1L;
                    return _currSeqNo;
                }
            }
        }
        /// <summary>
        /// Headers is marked optional for DataContract serialization.
        /// </summary>
        [DataMember(IsRequired=false)]
        public System.Net.WebHeaderCollection Headers
        {
            get => 
                this._headers;
            set => 
                this._headers = value;
        }
    }
}
