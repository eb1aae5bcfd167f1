/*
 * Holds a payment report and signs it in place. Sign builds one string from the configured
 * password and selected fields, hashes it, and writes the hash into sign.
 */
using tordenia.os.Util;

namespace tordenia.os.Custom.SHHQV2
{
    public class PayParam
    {
        public string orderId { get; set; }

        public int payMoney { get; set; }

        public string payType { get; set; }

        public int payStatus { get; set; }

        public string plateId { get; set; }

        public long arriveTime { get; set; }

        public long parkingTime { get; set; }

        public long leaveTime { get; set; }

        public long dataTime { get; set; }

        public string sign { set; get; }

        public void Sign()
        {
            string str = null;
            // Values are joined in this fixed order with no separators. payType, payStatus and
            // dataTime stay out of the hash.
            str = SHHQV2Config.Password + arriveTime + leaveTime + orderId + parkingTime + payMoney + plateId ;

            //md5加密，32位小写 
            string md5Str = SecurityUtil.MD5Encrypt32(str);

            //签名码 
            sign = md5Str;
        }
    }
}
