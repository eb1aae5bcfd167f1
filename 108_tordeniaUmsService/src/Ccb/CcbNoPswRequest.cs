/*
 * Holds the fields shared by the no-password payment requests, written by the data-contract
 * serializer under upper-case wire names. KnownType lets that serializer accept the two listed
 * subclasses wherever this base type is declared. The default constructor sets MerFlag, and the
 * parameterized constructor chains to it before copying the merchant, POS, branch, authorization
 * and transaction-code values. TerMno1 and TerMno2 are not set by either constructor, so they stay
 * null unless a caller fills them.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.Ccb
{
    /// <summary>
    /// 建行无密支付请求基类
    /// </summary>
    [Serializable, KnownType(typeof(CcbNoPswPayRequest)), KnownType(typeof(CcbNoPswPreQueryRequest))]
    [DataContract]
    public class CcbNoPswRequest
    {
        /// <summary>
        /// （内网端口）固定为1, 来自外网均为0
        /// </summary>
        [DataMember(Name = "MERFLAG")]
        public string MerFlag { get; set; }
        /// <summary>
        /// 商户号
        /// （MERCHANTID）
        /// </summary>
        [DataMember(Name = "MERCHANTID")]
        public string MerChantId { get; set; }
        /// <summary>
        /// POS 号
        /// （POSID）
        /// </summary>
        [DataMember(Name = "POSID")]
        public string PosId { get; set; }
        /// <summary>
        /// 16 个0，与基
        /// 础包一致
        /// （TERMNO1）
        /// </summary>
        [DataMember(Name = "TERMNO1")]
        public string TerMno1 { get; set; }
        /// <summary>
        /// 16个0，与基
        /// 础包一致
        /// （TERMNO2）
        /// </summary>
        [DataMember(Name = "TERMNO2")]
        public string TerMno2 { get; set; }
        /// <summary>
        /// 分行号
        /// （BRANCHID）
        /// </summary>
        [DataMember(Name = "BRANCHID")]
        public string BranchId { get; set; }
        /// <summary>
        /// 授权编号（7053为空）
        /// （AUTHNO）
        /// </summary>
        [DataMember(Name = "AUTHNO")]
        public string AuthNo { get; set; }
        /// <summary>
        /// 交易码
        /// 7010、7011、7012、
        /// </summary>
        [DataMember(Name = "TXCODE")]
        public string TxCode { get; set; }

        /// <summary>
        /// The data-contract serializer does not run constructors when it deserializes, so this
        /// default only applies to objects created in code.
        /// </summary>
        public CcbNoPswRequest()
        {
            // Every object built through either constructor starts with the internal-port value
            // "1", so a request that comes from outside has to be changed to "0" after
            // construction.
            MerFlag = "1";
        }

        /// <summary>
        /// Chaining to this() sets MerFlag before the other fields are copied; the arguments are
        /// stored as given, so null or empty values pass through unchanged to serialization.
        /// </summary>
        public CcbNoPswRequest(string merChantId, string posId, string branchId, string authNo,string txCode)
            : this()
        {
            MerChantId = merChantId;
            PosId = posId;
            BranchId = branchId;
            AuthNo = authNo;
            TxCode = txCode;
        }
    }
}
