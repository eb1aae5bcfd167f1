/*
 * Converts coupon data between Newtonsoft JSON tokens and the DataContract models used by the park
 * code. CouponModel.From turns a list of coupon tokens into CouponModel records for one park.
 * CouponIssueResult reads a single issue response with From, writes the same key names back with
 * ToJObject, and maps itself to a CouponPrintModel for printing. JSON keys differ from property
 * names, for example discountID is stored in CouponType and header and remark in HeadText and
 * FooterText.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using tordenia.os.Util;
using Newtonsoft.Json.Linq;
namespace tordenia.os.Park.Coupon
{
    /// <summary>
    /// Coupon record returned in ResultData lists, so callers can treat it like other result
    /// payloads; the Chinese summaries give the meaning of each field.
    /// </summary>
    [DataContract]
    public class CouponModel : ResultData
    {
        /// <summary>
        /// 优惠券种上传流水号
        /// </summary>
        [DataMember]
        public long AutoID { get; set; }

        /// <summary>
        /// 停车场ID
        /// </summary>
        [DataMember]
        public int AreaID { get; set; }

        /// <summary>
        /// 优惠券ID
        /// </summary>
        [DataMember]
        public long MainID { get; set; }

        /// <summary>
        /// 优惠券条码后12位（离场读卡器使用时卡号）
        /// </summary>
        [DataMember]
        public string CouponNumber { get; set; }

        /// <summary>
        /// 优惠券的类型（前端折扣券，后端折扣券等）
        /// </summary>
        [DataMember]
        public int CouponType { get; set; }

        /// <summary>
        /// 是否已使用
        /// </summary>
        [DataMember]
        public bool Used { get; set; }

        /// <summary>
        /// 过期日期
        /// </summary>
        [DataMember]
        public DateTime ExpiryDate { get; set; }

        /// <summary>
        /// 对应的经营单位
        /// </summary>
        [DataMember]
        public int BusinessID { get; set; }

        /// <summary>
        /// 每日最大使用数量
        /// </summary>
        [DataMember]
        public int EveryDayMaxNo { get; set; }

        /// <summary>
        /// 最大发行量
        /// </summary>
        [DataMember]
        public int MaxNo { get; set; }

        /// <summary>
        /// 打印时间
        /// </summary>
        [DataMember]
        public DateTime PrintTime { get; set; }

        /// <summary>
        /// 抬头
        /// </summary>
        [DataMember]
        public string HeadText { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        [DataMember]
        public string DiscountName { get; set; }

        /// <summary>
        /// 脚注
        /// </summary>
        [DataMember]
        public string FooterText { get; set; }

        /// <summary>
        /// 打印操作电脑名（固定送SYS）
        /// </summary>
        [DataMember]
        public string PrintPCName { get; set; }

        /// <summary>
        /// 操作员（固定送0）
        /// </summary>
        [DataMember]
        public int OperID { get; set; }

        /// <summary>
        /// 赠送卷类型(0=时间1=金额)
        /// </summary>
        [DataMember]
        public int PresentType { get; set; }

        /// <summary>
        /// 打折比率，0至1
        /// </summary>
        [DataMember]
        public Decimal DiscountRate { get; set; }

        /// <summary>
        /// 最大打折
        /// </summary>
        [DataMember]
        public int MaxValue { get; set; }

        /// <summary>
        /// 记录优惠券的使用次数
        /// </summary>
        [DataMember]
        public int UsageCount { get; set; }

        /// <summary>
        /// Returns null when data is null and an empty list when data has no children, so callers
        /// must handle both. Each child token becomes one CouponModel whose AreaID is the parkId
        /// passed in, not a value from the JSON.
        /// </summary>
        public static List<ResultData> From(int parkId, JToken data) {
            if (data == null) {
                return null;
            }
            List<ResultData> list = new List<ResultData>();
            foreach (JToken jtoken in data) {
                CouponModel cm = new CouponModel();
                cm.AreaID = parkId;
                // barcode, businessID, discountID, discountName and presentType are read without a
                // null check, so every element must carry these keys; only the keys tested below
                // may be missing.
                cm.CouponNumber = jtoken["barcode"].ToString();
                cm.BusinessID = jtoken["businessID"].ToObject<int>();
                cm.CouponType = jtoken["discountID"].ToObject<int>();
                cm.DiscountName = jtoken["discountName"].ToString();
                // presentType is parsed from its text form, so "1" and 1 both give 1, while a
                // non-numeric value throws FormatException and stops the whole conversion.
                cm.PresentType = int.Parse(jtoken["presentType"].ToString());

                // Optional keys are skipped when absent or empty, leaving the property at its
                // default: UsageCount 0, DiscountRate 0, MaxValue 0 and ExpiryDate
                // DateTime.MinValue. For example "discountRate":"0.5" gives 0.5m, parsed with
                // Convert.ToDecimal under the current culture.
                if (jtoken["usageCount"] != null && jtoken["usageCount"].ToString() != "") {
                    cm.UsageCount = Convert.ToInt32(jtoken["usageCount"].ToString());
                }
                if (jtoken["discountRate"] != null && jtoken["discountRate"].ToString() != "") {
                    cm.DiscountRate = Convert.ToDecimal(jtoken["discountRate"].ToString());
                }
                if (jtoken["maxValue"] != null && jtoken["maxValue"].ToString() != "") {
                    cm.MaxValue = int.Parse(jtoken["maxValue"].ToString());
                }
                if (jtoken["expiryDate"] != null && jtoken["expiryDate"].ToString() != "") {
                    // expiryDate is handed to DateUtil.FromLong as text, so it must be in whatever
                    // form that helper reads.
                    cm.ExpiryDate = DateUtil.FromLong(jtoken["expiryDate"].ToString());
                }

                list.Add(cm);
            }
            return list;
        }
    }

    /// <summary>
    /// Result of a coupon issue: the CouponModel fields plus the issued numbers, remaining amount
    /// and time balances, and the issue count.
    /// </summary>
    [DataContract]
    public class CouponIssueResult : CouponModel
    {

        /// <summary>
        /// 优惠券的号码
        /// </summary>
        [DataMember]
        public string CouponNumbers { get; set; }

        /// <summary>
        /// 当前余额
        /// </summary>
        [DataMember]
        public decimal DiscountAmountBalance { get; set; }

        /// <summary>
        /// 当前剩余时长
        /// </summary>
        [DataMember]
        public int DiscountTimeBalance { get; set; }

        /// <summary>
        /// 发行数量
        /// </summary>
        [DataMember]
        public int IssueNum { get; set; }

        /// <summary>
        /// Writes numeric fields as strings under the same keys that From reads, for example MainID
        /// 42 becomes "mainID":"42" and CouponType goes out as "discountID". UsageCount and
        /// PrintTime are read by From but not written here, so a From then ToJObject round trip
        /// drops them.
        /// </summary>
        public JObject ToJObject() {
            JObject result = new JObject();
            result["mainID"] = MainID.ToString();
            result["businessID"] = BusinessID.ToString();
            result["discountID"] = CouponType.ToString();
            result["header"] = HeadText;
            result["remark"] = FooterText;
            result["discountName"] = DiscountName;
            // The expiry date goes out through DateUtil.Format, while From reads expireDate with
            // DateUtil.FromLong.
            result["expireDate"] = DateUtil.Format(ExpiryDate);
            result["issueNum"] = IssueNum.ToString();
            result["everyDayMaxNo"] = EveryDayMaxNo.ToString();
            result["maxNo"] = MaxNo.ToString();
            result["couponNumbers"] = CouponNumbers;
            result["discountAmountBalance"] = DiscountAmountBalance.ToString();
            result["discountTimeBalance"] = DiscountTimeBalance.ToString();
            return result;
        }

        /// <summary>
        /// Builds a one-page print request. MainID maps to ParkMainID and CouponType to DiscountID,
        /// while SpaceDay and OperID are fixed at 0 and PrintTotalPage at 1. AreaID is copied, but
        /// From does not set it, so it stays 0 unless the caller assigns it first.
        /// </summary>
        public CouponPrintModel ToCouponPrint() {
            return new CouponPrintModel {
                ParkMainID = MainID,
                AreaID = AreaID,

                BusinessID = BusinessID,
                DiscountID = CouponType,
                SpaceDay = 0,
                EveryDayMaxNo = EveryDayMaxNo,
                ExpiryDate = ExpiryDate,

                PrintTotalPage = 1,
                PrintDate = PrintTime,
                OperID = 0,
            };
        }

        /// <summary>
        /// Every key is optional: a missing or empty value leaves the default, so
        /// {"mainID":"42","issueNum":""} gives MainID 42 and IssueNum 0. data itself must not be
        /// null, and a present value that cannot be parsed makes int.Parse, long.Parse or
        /// Decimal.Parse throw.
        /// </summary>
        public static CouponIssueResult From(JToken data) {
            CouponIssueResult result = new CouponIssueResult();
            if (data["mainID"] != null && data["mainID"].ToString() != "") {
                result.MainID = long.Parse(data["mainID"].ToString());
            }
            if (data["businessID"] != null && data["businessID"].ToString() != "") {
                result.BusinessID = int.Parse(data["businessID"].ToString());
            }
            if (data["discountID"] != null && data["discountID"].ToString() != "") {
                result.CouponType = int.Parse(data["discountID"].ToString());
            }
            if (data["header"] != null && data["header"].ToString() != "") {
                result.HeadText = data["header"].ToString();
            }
            if (data["remark"] != null && data["remark"].ToString() != "") {
                result.FooterText = data["remark"].ToString();
            }
            if (data["discountName"] != null && data["discountName"].ToString() != "") {
                result.DiscountName = data["discountName"].ToString();
            }
            if (data["expireDate"] != null && data["expireDate"].ToString() != "") {
                // expireDate and printTime are both passed to DateUtil.FromLong as text, the same
                // way CouponModel.From reads expiryDate.
                result.ExpiryDate = DateUtil.FromLong(data["expireDate"].ToString());
            }
            if (data["issueNum"] != null && data["issueNum"].ToString() != "") {
                result.IssueNum = int.Parse(data["issueNum"].ToString());
            }
            if (data["usageCount"] != null && data["usageCount"].ToString() != "") {
                result.UsageCount = int.Parse(data["usageCount"].ToString());
            }
            if (data["everyDayMaxNo"] != null && data["everyDayMaxNo"].ToString() != "") {
                result.EveryDayMaxNo = int.Parse(data["everyDayMaxNo"].ToString());
            }
            if (data["maxNo"] != null && data["maxNo"].ToString() != "") {
                result.MaxNo = int.Parse(data["maxNo"].ToString());
            }
            if (data["couponNumbers"] != null && data["couponNumbers"].ToString() != "") {
                result.CouponNumbers = data["couponNumbers"].ToString();
            }
            if (data["discountAmountBalance"] != null && data["discountAmountBalance"].ToString() != "") {
                // Decimal.Parse uses the current culture, so the decimal separator in
                // discountAmountBalance must match it.
                result.DiscountAmountBalance = Decimal.Parse(data["discountAmountBalance"].ToString());
            }
            if (data["discountTimeBalance"] != null && data["discountTimeBalance"].ToString() != "") {
                result.DiscountTimeBalance = int.Parse(data["discountTimeBalance"].ToString());
            }
            if (data["printTime"] != null && data["printTime"].ToString() != "") {
                result.PrintTime = DateUtil.FromLong(data["printTime"].ToString());
            }
            // AreaID, DiscountRate, MaxValue and PresentType are never set here and keep their
            // defaults.
            return result;
        }
    }
}
