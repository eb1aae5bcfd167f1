using tordenia.Util.Secure.Sand;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.SandPay
{
    /// <summary>
    /// 网关下单
    /// </summary>
    [Serializable]
    [DataContract]
    public class SandPayB2CRequest
    {
        /// <summary>
        /// 授权码，固定值为：#
        /// </summary>
        [DataMember(Name = "auth_code")]
        public string AuthCode { get; set; }

        /// <summary>
        /// 创建服务的服务器IP
        /// </summary>
        [DataMember(Name = "create_ip")]
        public string CreateIp { get; set; }
        
        /// <summary>
        /// 传入的是现代时间日期，格式：yyyyMMddHHmmss,sandpayB2CRequest
        /// </summary>
        [DataMember(Name = "create_time")]
        public string CreateTime { get; set; }

        /// <summary>
        /// PayWay.PayWay_B2C
        /// </summary>
        [DataMember(Name = "pay_way")]
        public string PayWay { get; set; }

        /// <summary>
        /// 订单总金额 单位（分）
        /// </summary>
        [DataMember(Name = "total_amount")]
        public double TotalAmount { get; set; }

        /// <summary>
        /// 外部订单号,
        /// 下单接口和查单接口是通过外部订单号关联订单关系的，
        /// 必须保证订单在接入方系统的唯一性。
        /// </summary>
        [DataMember(Name = "out_order_no")]
        public string OutOrderNo { get; set; }

        /// <summary>
        /// 商品标题
        /// 标题长度存在限制，超出预定字符的部分将被截断
        /// </summary>
        [DataMember(Name = "subject")]        
        public string Body { get; set; }

        /// <summary>
        /// 门店编号 可选
        /// </summary>
        [DataMember(Name = "store_id")]
        public string StoreId { get; set; }

        /// <summary>
        /// 后台通知地址,类型只能为string
        /// </summary>
        [DataMember(Name = "notify_url")]
        public string NotifyUrl { get; set; }
    }
}
