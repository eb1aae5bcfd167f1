using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Ums
{
    /// <summary>
    /// 银联代扣预下单请求数据包
    /// </summary>
    [DataContract]
    public class UmsNoPswPayPreQueryRequest : UmsNoPswPayRequestBase
    {
        /// <summary>
        /// 交易类型 40401：预下单接口（当前接口）
        /// </summary>
        public const string TRANS_ID = "40401";

        /// <summary>
        /// 商户号簿
        /// </summary>
        [DataMember(Name = "buss_cd")]
        public string MerCode { get; set; }

        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember(Name = "park_no")]
        public string ParkCode { get; set; }

        /// <summary>
        /// 停车场名称
        /// </summary>
        [XmlElement("park_name")]
        [DataMember(Name = "park_name")]
        public string ParkName { get; set; }

        /// <summary>
        /// Leaves MerCode, ParkCode and ParkName null. TRANS_ID is a constant, so it is never
        /// serialised.
        /// </summary>
        public UmsNoPswPayPreQueryRequest()
        {

        }

        /// <summary>
        /// 预下单
        /// </summary>
        /// <param name="merCode"></param>
        /// <param name="parkCode"></param>
        /// <param name="parkName"></param>
        /// <param name="carNo"></param>
        public UmsNoPswPayPreQueryRequest(string merCode, string parkCode, string parkName, string carNo) : base(carNo)
        {
            // carNo goes to the base constructor, and the three park fields are set after it.
            // ParkName's XmlElement affects only XmlSerializer. DataContract output uses the
            // DataMember names.
            this.MerCode = merCode;
            this.ParkCode = parkCode;
            this.ParkName = parkName;
        }
    }
}
