/*
 * Two data contracts for this bank. HZBankResponse is a plain pair of response code and message.
 * SecOrderInfoList is one second-level merchant's order entry: merchant id, order id, time,
 * description and amount. Every value is a string, so the contracts themselves do no format or
 * range checks.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.HZBank 
{
    /// <summary>
    /// 应答
    /// </summary>
    [Serializable]
    [DataContract]
    public class HZBankResponse
    {
        /// <summary>
        /// 应答码
        /// </summary>
        [DataMember(Name = "respCode")]
        public string RespCode {
            get;
            set;
        }

        /// <summary>
        ///应答描述
        /// </summary>
        [DataMember(Name = "respMsg")]
        public string RespMsg {
            get;
            set;
        }

        /// <summary>
        /// A parameterless constructor lets a serializer create the object and then fill RespCode
        /// and RespMsg from the payload.
        /// </summary>
        public HZBankResponse()
        {

        }

        /// <summary>
        /// Stores both values exactly as given, with no check for null or empty input.
        /// </summary>
        public HZBankResponse(string respCode, string respMsg)
        {
            this.RespCode = respCode;
            this.RespMsg = respMsg;
        }
    }

    /// <summary>
    /// 二维码订单信息
    /// </summary>
    [DataContract]
    public class SecOrderInfoList
    {
        /// <summary>
        /// 二级商户编号
        /// </summary>
        [DataMember(Name = "secMerId")]
        public string SecMerId {
            get; 
            set;
        }

        /// <summary>
        /// 二级商户订单号
        /// </summary>
        [DataMember(Name = "secOrderId")]
        public string SecOrderId {
            get;
            set;
        }

        /// <summary>
        /// 下单时间
        /// </summary>
        [DataMember(Name = "secOrderTime")]
        public string SecOrderTime {
            get; 
            set;
        }

        /// <summary>
        /// 商品描述
        /// </summary>
        [DataMember(Name = "secOrderBody")]
        public string SecOrderBody {
            get;
            set;
        }

        /// <summary>
        ///二级商户交易金额
        /// </summary>
        [DataMember(Name = "secTxnAmt")]
        public string SecTxnAmt {
            // The amount is a string, so its format is whatever the payload or the caller
            // supplies.
            get;
            set;
        }
    }
}
