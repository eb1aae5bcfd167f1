/*
 * Describes one request to forward: the target address, the body, protocol and method codes, a
 * timeout, the content type, and numbering for sending a payload split into several packs. Every
 * exposed member is an optional DataMember, so a partial payload still deserializes and leaves
 * absent members at their defaults (null, 0). Each property is a plain pass-through to its field.
 * Nothing here validates that CurrPackNo lies within PackTotal, and nothing ties the pack fields
 * to Data.
 */
using System;
using System.Net;
using System.Runtime.Serialization;

namespace tordenia.os.CATone
{
    /// <summary>
    /// 请求转发模型
    /// </summary>
    [DataContract]
    public partial class ForwardParameterModel
    {
        private string address;
        private string data;
        /// <summary>
        /// RequestType and RequestMethod are bare int codes. This class defines no mapping from
        /// numbers to HTTP/HTTPS or POST/GET and rejects no value.
        /// </summary>
        private int requestType;
        private int requestMethod;
        /// <summary>
        /// The unit of Timeout is not fixed here. 0 is what an unset or omitted member leaves.
        /// </summary>
        private int timeout;
        private string contentType;
        private WebHeaderCollection headers;
        private long forwardSeqNo;
        /// <summary>
        /// PackNo groups the packs of one split payload, CurrPackNo marks one pack in that group,
        /// and PackTotal gives how many packs belong to it. ForwardSeqNo separately identifies the
        /// forwarded request.
        /// </summary>
        private long packNo;
        private int currPackNo;
        private int packTotal;

        /// <summary>
        /// 转发地址
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Address
        {
            set { this.address = value; }
            get { return this.address; }
        }
        /// <summary>
        /// 请求数据
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Data
        {
            set { this.data = value; }
            get { return this.data; }
        }
        /// <summary>
        /// 请求类型：HTTP/HTTPS
        /// </summary>
        [DataMember(IsRequired=false)]
        public int RequestType
        {
            set { this.requestType = value; }
            get { return this.requestType; }
        }
        /// <summary>
        /// 请求方式：POST/GET
        /// </summary>
        [DataMember(IsRequired = false)]
        public int RequestMethod
        {
            set { this.requestMethod = value; }
            get { return this.requestMethod; }
        }
        /// <summary>
        /// 等待应答超时时间
        /// </summary>
        [DataMember(IsRequired = false)]
        public int Timeout
        {
            set { this.timeout = value; }
            get { return this.timeout; }
        }
        /// <summary>
        /// ContentType
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ContentType
        {
            set { this.contentType = value; }
            get { return this.contentType; }
        }

        /// <summary>
        /// 转发序列号
        /// </summary>
        [DataMember(IsRequired = false)]
        public long ForwardSeqNo
        {
            set { this.forwardSeqNo = value; }
            get { return this.forwardSeqNo; }
        }
        /// <summary>
        /// 分包序列号
        /// </summary>
        [DataMember(IsRequired = false)]
        public long PackNo
        {
            set { this.packNo = value; }
            get { return this.packNo; }
        }

        /// <summary>
        /// 当前分包序号
        /// </summary>
        [DataMember(IsRequired = false)]
        public int CurrPackNo
        {
            set { this.currPackNo = value; }
            get { return this.currPackNo; }
        }

        /// <summary>
        /// 总包数
        /// </summary>
        [DataMember(IsRequired = false)]
        public int PackTotal
        {
            set { this.packTotal = value; }
            get { return this.packTotal; }
        }
        private static Object _currSeqNoLock = new Object();
    }
}
