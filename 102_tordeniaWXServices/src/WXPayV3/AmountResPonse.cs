/*
 * Models the amount block of a refund reply. Every money field is an integer count of fen, so a
 * total of 1000 means 10.00 yuan. The property names are the JSON keys exactly as written, so
 * renaming a property changes what it binds to. The integer fields are non-nullable, so one
 * missing from the reply reads as 0 rather than showing absence.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace tordenia.WXServices.WXPayV3
{
    public class AmountResPonse
    {
        /// <summary>
        /// 请求金额
        /// 订单总金额，单位为分
        /// true int32
        /// </summary>
        [DataMember(IsRequired = true)]
        public int total { get; set; }

        /// <summary>
        /// 实际退款金额,直连模式下等于入参退款金额；特约商户模式下等于退给用户的退款金额，小于等于入参退款金额，两者的差额为微信侧优惠部分的退款金额，由商家承担
        /// 退款金额
        /// 退款给用户的金额，不包含所有优惠券金额
        /// true int32
        /// </summary>
        [DataMember(IsRequired = true)]
        public int refund { get; set; }

        /// <summary>
        /// Lists the funding sources the refund draws on; it stays null when the reply omits it, so
        /// check it before iterating.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<FundsFromItem> from { get; set; }

        /// <summary>
        /// 用户支付金额
        /// 用户支付金额，单位为分
        ///true int32
        /// </summary>
        [DataMember(IsRequired = true)]
        public int payer_total { get; set; }

        /// <summary>
        /// 以指定币种表示的, 用户退款金额，单位为分
        /// true int32
        /// </summary>
        [DataMember(IsRequired = true)]
        public int payer_refund { get; set; }

        /// <summary>
        /// 去掉非充值代金券退款金额后的退款金额，单位为分，退款金额=申请退款金额-非充值代金券退款金额，退款金额<=申请退款金额
        /// true int32
        /// </summary>
        [DataMember(IsRequired = true)]
        public int settlement_refund { get; set; }

        /// <summary>
        /// 如果部分支付，代表剩余可退金额
        /// true int32
        /// </summary>
        [DataMember(IsRequired = true)]
        public int settlement_total { get; set; }

        /// <summary>
        /// 优惠退款金额<=退款金额，退款金额-代金券或立减优惠退款金额为现金，说明详见代金券或立减优惠，单位为分
        /// true int32
        /// </summary>
        [DataMember(IsRequired = true)]
        public int discount_refund { get; set; }

        /// <summary>
        /// 符合ISO 4217标准的三位字母代码，目前只支持人民币：CNY
        /// true string(16)
        /// </summary>
        [DataMember(IsRequired = true)]
        public string currency { get; set; }

        /// <summary>
        /// 手续费退款金额，单位为分
        /// false factor
        /// </summary>
        [DataMember(IsRequired = false)]
        public int refund_fee { get; set; }
    }
}
