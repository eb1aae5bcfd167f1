namespace tordenia.os.CATone
{
    using System;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Threading;

    /// <summary>
    /// Settings for forwarding one web request, optionally split into numbered packets. Every
    /// member is optional in the data contract.
    /// </summary>
    [DataContract]
    public class ForwardParameterModel
    {
        /// <summary>
        /// Shared sequence counter for all instances. It is guarded by _currSeqNoLock.
        /// </summary>
        private static long _currSeqNo = 0L;
        private static object _currSeqNoLock = new object();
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

        /// <summary>
        /// Defaults are a timeout of 10000 and form-urlencoded content.
        /// </summary>
        public ForwardParameterModel()
        {
            this.Timeout = 0x2710;
            this.ContentType = "application/x-www-form-urlencoded";
        }

        /// <summary>
        /// Chains to the default constructor, so the default timeout and content type apply.
        /// </summary>
        public ForwardParameterModel(string address, string data) : this()
        {
            this.Address = address;
            this.Data = data;
        }

        /// <summary>
        /// Does not chain to the default constructor. Timeout and content type come only from the
        /// arguments.
        /// </summary>
        public ForwardParameterModel(string address, string data, int timeout, string contentType)
        {
            this.Address = address;
            this.Data = data;
            this.Timeout = timeout;
            this.ContentType = contentType;
        }

        /// <summary>
        /// Returns the current value and then increments it. The first call returns 0, the next 1,
        /// and so on. The lock keeps concurrent callers from receiving the same number.
        /// </summary>
        public static long NewSeqNo()
        {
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
        [DataMember(IsRequired=false)]
        public string Address
        {
            get => 
                this._address;
            set => 
                this._address = value;
        }
        [DataMember(IsRequired=false)]
        public string ContentType
        {
            get => 
                this._contentType;
            set => 
                this._contentType = value;
        }
        [DataMember(IsRequired=false)]
        public int CurrPackNo
        {
            get => 
                this._currPackNo;
            set => 
                this._currPackNo = value;
        }
        [DataMember(IsRequired=false)]
        public string Data
        {
            get => 
                this._data;
            set => 
                this._data = value;
        }
        [DataMember(IsRequired=false)]
        public long ForwardSeqNo
        {
            get => 
                this._forwardSeqNo;
            set => 
                this._forwardSeqNo = value;
        }
        /// <summary>
        /// WebHeaderCollection is serialised as part of the contract, so the headers travel with
        /// the request settings.
        /// </summary>
        [DataMember(IsRequired=false)]
        public System.Net.WebHeaderCollection Headers
        {
            get => 
                this._headers;
            set => 
                this._headers = value;
        }
        [DataMember(IsRequired=false)]
        public long PackNo
        {
            get => 
                this._packNo;
            set => 
                this._packNo = value;
        }
        /// <summary>
        /// Together with CurrPackNo and PackNo, this describes the position of this part in a split
        /// transfer.
        /// </summary>
        [DataMember(IsRequired=false)]
        public int PackTotal
        {
            get => 
                this._packTotal;
            set => 
                this._packTotal = value;
        }
        [DataMember(IsRequired=false)]
        public int RequestMethod
        {
            get => 
                this._requestMethod;
            set => 
                this._requestMethod = value;
        }
        [DataMember(IsRequired=false)]
        public int RequestType
        {
            get => 
                this._requestType;
            set => 
                this._requestType = value;
        }
        [DataMember(IsRequired=false)]
        public int Timeout
        {
            get => 
                this._timeout;
            set => 
                this._timeout = value;
        }
    }
}
