using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// 优惠券信息
    /// </summary>
    public class PromotionDetailRefund
    {
        /// <summary>
        /// 券ID
        /// true string【1, 32】
        /// </summary>
        [DataMember(IsRequired = true)]
        public string promotion_id { get; set; }

        /// <summary>
        ///  GLOBAL：全场代金券 SINGLE：单品优惠
        ///  true string(16)
        /// </summary>
        [DataMember(IsRequired = true)]
        public string scope { get; set; }

        /// <summary>
        /// COUPON：代金券， 需要走结算资金的，如预充值的代金券 DISCOUNT：优惠券， 不走结算资金的，如手续费优惠券
        /// true string(16)
        /// </summary>
        [DataMember(IsRequired = true)]
        public string type { get; set; }

        /// <summary>
        /// 优惠券面额
        /// true int32
        /// </summary>
        [DataMember(IsRequired = true)]
        public int amount { get; set; }

        /// <summary>
        /// 优惠券退款金额
        /// true int32
        /// </summary>
        [DataMember(IsRequired = true)]
        public int refund_amount { get; set; }

        /// <summary>
        /// 单品列表
        /// 优惠商品发生退款时返回商品信息
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<GoodsDetail> goods_detail { set; get; }
    }
}
