using System.Runtime.Serialization;

namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// 查询订单应答结果
    /// </summary>
    [System.Serializable]
    [DataContractAttribute]
    public class QueryTransResponse
    {
        /// <summary>
        /// 应用ID
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public string appid { get; set; }
        /// <summary>
        /// 服务商户号
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public string sp_mchid { get; set; }
        /// <summary>
        /// 商品描述
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public string description { get; set; }
        /// <summary>
        /// 订单生成时间
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public string create_time { get; set; }
        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public string out_trade_no { get; set; }
        /// <summary>
        /// 微信支付订单号
        /// 当trade_state为PAY_SUCCESS时返回
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public string transaction_id { get; set; }
        /// <summary>
        /// 交易状态
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public string trade_state { get; set; }
        /// <summary>
        /// 交易状态描述
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public string trade_state_description { get; set; }
        /// <summary>
        /// 支付完成时间
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public string success_time { get; set; }
        /// <summary>
        /// 付款银行
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public string bank_type { get; set; }
        /// <summary>
        /// 用户是否已免密
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public string user_repaid { get; set; }
        /// <summary>
        /// 商户数据包
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public string attach { get; set; }
        /// <summary>
        /// 支付场景
        /// 停车场景下返回PARKING
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public string trade_scene { get; set; }
        /// <summary>
        /// 停车场景附加信息
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public ParkingInfo parking_info { get; set; }
        /// <summary>
        /// 支付者
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public Payer payer { get; set; }
        /// <summary>
        /// 订单金额信息
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public Amount amount { get; set; }
        /// <summary>
        /// 优惠功能
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public PromotionDetail promotion_detail { get; set; }
    }


    /// <summary>
    /// 查询车牌服务开通信息响应结果
    /// </summary>
    [System.Serializable]
    [DataContractAttribute]
    public class FindServicesResponse
    {
        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public string plate_number { get; set; }
        /// <summary>
        /// 车牌颜色
        /// BLUE  蓝色
        /// GREEN 绿色
        /// YELLOW 黄色
        /// BLACK 黑色
        /// WHITE 白色
        /// LIMEGREEN 黄绿色
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public string plate_color { get; set; }
        /// <summary>
        /// 服务开通时间
        /// ISO8601的时间格式：YYYY-MM-DDTHH:mm:ss+TIMEZONE
        /// 记录服务开通时间
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public string service_open_time { get; set; }
        /// <summary>
        /// 用户的OPENID
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public string openid { get; set; }
        /// <summary>
        /// 车牌服务开通状态
        /// OPENED 开通
        /// NOT_OPEN 未开启
        /// PAUSE 暂停
        /// </summary>
        [DataMemberAttribute(IsRequired = true)]
        public string service_state { get; set; }
    }
}
