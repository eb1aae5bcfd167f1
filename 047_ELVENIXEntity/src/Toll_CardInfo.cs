/*
 * Carries one card's settings: management and terminal card numbers, the opening site code, the
 * password and whether one is set, start and expiry dates, a loss number, consumption limit type
 * and value, recharge rule and mode, and a subsidy-card flag. The early properties use the private
 * fields declared at the top and the later ones are auto-properties. No logic links any of them.
 */
using System;

namespace ELVENIX.Entity
{
    /// <summary>
    /// Toll_CardInfo
    /// </summary>
    [Serializable]
    public class Toll_CardInfo
    {
        private string _cardno;
        private string _cardid;
        private string _tollcardid;
        private int? _opencnt;
        private string _tollpsw;
        private DateTime? _expirydate;
        private bool _hastollpsw;
        private int? _lcno;

        public Toll_CardInfo()
        { }

        /// <summary>
        /// 管理端卡号
        /// </summary>
        public string CardNo
        {
            set { _cardno = value; }
            get { return _cardno; }
        }
        /// <summary>
        /// 终端卡号
        /// </summary>
        public string CardID
        {
            set { _cardid = value; }
            get { return _cardid; }
        }
        /// <summary>
        /// 
        /// </summary>
        public string TollCardID
        {
            set { _tollcardid = value; }
            get { return _tollcardid; }
        }
        /// <summary>
        /// 开用户卡的餐厅站点代码
        /// </summary>
        public System.Nullable<int> OpenCnt
        {
            set { _opencnt = value; }
            get { return _opencnt; }
        }
        /// <summary>
        /// 卡密码
        /// </summary>
        public string TollPsw
        {
            set { _tollpsw = value; }
            get { return _tollpsw; }
        }


        /// <summary>
        /// 开卡日期
        /// </summary>
        public System.DateTime StartDateTime { get; set; }
        /// <summary>
        /// 卡截止日期
        /// </summary>
        public System.Nullable<System.DateTime> ExpiryDate
        {
            // Null when unset, whereas the non-nullable StartDateTime reads DateTime.MinValue
            // until set.
            set { _expirydate = value; }
            get { return _expirydate; }
        }
        /// <summary>
        /// 是否设置了卡密码
        /// </summary>
        public bool HasTollPsw
        {
            // Stored independently of TollPsw; this flag is not derived from whether TollPsw is
            // empty, so callers keep the two consistent.
            set { _hastollpsw = value; }
            get { return _hastollpsw; }
        }
        /// <summary>
        /// 挂失号
        /// </summary>
        public System.Nullable<int> LCNO
        {
            // Nullable, so an unassigned loss number reads null rather than 0.
            set { _lcno = value; }
            get { return _lcno; }
        }

        /// <summary>
        /// 限制类别
        /// </summary>
        public System.Nullable<int> ConsumeLimitType { get; set; }

        /// <summary>
        /// 限制值
        /// </summary>
        public System.Nullable<int> ConsumeLimitValue { get; set; }

        /// <summary>
        /// 充值规则ID
        /// </summary>
        public long RechargeRuleID
        {
            // A long, unlike the int RechargeType, so rule IDs beyond int range fit.
            set;
            get;
        }

        /// <summary>
        /// 充值模式ID
        /// </summary>
        public int RechargeType
        {
            set;
            get;
        }

        /// <summary>
        /// 是否补助卡
        /// </summary>
        public bool IsServant { set; get; }

    }
}
