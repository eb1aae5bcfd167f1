using System.Runtime.Serialization;

namespace tordenia.os.Custom.Valvotor
{
    /// <summary>
    /// Entry response. Note that the JSON key for Prevent is capitalized "Prevent", unlike the
    /// other keys.
    /// </summary>
    [DataContract]
    public class ValvotorCarInResponse
    {
        /// <summary>
        /// 白名单 : 0非诚信车辆,1诚信车辆
        /// </summary>
        private int isCreditCar;
        /// <summary>
        /// 可透支额度:单位:微币
        /// </summary>
        private long creditLimit;
        /// <summary>
        /// 离场支付:是否支持离场时微币支付: 0不支付1 支付
        /// </summary>
        private int departurePay;
        /// <summary>
        /// 是否是黑名单用户:0非黑名单,1黑名单
        /// </summary>
        private int isWhite;
        /// <summary>
        /// 防逃逸车辆,0非防逃逸,1防逃逸
        /// </summary>
        private int prevent;
        /// <summary>
        /// 白名单 : 0非诚信车辆,1诚信车辆
        /// </summary>
        [DataMember(Name = "isCreditCar")]
        public int IsCreditCar {
            get { return isCreditCar; }
            set { isCreditCar = value; }
        }
        /// <summary>
        /// 可透支额度:单位:微币
        /// </summary>
        [DataMember(Name = "creditLimit")]
        public long CreditLimit {
            get { return creditLimit; }
            set { creditLimit = value; }
        }
        /// <summary>
        /// 离场支付:是否支持离场时微币支付: 0不支付1 支付
        /// </summary>
        [DataMember(Name = "departurePay")]
        public int DeparturePay {
            get { return departurePay; }
            set { departurePay = value; }
        }
        /// <summary>
        /// 是否是黑名单用户:0非黑名单,1黑名单
        /// </summary>
        [DataMember(Name = "isWhite")]
        public int IsWhite {
            get { return isWhite; }
            set { isWhite = value; }
        }
        /// <summary>
        /// 防逃逸车辆,0非防逃逸,1防逃逸
        /// </summary>
        [DataMember(Name = "Prevent")]
        public int Prevent {
            get { return prevent; }
            set { prevent = value; }
        }
    }
}
