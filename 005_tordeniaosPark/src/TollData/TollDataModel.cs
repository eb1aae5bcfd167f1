/*
 * Toll (charging) record passed on as result data and built from a JSON token by From. From copies
 * a key only when it exists and its text is not empty, so missing, empty or JSON-null keys leave
 * the property at its default (0, null, DateTime.MinValue or false). Numbers are parsed from the
 * token's text, and times go through DateUtil.FromLong. businessID is the only key read without
 * that check.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;

using tordenia.os.Util;

namespace tordenia.os.Park.TollData
{
    [DataContract]
    public class TollDataModel : ResultData
    {
        /// <summary>
        /// 正常收费记录数据交换来的
        /// </summary>
        [DataMember]
        public long TollID { get; set; }

        /// <summary>
        /// 月卡卡ID
        /// </summary>
        [DataMember]
        public string CardID { get; set; }

        /// <summary>
        /// 月卡卡编号
        /// </summary>
        [DataMember]
        public string CardNo { get; set; }

        /// <summary>
        /// 入场记录ID
        /// </summary>
        [DataMember]
        public long CardInId { get; set; }

        /// <summary>
        /// 车牌
        /// </summary>
        [DataMember]
        public string LicensePlate { get; set; }

        /// <summary>
        /// 
        /// 费率规则ID
        /// </summary>
        [DataMember]
        public int BusinessID { get; set; }

        /// <summary>
        /// 折扣ID
        /// </summary>
        [DataMember]
        public int DiscountID { get; set; }

        /// <summary>
        /// 收费记录标志 
        /// 0—正常信数据 
        /// 1 —是免费过车 
        /// 0x81— 误抬闸记录
        /// </summary>
        [DataMember]
        public int RecordType { get; set; }

        /// <summary>
        /// 收费时间 
        /// Toll.Time 样例数据:时间20050415080453，表示2005年4月15日8点04分53秒
        /// 收费时间
        /// </summary>
        [DataMember]
        public DateTime TollDateTime { get; set; }

        /// <summary>
        /// 计费金额 以分为单位
        /// </summary>
        [DataMember]
        public decimal CalcAmount { get; set; }

        /// <summary>
        /// 实收金额 以分为单位
        /// </summary>
        [DataMember]
        public decimal RealAmount { get; set; }

        /// <summary>
        /// 业务类型 0-固定车 1-临时车
        /// </summary>
        [DataMember]
        public int UsedType { get; set; }

        /// <summary>
        /// 收费设备ID
        /// </summary>
        [DataMember]
        public int TollDevID { get; set; }

        /// <summary>
        /// 条码 条码序列号
        /// </summary>
        [DataMember]
        public string BarCode { get; set; }

        /// <summary>
        /// 条码读取时间 条码扫描时间
        /// 对应扫描设备的时间
        /// </summary>
        [DataMember]
        public DateTime CalcDateTime { get; set; }

        /// <summary>
        /// 站号 在多通道, 收费站应用 收费站工作站编号
        /// </summary>
        [DataMember]
        public string WorkStationNo { get; set; }

        /// <summary>
        /// 写卡时间 写卡时间
        /// 对应扣费系统的时间
        /// </summary>
        [DataMember]
        public DateTime WritecardTime { get; set; }

        /// <summary>
        /// 收费流水号 收费流水号
        /// </summary>
        [DataMember]
        public int ChargeSeqNo { get; set; }

        /// <summary>
        /// 已借用 1 已借用 0 未借用
        /// </summary>
        [DataMember]
        public bool Used { get; set; }

        /// <summary>
        /// 停车编号=BarCode
        /// </summary>
        [DataMember]
        public string NumNo { get; set; }

        /// <summary>
        /// 折扣名称
        /// </summary>
        [DataMember]
        public string DiscountName { get; set; }

        /// <summary>
        /// 优惠代金券类型（0，代金券；1，储值券）
        /// </summary>
        [DataMember]
        public int PresentType { get; set; }

        /// <summary>
        /// 折扣类型为折扣或自定义折扣金额
        /// 若无 值为0
        /// </summary>
        [DataMember]
        public int DiscountRate { get; set; }

        /// <summary>
        /// 收费设备名称
        /// </summary>
        [DataMember]
        public string TollDevName { get; set; }

        /// <summary>
        /// 免费时间段开始时间
        /// </summary>
        [DataMember]
        public string FreeTimeStart { get; set; }

        /// <summary>
        /// 免费时间段结束时间
        /// </summary>
        [DataMember]
        public string FreeTimeEnd { get; set; }

        /// <summary>
        /// 入场时间
        /// </summary>

        [DataMember]
        public DateTime InDateTime { get; set; }

        /// <summary>
        /// JToken->TollDataModel
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static TollDataModel From(JToken data)
        {
            // A null token gives null rather than an empty model, so callers must check the
            // result.
            if (data == null)
            {
                return null;
            }
            var ret = new TollDataModel();

            // This key has no presence check: the token must contain businessID as a value that
            // converts to int, and a missing key makes data["businessID"] null, so ToObject is
            // called on null.
            ret.BusinessID = data["businessID"].ToObject<int>();
            // This two-part test repeats for every key: the indexer gives null for a missing key,
            // and a JSON null value prints as an empty string, so both are skipped.
            if (data["tollID"] != null && data["tollID"].ToString() != "")
            {
                // The number is parsed from its text, so a JSON number 12345 and a string "12345"
                // both give 12345, while text that is not a number makes long.Parse throw and
                // abandons the whole model.
                ret.TollID = long.Parse(data["tollID"].ToString());
            }
            if (data["cardID"] != null && data["cardID"].ToString() != "")
            {
                ret.CardID = data["cardID"].ToString();
            }
            if (data["cardNo"] != null && data["cardNo"].ToString() != "")
            {
                ret.CardNo = data["cardNo"].ToString();
            }
            if (data["numNo"] != null && data["numNo"].ToString() != "")
            {
                ret.NumNo = data["numNo"].ToString();
            }
            if (data["licensePlate"] != null && data["licensePlate"].ToString() != "")
            {
                ret.LicensePlate = data["licensePlate"].ToString();
            }
            if (data["cardInId"] != null && data["cardInId"].ToString() != "")
            {
                ret.CardInId = long.Parse(data["cardInId"].ToString());
            }
            if (data["discountID"] != null && data["discountID"].ToString() != "")
            {
                ret.DiscountID = int.Parse(data["discountID"].ToString());
            }
            if (data["discountName"] != null && data["discountName"].ToString() != "")
            {
                ret.DiscountName = data["discountName"].ToString();
            }
            if (data["presentType"] != null && data["presentType"].ToString() != "")
            {
                ret.PresentType = int.Parse(data["presentType"].ToString());
            }
            if (data["discountRate"] != null && data["discountRate"].ToString() != "")
            {
                // discountRate may come with a fraction; it is parsed as decimal and then cast,
                // which drops the fraction toward zero, so "85.5" becomes 85 and "-2.7" becomes
                // -2.
                ret.DiscountRate = (int)decimal.Parse(data["discountRate"].ToString());
            }
            if (data["recordType"] != null && data["recordType"].ToString() != "")
            {
                ret.RecordType = int.Parse(data["recordType"].ToString());
            }
            if (data["tollDateTime"] != null && data["tollDateTime"].ToString() != "")
            {
                // The timestamp is handed to DateUtil.FromLong as text, whether the JSON held it
                // as a number or a string.
                ret.TollDateTime = DateUtil.FromLong(data["tollDateTime"].ToString());
            }

            // The JSON key is inTime, not inDateTime, even though it fills InDateTime.
            if (data["inTime"] != null && data["inTime"].ToString() != "")
            {
                ret.InDateTime = DateUtil.FromLong(data["inTime"].ToString());
            }
            if (data["calcAmount"] != null && data["calcAmount"].ToString() != "")
            {
                // Amounts keep their full decimal value without rounding. decimal.Parse with no
                // culture argument reads the text with the current culture's number format.
                ret.CalcAmount = decimal.Parse(data["calcAmount"].ToString());
            }
            if (data["realAmount"] != null && data["realAmount"].ToString() != "")
            {
                // Checked and parsed on its own, so a record may carry RealAmount without
                // CalcAmount, and then CalcAmount stays 0.
                ret.RealAmount = decimal.Parse(data["realAmount"].ToString());
            }
            if (data["tollDevID"] != null && data["tollDevID"].ToString() != "")
            {
                ret.TollDevID = int.Parse(data["tollDevID"].ToString());
            }
            if (data["tollDevName"] != null && data["tollDevName"].ToString() != "")
            {
                ret.TollDevName = data["tollDevName"].ToString();
            }
            // The JSON key is all lowercase, barcode, and it fills BarCode. NumNo is read from its
            // own key numNo above and is not copied from BarCode.
            if (data["barcode"] != null && data["barcode"].ToString() != "")
            {
                ret.BarCode = data["barcode"].ToString();
            }
            if (data["calcDateTime"] != null && data["calcDateTime"].ToString() != "")
            {
                // Like the other times, a missing calcDateTime leaves DateTime.MinValue, not null,
                // because the property is a non-nullable DateTime.
                ret.CalcDateTime = DateUtil.FromLong(data["calcDateTime"].ToString());
            }
            if (data["workStationNo"] != null && data["workStationNo"].ToString() != "")
            {
                ret.WorkStationNo = data["workStationNo"].ToString();
            }
            if (data["chargeSeqNo"] != null && data["chargeSeqNo"].ToString() != "")
            {
                ret.ChargeSeqNo = int.Parse(data["chargeSeqNo"].ToString());
            }
            // A numeric 1 or 0 is read directly; other text goes to bool.Parse, which accepts "True"/"False" in any case.
            if (data["used"] != null && data["used"].ToString() != "")
            {
                string usedText = data["used"].ToString();
                // Example: "1" gives true and "0" gives false without calling bool.Parse, "true"
                // gives true, and "yes" makes bool.Parse throw.
                ret.Used = usedText == "1" || (usedText != "0" && bool.Parse(usedText));
            }

            if (data["freeTimeStart"] != null && data["freeTimeStart"].ToString() != "")
            {
                // The free-period bounds are kept as raw strings and are not converted to times,
                // unlike the DateTime fields above.
                ret.FreeTimeStart = data["freeTimeStart"].ToString();
            }
            if (data["freeTimeEnd"] != null && data["freeTimeEnd"].ToString() != "")
            {
                ret.FreeTimeEnd = data["freeTimeEnd"].ToString();
            }
            // Fields not covered above, such as UsedType and WritecardTime, are never read from
            // the token and keep their defaults.
            return ret;
        }
    }
}
