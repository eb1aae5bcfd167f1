/*
 * Holds one business's discount settings for a park and converts them to and from Json.NET
 * objects. From builds an instance from a JToken, skipping any optional key that is missing or an
 * empty string so that field keeps its default. ToJObject writes a smaller camelCase object back,
 * leaving out operator IDs of zero or below and empty dates. The two conversions are not
 * symmetric: ToJObject emits only a subset of the properties, and the amount balance is scaled by
 * 100 on the way in but not on the way out. The [DataMember] properties form a separate data
 * contract whose member names are the PascalCase property names.
 */
namespace tordenia.os.Park.BusinessSet
{
    using Newtonsoft.Json.Linq;
    using tordenia.os.Util;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Every property is a plain get/set over its private field with no validation, so values such
    /// as negative balances or an end date before the begin date are stored as given.
    /// </summary>
    [DataContract]
    public class BusinessSetModel : ResultData
    {
        private int parkID;
        private int businessID;
        private string businessName;
        private bool ifConsume;
        private bool ifScore;
        private string psw;
        /// <summary>
        /// Holds the amount balance as an integer scaled by 100 when read through From, so a source
        /// value of 12.34 is stored as 1234.
        /// </summary>
        private int discountAmountBalance;
        private int discountTimeBalance;
        private bool needPurchaseDiscount;
        private int loginFailNum;
        private int status;
        private string remark;
        private int createOperID;
        private DateTime createDate;
        private int updateOperID;
        private DateTime updateDate;
        private bool allowSetFreePeriodOnDiscount;
        private DateTime discountPeriodBegin;
        private DateTime discountPeriodEnd;

        [DataMember]
        public int ParkID
        {
            get { return parkID; }
            set { parkID = value; }
        }

        [DataMember]
        public int BusinessID
        {
            get { return businessID; }
            set { businessID = value; }
        }

        [DataMember]
        public string BusinessName
        {
            get { return businessName; }
            set { businessName = value; }
        }

        [DataMember]
        public bool IfConsume
        {
            get { return ifConsume; }
            set { ifConsume = value; }
        }

        [DataMember]
        public bool IfScore
        {
            get { return ifScore; }
            set { ifScore = value; }
        }

        [DataMember]
        public string Psw
        {
            get { return psw; }
            set { psw = value; }
        }

        [DataMember]
        public int DiscountAmountBalance
        {
            get { return discountAmountBalance; }
            set { discountAmountBalance = value; }
        }

        [DataMember]
        public int DiscountTimeBalance
        {
            get { return discountTimeBalance; }
            set { discountTimeBalance = value; }
        }

        [DataMember]
        public bool NeedPurchaseDiscount
        {
            get { return needPurchaseDiscount; }
            set { needPurchaseDiscount = value; }
        }

        [DataMember]
        public int LoginFailNum
        {
            get { return loginFailNum; }
            set { loginFailNum = value; }
        }

        [DataMember]
        public int Status
        {
            get { return status; }
            set { status = value; }
        }

        [DataMember]
        public string Remark
        {
            get { return remark; }
            set { remark = value; }
        }

