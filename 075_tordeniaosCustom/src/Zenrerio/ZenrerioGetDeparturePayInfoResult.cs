/*
 * Data contract for the reply to a departure-payment info query, adding three integer fields to
 * ZenrerioWSResult. The fields keep their property names on the wire, and missing members
 * deserialize as 0.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    [DataContract]
    public class ZenrerioGetDeparturePayInfoResult : ZenrerioWSResult
    {
        private int _noSense;
        private int _moneyLimit;
        private int _departurePay;

        [DataMember]
        public int noSense
        {
            get { return _noSense; }
            set { _noSense = value; }
        }

        /// <summary>
        /// 单次缴费最大金额
        /// </summary>
        [DataMember]
        public int moneyLimit
        {
            get { return _moneyLimit; }
            set { _moneyLimit = value; }
        }

        /// <summary>
        /// 是否支持出场缴费
        /// </summary>
        [DataMember]
        public int departurePay
        {
            get { return _departurePay; }
            set { _departurePay = value; }
        }
        public ZenrerioGetDeparturePayInfoResult()
            : base()
        {
        }
    }
}
