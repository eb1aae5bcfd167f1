/*
 * Holds the fields shared by the B2C requests and lists the derived request types as known types,
 * so DataContract serialization can handle them where this base type is declared. Every
 * constructor sets MerFlag to "1", because the four-argument one chains to the parameterless one.
 * Neither constructor sets TerMno1 or TerMno2. CcbTradeUtil.GenerateSign serializes an instance
 * into a KEY=value&... string that uses the upper-case DataMember names below.
 */
using System;
using System.Runtime.Serialization;
using System.Net.Sockets;
using tordenia.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.UmsService.Ccb
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(CcbB2CPayRequest))]
    [KnownType(typeof(CcbB2CQueryRequest))]
    [KnownType(typeof(CcbB2CVoidPaymentRequest))]
    public class CcbB2CRequest
    {
        private string _merFlag;
        private string _merChantId;
        private string _posId;
        private string _terMno1;
        private string _terMno2;
        private string _branchId;
        private string _orderId;

        [DataMember(Name = "MERFLAG")]
        public string MerFlag { get => _merFlag; set => _merFlag = value; }
        
        [DataMember(Name = "MERCHANTID")]
        public string MerChantId { get => _merChantId; set => _merChantId = value; }

        [DataMember(Name = "POSID")]
        public string PosId { get => _posId; set => _posId = value; }

        [DataMember(Name = "TERMNO1")]
        public string TerMno1 { get => _terMno1; set => _terMno1 = value; }

        [DataMember(Name = "TERMNO2")]
        public string TerMno2 { get => _terMno2; set => _terMno2 = value; }

        [DataMember(Name = "BRANCHID")]
        public string BranchId { get => _branchId; set => _branchId = value; }

        [DataMember(Name = "ORDERID")]
        public string OrderId { get => _orderId; set => _orderId = value; }

        /// <summary>
        /// DataContractSerializer does not run this constructor when it builds instances, so a
        /// deserialized request's MerFlag comes only from the incoming data.
        /// </summary>
        public CcbB2CRequest()
        {
            this.MerFlag = "1";
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so MerFlag is already "1" before the four
        /// identifiers are copied in.
        /// </summary>
        public CcbB2CRequest(string merChantId, string posId, string branchId, string orderId):this()
        {
            this.MerChantId = merChantId;
            this.PosId = posId;
            this.BranchId = branchId;
            this.OrderId = orderId;
        }
    }
}
