/*
 * Describes a discount permission for a parking business, and From can build one from a JSON
 * token. The properties are plain get/set wrappers grouped as platform, extension and maintenance
 * data. From fills only the platform group, AutoID through MaxValue except DefaultType, and leaves
 * every other property at its default. Required keys are converted strictly and throw on bad
 * input, while DiscountRate and MaxValue are optional and stay 0 when missing or empty.
 */
using tordenia.os.Util;
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Park.DiscountSet
{
    /// <summary>
    /// 权限折扣信息实体
    /// </summary>
    [DataContract]
    public class DiscountSetModel : ResultData
    {
        //平台属性
        private int _autoid;
        private int _businessid;
        private int _discountid;
        private String _discountname;
        private int _presenttype;
        /// <summary>
        /// Decimal, so From keeps fractional text such as 1.5 exactly.
        /// </summary>
        private decimal _discountrate;
        private int _maxvalue;
        private bool _defaulttype;
        //扩展属性
        private bool _licensed;
        private String _licensecardno;
        private bool _issuecoupon;
        private String _couponname;
        private String _remark;
        //系统维护属性
        private int _createoperid;
        private DateTime _createdate;
        private int _updateoperid;
        private DateTime _updatedate;
        /// <summary>
        /// 权限折扣信息自动ID主键
        /// </summary>
        [DataMember]
        public int AutoID
        {
            get { return _autoid; }
            set { _autoid = value; }
        }
        /// <summary>
        /// 车场编号
        /// </summary>
        [DataMember]
        public int BusinessID
        {
            get { return _businessid; }
            set { _businessid = value; }
        }
        /// <summary>
        /// 权限ID
        /// </summary>
        [DataMember]
        public int DiscountID
        {
            get { return _discountid; }
            set { _discountid = value; }
        }
        /// <summary>
        /// 权限名称
        /// </summary>
        [DataMember]
        public String DiscountName
        {
            get { return _discountname; }
            set { _discountname = value; }
        }
        /// <summary>
        /// 赠送时长类型
        /// 1:按金额
        /// 2:按时间
        /// </summary>
        [DataMember]
        public int PresentType
        {
            get { return _presenttype; }
            set { _presenttype = value; }
        }
        /// <summary>
        /// 折扣(0表示免费，1以上表示赠送分钟数)
        /// </summary>
        [DataMember]
        public decimal DiscountRate
        {
            get { return _discountrate; }
            set { _discountrate = value; }
        }
        /// <summary>
        /// 最大数值(总优惠/总赠送)
        /// </summary>
        [DataMember]
        public int MaxValue
        {
            get { return _maxvalue; }
            set { _maxvalue = value; }
        }
        /// <summary>
        /// 默认类型(0:非默认,1:默认)
        /// </summary>
        [DataMember]
        public bool DefaultType
        {
            // Not read by From, so a model built that way always has false here.
            get { return _defaulttype; }
            set { _defaulttype = value; }
        }
        /// <summary>
        /// 是否考核优惠授权员(0:不考核,1:考核)
        /// </summary>
        [DataMember]
        public bool Licensed
        {
            get { return _licensed; }
            set { _licensed = value; }
        }
        /// <summary>
        /// 授权卡号
        /// </summary>
        [DataMember]
        public String LicenseCardNo
        {
            get { return _licensecardno; }
            set { _licensecardno = value; }
        }
        /// <summary>
        /// 是否发放优惠劵(0:不发放,1:发放)
        /// </summary>
        [DataMember]
        public bool IssueCoupon
        {
            get { return _issuecoupon; }
            set { _issuecoupon = value; }
        }
        /// <summary>
        /// 优惠劵名称
        /// </summary>
        [DataMember]
        public String CouponName
        {
            get { return _couponname; }
            set { _couponname = value; }
        }
         /// <summary>
         /// 备注
         /// </summary>
        [DataMember]
        public String Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// 维护人
        /// </summary>
        [DataMember]
        public int CreateOperID
        {
            get { return _createoperid; }
            set { _createoperid = value; }
        }
        /// <summary>
        /// 维护时间
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }
        /// <summary>
        /// 最后维护人(都是同步数据时调用)
        /// </summary>
        [DataMember]
        public int UpdateOperID
        {
            get { return _updateoperid; }
            set { _updateoperid = value; }
        }
        /// <summary>
        /// 最后维护时间(都是同步数据时调用)
        /// </summary>
        [DataMember]
        public DateTime UpdateDate
        {
            get { return _updatedate; }
            set { _updatedate = value; }
        }

        /// <summary>
        /// Returns null for a null token. Otherwise it reads the keys one by one, so the first
        /// missing or malformed required key aborts the whole conversion with an exception.
        /// </summary>
        public static DiscountSetModel From(JToken data)
        {
            if (data == null) return null;
            DiscountSetModel model = new DiscountSetModel();
            // AutoID, BusinessID and DiscountID must exist and convert to int; a JSON number or
            // numeric string works, while a missing key or non-numeric text throws.
            model.AutoID = data["AutoID"].ToObject<int>();
            model.BusinessID = data["BusinessID"].ToObject<int>();
            model.DiscountID = data["DiscountID"].ToObject<int>();
            // Takes the token's text; a missing key throws instead of yielding null.
            model.DiscountName = data["DiscountName"].ToString();
            // Parsed from the token's text, so "2" and 2 both give 2, while "" or "2.0" throws
            // FormatException.
            model.PresentType = int.Parse(data["PresentType"].ToString());
            // Skipped when the key is absent or its text is empty, which leaves 0. For example,
            // "1.5" becomes 1.5m, parsed with the current culture's number format.
            if (data["DiscountRate"]!=null&&data["DiscountRate"].ToString() != "")         
            model.DiscountRate = Convert.ToDecimal(data["DiscountRate"].ToString());
            // Same optional handling as DiscountRate, but parsed with int.Parse, so "30" gives 30
            // and a fractional value throws.
            if (data["MaxValue"] != null && data["MaxValue"].ToString() != "")
            { model.MaxValue = int.Parse(data["MaxValue"].ToString()); }
            
           
            // Licensed, LicenseCardNo, IssueCoupon, CouponName, Remark and the create/update
            // fields are never set here, so they stay false, null, 0 or DateTime.MinValue.
            return model;
        }


    }

}
