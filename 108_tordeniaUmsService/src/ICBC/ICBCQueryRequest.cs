/*
 * Holds the fields of an ICBC order-query request, serialized under the snake_case keys given in
 * each DataMember. Only out_trade_no and order_id set EmitDefaultValue to false, so either one is
 * omitted from the output while it is null. This lets a caller send just one of the two
 * identifiers. The other four keys are written even when null.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Web;
using Newtonsoft.Json;
using log4net;


using tordenia.Util;

namespace tordenia.UmsService.ICBC
{
    /// <summary>
    /// 订单查询请求
    /// </summary>
    [Serializable]
    [DataContract]
    public class ICBCQueryRequest
    {
        private string merId;

        private string outTradeNo;

        private string orderId;

        private string dealFlag;

        private string icbcAppid;

        private string merPrtclNo;

        /// <summary>
        /// 商户号
        /// </summary>
        [DataMember(Name = "mer_id")]
        public string MerId
        {
            get { return merId; }
            set { merId = value; }
        }

        /// <summary>
        /// 台账交易号，外部交易编号或订单号，可用工行网站的台账查询功能查询
        /// </summary>
        [DataMember(Name = "out_trade_no", EmitDefaultValue = false, IsRequired = false)]
        public string OutTradeNo
        {
            get { return outTradeNo; }
            set { outTradeNo = value; }
        }

        /// <summary>
        /// 商户或银行系统自动生成的唯一的交易编号。
        /// </summary>
        [DataMember(Name = "order_id", EmitDefaultValue = false, IsRequired = false)]
        public string OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        /// <summary>
        /// 订单查询标志，1表示先实时查询，实时查询不到，查询后台。0表示只查询本地数据库.
        /// </summary>
        [DataMember(Name = "deal_flag")]
        public string DealFlag
        {
            // Kept as a string, so any value other than the 1 or 0 described above is passed
            // through unchecked.
            get { return dealFlag; }
            set { dealFlag = value; }
        }

        /// <summary>
        /// appid
        /// </summary>
        [DataMember(Name = "icbc_appid")]
        public string IcbcAppid
        {
            get { return icbcAppid; }
            set { icbcAppid = value; }
        }

        /// <summary>
        /// 商户三方协议号
        /// </summary>
        [DataMember(Name = "mer_prtcl_no")]
        public string MerPrtclNo
        {
            get { return merPrtclNo; }
            set { merPrtclNo = value; }
        }

        /// <summary>
        /// Leaves all six fields null; nothing is defaulted, not even deal_flag.
        /// </summary>
        public ICBCQueryRequest() { }
    }
}
