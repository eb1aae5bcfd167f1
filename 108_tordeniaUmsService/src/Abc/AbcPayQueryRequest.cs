/*
 * Data contract for a payment query sent through the Abc request type: it carries the park ID,
 * plate number, a sequence number and the original transaction sequence number on top of what
 * AbcRequest defines. The constructor blanks every field, including the inherited partnerId, so
 * each required member starts as an empty string rather than null.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace tordenia.UmsService.Abc
{
    /// <summary>
    /// 支付查询请求
    /// 报文支付查询请求
    /// </summary>
    [Serializable]
    [DataContract]
    public class AbcPayQueryRequest : AbcRequest
    {
        private string _parkId;
        private string _carNo;
        private string _seqNo;
        private string _orgSeqNo;

        /// <summary>
        /// 构造函数给一些常用的属性赋默认值
        /// </summary>
        public AbcPayQueryRequest () {
            // partnerId is not declared in this class, so it belongs to AbcRequest; it is reset
            // here alongside this class's own four fields.
            partnerId = "";
            parkId    = "";
            carNo     = "";
            seqNo     = "";
            orgSeqNo  = "";
        }

        /// <summary>
        /// 停车场ID
        /// </summary>
        [DataMember(IsRequired = true)]
        public string parkId {
            get { return _parkId; }
            set { _parkId = value; }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember (IsRequired = true)]
        public string carNo {
            get { return _carNo; }
            set { _carNo = value; }
        }

        [DataMember (IsRequired = true)]
        public string seqNo {
            get { return _seqNo; }
            set { _seqNo = value; }
        }

        /// <summary>
        /// 原交易流水号， 在分阶段支付中传输orderId
        /// </summary>
        [DataMember(IsRequired = true)]
        public string orgSeqNo {
            get { return _orgSeqNo; }
            set { _orgSeqNo = value; }
        }
    }
}
