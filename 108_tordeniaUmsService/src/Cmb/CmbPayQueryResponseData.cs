using System;
using System.Runtime.Serialization;


namespace tordenia.UmsService.Cmb
{
    /// <summary>
    ///   响应订单查询参数
    ///   
    ///   响应数据：当响应内容为：SUCCESS时，返回字符串与回调接口【订单支付查询响应参数】一致；
    ///   当响应内容为：FAILED时，返回字符串与回调接口【订单支付查询错误响应参数】一致；
    /// </summary>
    [Serializable]
    [DataContract]
    public class CmbPayQueryResponseData:CmbResponseData
    {
        /// <summary>
        /// 建议范围1~40。取值范围：
        /// pay：支付
        /// refund：退款
        /// </summary>
        [DataMember(Name = "ord_type")]
        public string OrdType { get; set; }
        /// <summary>
        /// 订单添加时间
        /// </summary>
        [DataMember(Name = "add_time")]
        public string AddTime { get; set; }
        /// <summary>
        /// 交易时间
        /// </summary>
        [DataMember(Name = "trade_time")]
        public string TradeTime { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DataMember(Name = "remark")]
        public string Remark { get; set; }
        /// <summary>
        /// 原支付订单号
        /// </summary>
        [DataMember(Name = "original_ord_no")]
        public string OriginalOrdNo { get; set; }
        //scr_id	N	String
        [DataMember(Name = "scr_id")]
        public string ScrId { get; set; }
        //shop_no	N	String
        [DataMember(Name = "shop_no")]
        public string ShopNo { get; set; }
    }
}
