using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.Ums
{
    [DataContract]
    public class UmsNoPswPayPreQueryRequest : UmsNoPswPayRequestBase
    {
        /// <summary>
        /// 交易ID
        /// </summary>
        public const string TRANS_ID = "40401";

        /// <summary>
        /// 商户编码
        /// </summary>
        [DataMember(Name = "buss_cd")]
        public string MerCode { get; set; }

        /// <summary>
        /// 车位编码
        /// </summary>
        [DataMember(Name = "park_no")]
        public string ParkCode { get; set; }

        /// <summary>
        /// 车位名称
        /// </summary>
        [XmlElement("park_name")]
        [DataMember(Name = "park_name")]
        public string ParkName { get; set; }

        /// <summary>
        /// 构造请求
        /// </summary>
        public UmsNoPswPayPreQueryRequest()
        {
        }

        /// <summary>
        /// 构造请求
        /// </summary>
        /// <param name="parkCode">车位编码</param>
        /// <param name="parkName">车位名称</param>
        /// <param name="carNo">车牌号码</param>
        /// <param name="merCode">商户编码</param>
        public UmsNoPswPayPreQueryRequest(string merCode, string parkCode, string parkName, string carNo)
            : base(carNo)
        {
            this.MerCode = merCode;
            this.ParkCode = parkCode;
            this.ParkName = parkName;
        }
    }
}
