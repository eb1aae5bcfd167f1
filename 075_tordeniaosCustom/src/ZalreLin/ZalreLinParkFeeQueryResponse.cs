using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZalreLin
{
    /// <summary>
    /// 停车费查询响应实体
    /// </summary>
    [DataContract]
    public class ZalreLinParkFeeQueryResponse
    {
        /// <summary>
        /// 卡号
        /// </summary>
        [DataMember(Name = "strCustomerNo")]
        public string StrCustomerNo { get; set; }

        /// <summary>
        /// 卡的绑定手机号
        /// </summary>
        [DataMember(Name = "strTele")]
        public string StrTele { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "strCardNo")]
        public string StrCardNo { get; set; }

        /// <summary>
        /// 客户名
        /// </summary>
        [DataMember(Name = "strCustomerName")]
        public string StrCustomerName { get; set; }

        /// <summary>
        /// 需要付的停车费
        /// </summary>
        [DataMember(Name = "decPayMoney")]
        public decimal DecPayMoney { get; set; }

        /// <summary>
        /// 优惠的停车费
        /// </summary>
        [DataMember(Name = "decDisMoney")]
        public decimal DecDisMoney { get; set; }

        /// <summary>
        /// 线上优惠券码（页面输入）
        /// </summary>
        [DataMember(Name = "strCoupon")]
        public string StrCoupon { get; set; }

        /// <summary>
        /// 优惠券优惠的金额
        /// </summary>
        [DataMember(Name = "decCouponMoney")]
        public decimal DecCouponMoney { get; set; }

        /// <summary>
        /// 扣除现金（web端充值的现金账户）
        /// </summary>
        [DataMember(Name = "decAccountMoney")]
        public decimal DecAccountMoney { get; set; }

        /// <summary>
        /// 扣除积分
        /// </summary>
        [DataMember(Name = "decScore")]
        public decimal DecScore { get; set; }

        /// <summary>
        /// 扣除积分抵扣的金额
        /// </summary>
        [DataMember(Name = "decScoreMoney")]
        public decimal DecScoreMoney { get; set; }

        /// <summary>
        /// 未付款
        /// </summary>
        [DataMember(Name = "decUnPayMoney")]
        public decimal DecUnPayMoney { get; set; }

        /// <summary>
        /// 当前时间
        /// </summary>
        [DataMember(Name = "dtNow")]
        public string DtNow { get; set; }
    }
}
