using System;

using Newtonsoft.Json;

namespace tordenia.UmsService.Cmb
{
    /// <summary>
    /// 一网一码退款请求数据
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class CmbPayReFundRequestData
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "out_no")]
        public string OutNo { get; set; }

        /// <summary>
        /// 招行订单流水号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ord_no")]
        public string OrdNo { get; set; }

        /// <summary>
        /// 退款流水号
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "refund_out_no")]
        public string RefundOutNo { get; set; }

        /// <summary>
        /// 退款原因
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "refund_ord_name")]
        public string RefundOrderName { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "refund_amount")]
        public string RefundAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "remark")]
        public string Remark { get; set; }

        /// <summary>
        /// 商户注册密码
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "shop_pass")]
        public string ShopPass { get; set; }
    }
}