        [DataMember]
        public int CreateOperID
        {
            get { return createOperID; }
            set { createOperID = value; }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        [DataMember]
        public int UpdateOperID
        {
            get { return updateOperID; }
            set { updateOperID = value; }
        }

        [DataMember]
        public DateTime UpdateDate
        {
            get { return updateDate; }
            set { updateDate = value; }
        }

        [DataMember]
        public bool AllowSetFreePeriodOnDiscount
        {
            get { return allowSetFreePeriodOnDiscount; }
            set { allowSetFreePeriodOnDiscount = value; }
        }

        [DataMember]
        public DateTime DiscountPeriodBegin
        {
            get { return discountPeriodBegin; }
            set { discountPeriodBegin = value; }
        }

        [DataMember]
        public DateTime DiscountPeriodEnd
        {
            get { return discountPeriodEnd; }
            set { discountPeriodEnd = value; }
        }

        /// <summary>
        /// Builds the outgoing JSON with numbers written as strings. ParkID, IfConsume, IfScore,
        /// Psw, NeedPurchaseDiscount, LoginFailNum, Status and AllowSetFreePeriodOnDiscount are
        /// never written, and BusinessName and Remark are written even when they are null.
        /// </summary>
        public JObject ToJObject()
        {
            var obj = new JObject();
            obj["businessID"] = BusinessID.ToString();
            obj["businessName"] = BusinessName;
            // DiscountAmountBalance goes out as its stored integer with no division by 100, so
            // reading this object back through From turns 1234 into 123400.
            obj["discountAmountBalance"] = DiscountAmountBalance.ToString();
            obj["discountTimeBalance"] = DiscountTimeBalance.ToString();
            obj["remark"] = Remark;
            // Operator IDs of zero or below are treated as unset and their key is omitted, so
            // readers must tolerate its absence.
            if (CreateOperID > 0)
            {
                obj["createOperID"] = CreateOperID.ToString();
            }
            if (!DateUtil.IsEmpty(CreateDate))
            {
                // Every date goes through DateUtil.Format, and From reads every date back with
                // DateUtil.FromLong.
                obj["createDate"] = DateUtil.Format(CreateDate);
            }
            if (UpdateOperID > 0)
            {
                obj["updateOperID"] = UpdateOperID.ToString();
            }
            if (!DateUtil.IsEmpty(UpdateDate))
            {
                obj["updateDate"] = DateUtil.Format(UpdateDate);
            }
            if (!DateUtil.IsEmpty(DiscountPeriodBegin))
            {
                obj["discountPeriodBegin"] = DateUtil.Format(DiscountPeriodBegin);
            }
            if (!DateUtil.IsEmpty(DiscountPeriodEnd))
            {
                obj["discountPeriodEnd"] = DateUtil.Format(DiscountPeriodEnd);
            }
            return obj;
        }

        /// <summary>
        /// Returns null for a null token. Otherwise businessID is the only key read without a
        /// presence check, and every other key is parsed only when it is present and not an empty
        /// string, which leaves absent keys at their defaults (0, null, false or default DateTime).
        /// </summary>
        public static BusinessSetModel From(JToken data)
        {
            if (data == null)
            {
                return null;
            }
            var model = new BusinessSetModel();
            // ToObject<int> accepts either a JSON number or a numeric string, which matches the
            // string form that ToJObject writes.
            model.BusinessID = data["businessID"].ToObject<int>();
            if (data["businessName"] != null && data["businessName"].ToString() != "")
            {
                model.BusinessName = data["businessName"].ToString();
            }
            // For example, "12.345" becomes 1234.5 after scaling and the int cast truncates it to
            // 1234. Convert.ToDecimal parses with the current culture, so the decimal separator
            // must match that culture.
            if (data["discountAmountBalance"] != null && data["discountAmountBalance"].ToString() != "")
            {
                // 折抵余额以分为单位 字段来源返回存的小数
                model.DiscountAmountBalance = (int)(Convert.ToDecimal(data["discountAmountBalance"].ToString()) * 100);
            }
            if (data["discountTimeBalance"] != null && data["discountTimeBalance"].ToString() != "")
            {
                // int.Parse throws on non-integer text such as "1.5", so a malformed value aborts
                // the whole conversion instead of being skipped.
                model.DiscountTimeBalance = int.Parse(data["discountTimeBalance"].ToString());
            }
            if (data["remark"] != null && data["remark"].ToString() != "")
            {
                model.Remark = data["remark"].ToString();
            }
            if (data["createOperID"] != null && data["createOperID"].ToString() != "")
            {
                model.CreateOperID = int.Parse(data["createOperID"].ToString());
            }
            if (data["createDate"] != null && data["createDate"].ToString() != "")
            {
                model.CreateDate = DateUtil.FromLong(data["createDate"].ToString());
            }
            if (data["updateOperID"] != null && data["updateOperID"].ToString() != "")
            {
                model.UpdateOperID = int.Parse(data["updateOperID"].ToString());
            }
            if (data["updateDate"] != null && data["updateDate"].ToString() != "")
            {
                model.UpdateDate = DateUtil.FromLong(data["updateDate"].ToString());
            }
            if (data["allowSetFreePeriodOnDiscount"] != null && data["allowSetFreePeriodOnDiscount"].ToString() != "")
            {
                model.AllowSetFreePeriodOnDiscount = data["allowSetFreePeriodOnDiscount"].ToObject<bool>();
            }
            if (data["discountPeriodBegin"] != null && data["discountPeriodBegin"].ToString() != "")
            {
                model.DiscountPeriodBegin = DateUtil.FromLong(data["discountPeriodBegin"].ToString());
            }
            if (data["discountPeriodEnd"] != null && data["discountPeriodEnd"].ToString() != "")
            {
                model.DiscountPeriodEnd = DateUtil.FromLong(data["discountPeriodEnd"].ToString());
            }
            return model;
        }
    }
}
