/*
 * Builds a summary of offline self-service toll totals from a JSON token: a count, a total amount
 * and a total received amount. From reads each key on its own and parses its text. Any key that is
 * missing or empty keeps its default of zero.
 */
using System.Runtime.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Park.TollData
{
    /// <summary>
    /// 查询自助脱机汇总返回
    /// </summary>
    [DataContract]
    public class ZznzTollDataTotalModel : ResultData
    {
        private int discountTimes;
        private decimal discountTotalAmount;
        private decimal discountTotalRealAmount;

        /// <summary>
        /// 总次数
        /// </summary>
        [DataMember]
        public int DiscountTimes
        {
            get => discountTimes;
            set => discountTimes = value;
        }
        /// <summary>
        /// 总金额
        /// </summary>
        [DataMember]
        public decimal DiscountTotalAmount
        {
            get => discountTotalAmount;
            set => discountTotalAmount = value;
        }

        /// <summary>
        /// 总实收
        /// </summary>
        [DataMember]
        public decimal DiscountTotalRealAmount
        {
            get => discountTotalRealAmount;
            set => discountTotalRealAmount = value;
        }

        public static ZznzTollDataTotalModel From(Newtonsoft.Json.Linq.JToken data)
        {
            // A null token gives null, not an empty model, so callers must check the result before
            // using it.
            if (data == null) return null;

            var model = new ZznzTollDataTotalModel();
            // Checking for both null and an empty string lets an absent key or a "" value keep the
            // default 0 instead of reaching Parse, which would throw on "".
            if (data["discountTimes"] != null && data["discountTimes"].ToString() != "")
            {
                // int.Parse uses the current culture and throws on text such as "3.0" or on values
                // outside the int range, so one malformed field aborts the whole conversion.
                model.DiscountTimes = int.Parse(data["discountTimes"].ToString());
            }
            if (data["discountTotalAmount"] != null && data["discountTotalAmount"].ToString() != "")
            {
                model.DiscountTotalAmount = decimal.Parse(data["discountTotalAmount"].ToString());
            }
            if (data["discountTotalRealAmount"] != null && data["discountTotalRealAmount"].ToString() != "")
            {
                model.DiscountTotalRealAmount = decimal.Parse(data["discountTotalRealAmount"].ToString());
            }
            return model;
        }
    }
}
