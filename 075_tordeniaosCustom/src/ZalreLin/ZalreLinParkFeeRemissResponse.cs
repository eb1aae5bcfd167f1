/*
 * Holds the fee-remission reply from the ZalreLin service as a data contract. It covers the
 * customer's identity, the amounts paid and discounted, coupon, account and points values, and an
 * order number.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZalreLin
{
    /// <summary>
    /// Only members marked DataMember are serialised, under the camel-case names given. If a member
    /// is missing from a reply, its field keeps its default value.
    /// </summary>
    [DataContract]
    public class ZalreLinParkFeeRemissResponse
    {
        /// <summary>
        /// Each property only reads and writes its own backing field, with no checks or conversion.
        /// </summary>
        private string _StrCustomerNo;
        private string _StrTele;
        private string _StrCardNo;
        private string _StrCustomerName;
        /// <summary>
        /// All money and points values are decimal, so a missing member reads as 0 rather than
        /// null.
        /// </summary>
        private decimal _DecPayMoney;
        private decimal _DecDisMoney;
        private string _StrCoupon;
        private decimal _DecCouponMoney;
        private decimal _DecAccountMoney;
        private decimal _DecScore;
        private decimal _DecScoreMoney;
        private decimal _DecRemainScore;
        private string _StrIndentNo;

        /// <summary>
        /// The wire name keeps the str or dec prefix, but starts with a lower-case letter.
        /// </summary>
        [DataMember(Name = "strCustomerNo")]
        public string StrCustomerNo
        {
            get { return _StrCustomerNo; }
            set { _StrCustomerNo = value; }
        }

        [DataMember(Name = "strTele")]
        public string StrTele
        {
            get { return _StrTele; }
            set { _StrTele = value; }
        }

        [DataMember(Name = "strCardNo")]
        public string StrCardNo
        {
            get { return _StrCardNo; }
            set { _StrCardNo = value; }
        }

        [DataMember(Name = "strCustomerName")]
        public string StrCustomerName
        {
            get { return _StrCustomerName; }
            set { _StrCustomerName = value; }
        }

        [DataMember(Name = "decPayMoney")]
        public decimal DecPayMoney
        {
            get { return _DecPayMoney; }
            set { _DecPayMoney = value; }
        }

        [DataMember(Name = "decDisMoney")]
        public decimal DecDisMoney
        {
            get { return _DecDisMoney; }
            set { _DecDisMoney = value; }
        }

        [DataMember(Name = "strCoupon")]
        public string StrCoupon
        {
            get { return _StrCoupon; }
            set { _StrCoupon = value; }
        }

        [DataMember(Name = "decCouponMoney")]
        public decimal DecCouponMoney
        {
            get { return _DecCouponMoney; }
            set { _DecCouponMoney = value; }
        }

        [DataMember(Name = "decAccountMoney")]
        public decimal DecAccountMoney
        {
            get { return _DecAccountMoney; }
            set { _DecAccountMoney = value; }
        }

        [DataMember(Name = "decScore")]
        public decimal DecScore
        {
            get { return _DecScore; }
            set { _DecScore = value; }
        }

        [DataMember(Name = "decScoreMoney")]
        public decimal DecScoreMoney
        {
            get { return _DecScoreMoney; }
            set { _DecScoreMoney = value; }
        }

        [DataMember(Name = "decRemainScore")]
        public decimal DecRemainScore
        {
            get { return _DecRemainScore; }
            set { _DecRemainScore = value; }
        }

        [DataMember(Name = "strIndentNo")]
        public string StrIndentNo
        {
            get { return _StrIndentNo; }
            set { _StrIndentNo = value; }
        }
    }
}
