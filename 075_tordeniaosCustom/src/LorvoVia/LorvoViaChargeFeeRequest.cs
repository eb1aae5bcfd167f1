using System.Runtime.Serialization;

namespace tordenia.os.Custom.LorvoVia
{
    /// <summary>
    /// 停车费用查询参数
    /// </summary>
    [DataContract]
    public class LorvoViaChargeFeeRequest
    {
        /// <summary>
        /// 停车场编码
        /// </summary>
        [DataMember(Name = "parklotCode")]
        public string ParklotCode
        { get; set; }

        /// <summary>
        /// 车牌号
        /// </summary>
        [DataMember(Name = "plateNo")]
        public string PlateNo
        { get; set; }
    }
}
