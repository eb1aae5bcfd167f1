using tordenia.os.Util;
using log4net;
using System.Runtime.Serialization;

namespace tordenia.os.Custom.ZalreLin
{
    /// <summary>
    /// Empty base type that gives the request classes a common type.
    /// </summary>
    [DataContract]
    public  class ZalreLinRequest
    { }   
    /// <summary>
    ///减免支付订单
    /// </summary>
    [DataContract]
    public  class ZalreLinParkFeeRemissRequest: ZalreLinRequest
    {
        /// <summary>
        /// 订单号
        /// </summary>
        [DataMember(Name = "strOrderNo")]
        public string StrOrderNo { get; set; }
        /// <summary>
        /// 付款方式(//1：现金 2：减免 3：优惠卷 4:在线支付)
        /// </summary>
        [DataMember(Name = "strPayMode")]
        public string StrPayMode { get; set; }
    }
}
